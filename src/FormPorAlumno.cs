/*
 * Shows the result of checking one student's kardex and lets the user apply the automatic
 * corrections. Loading happens on a timer tick after the form's Load event: the header labels are
 * filled, cargaCtes picks the authorizing RPE, and cargaErrores runs VerificaKardex and fills the
 * grid and the subject filter. When the grid stays empty, the stored procedure
 * dbo.SIAE_Kardex_PuedeImprimirse is called and its verdict is shown in a label laid over the
 * grid. The Apply button starts a second timer whose tick builds one parameterized SQL batch from
 * the selected errors, runs it inside a transaction, and reloads the list. The subject list
 * MATERIAS and the parameter list PARAMETROS_CONSULTA are shared state that must stay in step with
 * the combo box and the SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace VerificarKardex
{
    public class FormPorAlumno : Form
    {
        /// <summary>
        /// Connection string used by every query and command in this form; it is passed to
        /// VerificaKardex and to FormCorreccionesAutomaticas.
        /// </summary>
        private String CADENA_CONEXION = "";
        //****************************************************
        private String CLAVE_UNICA    = "";
        private String NOMBRE_ALUMNO = "";
        private String CLAVE_CARRERA  = "";
        private String NOMBRE_CARRERA = "";
        private String GENERACION     = "";
        private String PLAN_ESTUDIOS  = "";
        private String ACTIVO = "";
        /// <summary>
        /// Created on the first call to cargaErrores and reused on every reload; only its error
        /// list is replaced each time.
        /// </summary>
        private VerificaKardex VERIFICA = null;
        /// <summary>
        /// Public flag for the caller: set false on Load and true in FormClosing.
        /// </summary>
        public Boolean CERRADO = false;
        /// <summary>
        /// Public flag for the caller: set true once Apply is pressed and never reset by this form.
        /// </summary>
        public Boolean NECESARIO_ACTUALIZAR = false;
        /// <summary>
        /// Stays "0" until cargaCtes finds an authority row. It is written as rpe_autorizo into
        /// every deletion audit row that borrar builds.
        /// </summary>
        private String RPE_AUTORIZA = "0";
        private String USUARIO = "";
        /// <summary>
        /// Index-aligned with comboBoxMateria.Items: entry 0 is "%" for "TODAS LAS MATERIAS", and
        /// each later entry holds the subject key of the combo item at the same index.
        /// timerEjecuta_Tick reads MATERIAS[comboBoxMateria.SelectedIndex], so both lists must
        /// always be appended together.
        /// </summary>
        private ArrayList MATERIAS = null;
        private List<SqlParameter> PARAMETROS_CONSULTA = new List<SqlParameter>();

        private DataGridView dataGridViewErroresPorAlumno;
        private Label labelClaveUnica;
        private Label labelNombreAlumno;
        private Label labelNombreCarrera;
        private Label labelGeneracion;
        private Label labelPlanEstudios;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label labelEncabezado;
        private Button buttonAplicarSoluciones;
        private Timer timerCargar;
        private PictureBox pictureBoxReloj;
        private Timer timerEjecuta;
        private ComboBox comboBoxMateria;
        private Label label6;
        private DataGridViewTextBoxColumn ClaveMateria;
        private DataGridViewTextBoxColumn NombreMateria;
        private DataGridViewTextBoxColumn RPE;
        private DataGridViewTextBoxColumn NombreProfesor;
        private DataGridViewTextBoxColumn Periodo;
        private DataGridViewTextBoxColumn FechaActa;
        private DataGridViewTextBoxColumn TipoExamen;
        private DataGridViewTextBoxColumn Oportunidad;
        private DataGridViewTextBoxColumn EstadoMateria;
        private DataGridViewTextBoxColumn Calificacion;
        private DataGridViewTextBoxColumn TipoError;
        private DataGridViewTextBoxColumn Solucion;
        private Label label7;
        private Label labelSinErrores;
        private ComboBox comboBoxSoluciones;
        private Label label8;
        private Label label9;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every value arrives as text. CLAVE_UNICA, PLAN_ESTUDIOS and GENERACION are later
        /// converted to decimal for the stored procedure, so non-numeric text surfaces there as an
        /// error message.
        /// </summary>
        public FormPorAlumno(String cadena_conexion, String clave_unica, String nombre_alumno, String clave_carrera, String nombre_carrera, String generacion, String plan_estudios, String activo, String usuario)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA     = clave_unica;
            NOMBRE_ALUMNO   = nombre_alumno;
            CLAVE_CARRERA   = clave_carrera;
            NOMBRE_CARRERA  = nombre_carrera;
            GENERACION      = generacion;
            PLAN_ESTUDIOS   = plan_estudios;
            ACTIVO          = activo;
            USUARIO         = usuario;
            InitializeComponent();
        }

        //********************************************************************************************************************************
        private void FormPorAlumno_Load(object sender, EventArgs e)
        {
            CERRADO = false;
            // timerCargar has a 10 ms interval, so the loading work runs just after Load returns
            // rather than inside it.
            timerCargar.Start();
        }
        
        private void timerCargar_Tick(object sender, EventArgs e)
        {
            // Stopped first so the 10 ms timer cannot fire again while the blocking database work
            // below is running.
            timerCargar.Stop();
            //
            labelClaveUnica.Text    = CLAVE_UNICA;
            labelNombreAlumno.Text  = NOMBRE_ALUMNO;
            labelNombreCarrera.Text = NOMBRE_CARRERA;
            labelGeneracion.Text    = GENERACION;
            labelPlanEstudios.Text  = PLAN_ESTUDIOS;
            //
            cargaCtes();
            cargaErrores();
            //
            comboBoxSoluciones.SelectedIndex = 0;
            //
            pictureBoxReloj.Visible = false;
        }

        /// <summary>
        /// Chooses RPE_AUTORIZA from the authority rows returned by the query. The result is the
        /// first row, ordered by newest start date, whose date range covers the server's current
        /// date. If no range matches, the row with the newest start is used. With no rows at all,
        /// the value is "0". Any query exception propagates to the load tick.
        /// </summary>
        private void cargaCtes()
        {
            RPE_AUTORIZA = "0";
            // Dates come back as style-103 text (dd/mm/yyyy), the same layout comparaFechas parses
            // with "dd/MM/yyyy". A NULL fecha_termino yields "", which comparaFechas treats as
            // open-ended.
            String txt_consulta = " SELECT   TOP (100) PERCENT dbo.AutoridadesXCargos.rpe_profesor, CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 103) AS fecha_inicio, CONVERT(varchar,           dbo.AutoridadesXCargos.fecha_termino, 103) AS fecha_termino, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual  FROM     dbo.AutoridadesCargos INNER JOIN           dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo  WHERE    (dbo.AutoridadesCargos.id_autoridad_cargo = 9)  ORDER BY dbo.AutoridadesXCargos.fecha_inicio DESC, dbo.AutoridadesXCargos.fecha_termino DESC ";
            DataTable cons = new DataTable();
            consultaDatos(ref cons, txt_consulta);
            if (cons.Rows.Count > 0)
            {
                Boolean entro = false;
                for (int i=0; i<cons.Rows.Count; i++)
                { 
                    if (comparaFechas(cons.Rows[i]["fecha_inicio"].ToString(), cons.Rows[i]["fecha_termino"].ToString(), cons.Rows[i]["fecha_actual"].ToString()))
                    {
                        RPE_AUTORIZA = cons.Rows[i]["rpe_profesor"].ToString();
                        entro = true;
                        break;
                    }
                }
                // No range covers today, so the newest row (first in the ORDER BY) is used.
                if (!entro) RPE_AUTORIZA = cons.Rows[0]["rpe_profesor"].ToString();
            }
            else RPE_AUTORIZA = "0";
        }

        /// <summary>
        /// Inclusive range test on three dd/MM/yyyy strings. An unparseable start becomes
        /// 1950-01-01, an unparseable end 2070-01-01, and an unparseable current date becomes the
        /// local date. Example: "01/02/2020", "", "15/03/2024" → the end falls back to 2070-01-01,
        /// so the result is true.
        /// </summary>
        private Boolean comparaFechas(String fec_ini, String fec_ter, String fec_act)
        {
            DateTime fec_inicio = new DateTime(1950, 1, 1);
            try { fec_inicio = DateTime.ParseExact(fec_ini, "dd/MM/yyyy", CultureInfo.InvariantCulture); } catch { fec_inicio = new DateTime(1950, 1, 1); }
            DateTime fec_termino = new DateTime(2070, 1, 1);
            try { fec_termino = DateTime.ParseExact(fec_ter, "dd/MM/yyyy", CultureInfo.InvariantCulture); } catch { fec_termino = new DateTime(2070, 1, 1); }
            DateTime fec_actual = DateTime.Now.Date;
            try { fec_actual = DateTime.ParseExact(fec_act, "dd/MM/yyyy", CultureInfo.InvariantCulture); } catch { fec_actual = DateTime.Now.Date; }
            if ((fec_inicio <= fec_actual) && (fec_termino >= fec_actual)) return true; else return false;
        }

        /// <summary>
        /// Resets the subject filter, message label and grid, then runs the verification again.
        /// Each ErroresPorMateria of the first student result becomes one grid row. The
        /// automatic-corrections dialog may be shown, and only an empty grid leads to the
        /// stored-procedure check.
        /// </summary>
        private void cargaErrores()
        {
            limpiaListaDeMaterias();

            labelSinErrores.Visible = false;
            restauraMensajeSinErrores();

            pictureBoxReloj.Visible = true;
            // The grid must be empty before the loop, because row r is addressed by the same index
            // as error r.
            if (dataGridViewErroresPorAlumno.Rows.Count > 0) dataGridViewErroresPorAlumno.Rows.Clear();
            buttonAplicarSoluciones.Visible = false;
            //
            if (VERIFICA == null)
            {
                VERIFICA = new VerificaKardex(CADENA_CONEXION);
                VERIFICA.ERRORES_POR_ALUMNO = new ArrayList();
            }
            else
            { 
                // The list is replaced with a fresh ArrayList so results from the previous run
                // cannot mix with this one.
                VERIFICA.ERRORES_POR_ALUMNO.Clear();
                VERIFICA.ERRORES_POR_ALUMNO = null;
                VERIFICA.ERRORES_POR_ALUMNO = new ArrayList();
            }
            //
            VERIFICA.verificaAlumno(CLAVE_UNICA, CLAVE_CARRERA, PLAN_ESTUDIOS, GENERACION, ACTIVO);
            if (VERIFICA.ERRORES_POR_ALUMNO.Count > 0)
            {
                ErroresPorAlumno ela = (ErroresPorAlumno)VERIFICA.ERRORES_POR_ALUMNO[0];
                //
                String mat_ant = "";
                Boolean pinta = false;                
                //
                for (int r = 0; r < ela.errores.Count; r++)
                {
                    ErroresPorMateria epm = (ErroresPorMateria)ela.errores[r];
                    //
                    dataGridViewErroresPorAlumno.Rows.Add();
                    //
                    dataGridViewErroresPorAlumno.Rows[r].Cells[0].Value  = epm.info_completa_gpo.clave_habitat + "-" + epm.info_completa_gpo.clave_grupo;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[1].Value  = epm.info_completa_gpo.nombre_materia;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[2].Value  = epm.info_completa_gpo.rpe_profesor;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[3].Value  = epm.info_completa_gpo.nombre_profesor;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[4].Value  = epm.info_completa_gpo.desc_periodo;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[5].Value  = epm.info_completa_gpo.fecha_acta;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[6].Value  = epm.info_completa_gpo.desc_tipo_examen;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[7].Value  = epm.info_completa_gpo.num_oportunidad;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[8].Value  = epm.info_completa_gpo.estado_materia;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[9].Value  = epm.info_completa_gpo.calificacion;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[10].Value = epm.info_completa_gpo.desc_tipo_error;
                    dataGridViewErroresPorAlumno.Rows[r].Cells[11].Value = epm.info_completa_gpo.desc_solucion;
                    //
                    if (epm.clave_materia != mat_ant)
                    {
                        // Appended to MATERIAS and comboBoxMateria together so their indices stay
                        // aligned.
                        MATERIAS.Add(epm.clave_materia);
                        comboBoxMateria.Items.Add(epm.info_completa_gpo.clave_habitat + "-" + epm.info_completa_gpo.clave_grupo + "  " + epm.info_completa_gpo.nombre_materia);
                        mat_ant = epm.clave_materia;
                        pinta = !pinta;
                    }
                    //
                    asignaDisenoCeldas(pinta, r);
                }
            }
            //
            if (VERIFICA.ARREGLOS_AUTOMATICOS)
            {
                // Modal dialog built from the automatic-fix descriptions held by VERIFICA. It is
                // disposed as soon as it closes, before the button and message state are set.
                FormCorreccionesAutomaticas fca = new FormCorreccionesAutomaticas(CADENA_CONEXION, VERIFICA.ARREGLOS_AUTOMATICOS_DESC_AISLADOS, VERIFICA.ARREGLOS_AUTOMATICOS_DESC_MESREGUL);
                fca.ShowDialog();
                fca.Dispose();
                fca = null;                
            }
            //
            buttonAplicarSoluciones.Visible = dataGridViewErroresPorAlumno.Rows.Count > 0;

            if (dataGridViewErroresPorAlumno.Rows.Count == 0)
            {
                // Reached only when the verification left no rows for manual review.
                revisaKardexConSp();
            }
            else
            {
                labelSinErrores.Visible = false;
            }

            // Any grid row adds at least one subject entry, so Count > 1 and "TODAS LAS MATERIAS"
            // is selected. The combo is cleared only when the grid is empty, and in that case
            // Apply is hidden.
            if (comboBoxMateria.Items.Count > 1) comboBoxMateria.SelectedIndex = 0; else comboBoxMateria.Items.Clear();

        }

        private void restauraMensajeSinErrores()
        {
            // Also called at the start of each load so the label's size, font and text are reset
            // from any earlier orange or red message.
            configuraAreaMensajeSinErrores();

            labelSinErrores.ForeColor = Color.Green;
            labelSinErrores.TextAlign = ContentAlignment.MiddleLeft;
            labelSinErrores.Text = "No se encontró ningún problema para revisión manual en este Kardex.";
        }

        private void configuraAreaMensajeSinErrores()
        {
            // AutoSize is turned off and MaximumSize cleared so the Size set below is kept and
            // long text wraps inside the grid's area.
            labelSinErrores.AutoSize = false;
            labelSinErrores.MaximumSize = Size.Empty;
            labelSinErrores.Location = dataGridViewErroresPorAlumno.Location;
            labelSinErrores.Size = dataGridViewErroresPorAlumno.Size;
            labelSinErrores.Padding = new Padding(35);

            labelSinErrores.TextAlign = ContentAlignment.MiddleLeft;
            // Replaces the bold designer font with a regular one, once, for the long message.
            if (labelSinErrores.Font.Bold) labelSinErrores.Font = new Font(labelSinErrores.Font, FontStyle.Regular);

            // Places the label above the grid it overlaps.
            labelSinErrores.BringToFront();
        }

        /// <summary>
        /// Turns the stored-procedure result into one of three messages. A call failure gives
        /// orange text with the exception message. Bloquear gives dark red text from
        /// construyeMensajeErrorSp. Anything else restores the green "no problems" text. In every
        /// path the label ends up visible.
        /// </summary>
        private void revisaKardexConSp()
        {
            ResultadoRevisionSp resultado = ejecutaRevisionSp();

            if (!string.IsNullOrEmpty(resultado.Error))
            {
                configuraAreaMensajeSinErrores();

                labelSinErrores.ForeColor = Color.DarkOrange;
                labelSinErrores.Text =
                    "No se encontró ningún problema para revisión manual en este Kardex." +
                    "\r\n\r\nNo fue posible hacer la revisión automática en base de datos." +
                    "\r\n\r\nDetalle técnico:\r\n" + resultado.Error;

                labelSinErrores.Visible = true;
                // Returns early so the error text is not replaced by the Bloquear or success
                // branches.
                return;
            }

            if (resultado.Bloquear)
            {
                configuraAreaMensajeSinErrores();

                labelSinErrores.ForeColor = Color.DarkRed;
                labelSinErrores.Text = construyeMensajeErrorSp(resultado);
            }
            else
            {
                restauraMensajeSinErrores();
            }

            labelSinErrores.Visible = true;
        }
               
        
        private ResultadoRevisionSp ejecutaRevisionSp()
        {
            ResultadoRevisionSp resultado = new ResultadoRevisionSp();
            
            try
            {
                using (SqlConnection conexion = new SqlConnection(CADENA_CONEXION))
                {
                    using (SqlCommand comando = new SqlCommand("dbo.SIAE_Kardex_PuedeImprimirse", conexion))
                    {
                        comando.CommandType = CommandType.StoredProcedure;

                        // Convert.ToDecimal throws on non-numeric text; the catch below turns that
                        // into resultado.Error.
                        comando.Parameters.AddWithValue("@ClaveUnica", Convert.ToDecimal(CLAVE_UNICA));
                        comando.Parameters.AddWithValue("@CveCarrera", CLAVE_CARRERA);
                        comando.Parameters.AddWithValue("@CvePlanEstudios", Convert.ToDecimal(PLAN_ESTUDIOS));
                        comando.Parameters.AddWithValue("@Generacion", Convert.ToDecimal(GENERACION));
                        // normalizaActivo maps text flags to "0" or "1" before the decimal
                        // conversion.
                        comando.Parameters.AddWithValue("@ActivoAlumno", Convert.ToDecimal(normalizaActivo(ACTIVO)));

                        SqlParameter parametroBloquear = new SqlParameter("@Bloquear", SqlDbType.Bit);
                        parametroBloquear.Direction = ParameterDirection.Output;

                        SqlParameter parametroMotivo = new SqlParameter("@Motivo", SqlDbType.TinyInt);
                        parametroMotivo.Direction = ParameterDirection.Output;

                        comando.Parameters.Add(parametroBloquear);
                        comando.Parameters.Add(parametroMotivo);

                        conexion.Open();

                        using (SqlDataReader lector = comando.ExecuteReader())
                        {
                            do
                            {
                                if (!lector.HasRows)
                                {
                                    // In a do/while, continue jumps to the while condition, so
                                    // NextResult still advances past empty result sets.
                                    continue;
                                }

                                bool tieneDebug = false;

                                for (int i = 0; i < lector.FieldCount; i++)
                                {
                                    if (lector.GetName(i) == "_debug")
                                    {
                                        tieneDebug = true;
                                        break;
                                    }
                                }

                                // Only the first result set that carries "_debug" is kept; later
                                // ones are skipped.
                                if (tieneDebug && resultado.Debug == null)
                                {
                                    if (lector.Read())
                                    {
                                        resultado.Debug = obtenDebugDesdeReader(lector);
                                    }
                                }
                            }
                            while (lector.NextResult());
                        }

                        // ADO.NET fills output parameters only after the reader is closed, which
                        // is why they are read after the using block. A DBNull leaves the defaults
                        // false and 0.
                        if (parametroBloquear.Value != DBNull.Value)
                        {
                            resultado.Bloquear = Convert.ToBoolean(parametroBloquear.Value);
                        }

                        if (parametroMotivo.Value != DBNull.Value)
                        {
                            resultado.Motivo = Convert.ToByte(parametroMotivo.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers connection, conversion and execution failures alike. Error being
                // non-empty takes precedence in revisaKardexConSp.
                resultado.Error = ex.Message;
            }
            
            return resultado;
        }

        /// <summary>
        /// Copies every column of the current row, including "_debug" itself, as text keyed by
        /// column name. NULL becomes "", and a repeated column name keeps its last value.
        /// </summary>
        private Dictionary<string, string> obtenDebugDesdeReader(SqlDataReader lector)
        {
            Dictionary<string, string> datos = new Dictionary<string, string>();

            for (int i = 0; i < lector.FieldCount; i++)
            {
                string campo = lector.GetName(i);
                object valor = lector.IsDBNull(i) ? null : lector.GetValue(i);

                datos[campo] = valor == null ? "" : valor.ToString();
            }

            return datos;
        }

        private string construyeMensajeErrorSp(ResultadoRevisionSp resultado)
        {
            StringBuilder mensaje = new StringBuilder();

            // The message always opens by saying the manual review found nothing, then adds what
            // the database check found.
            mensaje.Append("No se encontró ningún problema para revisión manual en este Kardex.\r\n\r\n");
            mensaje.Append("La revisión automática en base de datos encontró un problema.\r\n\r\n");

            mensaje.Append("Tipo de problema:\r\n");
            mensaje.Append(obtenTituloMotivoSp(resultado.Motivo));
            mensaje.Append("\r\n\r\n");

            mensaje.Append("Detalle:\r\n");
            mensaje.Append(obtenDescripcionMotivoSp(resultado.Motivo, resultado.Debug));
            mensaje.Append("\r\n\r\n");

            mensaje.Append("Este caso requiere revisión directa en base de datos.\r\n");
            mensaje.Append("La aplicación no hará una corrección automática.");

            // obtenDetalleRegistro returns either the record lines or a notice that no detail was
            // received.
            string detalleRegistro = obtenDetalleRegistro(resultado.Debug);

            if (detalleRegistro != "")
            {
                mensaje.Append("\r\n\r\n");
                mensaje.Append(detalleRegistro);
            }

            return mensaje.ToString();
        }

        private string obtenTituloMotivoSp(byte motivo)
        {
            switch (motivo)
            {
                case 1:
                    return "El estado del Kardex no coincide con la carrera del alumno";

                case 2:
                    return "La calificación no es válida";

                case 3:
                    return "La calificación no coincide con el resultado de la materia";

                case 4:
                    return "Hay una materia repetida";

                case 5:
                    return "La oportunidad de la materia está mal";

                case 6:
                    return "La oportunidad de regularización está mal";

                case 7:
                    return "Hay registros después de que la materia ya estaba aprobada";

                case 8:
                    return "Falta la fecha de acta";

                case 9:
                    return "El mes de regularización está mal";

                case 10:
                    return "La calificación está capturada con formato incorrecto";

                case 11:
                    return "Hay un extraordinario o título sin ordinario";

                default:
                    return "Se encontró un problema en el Kardex";
            }
        }

        private string obtenDescripcionMotivoSp(byte motivo, Dictionary<string, string> debug)
        {
            // calificacion_raw is preferred and calificacion is used only when the raw field is
            // missing or empty. The value is used only for motive 10.
            string calificacion = obtenValorDebug(debug, "calificacion_raw");

            if (calificacion == "")
            {
                calificacion = obtenValorDebug(debug, "calificacion");
            }

            switch (motivo)
            {
                case 1:
                    return
                        "El alumno está marcado con un estado en su carrera, pero algunos registros " +
                        "del Kardex tienen otro estado. Hay que corregir el campo activo del Kardex " +
                        "o el estado de la carrera del alumno.";

                case 2:
                    return
                        "La calificación capturada no es válida. Debe ser una calificación permitida, " +
                        "como AC, NA, NP, SD o un número entre 0 y 10.";

                case 3:
                    return
                        "El resultado de la materia no coincide con la calificación. " +
                        "Por ejemplo, aparece aprobada con calificación reprobatoria, " +
                        "o reprobada con calificación aprobatoria.";

                case 4:
                    return
                        "La misma materia aparece más de una vez para el mismo ciclo, periodo, " +
                        "profesor y tipo de examen.";

                case 5:
                    return
                        "El número de oportunidad de la materia no corresponde al intento real del alumno.";

                case 6:
                    return
                        "El número de oportunidad de la regularización no corresponde al orden de sus regularizaciones.";

                case 7:
                    return
                        "La materia ya estaba aprobada y después aparecen más registros de esa misma materia.";

                case 8:
                    return
                        "Hay una calificación capturada sin fecha de acta.";

                case 9:
                    return
                        "Una regularización tiene el mes vacío o fuera de rango.";

                case 10:
                    if (calificacion != "")
                    {
                        return
                            "La calificación está escrita con formato incorrecto. " +
                            "Valor detectado: '" + calificacion + "'. " +
                            "Corrígela al formato esperado, por ejemplo 08.0, 10.0, AC, NA, NP o SD.";
                    }

                    return
                        "La calificación está escrita con formato incorrecto. " +
                        "Corrígela al formato esperado, por ejemplo 08.0, 10.0, AC, NA, NP o SD.";

                case 11:
                    return
                        "Hay un extraordinario o título, pero no se encontró su calificación de ordinario.";

                default:
                    return "Se encontró un problema que necesita revisión en base de datos.";
            }
        }

        /// <summary>
        /// With no debug data, returns a notice. Otherwise it returns a header plus one line per
        /// non-empty field in a fixed order: Id, Materia, Periodo, TipoExamen, FechaActa,
        /// Oportunidad, Estado, Calificación.
        /// </summary>
        private string obtenDetalleRegistro(Dictionary<string, string> debug)
        {
            if (debug == null || debug.Count == 0)
            {
                return
                    "No se recibió el detalle del registro detectado por base de datos.\r\n" +
                    "Es necesario actualizar el SP para obtener ese detalle.";
            }

            StringBuilder detalle = new StringBuilder();

            detalle.Append("Detalle del registro detectado por base de datos:\r\n");

            string id = obtenValorDebug(debug, "id");
            string clave_materia = obtenValorDebug(debug, "clave_materia");
            string clave_ciclo = obtenValorDebug(debug, "clave_ciclo_escolar");
            string periodo = obtenValorDebug(debug, "periodo");
            string tipo_examen = obtenValorDebug(debug, "clave_tipo_examen");
            string fecha_acta = obtenValorDebug(debug, "fecha_acta");
            string calificacion = obtenValorDebug(debug, "calificacion_raw");

            if (calificacion == "")
            {
                calificacion = obtenValorDebug(debug, "calificacion");
            }

            string estado = obtenValorDebug(debug, "estado_materia");
            string oportunidad = obtenValorDebug(debug, "numero_oportunidad");

            if (id != "")
            {
                detalle.Append("Id=").Append(id).Append("\r\n");
            }

            if (clave_materia != "")
            {
                detalle.Append("Materia=").Append(clave_materia);

                // Extra database lookup; an empty result leaves just the subject key on the line.
                string nombre_materia = obtenNombreMateria(clave_materia);

                if (nombre_materia != "")
                {
                    detalle.Append(" - ").Append(nombre_materia);
                }

                detalle.Append("\r\n");
            }

            if (clave_ciclo != "" || periodo != "")
            {
                // Printed when either part is present. Example: ciclo "2023" with periodo "" gives
                // "Periodo=2023 " with a trailing space.
                detalle.Append("Periodo=").Append(clave_ciclo).Append(" ").Append(periodo).Append("\r\n");
            }

            if (tipo_examen != "")
            {
                detalle.Append("TipoExamen=").Append(tipo_examen).Append("\r\n");
            }

            if (fecha_acta != "")
            {
                detalle.Append("FechaActa=").Append(fecha_acta).Append("\r\n");
            }

            if (oportunidad != "")
            {
                detalle.Append("Oportunidad=").Append(oportunidad).Append("\r\n");
            }

            if (estado != "")
            {
                detalle.Append("Estado=").Append(estado).Append("\r\n");
            }

            if (calificacion != "")
            {
                detalle.Append("Calificación=").Append(calificacion).Append("\r\n");
            }

            // Removes the line break after the last field so the caller controls spacing.
            return detalle.ToString().TrimEnd('\r', '\n');
        }

        /// <summary>
        /// Lookup that tolerates a null dictionary; a missing key returns "".
        /// </summary>
        private string obtenValorDebug(Dictionary<string, string> debug, string campo)
        {
            if (debug == null || !debug.ContainsKey(campo))
            {
                return "";
            }

            return debug[campo];
        }

        /// <summary>
        /// Returns the subject name for a key that parses as decimal (current culture), or "" when
        /// it does not parse, no row matches, or any exception occurs.
        /// </summary>
        private string obtenNombreMateria(string claveMateria)
        {
            decimal clave;
            if (!decimal.TryParse(claveMateria, out clave))
            {
                return "";
            }

            try
            {
                DataTable materias = new DataTable();

                // The key is bound as a decimal parameter, not pasted into the SQL text.
                using (SqlDataAdapter da = new SqlDataAdapter("SELECT nombre FROM dbo.Materias WHERE clave_materia = @clave_materia", CADENA_CONEXION))
                {
                    da.SelectCommand.Parameters.Add("@clave_materia", SqlDbType.Decimal).Value = clave;
                    da.Fill(materias);
                }

                if (materias.Rows.Count > 0)
                {
                    return materias.Rows[0]["nombre"].ToString();
                }
            }
            catch
            {

            }

            return "";
        }

        /// <summary>
        /// Case-sensitive mapping checked in order. Text containing "F" becomes "0"; otherwise text
        /// containing "T" or "V" becomes "1"; anything else passes through unchanged. Examples:
        /// "False" → "0", "True" → "1", "1" → "1". A null value throws, which ejecutaRevisionSp
        /// catches as an error.
        /// </summary>
        private String normalizaActivo(String activo)
        {
            if (activo.Contains("F")) return "0";
            else if (activo.Contains("T") || activo.Contains("V")) return "1";

            return activo;
        }

        private void limpiaListaDeMaterias()
        {
            if (MATERIAS != null)
            {
                while (MATERIAS.Count > 0) MATERIAS.RemoveAt(0);
                MATERIAS.Clear();
                MATERIAS = null;
            }
            // Restarts both lists with the single "all subjects" entry at index 0.
            MATERIAS = new ArrayList();
            MATERIAS.Add("%");
            //
            comboBoxMateria.Items.Clear();
            comboBoxMateria.Items.Add("TODAS LAS MATERIAS");
        }

        /// <summary>
        /// Sets per-cell colours for row r. true gives white with gainsboro selection; false gives
        /// yellow-green with a darker green selection. This overrides the grid's default SkyBlue
        /// selection colour.
        /// </summary>
        private void asignaDisenoCeldas(Boolean tipo, int r)
        {
            for (int c = 0; c < dataGridViewErroresPorAlumno.Columns.Count; c++)
            {
                dataGridViewErroresPorAlumno.Rows[r].Cells[c].Style.BackColor          = (tipo) ? Color.White : Color.YellowGreen;
                dataGridViewErroresPorAlumno.Rows[r].Cells[c].Style.SelectionBackColor = (tipo) ? Color.Gainsboro : Color.FromArgb(128, 171, 42);
            }
        }

        //APLICAR SOLUCIONES
        private void buttonAplicarSoluciones_Enter(object sender, EventArgs e)
        {
            // Focus is moved away as soon as the button receives it.
            labelEncabezado.Focus();
        }

        private void buttonAplicarSoluciones_Click(object sender, EventArgs e)
        {
            // The clock is shown and the batch runs on the next timerEjecuta tick, 10 ms later.
            pictureBoxReloj.Visible = true;
            NECESARIO_ACTUALIZAR    = true;              
            timerEjecuta.Start();
        }

        /// <summary>
        /// Builds the correction batch from the errors of the current result, filtered by both
        /// combo boxes. It runs the batch once, shows any SqlException, and always reloads the
        /// list.
        /// </summary>
        private void timerEjecuta_Tick(object sender, EventArgs e)
        {
            timerEjecuta.Stop();
            // Apply is visible only when the grid has rows, and those rows came from this element.
            ErroresPorAlumno ela = (ErroresPorAlumno)VERIFICA.ERRORES_POR_ALUMNO[0];
            String txt_consulta = "";
            // Cleared so parameter names restart at @p0 for this batch.
            PARAMETROS_CONSULTA.Clear();
            for (int r = 0; r < ela.errores.Count; r++)
            {
                ErroresPorMateria epm = (ErroresPorMateria)ela.errores[r];
                // Only error types flagged for automatic solution are considered.
                if (epm.tipo_error.solucion_automatica)
                {
                    // The "%" entry matches every subject; any other entry must equal the error's
                    // own subject key.
                    if (MATERIAS[comboBoxMateria.SelectedIndex].ToString() == "%" || epm.clave_materia == MATERIAS[comboBoxMateria.SelectedIndex].ToString())
                    {
                        // Solution filter by index: 0 handles all seven error kinds below; 1 only
                        // FormatoCalificacionMenor; 2 only NumOportunidadMateria; 3 only
                        // NumOportunidadRegularizacion. Kinds other than those three run only
                        // under 0.
                        int nsol = comboBoxSoluciones.SelectedIndex;
                        if (nsol == 0)
                        {
                            // The value written is taken from the error object's own field; a null
                            // grade is sent as "".
                            if (epm.tipo_error.nombre == NombreError.FormatoCalificacionMenor) txt_consulta += modificar(epm.id_registro, "calificacion", agregaParametro(epm.calificacion ?? ""));
                            if (epm.tipo_error.nombre == NombreError.CombinacionEstados) txt_consulta += modificar(epm.id_registro, "estado_materia", agregaParametro(epm.estado_materia ?? ""));
                            // Both RegistroInprocedente and RegistroRepetido remove the record
                            // through the same audit-then-delete statements.
                            if (epm.tipo_error.nombre == NombreError.RegistroInprocedente) txt_consulta += borrar(epm.id_registro, ela.clave_unica, ela.clave_carrera, ela.clave_plan_estudios, ela.generacion, epm.clave_materia, epm.info_completa_gpo.clave_grupo, epm.info_completa_gpo.clave_ciclo_escolar, epm.info_completa_gpo.periodo, epm.info_completa_gpo.rpe_profesor, epm.info_completa_gpo.calificacion, epm.info_completa_gpo.clave_tipo_examen, epm.info_completa_gpo.fecha_acta, epm.info_completa_gpo.id_tipo_modalidad, epm.info_completa_gpo.mesregularizacion);
                            if (epm.tipo_error.nombre == NombreError.RegistroRepetido) txt_consulta += borrar(epm.id_registro, ela.clave_unica, ela.clave_carrera, ela.clave_plan_estudios, ela.generacion, epm.clave_materia, epm.info_completa_gpo.clave_grupo, epm.info_completa_gpo.clave_ciclo_escolar, epm.info_completa_gpo.periodo, epm.info_completa_gpo.rpe_profesor, epm.info_completa_gpo.calificacion, epm.info_completa_gpo.clave_tipo_examen, epm.info_completa_gpo.fecha_acta, epm.info_completa_gpo.id_tipo_modalidad, epm.info_completa_gpo.mesregularizacion);
                            if (epm.tipo_error.nombre == NombreError.NumOportunidadMateria) txt_consulta += modificar(epm.id_registro, "numero_oportunidad", agregaParametro(epm.numero_oportunidad_materia));
                            if (epm.tipo_error.nombre == NombreError.NumOportunidadRegularizacion) txt_consulta += modificar(epm.id_registro, "numero_oportunidad", agregaParametro(epm.numero_oportunidad_regularizacion));
                            if (epm.tipo_error.nombre == NombreError.EstadoCarreraActiva) txt_consulta += modificar(epm.id_registro, "activo", agregaParametro(epm.activo));
                        }
                        if (nsol == 1)
                        {
                            if (epm.tipo_error.nombre == NombreError.FormatoCalificacionMenor) txt_consulta += modificar(epm.id_registro, "calificacion", agregaParametro(epm.calificacion ?? ""));
                        }
                        if (nsol == 2)
                        {
                            if (epm.tipo_error.nombre == NombreError.NumOportunidadMateria) txt_consulta += modificar(epm.id_registro, "numero_oportunidad", agregaParametro(epm.numero_oportunidad_materia));
                        }
                        if (nsol == 3)
                        {
                            if (epm.tipo_error.nombre == NombreError.NumOportunidadRegularizacion) txt_consulta += modificar(epm.id_registro, "numero_oportunidad", agregaParametro(epm.numero_oportunidad_regularizacion));
                        }
                    }
                }
            }
            //
            if (txt_consulta != "")
            {
                DataTable c = new DataTable();
                // One transaction: if any statement fails, none of the batch stays written, and
                // the error is shown before the list is reloaded.
                SqlDataAdapter da = new SqlDataAdapter("SET XACT_ABORT ON; BEGIN TRANSACTION; " + txt_consulta + " COMMIT TRANSACTION;", CADENA_CONEXION);
                // Adds exactly the parameters whose names were placed in txt_consulta while it was
                // built.
                da.SelectCommand.Parameters.AddRange(PARAMETROS_CONSULTA.ToArray());
                // Only SqlException is caught here.
                try { da.Fill(c); }
                catch (SqlException ex) { MessageBox.Show(ex.Message, "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            //
            cargaErrores();
            //
            pictureBoxReloj.Visible = false;
        }

        private String modificar(String id_registro, String campo_a_modificar, String valor_para_asignar)
        {
            // The column name is inserted as text, while the value and id go in as parameter
            // names. The caller creates the value parameter first, then this builds the id
            // parameter. Example on an empty list: " UPDATE Kardex  SET calificacion = @p0  WHERE
            // id = @p1; ".
            return " UPDATE Kardex"+
                   "  SET " + campo_a_modificar + " = " + valor_para_asignar + 
                   "  WHERE id = " + agregaParametro(id_registro) + "; ";
        }

        private String agregaParametro(Object valor)
        {
            // Example: with 3 parameters already collected, this returns "@p3". A null value is
            // stored as DBNull.
            String nombre = "@p" + PARAMETROS_CONSULTA.Count;
            PARAMETROS_CONSULTA.Add(new SqlParameter(nombre, valor ?? DBNull.Value));
            return nombre;
        }
        
        private String borrar(String id_registro, 
                              String clave_alumno, String clave_carrera, String clave_plan_estudios, String generacion_alumno,
                              String clave_materia, String clave_grupo, String clave_ciclo_escolar, String periodo,
                              String rpe_profesor, String calificacion, String clave_tipo_examen, String fecha_acta, String id_tipo_modalidad, String mesregularizacion
                             )
        {
            // Three statements in order. First an audit row goes into
            // AutorizacionCalificacionesEliminadas. Then a detail row is inserted, linked to it
            // through SCOPE_IDENTITY, the identity just generated in the same batch. Finally the
            // Kardex record is deleted. The detail insert depends on coming right after the audit
            // insert. The date and month are placed as literal SQL from the formatters; es_parcial
            // is fixed at 0.
            return " INSERT INTO [AutorizacionCalificacionesEliminadas] ([clave_unica], [clave_materia], [clave_grupo], [clave_ciclo_escolar], [periodo], [rpe_profesor], [cve_plan_estudios], [cve_carrera], [rpe_autorizo], [modifico], [fecha_modificacion], [generacion])" +
                   "  VALUES (" + agregaParametro(clave_alumno) + ", " + agregaParametro(clave_materia) + ", " + agregaParametro(clave_grupo ?? "") + ", " + agregaParametro(clave_ciclo_escolar ?? "") + ", " + agregaParametro(periodo ?? "") + ", " + agregaParametro(rpe_profesor) + ", " + agregaParametro(clave_plan_estudios) + ", " + agregaParametro(clave_carrera ?? "") + ", " + agregaParametro(RPE_AUTORIZA) + ", " + agregaParametro(USUARIO ?? "") + ", GETDATE(), " + agregaParametro(generacion_alumno) + ");" +
                   "  INSERT INTO [CalificacionesEliminadas] ([calificacion], [clave_tipo_examen], [es_parcial], [fecha_acta], [id_tipo_modalidad], [mesregularizacion], [id_autorizacion_calificaciones_eliminadas])" + 
                   "  VALUES (" + agregaParametro(calificacion ?? "") + ", " + agregaParametro(clave_tipo_examen) + ", 0, " + formateaFechaParaConsulta(fecha_acta) + ", " + agregaParametro(id_tipo_modalidad) + ", " + formateaMesRegularizacion(mesregularizacion) + " , (SELECT id_autorizacion_calificaciones_eliminadas FROM AutorizacionCalificacionesEliminadas WHERE (id_autorizacion_calificaciones_eliminadas = SCOPE_IDENTITY())));" +
                   "  DELETE FROM Kardex" +
                   "  WHERE id = " + agregaParametro(id_registro) + "; ";
        }

        private String escapaTexto(String valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private String formateaMesRegularizacion(String mesregularizacion)
        {
            // Returns the month as text when it is 1–12, otherwise "0". Examples: "7" → "7", "13"
            // → "0", "abc" → "0" via the catch, and null → "0" because Convert.ToInt32 of a null
            // string is 0.
            String entrega = "0";
            try
            {
                int mes = Convert.ToInt32(mesregularizacion);
                entrega = (mes > 0 && mes <= 12) ? mes.ToString() : "0";
            }
            catch
            {
                entrega = "0";
            }
            return entrega;
        }

        private String formateaFechaParaConsulta(String fecha_acta)
        {
            // Returns the SQL literal NULL for empty or unparseable dates, or a CONVERT expression
            // with style 103. The input must not be null, because Trim runs before the empty
            // check. Example: "05/03/2024" → "CONVERT(datetime, '05/03/2024', 103)". "5/3/2024"
            // fails the two-digit format and becomes NULL.
            String entrega = "NULL";
            fecha_acta = fecha_acta.Trim();
            if (!String.IsNullOrEmpty(fecha_acta))
            {
                try
                {
                    DateTime fech_acta = DateTime.ParseExact(fecha_acta, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    entrega = "CONVERT(datetime, '" + fech_acta.Day.ToString().PadLeft(2, '0') + "/" + fech_acta.Month.ToString().PadLeft(2, '0') + "/" + fech_acta.Year.ToString().PadLeft(4, '0') + "', 103)";
                }
                catch 
                {
                    entrega = "NULL";
                }
            }
            return entrega;
        }


        //HERRAMIENTAS
        private void consultaDatos(ref DataTable consulta, String txt_consulta)
        {
            // Fill opens and closes the connection itself; any exception goes to the caller.
            SqlDataAdapter da = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            da.Fill(consulta);
        }

        private void FormPorAlumno_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops both timers so a pending tick cannot start database work while the form
            // closes.
            timerCargar.Stop();
            timerEjecuta.Stop();
            CERRADO = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The column order sets the cell indices used in cargaErrores, the order
        /// of comboBoxSoluciones items sets the nsol values in timerEjecuta_Tick, and both timers
        /// use a 10 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorAlumno));
            this.dataGridViewErroresPorAlumno = new System.Windows.Forms.DataGridView();
            this.ClaveMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NombreMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NombreProfesor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FechaActa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoExamen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Oportunidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstadoMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Calificacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Solucion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelClaveUnica = new System.Windows.Forms.Label();
            this.labelNombreAlumno = new System.Windows.Forms.Label();
            this.labelNombreCarrera = new System.Windows.Forms.Label();
            this.labelGeneracion = new System.Windows.Forms.Label();
            this.labelPlanEstudios = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelEncabezado = new System.Windows.Forms.Label();
            this.buttonAplicarSoluciones = new System.Windows.Forms.Button();
            this.timerCargar = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxReloj = new System.Windows.Forms.PictureBox();
            this.timerEjecuta = new System.Windows.Forms.Timer(this.components);
            this.comboBoxMateria = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSinErrores = new System.Windows.Forms.Label();
            this.comboBoxSoluciones = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErroresPorAlumno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewErroresPorAlumno
            // 
            this.dataGridViewErroresPorAlumno.AllowUserToAddRows = false;
            this.dataGridViewErroresPorAlumno.AllowUserToDeleteRows = false;
            this.dataGridViewErroresPorAlumno.AllowUserToOrderColumns = true;
            this.dataGridViewErroresPorAlumno.AllowUserToResizeColumns = false;
            this.dataGridViewErroresPorAlumno.AllowUserToResizeRows = false;
            this.dataGridViewErroresPorAlumno.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewErroresPorAlumno.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(205)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewErroresPorAlumno.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewErroresPorAlumno.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewErroresPorAlumno.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClaveMateria,
            this.NombreMateria,
            this.RPE,
            this.NombreProfesor,
            this.Periodo,
            this.FechaActa,
            this.TipoExamen,
            this.Oportunidad,
            this.EstadoMateria,
            this.Calificacion,
            this.TipoError,
            this.Solucion});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewErroresPorAlumno.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewErroresPorAlumno.Location = new System.Drawing.Point(11, 158);
            this.dataGridViewErroresPorAlumno.Name = "dataGridViewErroresPorAlumno";
            this.dataGridViewErroresPorAlumno.ReadOnly = true;
            this.dataGridViewErroresPorAlumno.RowHeadersVisible = false;
            this.dataGridViewErroresPorAlumno.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewErroresPorAlumno.ShowCellErrors = false;
            this.dataGridViewErroresPorAlumno.ShowCellToolTips = false;
            this.dataGridViewErroresPorAlumno.ShowEditingIcon = false;
            this.dataGridViewErroresPorAlumno.ShowRowErrors = false;
            this.dataGridViewErroresPorAlumno.Size = new System.Drawing.Size(1215, 779);
            this.dataGridViewErroresPorAlumno.TabIndex = 0;
            // 
            // ClaveMateria
            // 
            this.ClaveMateria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ClaveMateria.DefaultCellStyle = dataGridViewCellStyle3;
            this.ClaveMateria.HeaderText = "Clave Materia";
            this.ClaveMateria.Name = "ClaveMateria";
            this.ClaveMateria.ReadOnly = true;
            this.ClaveMateria.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ClaveMateria.Width = 70;
            // 
            // NombreMateria
            // 
            this.NombreMateria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NombreMateria.DefaultCellStyle = dataGridViewCellStyle4;
            this.NombreMateria.HeaderText = "Nombre Materia";
            this.NombreMateria.Name = "NombreMateria";
            this.NombreMateria.ReadOnly = true;
            this.NombreMateria.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NombreMateria.Width = 190;
            // 
            // RPE
            // 
            this.RPE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RPE.DefaultCellStyle = dataGridViewCellStyle5;
            this.RPE.HeaderText = "RPE";
            this.RPE.Name = "RPE";
            this.RPE.ReadOnly = true;
            this.RPE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RPE.Width = 70;
            // 
            // NombreProfesor
            // 
            this.NombreProfesor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NombreProfesor.DefaultCellStyle = dataGridViewCellStyle6;
            this.NombreProfesor.HeaderText = "Nombre Profesor";
            this.NombreProfesor.Name = "NombreProfesor";
            this.NombreProfesor.ReadOnly = true;
            this.NombreProfesor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NombreProfesor.Width = 190;
            // 
            // Periodo
            // 
            this.Periodo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Periodo.DefaultCellStyle = dataGridViewCellStyle7;
            this.Periodo.HeaderText = "Periodo";
            this.Periodo.Name = "Periodo";
            this.Periodo.ReadOnly = true;
            this.Periodo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Periodo.Width = 70;
            // 
            // FechaActa
            // 
            this.FechaActa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FechaActa.DefaultCellStyle = dataGridViewCellStyle8;
            this.FechaActa.HeaderText = "Fecha Acta";
            this.FechaActa.Name = "FechaActa";
            this.FechaActa.ReadOnly = true;
            this.FechaActa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FechaActa.Width = 70;
            // 
            // TipoExamen
            // 
            this.TipoExamen.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TipoExamen.DefaultCellStyle = dataGridViewCellStyle9;
            this.TipoExamen.HeaderText = "Tipo Examen";
            this.TipoExamen.Name = "TipoExamen";
            this.TipoExamen.ReadOnly = true;
            this.TipoExamen.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TipoExamen.Width = 50;
            // 
            // Oportunidad
            // 
            this.Oportunidad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Oportunidad.DefaultCellStyle = dataGridViewCellStyle10;
            this.Oportunidad.HeaderText = "Oport.";
            this.Oportunidad.Name = "Oportunidad";
            this.Oportunidad.ReadOnly = true;
            this.Oportunidad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Oportunidad.Width = 40;
            // 
            // EstadoMateria
            // 
            this.EstadoMateria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.EstadoMateria.DefaultCellStyle = dataGridViewCellStyle11;
            this.EstadoMateria.HeaderText = "Estado Mate.";
            this.EstadoMateria.Name = "EstadoMateria";
            this.EstadoMateria.ReadOnly = true;
            this.EstadoMateria.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EstadoMateria.Width = 40;
            // 
            // Calificacion
            // 
            this.Calificacion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Calificacion.DefaultCellStyle = dataGridViewCellStyle12;
            this.Calificacion.HeaderText = "Cal.";
            this.Calificacion.Name = "Calificacion";
            this.Calificacion.ReadOnly = true;
            this.Calificacion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Calificacion.Width = 50;
            // 
            // TipoError
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TipoError.DefaultCellStyle = dataGridViewCellStyle13;
            this.TipoError.HeaderText = "Tipo de Error";
            this.TipoError.Name = "TipoError";
            this.TipoError.ReadOnly = true;
            this.TipoError.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TipoError.Width = 175;
            // 
            // Solucion
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Solucion.DefaultCellStyle = dataGridViewCellStyle14;
            this.Solucion.HeaderText = "Solución";
            this.Solucion.Name = "Solucion";
            this.Solucion.ReadOnly = true;
            this.Solucion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Solucion.Width = 175;
            // 
            // labelClaveUnica
            // 
            this.labelClaveUnica.AutoSize = true;
            this.labelClaveUnica.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelClaveUnica.Location = new System.Drawing.Point(245, 45);
            this.labelClaveUnica.Name = "labelClaveUnica";
            this.labelClaveUnica.Size = new System.Drawing.Size(99, 16);
            this.labelClaveUnica.TabIndex = 1;
            this.labelClaveUnica.Text = "labelClaveUnica";
            // 
            // labelNombreAlumno
            // 
            this.labelNombreAlumno.AutoSize = true;
            this.labelNombreAlumno.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNombreAlumno.Location = new System.Drawing.Point(425, 45);
            this.labelNombreAlumno.Name = "labelNombreAlumno";
            this.labelNombreAlumno.Size = new System.Drawing.Size(124, 16);
            this.labelNombreAlumno.TabIndex = 2;
            this.labelNombreAlumno.Text = "labelNombreAlumno";
            // 
            // labelNombreCarrera
            // 
            this.labelNombreCarrera.AutoSize = true;
            this.labelNombreCarrera.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNombreCarrera.Location = new System.Drawing.Point(245, 66);
            this.labelNombreCarrera.Name = "labelNombreCarrera";
            this.labelNombreCarrera.Size = new System.Drawing.Size(122, 16);
            this.labelNombreCarrera.TabIndex = 3;
            this.labelNombreCarrera.Text = "labelNombreCarrera";
            // 
            // labelGeneracion
            // 
            this.labelGeneracion.AutoSize = true;
            this.labelGeneracion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGeneracion.Location = new System.Drawing.Point(245, 86);
            this.labelGeneracion.Name = "labelGeneracion";
            this.labelGeneracion.Size = new System.Drawing.Size(101, 16);
            this.labelGeneracion.TabIndex = 4;
            this.labelGeneracion.Text = "labelGeneracion";
            // 
            // labelPlanEstudios
            // 
            this.labelPlanEstudios.AutoSize = true;
            this.labelPlanEstudios.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlanEstudios.Location = new System.Drawing.Point(480, 86);
            this.labelPlanEstudios.Name = "labelPlanEstudios";
            this.labelPlanEstudios.Size = new System.Drawing.Size(112, 16);
            this.labelPlanEstudios.TabIndex = 5;
            this.labelPlanEstudios.Text = "labelPlanEstudios";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(156, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Clave Única";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(362, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Nombre";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(184, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Carrera";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(158, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Genaración";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(362, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Plan de Estudios";
            // 
            // labelEncabezado
            // 
            this.labelEncabezado.AutoSize = true;
            this.labelEncabezado.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEncabezado.Location = new System.Drawing.Point(463, 7);
            this.labelEncabezado.Name = "labelEncabezado";
            this.labelEncabezado.Size = new System.Drawing.Size(315, 32);
            this.labelEncabezado.TabIndex = 12;
            this.labelEncabezado.Text = "REVISIÓN DE KARDEX";
            // 
            // buttonAplicarSoluciones
            // 
            this.buttonAplicarSoluciones.BackColor = System.Drawing.Color.Gold;
            this.buttonAplicarSoluciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAplicarSoluciones.Location = new System.Drawing.Point(1163, 110);
            this.buttonAplicarSoluciones.Name = "buttonAplicarSoluciones";
            this.buttonAplicarSoluciones.Size = new System.Drawing.Size(64, 44);
            this.buttonAplicarSoluciones.TabIndex = 15;
            this.buttonAplicarSoluciones.TabStop = false;
            this.buttonAplicarSoluciones.Text = "Aplicar";
            this.buttonAplicarSoluciones.UseVisualStyleBackColor = false;
            this.buttonAplicarSoluciones.Visible = false;
            this.buttonAplicarSoluciones.Click += new System.EventHandler(this.buttonAplicarSoluciones_Click);
            this.buttonAplicarSoluciones.Enter += new System.EventHandler(this.buttonAplicarSoluciones_Enter);
            // 
            // timerCargar
            // 
            this.timerCargar.Interval = 10;
            this.timerCargar.Tick += new System.EventHandler(this.timerCargar_Tick);
            // 
            // pictureBoxReloj
            // 
            this.pictureBoxReloj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxReloj.Image = global::VerificarKardex.Properties.Resources.RELOJ;
            this.pictureBoxReloj.Location = new System.Drawing.Point(490, 291);
            this.pictureBoxReloj.Name = "pictureBoxReloj";
            this.pictureBoxReloj.Size = new System.Drawing.Size(260, 140);
            this.pictureBoxReloj.TabIndex = 17;
            this.pictureBoxReloj.TabStop = false;
            // 
            // timerEjecuta
            // 
            this.timerEjecuta.Interval = 10;
            this.timerEjecuta.Tick += new System.EventHandler(this.timerEjecuta_Tick);
            // 
            // comboBoxMateria
            // 
            this.comboBoxMateria.BackColor = System.Drawing.Color.White;
            this.comboBoxMateria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMateria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxMateria.ForeColor = System.Drawing.Color.Black;
            this.comboBoxMateria.FormattingEnabled = true;
            this.comboBoxMateria.Location = new System.Drawing.Point(604, 123);
            this.comboBoxMateria.Name = "comboBoxMateria";
            this.comboBoxMateria.Size = new System.Drawing.Size(320, 24);
            this.comboBoxMateria.TabIndex = 22;
            this.comboBoxMateria.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(629, 98);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(266, 16);
            this.label6.TabIndex = 24;
            this.label6.Text = "Selecciona los casos que quieres solucionar";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(10, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(597, 21);
            this.label7.TabIndex = 45;
            this.label7.Text = "LISTA DE ERRORES EN EL KARDEX DEL ALUMNO SELECCIONADO";
            // 
            // labelSinErrores
            // 
            this.labelSinErrores.AutoSize = true;
            this.labelSinErrores.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(205)))), ((int)(((byte)(229)))));
            this.labelSinErrores.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelSinErrores.ForeColor = System.Drawing.Color.Green;
            this.labelSinErrores.Location = new System.Drawing.Point(367, 351);
            this.labelSinErrores.Name = "labelSinErrores";
            this.labelSinErrores.Size = new System.Drawing.Size(506, 19);
            this.labelSinErrores.TabIndex = 47;
            this.labelSinErrores.Text = "No se encorntó ningún error para revisión manual en este Kardex";
            this.labelSinErrores.Visible = false;
            // 
            // comboBoxSoluciones
            // 
            this.comboBoxSoluciones.BackColor = System.Drawing.Color.White;
            this.comboBoxSoluciones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoluciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSoluciones.ForeColor = System.Drawing.Color.Black;
            this.comboBoxSoluciones.FormattingEnabled = true;
            this.comboBoxSoluciones.Items.AddRange(new object[] {
            "Todas las soluciones enlistadas",
            "Formato de las calificaciones",
            "Núm. de oportunidad de la Materia",
            "Núm. de oportunidad de Regu."});
            this.comboBoxSoluciones.Location = new System.Drawing.Point(929, 123);
            this.comboBoxSoluciones.Name = "comboBoxSoluciones";
            this.comboBoxSoluciones.Size = new System.Drawing.Size(230, 24);
            this.comboBoxSoluciones.TabIndex = 48;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(959, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(159, 16);
            this.label8.TabIndex = 49;
            this.label8.Text = "Selecciona las soluciones";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(981, 104);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(117, 16);
            this.label9.TabIndex = 50;
            this.label9.Text = "que quieres aplicar";
            // 
            // FormPorAlumno
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(1241, 949);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxSoluciones);
            this.Controls.Add(this.labelSinErrores);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboBoxMateria);
            this.Controls.Add(this.pictureBoxReloj);
            this.Controls.Add(this.buttonAplicarSoluciones);
            this.Controls.Add(this.labelEncabezado);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelPlanEstudios);
            this.Controls.Add(this.labelGeneracion);
            this.Controls.Add(this.labelNombreCarrera);
            this.Controls.Add(this.labelNombreAlumno);
            this.Controls.Add(this.labelClaveUnica);
            this.Controls.Add(this.dataGridViewErroresPorAlumno);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormPorAlumno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPorAlumno_FormClosing);
            this.Load += new System.EventHandler(this.FormPorAlumno_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErroresPorAlumno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Result of one stored-procedure call. The defaults mean not blocked, motive 0, no debug
        /// row, and an empty Error, which signals that the call itself succeeded.
        /// </summary>
        private class ResultadoRevisionSp
        {
            public bool Bloquear = false;
            public byte Motivo = 0;
            public Dictionary<string, string> Debug = null;
            public string Error = "";
        }
    }
}
