/*
 * Checks the kardex records of every student in a chosen program and generation, lists the
 * students with errors, and writes the automatic corrections back to the database. The selectors
 * are filled from SQL queries. A one-shot timer then loads the students, and timerCicloRevision
 * passes one student per tick to a shared VerificaKardex, whose ERRORES_POR_ALUMNO list stays
 * index-aligned with the students grid. Corrections go through resuelveAlumno, either for every
 * listed student on timerCicloSoluciones or for the selected student with a per-subject filter. It
 * builds parameterized UPDATE, archive INSERT and DELETE statements and runs them in one
 * transaction per student. The caption of buttonAccion and the PASO field drive the start, pause,
 * resume and apply states, while IND_ALU, N_ALUMNO and the clock fields carry progress between
 * ticks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace VerificarKardex
{
    /// <summary>
    /// All handlers run on the UI thread, because these are WinForms timers. A tick never overlaps
    /// another handler, and each query blocks the window while it runs.
    /// </summary>
    public class FormPorBloques : Form
    {

        #region VARIABLES
        /// <summary>
        /// Connection string used for every query, including the extra VerificaKardex built when
        /// one student is re-verified.
        /// </summary>
        string CADENA_CONEXION = "";
        /// <summary>
        /// Program list. Rows 0 to 2 are synthetic, and each row index equals the matching
        /// comboBoxCarreras index.
        /// </summary>
        DataTable CARRERAS = new DataTable();
        /// <summary>
        /// Generations of the selected program. Row 0 is the "%" row, and each row index equals the
        /// matching comboBoxGeneracion index.
        /// </summary>
        DataTable GENERACION = new DataTable();
        /// <summary>
        /// Students to review, refilled by timerIniciaRevision_Tick. IND_ALU walks it one row per
        /// tick.
        /// </summary>
        DataTable ALUMNOS = new DataTable();
        private DataGridView dataGridViewErroresPorAlumno;
        /// <summary>
        /// Index of the next ALUMNOS row to verify. It equals the row count once the review has
        /// finished.
        /// </summary>
        int IND_ALU = 0;
        /// <summary>
        /// Progress value at which the time estimate's clock started: 0 on start, and the current
        /// IND_ALU or ALUMNOS_RESUELTOS on resume. This keeps paused time out of the rate.
        /// </summary>
        int IND_INI_RELOJ = 0;
        /// <summary>
        /// Moment the current stretch of work began. It is reset on start and on resume, together
        /// with IND_INI_RELOJ.
        /// </summary>
        DateTime RELOJ_INI = new DateTime();
        /// <summary>
        /// Shared verifier, created on the first review and reused afterwards with its per-student
        /// list cleared. Its ERRORES_POR_ALUMNO entry i belongs to dataGridViewAlumnos row i.
        /// </summary>
        VerificaKardex VERIFICA = null;
        /// <summary>
        /// Number of students shown in dataGridViewAlumnos, and so the index where the next one is
        /// added. RowsRemoved resets it to the row count.
        /// </summary>
        int N_ALUMNO = 0;
        /// <summary>
        /// Students corrected so far in the batch pass. Together with TOTAL_RESOLVER it feeds the
        /// percentage and the time estimate.
        /// </summary>
        int ALUMNOS_RESUELTOS = 0;
        /// <summary>
        /// Student rows present when the batch pass began; this is the denominator of the progress
        /// figures.
        /// </summary>
        int TOTAL_RESOLVER = 0;
        /// <summary>
        /// Either REVISION or SOLUCION. It tells the pause and resume branches which cycle timer to
        /// stop or start and which status text to show.
        /// </summary>
        string PASO = "";
        private PictureBox pictureBoxReloj1;
        private DataGridView dataGridViewAlumnos;
        private Label labelGeneracion;
        private Label labelCarrera;
        private TextBox textBoxGeneracion;
        private ComboBox comboBoxGeneracion;
        private ComboBox comboBoxCarreras;
        private Label labelEncabezado;
        private Panel panel1;
        private Button buttonAccion;
        /// <summary>
        /// Authorizing RPE written into every deletion record. It is "0" until cargaCtes finds a
        /// row.
        /// </summary>
        string RPE_AUTORIZA = "0";
        /// <summary>
        /// User name written to the modifico column of each deletion record.
        /// </summary>
        string USUARIO = "";
        private Panel panelInformeDeProgreso;
        private Label label3;
        private Label label6;
        private TextBox textBoxTiempo;
        private Label label5;
        private TextBox textBoxPorcentaje;
        private Label label4;
        private TextBox textBoxNumAlumnos;
        private Label label9;
        private TextBox textBoxEstado;
        /// <summary>
        /// Runs timerCicloRevision_Tick, one student per tick, at a 5 ms interval.
        /// </summary>
        private Timer timerCicloRevision;
        /// <summary>
        /// One-shot timer that loads the students after the start click has returned.
        /// </summary>
        private Timer timerIniciaRevision;
        private Button buttonNuevaRevision;
        private Label labelActualmente1;
        private Label labelActualmente2;
        private Label labelActualmente3;
        private PictureBox pictureBoxReloj2;
        /// <summary>
        /// Runs timerCicloSoluciones_Tick, correcting one student per tick, at a 10 ms interval.
        /// </summary>
        private Timer timerCicloSoluciones;
        /// <summary>
        /// clave_materia values for the subject filter. Item i matches comboBoxMateria item i, and
        /// "%" at index 0 stands for all subjects. The field is null until the first error list is
        /// loaded.
        /// </summary>
        ArrayList MATERIAS = null;
        /// <summary>
        /// Parameters for the statements resuelveAlumno is building. The list is cleared at the
        /// start and end of each call, and its Count names the next parameter.
        /// </summary>
        List<SqlParameter> PARAMETROS_CAMBIOS = new List<SqlParameter>();
        private DataGridViewTextBoxColumn Num;
        private DataGridViewTextBoxColumn ClaveUnica;
        private DataGridViewTextBoxColumn Nombre;
        private DataGridViewTextBoxColumn Carrera;
        private DataGridViewTextBoxColumn generacion1;
        private DataGridViewTextBoxColumn PlanEstudios;
        private Label label8;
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
        private Label label1;
        private ComboBox comboBoxMateria;
        private Label label2;
        private Button buttonAplicarSoluciones;
        private Label label7;
        private Label labelSinErrores2;
        private Label labelSinErrores;
        private Panel panel_FormatoCalifs;
        private Label label13;
        private Label label14;
        /// <summary>
        /// Solution filter for the selected-student Aplicar. The two SelectedIndexChanged handlers
        /// keep it equal to comboBoxSolucionesTodas, and its index picks the branch in
        /// resuelveAlumno.
        /// </summary>
        private ComboBox comboBoxSoluciones;

        #endregion

        /// <summary>
        /// Only stores the connection string and the user; nothing is queried until the Load event.
        /// </summary>
        public FormPorBloques(string cadena_conexion, string usuario)
        {
            CADENA_CONEXION = cadena_conexion;
            USUARIO = usuario;
            InitializeComponent();
        }
        /// <summary>
        /// Order matters here. cargaCtes sets RPE_AUTORIZA, and selecting index 0 inside
        /// cargaCarreras raises SelectedIndexChanged, which loads the generations too.
        /// </summary>
        private void FormPorBloques_Load(object sender, EventArgs e)
        {
            // Setting the solution filter raises its handler, which copies the same index into
            // comboBoxSolucionesTodas.
            comboBoxSoluciones.SelectedIndex = 0;
            comboBoxSolucionesTodas.SelectedIndex = 0;
            // At y 28 the button sits in panel1 while panel_FormatoCalifs, which covers y -1 to
            // 55, is hidden. The end of the review moves it to y 54, below that panel.
            buttonAccion.Location = new Point(buttonAccion.Location.X, 28);
            cargaCtes();
            cargaCarreras();
        }
        /// <summary>
        /// Stores the rpe_profesor of the first row, in latest-start order, whose date range
        /// contains today's server date. If no range does, the latest-starting row is used anyway.
        /// With no rows the value stays "0".
        /// </summary>
        private void cargaCtes()
        {
            RPE_AUTORIZA = "0";
            // Dates come back as text in style 103 (dd/mm/yyyy) and are parsed again in
            // comparaFechas with that same format, whatever the current culture. The rows are
            // ordered by the dates themselves, the latest start first.
            string query = " SELECT   dbo.AutoridadesXCargos.rpe_profesor, CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 103) AS fecha_inicio, CONVERT(varchar,           dbo.AutoridadesXCargos.fecha_termino, 103) AS fecha_termino, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual  FROM     dbo.AutoridadesCargos INNER JOIN           dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo  WHERE    (dbo.AutoridadesCargos.id_autoridad_cargo = 9)  ORDER BY dbo.AutoridadesXCargos.fecha_inicio DESC, dbo.AutoridadesXCargos.fecha_termino DESC ";
            DataTable resultado = new DataTable();
            consultaDatos(ref resultado, query);
            if (resultado.Rows.Count > 0)
            {
                bool si_hay = false;
                for (int r = 0; r < resultado.Rows.Count; r++)
                {
                    if (comparaFechas(resultado.Rows[r]["fecha_inicio"].ToString(), resultado.Rows[r]["fecha_termino"].ToString(), resultado.Rows[r]["fecha_actual"].ToString()))
                    {
                        RPE_AUTORIZA = resultado.Rows[r]["rpe_profesor"].ToString();
                        si_hay = true;
                        break;
                    }
                }
                if (!si_hay)
                    RPE_AUTORIZA = resultado.Rows[0]["rpe_profesor"].ToString();
            }
            else
                RPE_AUTORIZA = "0";
        }
        /// <summary>
        /// Returns whether the current date lies between start and end, both ends included. An
        /// unparseable start becomes 1950-01-01 and an unparseable end becomes 2070-01-01, so a
        /// missing end leaves the range open; an unparseable current day becomes the local date.
        /// Example: "01/02/2020", "" and "15/03/2021" give 2020-02-01 &lt;= 2021-03-15 &lt;=
        /// 2070-01-01, so the result is true.
        /// </summary>
        private bool comparaFechas(string fec_ini, string fec_ter, string fec_act)
        {
            DateTime fecha_ini = new DateTime(1950, 1, 1);
            try
            {
                fecha_ini = DateTime.ParseExact(fec_ini, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                fecha_ini = new DateTime(1950, 1, 1);
            }
            DateTime fecha_ter = new DateTime(2070, 1, 1);
            try
            {
                fecha_ter = DateTime.ParseExact(fec_ter, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                fecha_ter = new DateTime(2070, 1, 1);
            }
            DateTime fecha_act = DateTime.Now.Date;
            try
            {
                fecha_act = DateTime.ParseExact(fec_act, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                fecha_act = DateTime.Now.Date;
            }
            if (fecha_ini <= fecha_act && fecha_ter >= fecha_act)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Loads every program except three excluded codes, ordered by level L, E, M, D and then by
        /// short name. The short name already ends in " - ", so an item reads as short name, dash,
        /// full name. The synthetic rows have an empty short name and show only their label.
        /// </summary>
        private void cargaCarreras()
        {
            string query = " SELECT     TOP (100) PERCENT clave_carrera, LTRIM(RTRIM(nombrecorto)) + ' - ' AS nombrecorto, LTRIM(RTRIM(nombre)) AS nombre, clave_grado  FROM       dbo.Carreras  WHERE      (clave_carrera <> '888' AND clave_carrera <> '900' AND clave_carrera <> '999')  ORDER BY   REPLACE(REPLACE(REPLACE(REPLACE(clave_grado, 'L', '1'), 'E', '2'), 'M', '3'), 'D', '4'), LTRIM(RTRIM(nombrecorto)) + ' - ' ";
            // CARRERAS is never cleared, so it is filled once per form; a second call would append
            // duplicate rows.
            consultaDatos(ref CARRERAS, query);
            DataRow row = CARRERAS.NewRow();
            row["clave_carrera"] = "%";
            row["nombrecorto"] = "";
            row["nombre"] = "Todas las Carreras";
            row["clave_grado"] = "%";
            DataRow row1 = CARRERAS.NewRow();
            row1["clave_carrera"] = "%";
            row1["nombrecorto"] = "";
            row1["nombre"] = "Todas las Carreras de Licenciatura";
            row1["clave_grado"] = "L";
            DataRow row2 = CARRERAS.NewRow();
            row2["clave_carrera"] = "%";
            row2["nombrecorto"] = "";
            row2["nombre"] = "Todas las Carreras de Posgrado";
            row2["clave_grado"] = "P";
            // The three synthetic rows take positions 0 to 2, so a combo index equals the CARRERAS
            // row index. clave_carrera "%" matches any program. clave_grado "%" matches any level,
            // "L" matches grade L, and "P" matches E, M and D through the folding in cargaGeneraciones
            // and timerIniciaRevision_Tick.
            CARRERAS.Rows.InsertAt(row, 0);
            CARRERAS.Rows.InsertAt(row1, 1);
            CARRERAS.Rows.InsertAt(row2, 2);
            for (int i = 0; i < CARRERAS.Rows.Count; i++)
                comboBoxCarreras.Items.Add(CARRERAS.Rows[i]["nombrecorto"].ToString() + CARRERAS.Rows[i]["nombre"].ToString());
            // Selecting index 0 raises SelectedIndexChanged, which copies the text and loads the
            // generations for all programs at all levels.
            comboBoxCarreras.SelectedIndex = 0;
        }
        /// <summary>
        /// Runs one command through a SqlDataAdapter, which opens and closes the connection by
        /// itself. Fill appends to the table passed in, so callers that reload a table clear its
        /// rows first. With no parameters the params array is empty. A batch that returns no rows
        /// still runs and leaves the table empty.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            adaptador.SelectCommand.Parameters.AddRange(parametros);
            adaptador.Fill(consulta);
        }
        /// <summary>
        /// Keeps the read-only box lying over the combo in step with it, and reloads the
        /// generations for the new program.
        /// </summary>
        private void comboBoxCarreras_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxCarreras.Text = comboBoxCarreras.Text;
            cargaGeneraciones();
        }
        /// <summary>
        /// Reloads GENERACION and comboBoxGeneracion using the selected CARRERAS row's
        /// clave_carrera and clave_grado as LIKE patterns. It then puts "Todas" with pattern "%" at
        /// index 0 and selects it. Example: the "Todas las Carreras de Posgrado" row passes "%" and
        /// "P", which matches every student whose level folds to P.
        /// </summary>
        private void cargaGeneraciones()
        {
            // E, M and D are folded into P on both sides, so the "P" row matches all three and a
            // postgraduate career matches its own students. Generation is compared as varchar so
            // LIKE and "%" work on it.
            string query = " SELECT   CONVERT(VARCHAR, generacion) AS generacion, CONVERT(VARCHAR, generacion) AS descripcion  FROM     dbo.AlumnosCarreras  WHERE   (clave_carrera LIKE @clave_carrera) AND (REPLACE(REPLACE(REPLACE(clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P') LIKE REPLACE(REPLACE(REPLACE(@clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P'))  GROUP BY CONVERT(VARCHAR, generacion)  ORDER BY CONVERT(VARCHAR, generacion) DESC ";
            // Fill appends, so the old rows are cleared first while the columns stay.
            GENERACION.Rows.Clear();
            consultaDatos(ref GENERACION, query,
                new SqlParameter("@clave_carrera", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_carrera"].ToString()),
                new SqlParameter("@clave_grado", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_grado"].ToString()));
            DataRow row = GENERACION.NewRow();
            row["generacion"] = "%";
            row["descripcion"] = "Todas";
            GENERACION.Rows.InsertAt(row, 0);
            comboBoxGeneracion.Items.Clear();
            for (int i = 0; i < GENERACION.Rows.Count; i++)
            {
                comboBoxGeneracion.Items.Add(GENERACION.Rows[i]["descripcion"].ToString());
            }
            // Selecting index 0 fires comboBoxGeneracion_SelectedIndexChanged, which updates
            // textBoxGeneracion.
            comboBoxGeneracion.SelectedIndex = 0;
        }
        /// <summary>
        /// Mirrors the selection into the read-only box that covers the combo.
        /// </summary>
        private void comboBoxGeneracion_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxGeneracion.Text = comboBoxGeneracion.Text;
        }
        private Label label10;
        private Label label11;
        private ComboBox comboBoxSolucionesTodas;

        /// <summary>
        /// One button with four actions, chosen by its current caption: start a review, pause,
        /// resume, or apply every solution in a batch pass. Each branch sets the caption the next
        /// click will see. The captions tested here and those set in the tick handlers must
        /// therefore match exactly.
        /// </summary>
        private void buttonAccion_Click(object sender, EventArgs e)
        {
            if (buttonAccion.Text == "Iniciar la Revisión")
            {
                // A new review starts with every solution chosen; the other captions keep the choice.
                comboBoxSoluciones.SelectedIndex = 0;
                PASO = "REVISION";
                // The button stays disabled until timerIniciaRevision_Tick has loaded the
                // students, so Pausar cannot be clicked before there is a cycle to stop.
                buttonAccion.Enabled = false;
                buttonAccion.Text = "Pausar";
                limpiaInformeProgreso();
                pictureBoxReloj1.Visible = true;
                pictureBoxReloj2.Visible = true;
                // Hides the selectors and shows the "Actualmente" labels, filled with the chosen
                // program and generation.
                muestraOcultaCarreras(false);
                // The verifier is built once. Later runs clear its per-student list, so its
                // pairing with the grid restarts at index 0.
                if(VERIFICA == null)
                    VERIFICA = new VerificaKardex(CADENA_CONEXION);
                else
                    VERIFICA.limpiaErroresPorAlumno();
                N_ALUMNO = 0;
                IND_ALU = 0;
                IND_INI_RELOJ = 0;
                RELOJ_INI = DateTime.Now;
                textBoxEstado.Text = "Revisando";
                // The students query runs on this timer's first tick, after this handler has
                // returned.
                timerIniciaRevision.Start();
            }
            else
                if (buttonAccion.Text == "Pausar")
                {
                    // Stops the cycle of the current step but leaves the indices untouched, so
                    // Reanudar carries on with the same student.
                    if(PASO == "REVISION")
                        timerCicloRevision.Stop();
                    else
                        timerCicloSoluciones.Stop();
                    buttonAccion.Text = "Reanudar";
                    if (PASO == "REVISION")
                        textBoxEstado.Text = "Revisión Pausada";
                    else
                        textBoxEstado.Text = "Corrección Pausada";
                    pictureBoxReloj1.Visible = false;
                    pictureBoxReloj2.Visible = false;
                    // While paused, the grids are enabled so the user can browse and fix students
                    // one at a time with Aplicar.
                    buttonNuevaRevision.Enabled = true;
                    dataGridViewAlumnos.Enabled = true;
                    dataGridViewErroresPorAlumno.Enabled = true;
                    // The batch pass clears the detail grid, so the first remaining student's
                    // errors are shown again.
                    if (PASO == "SOLUCION")
                        cargaErroresPorAlumno(0);
                }
                else
                    if (buttonAccion.Text == "Reanudar")
                    {
                        buttonNuevaRevision.Enabled = false;
                        dataGridViewAlumnos.Enabled = false;
                        dataGridViewErroresPorAlumno.Enabled = false;
                        pictureBoxReloj1.Visible = true;
                        pictureBoxReloj2.Visible = true;
                        buttonAccion.Text = "Pausar";
                        if (PASO == "REVISION")
                            textBoxEstado.Text = "Revisando";
                        else
                        {
                            textBoxEstado.Text = "Corrigiendo";
                            dataGridViewErroresPorAlumno.Rows.Clear();
                        }
                        // Example: resuming the review at IND_ALU 20 sets the baseline to 20. The
                        // next estimate then divides the time since now by IND_ALU - 20.
                        IND_INI_RELOJ = PASO == "REVISION" ? IND_ALU : ALUMNOS_RESUELTOS;
                        RELOJ_INI = DateTime.Now;
                        if (PASO == "REVISION")
                            timerCicloRevision.Start();
                        else
                            timerCicloSoluciones.Start();
                    }
                    else
                        if (buttonAccion.Text == "Aplicar Soluciones")
                        {
                            // Runs only while some student with errors remains listed. A batch
                            // pass corrects every row with the chosen solution filter and no
                            // subject filter.
                            if (dataGridViewAlumnos.Rows.Count > 0)
                            {
                                // The shared filter is locked before the question is asked, so it
                                // stays locked after a No until buttonNuevaRevision_Click enables
                                // it again.
                                comboBoxSolucionesTodas.Enabled = false;
                                DialogResult result = MessageBox.Show("Esta acción aplicará en automático todas las soluciones propuestas a todos los casos de todos los alumnos listados abajo.\r\n¿Estas seguro de continuar?", "ATENCIÓN", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    PASO = "SOLUCION";
                                    buttonAccion.Text = "Pausar";
                                    limpiaInformeProgreso();
                                    pictureBoxReloj1.Visible = true;
                                    pictureBoxReloj2.Visible = true;
                                    dataGridViewAlumnos.Enabled = false;
                                    dataGridViewErroresPorAlumno.Enabled = false;
                                    dataGridViewErroresPorAlumno.Rows.Clear();
                                    // The total is fixed here. Each tick then removes row 0, so
                                    // the grid shrinks to zero as ALUMNOS_RESUELTOS grows to this
                                    // total.
                                    TOTAL_RESOLVER = dataGridViewAlumnos.Rows.Count;
                                    ALUMNOS_RESUELTOS = 0;
                                    N_ALUMNO = 0;
                                    IND_ALU = 0;
                                    IND_INI_RELOJ = 0;
                                    RELOJ_INI = DateTime.Now;
                                    textBoxEstado.Text = "Corrigiendo";
                                    timerCicloSoluciones.Start();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Ya no hay casos pendientes para resolver.", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                buttonAccion.Enabled = false;
                            }
                        }
        }
        /// <summary>
        /// With vis true, shows the program and generation selectors for a new choice and hides the
        /// review labels and Nueva Revisión. With false, hides the selectors and shows the labels
        /// plus a disabled Nueva Revisión.
        /// </summary>
        private void muestraOcultaCarreras(bool vis)
        {
            if (vis)
            {
                buttonNuevaRevision.Visible = false;
                labelActualmente1.Visible = false;
                labelActualmente2.Visible = false;
                labelActualmente3.Visible = false;
            }
            labelCarrera.Visible = vis;
            textBoxCarreras.Visible = vis;
            comboBoxCarreras.Visible = vis;
            labelGeneracion.Visible = vis;
            textBoxGeneracion.Visible = vis;
            comboBoxGeneracion.Visible = vis;
            if (vis)
            {
                // Each read-only box sits at the same point as its combo but is 17 pixels narrower
                // (504 against 521, 104 against 121). In front, it shows the chosen text while the
                // combo's right end stays exposed.
                textBoxCarreras.BringToFront();
                textBoxGeneracion.BringToFront();
            }
            else
            {
                buttonNuevaRevision.Enabled = false;
                buttonNuevaRevision.Visible = true;
                // Fills the "~" placeholders once per review. buttonNuevaRevision_Click puts them
                // back for the next selection.
                if (labelActualmente2.Text.Contains('~'))
                {
                    labelActualmente2.Text = labelActualmente2.Text.Replace("~", textBoxCarreras.Text);
                    labelActualmente3.Text = labelActualmente3.Text.Replace("~", textBoxGeneracion.Text);
                }
                labelActualmente1.Visible = true;
                labelActualmente2.Visible = true;
                labelActualmente3.Visible = true;
            }
        }

        /// <summary>
        /// Stops itself first, so it acts once per start. It loads ALUMNOS using the chosen
        /// generation, program and level patterns, where "%" matches everything. The level uses the
        /// same E/M/D to P folding as cargaGeneraciones. Rows come newest generation first, then by
        /// program and surname.
        /// </summary>
        private void timerIniciaRevision_Tick(object sender, EventArgs e)
        {
            timerIniciaRevision.Stop();
            string query = " SELECT     TOP (100) PERCENT dbo.AlumnosCarreras.clave_carrera, CONVERT(varchar, dbo.AlumnosCarreras.generacion) AS generacion, dbo.AlumnosCarreras.clave_grado,             dbo.AlumnosCarreras.clave_unica, dbo.AlumnosCarreras.clave_plan_estudios, dbo.AlumnosCarreras.Clave_area_especializacion, dbo.AlumnosCarreras.activo,             ISNULL(dbo.Alumnos.apellido_paterno, '') + ' ' + ISNULL(dbo.Alumnos.apellido_materno, '') + ' ' + ISNULL(dbo.Alumnos.nombre, '') AS nombre,  dbo.Carreras.nombre AS carrera  FROM       dbo.AlumnosCarreras INNER JOIN             dbo.Alumnos ON dbo.AlumnosCarreras.clave_unica = dbo.Alumnos.clave_unica INNER JOIN             dbo.Carreras ON dbo.AlumnosCarreras.clave_carrera = dbo.Carreras.clave_carrera  WHERE      (CONVERT(varchar, dbo.AlumnosCarreras.generacion) LIKE @generacion) AND (dbo.AlumnosCarreras.clave_carrera LIKE @clave_carrera) AND (REPLACE(REPLACE(REPLACE(dbo.AlumnosCarreras.clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P') LIKE REPLACE(REPLACE(REPLACE(@clave_grado, 'E', 'P'), 'M', 'P'), 'D', 'P'))  ORDER BY   generacion DESC, dbo.AlumnosCarreras.clave_carrera, dbo.Alumnos.apellido_paterno, dbo.Alumnos.apellido_materno, dbo.Alumnos.nombre ";
            ALUMNOS.Rows.Clear();
            consultaDatos(ref ALUMNOS, query,
                new SqlParameter("@generacion", GENERACION.Rows[comboBoxGeneracion.SelectedIndex]["generacion"].ToString()),
                new SqlParameter("@clave_carrera", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_carrera"].ToString()),
                new SqlParameter("@clave_grado", CARRERAS.Rows[comboBoxCarreras.SelectedIndex]["clave_grado"].ToString()));
            // Enabling the button here makes Pausar available only once there are students to
            // walk.
            buttonAccion.Enabled = true;
            timerCicloRevision.Start();
        }
        /// <summary>
        /// Verifies one student per tick. When IND_ALU reaches the row count the review ends. An
        /// empty ALUMNOS ends it on the first tick and reports 100 percent.
        /// </summary>
        private void timerCicloRevision_Tick(object sender, EventArgs e)
        {
            if (IND_ALU == ALUMNOS.Rows.Count)
            {
                timerCicloRevision.Stop();
                pictureBoxReloj1.Visible = false;
                pictureBoxReloj2.Visible = false;
                // No student had errors, so Aplicar Soluciones stays disabled and the no-errors
                // label is shown.
                if (dataGridViewAlumnos.Rows.Count == 0)
                {
                    buttonAccion.Enabled = false;
                    labelSinErrores.Visible = true;
                }
                // The new caption sends the next click to the batch branch. The button moves down
                // to y 54 to clear panel_FormatoCalifs, which is now shown.
                buttonAccion.Text = "Aplicar Soluciones";
                buttonAccion.Location = new Point(buttonAccion.Location.X, 54);
                panel_FormatoCalifs.Visible = true;
                textBoxEstado.Text = "Revisión Completada";
                textBoxTiempo.Text = "00:00:00";
                textBoxPorcentaje.Text = "100";
                buttonNuevaRevision.Enabled = true;
                buttonNuevaRevision.Visible = true;
                dataGridViewAlumnos.Enabled = true;
                dataGridViewErroresPorAlumno.Enabled = true;
                // The message shows once per review when the verifier's flag is set. The flag is
                // then reset so the next review starts clear.
                if (VERIFICA.ARREGLOS_AUTOMATICOS)
                {
                    MessageBox.Show("Se han realizado algunas actualizaciónes AUTOMÁTICAS en algunos casos al momento de revisar los Kardex.", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    VERIFICA.ARREGLOS_AUTOMATICOS = false;
                }
            }
            else
            {
                // Passes the current row's keys to the verifier; activo is upper-cased first.
                VERIFICA.verificaAlumno(ALUMNOS.Rows[IND_ALU]["clave_unica"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_carrera"].ToString(), ALUMNOS.Rows[IND_ALU]["clave_plan_estudios"].ToString(), ALUMNOS.Rows[IND_ALU]["generacion"].ToString(), ALUMNOS.Rows[IND_ALU]["activo"].ToString().ToUpper());
                if (VERIFICA.ERRORES_POR_ALUMNO != null)
                {
                    // A row is added only when ERRORES_POR_ALUMNO holds more entries than the grid
                    // has rows, which keeps grid row i paired with list entry i. Example: with 3
                    // rows shown and 4 list entries after this student, the new row 3 gets the
                    // number 4.
                    if (N_ALUMNO < VERIFICA.ERRORES_POR_ALUMNO.Count)
                    {
                        dataGridViewAlumnos.Rows.Add();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[0].Value = (N_ALUMNO + 1).ToString();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[1].Value = ALUMNOS.Rows[IND_ALU]["clave_unica"].ToString();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[2].Value = ALUMNOS.Rows[IND_ALU]["nombre"].ToString();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[3].Value = ALUMNOS.Rows[IND_ALU]["carrera"].ToString();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[4].Value = ALUMNOS.Rows[IND_ALU]["generacion"].ToString();
                        dataGridViewAlumnos.Rows[N_ALUMNO].Cells[5].Value = ALUMNOS.Rows[IND_ALU]["clave_plan_estudios"].ToString();
                        // The first student with errors is shown in the detail grid right away;
                        // later ones load when selected.
                        if (N_ALUMNO == 0)
                        {
                            cargaErroresPorAlumno(0);
                        }
                        N_ALUMNO++;
                    }
                }
                // Progress is reported before IND_ALU advances, so the count shown is IND_ALU + 1.
                muestraAvanceRevision();
                IND_ALU++;
            }
        }
        /// <summary>
        /// Corrects the first remaining student on each tick. resuelveAlumno(0, false) removes that
        /// student's list entry and grid row. The next tick then finds the following student at
        /// index 0, and the pass ends when the grid is empty.
        /// </summary>
        private void timerCicloSoluciones_Tick(object sender, EventArgs e)
        {
            if (dataGridViewAlumnos.Rows.Count == 0)
            {
                timerCicloSoluciones.Stop();
                pictureBoxReloj1.Visible = false;
                pictureBoxReloj2.Visible = false;
                buttonAccion.Enabled = false;
                buttonAccion.Text = "Proceso Terminado";
                textBoxEstado.Text = "Corrección Completada";
                textBoxTiempo.Text = "00:00:00";
                textBoxPorcentaje.Text = "100";
                buttonNuevaRevision.Enabled = true;
                buttonNuevaRevision.Visible = true;
                dataGridViewAlumnos.Enabled = true;
                dataGridViewErroresPorAlumno.Rows.Clear();
                dataGridViewErroresPorAlumno.Enabled = true;
            }
            else
            {
                resuelveAlumno(0, false);
                ALUMNOS_RESUELTOS++;
                muestraAvanceSolucion();
            }
        }
        /// <summary>
        /// Builds the SQL for one student's automatic errors, runs it, then drops or refreshes that
        /// student. indice is both the grid row and the ERRORES_POR_ALUMNO index. With
        /// aplica_filtro_materias false, every subject is included and the student is removed. With
        /// true, only the subject chosen in comboBoxMateria is included and the student is verified
        /// again.
        /// </summary>
        private void resuelveAlumno(int indice, bool aplica_filtro_materias)
        {
            ErroresPorAlumno erroresPorAlumno = (ErroresPorAlumno)VERIFICA.ERRORES_POR_ALUMNO[indice];
            string query = "";
            PARAMETROS_CAMBIOS.Clear();
            // The || short-circuits, so MATERIAS is never read during the batch pass.
            // comboBoxMateria index 0 maps to "%", which means all subjects.
            bool es_todas_materias = !aplica_filtro_materias || (MATERIAS[comboBoxMateria.SelectedIndex].ToString() == "%");
            // Index 0 applies every automatic type. Index 1 applies only the grade-format fix, 2
            // only the subject attempt number and 3 only the make-up attempt number, in the order
            // of the combo's four items.
            if (comboBoxSoluciones.SelectedIndex == 0)
            {
                for (int e = 0; e < erroresPorAlumno.errores.Count; e++)
                {
                    ErroresPorMateria erroresPorMateria = (ErroresPorMateria)erroresPorAlumno.errores[e];
                    // Only errors marked solucion_automatica produce SQL; the other errors add
                    // nothing.
                    if (erroresPorMateria.tipo_error.solucion_automatica)
                    {
                        if (es_todas_materias || erroresPorMateria.clave_materia == MATERIAS[comboBoxMateria.SelectedIndex].ToString())
                        {
                            // Each error adds its own statements, in list order. Updates write the
                            // value held on the error entry into one Kardex column. Records of the
                            // RegistroInprocedente and RegistroRepetido types go through borrar
                            // instead.
                            if (erroresPorMateria.tipo_error.nombre == NombreError.FormatoCalificacionMenor)
                                query += modificar(erroresPorMateria.id_registro, "calificacion", erroresPorMateria.calificacion);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.CombinacionEstados)
                                query += modificar(erroresPorMateria.id_registro, "estado_materia", erroresPorMateria.estado_materia);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.RegistroInprocedente)
                                query += borrar(erroresPorMateria.id_registro, erroresPorAlumno.clave_unica, erroresPorAlumno.clave_carrera, erroresPorAlumno.clave_plan_estudios, erroresPorAlumno.generacion, erroresPorMateria.clave_materia, erroresPorMateria.info_completa_gpo.clave_grupo, erroresPorMateria.info_completa_gpo.clave_ciclo_escolar, erroresPorMateria.info_completa_gpo.periodo, erroresPorMateria.info_completa_gpo.rpe_profesor, erroresPorMateria.info_completa_gpo.calificacion, erroresPorMateria.info_completa_gpo.clave_tipo_examen, erroresPorMateria.info_completa_gpo.fecha_acta, erroresPorMateria.info_completa_gpo.id_tipo_modalidad, erroresPorMateria.info_completa_gpo.mesregularizacion);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.RegistroRepetido)
                                query += borrar(erroresPorMateria.id_registro, erroresPorAlumno.clave_unica, erroresPorAlumno.clave_carrera, erroresPorAlumno.clave_plan_estudios, erroresPorAlumno.generacion, erroresPorMateria.clave_materia, erroresPorMateria.info_completa_gpo.clave_grupo, erroresPorMateria.info_completa_gpo.clave_ciclo_escolar, erroresPorMateria.info_completa_gpo.periodo, erroresPorMateria.info_completa_gpo.rpe_profesor, erroresPorMateria.info_completa_gpo.calificacion, erroresPorMateria.info_completa_gpo.clave_tipo_examen, erroresPorMateria.info_completa_gpo.fecha_acta, erroresPorMateria.info_completa_gpo.id_tipo_modalidad, erroresPorMateria.info_completa_gpo.mesregularizacion);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.NumOportunidadMateria)
                                query += modificar(erroresPorMateria.id_registro, "numero_oportunidad", erroresPorMateria.numero_oportunidad_materia);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.NumOportunidadRegularizacion)
                                query += modificar(erroresPorMateria.id_registro, "numero_oportunidad", erroresPorMateria.numero_oportunidad_regularizacion);
                            if (erroresPorMateria.tipo_error.nombre == NombreError.EstadoCarreraActiva)
                                query += modificar(erroresPorMateria.id_registro, "activo", erroresPorMateria.activo);
                        }
                    }
                }
            }
            else
                if (comboBoxSoluciones.SelectedIndex == 1)
                {
                    for (int e = 0; e < erroresPorAlumno.errores.Count; e++)
                    {
                        ErroresPorMateria erroresPorMateria = (ErroresPorMateria)erroresPorAlumno.errores[e];
                        if (erroresPorMateria.tipo_error.solucion_automatica)
                        {
                            if (es_todas_materias || erroresPorMateria.clave_materia == MATERIAS[comboBoxMateria.SelectedIndex].ToString())
                            {
                                if (erroresPorMateria.tipo_error.nombre == NombreError.FormatoCalificacionMenor)
                                    query += modificar(erroresPorMateria.id_registro, "calificacion", erroresPorMateria.calificacion);
                            }
                        }
                    }
                }
                else
                    if (comboBoxSoluciones.SelectedIndex == 2)
                    {
                        for (int e = 0; e < erroresPorAlumno.errores.Count; e++)
                        {
                            ErroresPorMateria erroresPorMateria = (ErroresPorMateria)erroresPorAlumno.errores[e];
                            if (erroresPorMateria.tipo_error.solucion_automatica)
                            {
                                if (es_todas_materias || erroresPorMateria.clave_materia == MATERIAS[comboBoxMateria.SelectedIndex].ToString())
                                {
                                    if (erroresPorMateria.tipo_error.nombre == NombreError.NumOportunidadMateria)
                                        query += modificar(erroresPorMateria.id_registro, "numero_oportunidad", erroresPorMateria.numero_oportunidad_materia);
                                }
                            }
                        }
                    }
                    else
                        if (comboBoxSoluciones.SelectedIndex == 3)
                        {
                            for (int e = 0; e < erroresPorAlumno.errores.Count; e++)
                            {
                                ErroresPorMateria erroresPorMateria = (ErroresPorMateria)erroresPorAlumno.errores[e];
                                if (erroresPorMateria.tipo_error.solucion_automatica)
                                {
                                    if (es_todas_materias || erroresPorMateria.clave_materia == MATERIAS[comboBoxMateria.SelectedIndex].ToString())
                                    {
                                        if (erroresPorMateria.tipo_error.nombre == NombreError.NumOportunidadRegularizacion)
                                            query += modificar(erroresPorMateria.id_registro, "numero_oportunidad", erroresPorMateria.numero_oportunidad_regularizacion);
                                    }
                                }
                            }
                        }
            if (query != "")
            {
                DataTable respuesta = new DataTable();
                // All statements built for this student run as a single command, in one
                // transaction, so a failing statement leaves none of them written. Fill only
                // executes them and returns no rows. It is skipped when no error matched the
                // chosen mode.
                consultaDatos(ref respuesta, "SET XACT_ABORT ON; BEGIN TRANSACTION; " + query + " COMMIT TRANSACTION;", PARAMETROS_CAMBIOS.ToArray());
            }
            // The error list is emptied and dropped in both paths. A student kept by the filtered
            // path gets a fresh list below.
            PARAMETROS_CAMBIOS.Clear();
            erroresPorAlumno.errores.Clear();
            erroresPorAlumno.errores = null;
            // Batch path: the list entry goes first, then the grid row, while the grid is
            // disabled, so SelectionChanged loads nothing. RowsRemoved then renumbers the rows and
            // resets N_ALUMNO.
            if (!aplica_filtro_materias)
            {
                VERIFICA.ERRORES_POR_ALUMNO.RemoveAt(indice);
                dataGridViewAlumnos.Rows.RemoveAt(indice);
            }
            else
            {
                // A separate VerificaKardex re-reads this student after the writes, leaving
                // VERIFICA's list untouched, and its entry [0] is this student. Only the error
                // list is copied into the existing entry, so the student keeps its place.
                // The grid is enabled here, so removing the selected row loads the next student's
                // errors through SelectionChanged by its index; the row goes before the list entry.
                VerificaKardex revalidarErrores = new VerificaKardex(CADENA_CONEXION);
                revalidarErrores.verificaAlumno(erroresPorAlumno.clave_unica, erroresPorAlumno.clave_carrera, erroresPorAlumno.clave_plan_estudios, erroresPorAlumno.generacion, erroresPorAlumno.activo);
                // A null list or an empty error list both count as no errors left, and the student
                // is removed from both the grid and the list.
                if (revalidarErrores.ERRORES_POR_ALUMNO != null)
                {
                    ErroresPorAlumno erPorAl = (ErroresPorAlumno)revalidarErrores.ERRORES_POR_ALUMNO[0];
                    if (erPorAl.errores.Count > 0)
                    {
                        erroresPorAlumno.errores = new ArrayList();
                        erroresPorAlumno.errores.AddRange(erPorAl.errores);
                        VERIFICA.ERRORES_POR_ALUMNO[indice] = erroresPorAlumno;
                        erPorAl.errores.Clear();
                        erPorAl.errores = null;
                        // Redraws the detail grid and rebuilds the subject filter for the errors
                        // that remain.
                        cargaErroresPorAlumno(indice);
                    }
                    else
                    {
                        dataGridViewAlumnos.Rows.RemoveAt(indice);
                        VERIFICA.ERRORES_POR_ALUMNO.RemoveAt(indice);
                    }
                }
                else
                {
                    dataGridViewAlumnos.Rows.RemoveAt(indice);
                    VERIFICA.ERRORES_POR_ALUMNO.RemoveAt(indice);
                }
            }
            // Once no student remains, the per-student controls are reset and the main action is
            // disabled, unless it resumes a paused run.
            if (dataGridViewAlumnos.Rows.Count == 0)
            {
                buttonAplicarSoluciones.Visible = false;
                dataGridViewErroresPorAlumno.Rows.Clear();
                comboBoxMateria.Items.Clear();
                buttonAccion.Enabled = buttonAccion.Text == "Reanudar";
            }
        }
        /// <summary>
        /// Applies the chosen solutions to the selected student only, with the subject filter.
        /// MultiSelect is off on this grid, so SelectedRows[0] is the one selected row.
        /// </summary>
        private void buttonAplicarSoluciones_Click(object sender, EventArgs e)
        {
            resuelveAlumno(dataGridViewAlumnos.SelectedRows[0].Index, true);
        }
        private string modificar(string id_registro, string campo_a_modificar, string valor_para_asignar)
        {
            return " UPDATE Kardex  SET " + campo_a_modificar + " = " + agregaParametro(valor_para_asignar) + "  WHERE id = " + agregaParametro(id_registro) + "; ";
        }
        private string agregaParametro(string valor)
        {
            string nombre = "@p" + PARAMETROS_CAMBIOS.Count.ToString();
            PARAMETROS_CAMBIOS.Add(new SqlParameter(nombre, valor ?? ""));
            return nombre;
        }
        /// <summary>
        /// Returns three statements for one Kardex row: an archive record with the student and
        /// group data, RPE_AUTORIZA, USUARIO and the server time; a grade record tied to that
        /// archive record; and the DELETE. Each call adds 15 parameters. The act date and the
        /// make-up month are inlined as checked SQL text instead.
        /// </summary>
        private string borrar(string id_registro, string clave_alumno, string clave_carrera, string clave_plan_estudios, string generacion_alumno, string clave_materia, string clave_grupo, string clave_ciclo_escolar, string periodo, string rpe_profesor, string calificacion, string clave_tipo_examen, string fecha_acta, string id_tipo_modalidad, string mesregularizacion)
        {
            // SCOPE_IDENTITY gives the identity of the archive row inserted just before it in the
            // same batch. The two INSERTs must therefore stay adjacent and in this order.
            return " INSERT INTO [AutorizacionCalificacionesEliminadas] ([clave_unica], [clave_materia], [clave_grupo], [clave_ciclo_escolar], [periodo], [rpe_profesor], [cve_plan_estudios], [cve_carrera], [rpe_autorizo], [modifico], [fecha_modificacion], [generacion]) " +
                            " VALUES (" + agregaParametro(clave_alumno) + ", " + agregaParametro(clave_materia) + ", " + agregaParametro(clave_grupo) + ", " + agregaParametro(clave_ciclo_escolar) + ", " + agregaParametro(periodo) + ", " + agregaParametro(rpe_profesor) + ", " + agregaParametro(clave_plan_estudios) + ", " + agregaParametro(clave_carrera) + ", " + agregaParametro(RPE_AUTORIZA) + ", " + agregaParametro(USUARIO) + ", GETDATE(), " + agregaParametro(generacion_alumno) + "); " +

                            " INSERT INTO [CalificacionesEliminadas] ([calificacion], [clave_tipo_examen], [es_parcial], [fecha_acta], [id_tipo_modalidad], [mesregularizacion], [id_autorizacion_calificaciones_eliminadas]) " +
                            " VALUES (" + agregaParametro(calificacion) + ", " + agregaParametro(clave_tipo_examen) + ", 0, " + formateaFechaActa(fecha_acta) + ", " + agregaParametro(id_tipo_modalidad) + ", " + formateaMesRegularizacion(mesregularizacion) + " , (SELECT id_autorizacion_calificaciones_eliminadas FROM AutorizacionCalificacionesEliminadas WHERE (id_autorizacion_calificaciones_eliminadas = SCOPE_IDENTITY()))); " +

                            " DELETE FROM Kardex " +
                            " WHERE id = " + agregaParametro(id_registro) + "; ";
        }
        /// <summary>
        /// Returns the month as "1" to "12", or "0" for anything else. Null converts to 0,
        /// non-integer text throws and is caught, and values such as 13 or -1 fall outside the
        /// range. The result is always digits, so it goes straight into the SQL text.
        /// </summary>
        private string formateaMesRegularizacion(string mesregularizacion)
        {
            string mes = "0";
            try
            {
                int num = Convert.ToInt32(mesregularizacion);
                if (num > 0 && num <= 12)
                    mes = num.ToString();
                else
                    mes = "0";
            }
            catch
            {
                mes = "0";
            }
            return mes;
        }
        /// <summary>
        /// Turns a dd/MM/yyyy date into a CONVERT(datetime, ..., 103) expression, or into NULL when
        /// the text is empty or does not match exactly. The expression is rebuilt from the parsed
        /// parts, so only digits and slashes reach the SQL. Example: "05/03/2021" gives
        /// CONVERT(datetime, '05/03/2021', 103), while "5/3/2021" gives NULL.
        /// </summary>
        private string formateaFechaActa(string fecha_acta)
        {
            string fecha = "NULL";
            fecha_acta = fecha_acta.Trim();
            if (!string.IsNullOrEmpty(fecha_acta))
            {
                try
                {
                    DateTime newDate = DateTime.ParseExact(fecha_acta, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    fecha = "CONVERT(datetime, '" + newDate.Day.ToString().PadLeft(2, '0') + "/" + newDate.Month.ToString().PadLeft(2, '0') + "/" + newDate.Year.ToString().PadLeft(4, '0') + "', 103)";
                }
                catch
                {
                    fecha = "NULL";
                }
            }
            return fecha;
        }

        /// <summary>
        /// Shows the count on every tick, but refreshes the percentage and remaining time only at
        /// IND_ALU 0, 7, 14 and so on. The percentage is the ratio rounded to two decimals and
        /// multiplied by 100, keeping only the text before a '.'. Example: IND_ALU 7 with 40 rows
        /// gives 8/40 = 0.20, shown as 20.
        /// </summary>
        private void muestraAvanceRevision()
        {
            textBoxNumAlumnos.Text = (IND_ALU + 1).ToString();
            if (IND_ALU % 7 == 0)
            {
                textBoxPorcentaje.Text = ((Math.Round((decimal)(IND_ALU + 1) / ALUMNOS.Rows.Count, 2)) * 100).ToString().Split('.')[0];
                int indices = IND_ALU - IND_INI_RELOJ;
                // No estimate is made until at least one student has passed since the baseline,
                // which also avoids dividing by zero. Example: IND_ALU 14, baseline 0, 40 rows and
                // 28 s elapsed give 28 × 25 / 14 = 50 s, shown as 00:00:50. Whole days are not
                // shown.
                if (indices > 0)
                {
                    int restantes = ALUMNOS.Rows.Count - 1 - IND_ALU;
                    TimeSpan transcurrido = DateTime.Now - RELOJ_INI;
                    TimeSpan estimado = new TimeSpan((transcurrido.Ticks * restantes) / indices);
                    textBoxTiempo.Text = estimado.Hours.ToString().PadLeft(2, '0') + ":" + estimado.Minutes.ToString().PadLeft(2, '0') + ":" + estimado.Seconds.ToString().PadLeft(2, '0');
                }
            }
        }
        /// <summary>
        /// Same reporting as muestraAvanceRevision, applied to the batch pass. It runs after
        /// ALUMNOS_RESUELTOS has been incremented, so the count is already the number done.
        /// Example: 14 of 20 after 7 s shows 70 percent and 7 × 6 / 14 = 3 s left.
        /// </summary>
        private void muestraAvanceSolucion()
        {
            textBoxNumAlumnos.Text = ALUMNOS_RESUELTOS.ToString();
            if (ALUMNOS_RESUELTOS % 7 == 0)
            {
                textBoxPorcentaje.Text = ((Math.Round((decimal)ALUMNOS_RESUELTOS / TOTAL_RESOLVER, 2)) * 100).ToString().Split('.')[0];
                int indices = ALUMNOS_RESUELTOS - IND_INI_RELOJ;
                if (indices > 0)
                {
                    int restantes = TOTAL_RESOLVER - ALUMNOS_RESUELTOS;
                    TimeSpan transcurrido = DateTime.Now - RELOJ_INI;
                    TimeSpan estimado = new TimeSpan((transcurrido.Ticks * restantes) / indices);
                    textBoxTiempo.Text = estimado.Hours.ToString().PadLeft(2, '0') + ":" + estimado.Minutes.ToString().PadLeft(2, '0') + ":" + estimado.Seconds.ToString().PadLeft(2, '0');
                }
            }
        }

        /// <summary>
        /// Fills the detail grid with one row per error of entry indice, row e for error e, and
        /// rebuilds the subject filter. A subject item is added, and the row colour flips, each
        /// time clave_materia differs from the previous error's. Example: subjects A, A, B, A give
        /// filter items TODAS, A, B, A and colours white, white, YellowGreen, white.
        /// </summary>
        private void cargaErroresPorAlumno(int indice)
        {
            limpiaListaDeMaterias();
            ErroresPorAlumno erroresPorAlumno = (ErroresPorAlumno)VERIFICA.ERRORES_POR_ALUMNO[indice];
            dataGridViewErroresPorAlumno.Rows.Clear();
            string ultima_materia = "";
            bool siguiente_color = false;
            for (int e = 0; e < erroresPorAlumno.errores.Count; e++)
            {
                ErroresPorMateria erroresPorMateria = (ErroresPorMateria)erroresPorAlumno.errores[e];

                dataGridViewErroresPorAlumno.Rows.Add();

                dataGridViewErroresPorAlumno.Rows[e].Cells[0].Value = erroresPorMateria.info_completa_gpo.clave_habitat + "-" + erroresPorMateria.info_completa_gpo.clave_grupo;
                dataGridViewErroresPorAlumno.Rows[e].Cells[1].Value = erroresPorMateria.info_completa_gpo.nombre_materia;
                dataGridViewErroresPorAlumno.Rows[e].Cells[2].Value = erroresPorMateria.info_completa_gpo.rpe_profesor;
                dataGridViewErroresPorAlumno.Rows[e].Cells[3].Value = erroresPorMateria.info_completa_gpo.nombre_profesor;
                dataGridViewErroresPorAlumno.Rows[e].Cells[4].Value = erroresPorMateria.info_completa_gpo.desc_periodo;
                dataGridViewErroresPorAlumno.Rows[e].Cells[5].Value = erroresPorMateria.info_completa_gpo.fecha_acta;
                dataGridViewErroresPorAlumno.Rows[e].Cells[6].Value = erroresPorMateria.info_completa_gpo.desc_tipo_examen;
                dataGridViewErroresPorAlumno.Rows[e].Cells[7].Value = erroresPorMateria.info_completa_gpo.num_oportunidad;
                dataGridViewErroresPorAlumno.Rows[e].Cells[8].Value = erroresPorMateria.info_completa_gpo.estado_materia;
                dataGridViewErroresPorAlumno.Rows[e].Cells[9].Value = erroresPorMateria.info_completa_gpo.calificacion;
                dataGridViewErroresPorAlumno.Rows[e].Cells[10].Value = erroresPorMateria.info_completa_gpo.desc_tipo_error;
                dataGridViewErroresPorAlumno.Rows[e].Cells[11].Value = erroresPorMateria.info_completa_gpo.desc_solucion;
                if (erroresPorMateria.clave_materia != ultima_materia)
                {
                    MATERIAS.Add(erroresPorMateria.clave_materia);
                    comboBoxMateria.Items.Add(erroresPorMateria.info_completa_gpo.clave_habitat + "-" + erroresPorMateria.info_completa_gpo.clave_grupo + "  " + erroresPorMateria.info_completa_gpo.nombre_materia);
                    ultima_materia = erroresPorMateria.clave_materia;
                    siguiente_color = !siguiente_color;
                }
                asignaDisenoCeldas(siguiente_color, e);
            }
            // Aplicar is shown only when at least one error row exists; otherwise the no-errors
            // label is shown.
            buttonAplicarSoluciones.Visible = dataGridViewErroresPorAlumno.Rows.Count > 0;
            labelSinErrores2.Visible = dataGridViewErroresPorAlumno.Rows.Count <= 0;
            // More than one item means at least one subject besides TODAS. Otherwise the list is
            // emptied and SelectedIndex becomes -1, which happens only when there are no errors
            // and Aplicar is hidden.
            if (comboBoxMateria.Items.Count > 1)
                comboBoxMateria.SelectedIndex = 0;
            else
            {
                comboBoxMateria.Items.Clear();
            }
        }
        /// <summary>
        /// Resets MATERIAS to ["%"] and the combo to its TODAS item, so both start aligned at index
        /// 0 before subjects are appended to each in step.
        /// </summary>
        private void limpiaListaDeMaterias()
        {
            if (MATERIAS != null)
            {
                while (MATERIAS.Count > 0)
                    MATERIAS.RemoveAt(0);
                MATERIAS.Clear();
                MATERIAS = null;
            }
            MATERIAS = new ArrayList();
            MATERIAS.Add("%");
            comboBoxMateria.Items.Clear();
            comboBoxMateria.Items.Add("TODAS LAS MATERIAS");
        }
        /// <summary>
        /// Colours every cell of row r. tipo true gives white with a grey selection; false gives
        /// YellowGreen with a darker green selection.
        /// </summary>
        private void asignaDisenoCeldas(bool tipo, int r)
        {
            for (int c = 0; c < dataGridViewErroresPorAlumno.Columns.Count; c++)
            {
                dataGridViewErroresPorAlumno.Rows[r].Cells[c].Style.BackColor = tipo ? Color.White : Color.YellowGreen;
                dataGridViewErroresPorAlumno.Rows[r].Cells[c].Style.SelectionBackColor = tipo ? Color.Gainsboro : Color.FromArgb(128, 171, 42);
            }
        }

        /// <summary>
        /// Asks for focus to move to the header label whenever this button receives it; the other
        /// two Enter handlers do the same.
        /// </summary>
        private void buttonAccion_Enter(object sender, EventArgs e)
        {
            labelEncabezado.Focus();
        }

        /// <summary>
        /// Empties the four progress boxes; called before each review and each batch pass.
        /// </summary>
        private void limpiaInformeProgreso()
        {
            textBoxEstado.Text = "";
            textBoxNumAlumnos.Text = "";
            textBoxPorcentaje.Text = "";
            textBoxTiempo.Text = "";
        }

        private void buttonNuevaRevision_Enter(object sender, EventArgs e)
        {
            labelEncabezado.Focus();
        }

        /// <summary>
        /// Returns the form to its initial state for another selection. The caption goes back to
        /// Iniciar la Revisión, ALUMNOS and both grids are emptied and disabled, and the labels
        /// regain their "~" placeholders. The shared solution filter is unlocked. VERIFICA is kept,
        /// and the next start clears its list.
        /// </summary>
        private void buttonNuevaRevision_Click(object sender, EventArgs e)
        {
            buttonNuevaRevision.Enabled = false;
            buttonAccion.Enabled = false;
            buttonAccion.Text = "Iniciar la Revisión";
            ALUMNOS.Rows.Clear();
            limpiaInformeProgreso();
            IND_ALU = 0;
            IND_INI_RELOJ = 0;
            dataGridViewErroresPorAlumno.Rows.Clear();
            dataGridViewErroresPorAlumno.Enabled = false;
            dataGridViewAlumnos.Rows.Clear();
            dataGridViewAlumnos.Enabled = false;
            buttonAplicarSoluciones.Visible = false;
            labelActualmente2.Text = "Carrera: ~";
            labelActualmente3.Text = "Generación: ~";
            muestraOcultaCarreras(true);
            buttonAccion.Enabled = true;
            labelSinErrores.Visible = false;
            comboBoxSolucionesTodas.Enabled = true;
        }

        /// <summary>
        /// Loads the newly selected student's errors only while the grid is enabled. During the
        /// review and the batch pass, rows are added and removed with the grid disabled, so no load
        /// runs then. The row index serves as the ERRORES_POR_ALUMNO index.
        /// </summary>
        private void dataGridViewAlumnos_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewAlumnos.Enabled)
            {
                if (dataGridViewAlumnos.SelectedRows.Count == 1)
                {
                    if (dataGridViewAlumnos.SelectedRows[0].Index >= 0)
                    {
                        cargaErroresPorAlumno(dataGridViewAlumnos.SelectedRows[0].Index);
                    }
                }
            }
        }

        private void buttonAplicarSoluciones_Enter(object sender, EventArgs e)
        {
            labelEncabezado.Focus();
        }

        private void dataGridViewAlumnos_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Keeps column 0 numbered from 1 to n after removals, and N_ALUMNO equal to the rows
            // left, so a review resumed after "Aplicar" adds its next row at the right index.
            for (int i = 0; i < dataGridViewAlumnos.Rows.Count; i++)
                dataGridViewAlumnos.Rows[i].Cells[0].Value = (i + 1).ToString();
            N_ALUMNO = dataGridViewAlumnos.Rows.Count;
        }

        /// <summary>
        /// The two solution combos mirror each other. The copied index equals the current one, so
        /// the other handler raises no further change.
        /// </summary>
        private void comboBoxSolucionesTodas_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSoluciones.SelectedIndex = comboBoxSolucionesTodas.SelectedIndex;
        }

        private void comboBoxSoluciones_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSolucionesTodas.SelectedIndex = comboBoxSoluciones.SelectedIndex;
        }

        private TextBox textBoxCarreras;

        #region CODIGO DEL DISENIO

        /// <summary>
        /// Owns the three timers, which are created with it, so Dispose releases them together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both grids start disabled and read-only, and the alumnos grid has
        /// MultiSelect off. Grid columns are in the order of the Cells indices used above. Both
        /// solution combos list the same four items in the order resuelveAlumno's branches expect.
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
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPorBloques));
            this.dataGridViewErroresPorAlumno = new DataGridView();
            this.ClaveMateria = new DataGridViewTextBoxColumn();
            this.NombreMateria = new DataGridViewTextBoxColumn();
            this.RPE = new DataGridViewTextBoxColumn();
            this.NombreProfesor = new DataGridViewTextBoxColumn();
            this.Periodo = new DataGridViewTextBoxColumn();
            this.FechaActa = new DataGridViewTextBoxColumn();
            this.TipoExamen = new DataGridViewTextBoxColumn();
            this.Oportunidad = new DataGridViewTextBoxColumn();
            this.EstadoMateria = new DataGridViewTextBoxColumn();
            this.Calificacion = new DataGridViewTextBoxColumn();
            this.TipoError = new DataGridViewTextBoxColumn();
            this.Solucion = new DataGridViewTextBoxColumn();
            this.pictureBoxReloj1 = new PictureBox();
            this.dataGridViewAlumnos = new DataGridView();
            this.Num = new DataGridViewTextBoxColumn();
            this.ClaveUnica = new DataGridViewTextBoxColumn();
            this.Nombre = new DataGridViewTextBoxColumn();
            this.Carrera = new DataGridViewTextBoxColumn();
            this.generacion1 = new DataGridViewTextBoxColumn();
            this.PlanEstudios = new DataGridViewTextBoxColumn();
            this.labelGeneracion = new Label();
            this.labelCarrera = new Label();
            this.textBoxGeneracion = new TextBox();
            this.comboBoxGeneracion = new ComboBox();
            this.comboBoxCarreras = new ComboBox();
            this.labelEncabezado = new Label();
            this.panel1 = new Panel();
            this.panel_FormatoCalifs = new Panel();
            this.buttonAccion = new Button();
            this.panelInformeDeProgreso = new Panel();
            this.label8 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.textBoxTiempo = new TextBox();
            this.label5 = new Label();
            this.textBoxPorcentaje = new TextBox();
            this.label4 = new Label();
            this.textBoxNumAlumnos = new TextBox();
            this.label9 = new Label();
            this.textBoxEstado = new TextBox();
            this.timerCicloRevision = new Timer(this.components);
            this.timerIniciaRevision = new Timer(this.components);
            this.buttonNuevaRevision = new Button();
            this.labelActualmente1 = new Label();
            this.labelActualmente2 = new Label();
            this.labelActualmente3 = new Label();
            this.pictureBoxReloj2 = new PictureBox();
            this.timerCicloSoluciones = new Timer(this.components);
            this.label1 = new Label();
            this.comboBoxMateria = new ComboBox();
            this.label2 = new Label();
            this.buttonAplicarSoluciones = new Button();
            this.label7 = new Label();
            this.labelSinErrores2 = new Label();
            this.labelSinErrores = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.comboBoxSoluciones = new ComboBox();
            this.comboBoxSolucionesTodas = new ComboBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textBoxCarreras = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErroresPorAlumno)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlumnos)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel_FormatoCalifs.SuspendLayout();
            this.panelInformeDeProgreso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewErroresPorAlumno
            // 
            this.dataGridViewErroresPorAlumno.AllowUserToAddRows = false;
            this.dataGridViewErroresPorAlumno.AllowUserToDeleteRows = false;
            this.dataGridViewErroresPorAlumno.AllowUserToOrderColumns = true;
            this.dataGridViewErroresPorAlumno.AllowUserToResizeColumns = false;
            this.dataGridViewErroresPorAlumno.AllowUserToResizeRows = false;
            this.dataGridViewErroresPorAlumno.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewErroresPorAlumno.BackgroundColor = Color.FromArgb(192, 205, 229);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewErroresPorAlumno.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewErroresPorAlumno.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewErroresPorAlumno.Columns.AddRange(new DataGridViewColumn[] {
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
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.SkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewErroresPorAlumno.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewErroresPorAlumno.Enabled = false;
            this.dataGridViewErroresPorAlumno.Location = new Point(14, 549);
            this.dataGridViewErroresPorAlumno.Name = "dataGridViewErroresPorAlumno";
            this.dataGridViewErroresPorAlumno.ReadOnly = true;
            this.dataGridViewErroresPorAlumno.RowHeadersVisible = false;
            this.dataGridViewErroresPorAlumno.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewErroresPorAlumno.ShowCellErrors = false;
            this.dataGridViewErroresPorAlumno.ShowCellToolTips = false;
            this.dataGridViewErroresPorAlumno.ShowEditingIcon = false;
            this.dataGridViewErroresPorAlumno.ShowRowErrors = false;
            this.dataGridViewErroresPorAlumno.Size = new Size(1215, 388);
            this.dataGridViewErroresPorAlumno.TabIndex = 1;
            // 
            // ClaveMateria
            // 
            this.ClaveMateria.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.ClaveMateria.DefaultCellStyle = dataGridViewCellStyle3;
            this.ClaveMateria.HeaderText = "Clave Materia";
            this.ClaveMateria.Name = "ClaveMateria";
            this.ClaveMateria.ReadOnly = true;
            this.ClaveMateria.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ClaveMateria.Width = 70;
            // 
            // NombreMateria
            // 
            this.NombreMateria.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.Padding = new Padding(2, 0, 0, 0);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.NombreMateria.DefaultCellStyle = dataGridViewCellStyle4;
            this.NombreMateria.HeaderText = "Nombre Materia";
            this.NombreMateria.Name = "NombreMateria";
            this.NombreMateria.ReadOnly = true;
            this.NombreMateria.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NombreMateria.Width = 190;
            // 
            // RPE
            // 
            this.RPE.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.RPE.DefaultCellStyle = dataGridViewCellStyle5;
            this.RPE.HeaderText = "RPE";
            this.RPE.Name = "RPE";
            this.RPE.ReadOnly = true;
            this.RPE.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.RPE.Width = 70;
            // 
            // NombreProfesor
            // 
            this.NombreProfesor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle6.Padding = new Padding(2, 0, 0, 0);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.NombreProfesor.DefaultCellStyle = dataGridViewCellStyle6;
            this.NombreProfesor.HeaderText = "Nombre Profesor";
            this.NombreProfesor.Name = "NombreProfesor";
            this.NombreProfesor.ReadOnly = true;
            this.NombreProfesor.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NombreProfesor.Width = 190;
            // 
            // Periodo
            // 
            this.Periodo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.Periodo.DefaultCellStyle = dataGridViewCellStyle7;
            this.Periodo.HeaderText = "Periodo";
            this.Periodo.Name = "Periodo";
            this.Periodo.ReadOnly = true;
            this.Periodo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Periodo.Width = 70;
            // 
            // FechaActa
            // 
            this.FechaActa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.FechaActa.DefaultCellStyle = dataGridViewCellStyle8;
            this.FechaActa.HeaderText = "Fecha Acta";
            this.FechaActa.Name = "FechaActa";
            this.FechaActa.ReadOnly = true;
            this.FechaActa.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.FechaActa.Width = 70;
            // 
            // TipoExamen
            // 
            this.TipoExamen.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.TipoExamen.DefaultCellStyle = dataGridViewCellStyle9;
            this.TipoExamen.HeaderText = "Tipo Examen";
            this.TipoExamen.Name = "TipoExamen";
            this.TipoExamen.ReadOnly = true;
            this.TipoExamen.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TipoExamen.Width = 50;
            // 
            // Oportunidad
            // 
            this.Oportunidad.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            this.Oportunidad.DefaultCellStyle = dataGridViewCellStyle10;
            this.Oportunidad.HeaderText = "Oport.";
            this.Oportunidad.Name = "Oportunidad";
            this.Oportunidad.ReadOnly = true;
            this.Oportunidad.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Oportunidad.Width = 40;
            // 
            // EstadoMateria
            // 
            this.EstadoMateria.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.True;
            this.EstadoMateria.DefaultCellStyle = dataGridViewCellStyle11;
            this.EstadoMateria.HeaderText = "Estado Mate.";
            this.EstadoMateria.Name = "EstadoMateria";
            this.EstadoMateria.ReadOnly = true;
            this.EstadoMateria.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.EstadoMateria.Width = 40;
            // 
            // Calificacion
            // 
            this.Calificacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            this.Calificacion.DefaultCellStyle = dataGridViewCellStyle12;
            this.Calificacion.HeaderText = "Cal.";
            this.Calificacion.Name = "Calificacion";
            this.Calificacion.ReadOnly = true;
            this.Calificacion.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Calificacion.Width = 50;
            // 
            // TipoError
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
            this.TipoError.DefaultCellStyle = dataGridViewCellStyle13;
            this.TipoError.HeaderText = "Tipo de Error";
            this.TipoError.Name = "TipoError";
            this.TipoError.ReadOnly = true;
            this.TipoError.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TipoError.Width = 175;
            // 
            // Solucion
            // 
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle14.Padding = new Padding(2, 0, 0, 0);
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
            this.Solucion.DefaultCellStyle = dataGridViewCellStyle14;
            this.Solucion.HeaderText = "Solución";
            this.Solucion.Name = "Solucion";
            this.Solucion.ReadOnly = true;
            this.Solucion.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Solucion.Width = 175;
            // 
            // pictureBoxReloj1
            // 
            this.pictureBoxReloj1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxReloj1.Image = global::VerificarKardex.Properties.Resources.RELOJ;
            this.pictureBoxReloj1.Location = new Point(490, 308);
            this.pictureBoxReloj1.Name = "pictureBoxReloj1";
            this.pictureBoxReloj1.Size = new Size(260, 140);
            this.pictureBoxReloj1.TabIndex = 18;
            this.pictureBoxReloj1.TabStop = false;
            this.pictureBoxReloj1.Visible = false;
            // 
            // dataGridViewAlumnos
            // 
            this.dataGridViewAlumnos.AllowUserToAddRows = false;
            this.dataGridViewAlumnos.AllowUserToDeleteRows = false;
            this.dataGridViewAlumnos.AllowUserToOrderColumns = true;
            this.dataGridViewAlumnos.AllowUserToResizeColumns = false;
            this.dataGridViewAlumnos.AllowUserToResizeRows = false;
            this.dataGridViewAlumnos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewAlumnos.BackgroundColor = Color.FromArgb(192, 205, 229);
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = SystemColors.Control;
            dataGridViewCellStyle15.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
            this.dataGridViewAlumnos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewAlumnos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlumnos.Columns.AddRange(new DataGridViewColumn[] {
            this.Num,
            this.ClaveUnica,
            this.Nombre,
            this.Carrera,
            this.generacion1,
            this.PlanEstudios});
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = Color.White;
            dataGridViewCellStyle16.Font = new Font("Arial", 8.25F);
            dataGridViewCellStyle16.ForeColor = Color.Black;
            dataGridViewCellStyle16.SelectionBackColor = Color.SkyBlue;
            dataGridViewCellStyle16.SelectionForeColor = Color.Black;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.False;
            this.dataGridViewAlumnos.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewAlumnos.Enabled = false;
            this.dataGridViewAlumnos.Location = new Point(14, 259);
            this.dataGridViewAlumnos.MultiSelect = false;
            this.dataGridViewAlumnos.Name = "dataGridViewAlumnos";
            this.dataGridViewAlumnos.ReadOnly = true;
            this.dataGridViewAlumnos.RowHeadersVisible = false;
            this.dataGridViewAlumnos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAlumnos.ShowCellErrors = false;
            this.dataGridViewAlumnos.ShowCellToolTips = false;
            this.dataGridViewAlumnos.ShowEditingIcon = false;
            this.dataGridViewAlumnos.ShowRowErrors = false;
            this.dataGridViewAlumnos.Size = new Size(1213, 222);
            this.dataGridViewAlumnos.TabIndex = 21;
            this.dataGridViewAlumnos.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dataGridViewAlumnos_RowsRemoved);
            this.dataGridViewAlumnos.SelectionChanged += new EventHandler(this.dataGridViewAlumnos_SelectionChanged);
            // 
            // Num
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new Font("Arial", 9.75F);
            this.Num.DefaultCellStyle = dataGridViewCellStyle17;
            this.Num.HeaderText = "Núm.";
            this.Num.Name = "Num";
            this.Num.ReadOnly = true;
            this.Num.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Num.Width = 35;
            // 
            // ClaveUnica
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Font = new Font("Arial", 9.75F);
            this.ClaveUnica.DefaultCellStyle = dataGridViewCellStyle18;
            this.ClaveUnica.HeaderText = "Clave Única";
            this.ClaveUnica.Name = "ClaveUnica";
            this.ClaveUnica.ReadOnly = true;
            this.ClaveUnica.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ClaveUnica.Width = 70;
            // 
            // Nombre
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.Font = new Font("Arial", 9.75F);
            dataGridViewCellStyle19.Padding = new Padding(3, 0, 0, 0);
            this.Nombre.DefaultCellStyle = dataGridViewCellStyle19;
            this.Nombre.HeaderText = "Nombre";
            this.Nombre.Name = "Nombre";
            this.Nombre.ReadOnly = true;
            this.Nombre.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Nombre.Width = 443;
            // 
            // Carrera
            // 
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.Font = new Font("Arial", 9.75F);
            dataGridViewCellStyle20.Padding = new Padding(3, 0, 0, 0);
            this.Carrera.DefaultCellStyle = dataGridViewCellStyle20;
            this.Carrera.HeaderText = "Carrera";
            this.Carrera.Name = "Carrera";
            this.Carrera.ReadOnly = true;
            this.Carrera.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Carrera.Width = 443;
            // 
            // generacion1
            // 
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Font = new Font("Arial", 9.75F);
            this.generacion1.DefaultCellStyle = dataGridViewCellStyle21;
            this.generacion1.HeaderText = "Generación";
            this.generacion1.Name = "generacion1";
            this.generacion1.ReadOnly = true;
            this.generacion1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PlanEstudios
            // 
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Font = new Font("Arial", 9.75F);
            this.PlanEstudios.DefaultCellStyle = dataGridViewCellStyle22;
            this.PlanEstudios.HeaderText = "Plan de Estudios";
            this.PlanEstudios.Name = "PlanEstudios";
            this.PlanEstudios.ReadOnly = true;
            this.PlanEstudios.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // labelGeneracion
            // 
            this.labelGeneracion.AutoSize = true;
            this.labelGeneracion.Location = new Point(855, 45);
            this.labelGeneracion.Name = "labelGeneracion";
            this.labelGeneracion.Size = new Size(63, 14);
            this.labelGeneracion.TabIndex = 30;
            this.labelGeneracion.Text = "Generación";
            // 
            // labelCarrera
            // 
            this.labelCarrera.AutoSize = true;
            this.labelCarrera.Location = new Point(286, 45);
            this.labelCarrera.Name = "labelCarrera";
            this.labelCarrera.Size = new Size(50, 14);
            this.labelCarrera.TabIndex = 29;
            this.labelCarrera.Text = "Carreras";
            // 
            // textBoxGeneracion
            // 
            this.textBoxGeneracion.BackColor = Color.White;
            this.textBoxGeneracion.Cursor = Cursors.Default;
            this.textBoxGeneracion.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGeneracion.ForeColor = Color.Black;
            this.textBoxGeneracion.Location = new Point(833, 64);
            this.textBoxGeneracion.Name = "textBoxGeneracion";
            this.textBoxGeneracion.ReadOnly = true;
            this.textBoxGeneracion.Size = new Size(104, 22);
            this.textBoxGeneracion.TabIndex = 28;
            this.textBoxGeneracion.TabStop = false;
            this.textBoxGeneracion.TextAlign = HorizontalAlignment.Center;
            // 
            // comboBoxGeneracion
            // 
            this.comboBoxGeneracion.BackColor = Color.White;
            this.comboBoxGeneracion.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxGeneracion.ForeColor = Color.Black;
            this.comboBoxGeneracion.FormattingEnabled = true;
            this.comboBoxGeneracion.Location = new Point(833, 64);
            this.comboBoxGeneracion.Name = "comboBoxGeneracion";
            this.comboBoxGeneracion.Size = new Size(121, 22);
            this.comboBoxGeneracion.TabIndex = 27;
            this.comboBoxGeneracion.TabStop = false;
            this.comboBoxGeneracion.SelectedIndexChanged += new EventHandler(this.comboBoxGeneracion_SelectedIndexChanged);
            // 
            // comboBoxCarreras
            // 
            this.comboBoxCarreras.BackColor = Color.White;
            this.comboBoxCarreras.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCarreras.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCarreras.ForeColor = Color.Black;
            this.comboBoxCarreras.FormattingEnabled = true;
            this.comboBoxCarreras.Location = new Point(286, 64);
            this.comboBoxCarreras.Name = "comboBoxCarreras";
            this.comboBoxCarreras.Size = new Size(521, 22);
            this.comboBoxCarreras.TabIndex = 25;
            this.comboBoxCarreras.TabStop = false;
            this.comboBoxCarreras.SelectedIndexChanged += new EventHandler(this.comboBoxCarreras_SelectedIndexChanged);
            // 
            // labelEncabezado
            // 
            this.labelEncabezado.AutoSize = true;
            this.labelEncabezado.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelEncabezado.Location = new Point(463, 7);
            this.labelEncabezado.Name = "labelEncabezado";
            this.labelEncabezado.Size = new Size(315, 32);
            this.labelEncabezado.TabIndex = 31;
            this.labelEncabezado.Text = "REVISIÓN DE KARDEX";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel_FormatoCalifs);
            this.panel1.Controls.Add(this.buttonAccion);
            this.panel1.Location = new Point(814, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(247, 100);
            this.panel1.TabIndex = 37;
            // 
            // panel_FormatoCalifs
            // 
            this.panel_FormatoCalifs.Controls.Add(this.label10);
            this.panel_FormatoCalifs.Controls.Add(this.label11);
            this.panel_FormatoCalifs.Controls.Add(this.comboBoxSolucionesTodas);
            this.panel_FormatoCalifs.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panel_FormatoCalifs.Location = new Point(1, -1);
            this.panel_FormatoCalifs.Name = "panel_FormatoCalifs";
            this.panel_FormatoCalifs.Size = new Size(242, 56);
            this.panel_FormatoCalifs.TabIndex = 56;
            this.panel_FormatoCalifs.Visible = false;
            // 
            // buttonAccion
            // 
            this.buttonAccion.BackColor = Color.Gold;
            this.buttonAccion.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonAccion.Location = new Point(52, 54);
            this.buttonAccion.Name = "buttonAccion";
            this.buttonAccion.Size = new Size(140, 40);
            this.buttonAccion.TabIndex = 33;
            this.buttonAccion.TabStop = false;
            this.buttonAccion.Text = "Iniciar la Revisión";
            this.buttonAccion.UseVisualStyleBackColor = false;
            this.buttonAccion.Click += new EventHandler(this.buttonAccion_Click);
            this.buttonAccion.Enter += new EventHandler(this.buttonAccion_Enter);
            // 
            // panelInformeDeProgreso
            // 
            this.panelInformeDeProgreso.BorderStyle = BorderStyle.FixedSingle;
            this.panelInformeDeProgreso.Controls.Add(this.label8);
            this.panelInformeDeProgreso.Controls.Add(this.label3);
            this.panelInformeDeProgreso.Controls.Add(this.label6);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxTiempo);
            this.panelInformeDeProgreso.Controls.Add(this.label5);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxPorcentaje);
            this.panelInformeDeProgreso.Controls.Add(this.label4);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxNumAlumnos);
            this.panelInformeDeProgreso.Controls.Add(this.label9);
            this.panelInformeDeProgreso.Controls.Add(this.textBoxEstado);
            this.panelInformeDeProgreso.Location = new Point(140, 116);
            this.panelInformeDeProgreso.Name = "panelInformeDeProgreso";
            this.panelInformeDeProgreso.Size = new Size(668, 100);
            this.panelInformeDeProgreso.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(587, 63);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 14);
            this.label8.TabIndex = 24;
            this.label8.Text = "hh:mm:ss";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(587, 21);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 14);
            this.label3.TabIndex = 23;
            this.label3.Text = "%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(312, 62);
            this.label6.Name = "label6";
            this.label6.Size = new Size(133, 14);
            this.label6.TabIndex = 22;
            this.label6.Text = "Tiempo Restante Estimado";
            // 
            // textBoxTiempo
            // 
            this.textBoxTiempo.BackColor = Color.White;
            this.textBoxTiempo.Cursor = Cursors.Default;
            this.textBoxTiempo.ForeColor = Color.Gray;
            this.textBoxTiempo.Location = new Point(466, 59);
            this.textBoxTiempo.Name = "textBoxTiempo";
            this.textBoxTiempo.ReadOnly = true;
            this.textBoxTiempo.Size = new Size(117, 20);
            this.textBoxTiempo.TabIndex = 21;
            this.textBoxTiempo.TabStop = false;
            this.textBoxTiempo.TextAlign = HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(344, 21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(113, 14);
            this.label5.TabIndex = 20;
            this.label5.Text = "Procentaje de Avance";
            // 
            // textBoxPorcentaje
            // 
            this.textBoxPorcentaje.BackColor = Color.White;
            this.textBoxPorcentaje.Cursor = Cursors.Default;
            this.textBoxPorcentaje.ForeColor = Color.Gray;
            this.textBoxPorcentaje.Location = new Point(466, 18);
            this.textBoxPorcentaje.Name = "textBoxPorcentaje";
            this.textBoxPorcentaje.ReadOnly = true;
            this.textBoxPorcentaje.Size = new Size(117, 20);
            this.textBoxPorcentaje.TabIndex = 19;
            this.textBoxPorcentaje.TabStop = false;
            this.textBoxPorcentaje.TextAlign = HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 62);
            this.label4.Name = "label4";
            this.label4.Size = new Size(144, 14);
            this.label4.TabIndex = 18;
            this.label4.Text = "Núm. de Alumnos Revisados";
            // 
            // textBoxNumAlumnos
            // 
            this.textBoxNumAlumnos.BackColor = Color.White;
            this.textBoxNumAlumnos.Cursor = Cursors.Default;
            this.textBoxNumAlumnos.ForeColor = Color.Gray;
            this.textBoxNumAlumnos.Location = new Point(171, 59);
            this.textBoxNumAlumnos.Name = "textBoxNumAlumnos";
            this.textBoxNumAlumnos.ReadOnly = true;
            this.textBoxNumAlumnos.Size = new Size(117, 20);
            this.textBoxNumAlumnos.TabIndex = 17;
            this.textBoxNumAlumnos.TabStop = false;
            this.textBoxNumAlumnos.TextAlign = HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(60, 21);
            this.label9.Name = "label9";
            this.label9.Size = new Size(100, 14);
            this.label9.TabIndex = 16;
            this.label9.Text = "Estado del Proceso";
            // 
            // textBoxEstado
            // 
            this.textBoxEstado.BackColor = Color.White;
            this.textBoxEstado.Cursor = Cursors.Default;
            this.textBoxEstado.ForeColor = Color.Gray;
            this.textBoxEstado.Location = new Point(171, 18);
            this.textBoxEstado.Name = "textBoxEstado";
            this.textBoxEstado.ReadOnly = true;
            this.textBoxEstado.Size = new Size(117, 20);
            this.textBoxEstado.TabIndex = 15;
            this.textBoxEstado.TabStop = false;
            this.textBoxEstado.TextAlign = HorizontalAlignment.Center;
            // 
            // timerCicloRevision
            // 
            this.timerCicloRevision.Interval = 5;
            this.timerCicloRevision.Tick += new EventHandler(this.timerCicloRevision_Tick);
            // 
            // timerIniciaRevision
            // 
            this.timerIniciaRevision.Interval = 5;
            this.timerIniciaRevision.Tick += new EventHandler(this.timerIniciaRevision_Tick);
            // 
            // buttonNuevaRevision
            // 
            this.buttonNuevaRevision.Enabled = false;
            this.buttonNuevaRevision.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonNuevaRevision.Location = new Point(220, 55);
            this.buttonNuevaRevision.Name = "buttonNuevaRevision";
            this.buttonNuevaRevision.Size = new Size(100, 40);
            this.buttonNuevaRevision.TabIndex = 39;
            this.buttonNuevaRevision.TabStop = false;
            this.buttonNuevaRevision.Text = "Nueva Revisión";
            this.buttonNuevaRevision.UseVisualStyleBackColor = true;
            this.buttonNuevaRevision.Visible = false;
            this.buttonNuevaRevision.Click += new EventHandler(this.buttonNuevaRevision_Click);
            this.buttonNuevaRevision.Enter += new EventHandler(this.buttonNuevaRevision_Enter);
            // 
            // labelActualmente1
            // 
            this.labelActualmente1.AutoSize = true;
            this.labelActualmente1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelActualmente1.Location = new Point(358, 52);
            this.labelActualmente1.Name = "labelActualmente1";
            this.labelActualmente1.Size = new Size(141, 15);
            this.labelActualmente1.TabIndex = 40;
            this.labelActualmente1.Text = "Actualmente revisando:";
            this.labelActualmente1.Visible = false;
            // 
            // labelActualmente2
            // 
            this.labelActualmente2.AutoSize = true;
            this.labelActualmente2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelActualmente2.Location = new Point(386, 67);
            this.labelActualmente2.Name = "labelActualmente2";
            this.labelActualmente2.Size = new Size(56, 14);
            this.labelActualmente2.TabIndex = 41;
            this.labelActualmente2.Text = "Carrera: ~";
            this.labelActualmente2.Visible = false;
            // 
            // labelActualmente3
            // 
            this.labelActualmente3.AutoSize = true;
            this.labelActualmente3.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelActualmente3.Location = new Point(367, 81);
            this.labelActualmente3.Name = "labelActualmente3";
            this.labelActualmente3.Size = new Size(75, 14);
            this.labelActualmente3.TabIndex = 42;
            this.labelActualmente3.Text = "Generación: ~";
            this.labelActualmente3.Visible = false;
            // 
            // pictureBoxReloj2
            // 
            this.pictureBoxReloj2.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxReloj2.Image = global::VerificarKardex.Properties.Resources.RELOJ;
            this.pictureBoxReloj2.Location = new Point(490, 612);
            this.pictureBoxReloj2.Name = "pictureBoxReloj2";
            this.pictureBoxReloj2.Size = new Size(260, 140);
            this.pictureBoxReloj2.TabIndex = 43;
            this.pictureBoxReloj2.TabStop = false;
            this.pictureBoxReloj2.Visible = false;
            // 
            // timerCicloSoluciones
            // 
            this.timerCicloSoluciones.Interval = 10;
            this.timerCicloSoluciones.Tick += new EventHandler(this.timerCicloSoluciones_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(607, 498);
            this.label1.Name = "label1";
            this.label1.Size = new Size(266, 16);
            this.label1.TabIndex = 47;
            this.label1.Text = "Selecciona los casos que quieres solucionar";
            // 
            // comboBoxMateria
            // 
            this.comboBoxMateria.BackColor = Color.White;
            this.comboBoxMateria.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMateria.ForeColor = Color.Black;
            this.comboBoxMateria.FormattingEnabled = true;
            this.comboBoxMateria.Location = new Point(536, 521);
            this.comboBoxMateria.Name = "comboBoxMateria";
            this.comboBoxMateria.Size = new Size(385, 22);
            this.comboBoxMateria.TabIndex = 45;
            this.comboBoxMateria.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 13F, FontStyle.Bold);
            this.label2.Location = new Point(17, 517);
            this.label2.Name = "label2";
            this.label2.Size = new Size(512, 21);
            this.label2.TabIndex = 44;
            this.label2.Text = "ERRORES EN EL KARDEX DEL ALUMNO SELECCIONADO";
            // 
            // buttonAplicarSoluciones
            // 
            this.buttonAplicarSoluciones.BackColor = Color.Gold;
            this.buttonAplicarSoluciones.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonAplicarSoluciones.Location = new Point(1163, 501);
            this.buttonAplicarSoluciones.Name = "buttonAplicarSoluciones";
            this.buttonAplicarSoluciones.Size = new Size(64, 44);
            this.buttonAplicarSoluciones.TabIndex = 48;
            this.buttonAplicarSoluciones.TabStop = false;
            this.buttonAplicarSoluciones.Text = "Aplicar";
            this.buttonAplicarSoluciones.UseVisualStyleBackColor = false;
            this.buttonAplicarSoluciones.Visible = false;
            this.buttonAplicarSoluciones.Click += new EventHandler(this.buttonAplicarSoluciones_Click);
            this.buttonAplicarSoluciones.Enter += new EventHandler(this.buttonAplicarSoluciones_Enter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.label7.Location = new Point(450, 229);
            this.label7.Name = "label7";
            this.label7.Size = new Size(341, 22);
            this.label7.TabIndex = 51;
            this.label7.Text = "LISTA DE ALUMNOS CON ERRORES";
            // 
            // labelSinErrores2
            // 
            this.labelSinErrores2.AutoSize = true;
            this.labelSinErrores2.BackColor = Color.FromArgb(192, 205, 229);
            this.labelSinErrores2.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.labelSinErrores2.ForeColor = Color.Green;
            this.labelSinErrores2.Location = new Point(367, 674);
            this.labelSinErrores2.Name = "labelSinErrores2";
            this.labelSinErrores2.Size = new Size(506, 19);
            this.labelSinErrores2.TabIndex = 53;
            this.labelSinErrores2.Text = "No se encorntó ningún error para revisión manual en este Kardex";
            this.labelSinErrores2.Visible = false;
            // 
            // labelSinErrores
            // 
            this.labelSinErrores.AutoSize = true;
            this.labelSinErrores.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelSinErrores.ForeColor = Color.Green;
            this.labelSinErrores.Location = new Point(302, 369);
            this.labelSinErrores.Name = "labelSinErrores";
            this.labelSinErrores.Size = new Size(636, 19);
            this.labelSinErrores.TabIndex = 54;
            this.labelSinErrores.Text = "No se encorntó ningún error para revisión manual en los Kardex correspondientes";
            this.labelSinErrores.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(979, 501);
            this.label13.Name = "label13";
            this.label13.Size = new Size(117, 16);
            this.label13.TabIndex = 57;
            this.label13.Text = "que quieres aplicar";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(957, 484);
            this.label14.Name = "label14";
            this.label14.Size = new Size(159, 16);
            this.label14.TabIndex = 56;
            this.label14.Text = "Selecciona las soluciones";
            // 
            // comboBoxSoluciones
            // 
            this.comboBoxSoluciones.BackColor = Color.White;
            this.comboBoxSoluciones.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSoluciones.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSoluciones.ForeColor = Color.Black;
            this.comboBoxSoluciones.FormattingEnabled = true;
            this.comboBoxSoluciones.Items.AddRange(new object[] {
            "Todas las soluciones enlistadas",
            "Formato de las calificaciones",
            "Núm. de oportunidad de la Materia",
            "Núm. de oportunidad de Regu."});
            this.comboBoxSoluciones.Location = new Point(927, 519);
            this.comboBoxSoluciones.Name = "comboBoxSoluciones";
            this.comboBoxSoluciones.Size = new Size(230, 24);
            this.comboBoxSoluciones.TabIndex = 55;
            this.comboBoxSoluciones.SelectedIndexChanged += new EventHandler(this.comboBoxSoluciones_SelectedIndexChanged);
            // 
            // comboBoxSolucionesTodas
            // 
            this.comboBoxSolucionesTodas.BackColor = Color.White;
            this.comboBoxSolucionesTodas.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSolucionesTodas.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSolucionesTodas.ForeColor = Color.Black;
            this.comboBoxSolucionesTodas.FormattingEnabled = true;
            this.comboBoxSolucionesTodas.Items.AddRange(new object[] {
            "Todas las soluciones enlistadas",
            "Formato de las calificaciones",
            "Núm. de oportunidad de la Materia",
            "Núm. de oportunidad de Regu."});
            this.comboBoxSolucionesTodas.Location = new Point(6, 30);
            this.comboBoxSolucionesTodas.Name = "comboBoxSolucionesTodas";
            this.comboBoxSolucionesTodas.Size = new Size(230, 24);
            this.comboBoxSolucionesTodas.TabIndex = 56;
            this.comboBoxSolucionesTodas.SelectedIndexChanged += new EventHandler(this.comboBoxSolucionesTodas_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(63, 13);
            this.label10.Name = "label10";
            this.label10.Size = new Size(117, 16);
            this.label10.TabIndex = 59;
            this.label10.Text = "que quieres aplicar";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new Point(41, -1);
            this.label11.Name = "label11";
            this.label11.Size = new Size(159, 16);
            this.label11.TabIndex = 58;
            this.label11.Text = "Selecciona las soluciones";
            // 
            // textBoxCarreras
            // 
            this.textBoxCarreras.BackColor = Color.White;
            this.textBoxCarreras.Cursor = Cursors.Default;
            this.textBoxCarreras.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCarreras.ForeColor = Color.Black;
            this.textBoxCarreras.Location = new Point(286, 64);
            this.textBoxCarreras.Name = "textBoxCarreras";
            this.textBoxCarreras.ReadOnly = true;
            this.textBoxCarreras.Size = new Size(504, 22);
            this.textBoxCarreras.TabIndex = 26;
            this.textBoxCarreras.TabStop = false;
            // 
            // FormPorBloques
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(220, 224, 235);
            this.ClientSize = new Size(1241, 949);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.comboBoxSoluciones);
            this.Controls.Add(this.labelSinErrores);
            this.Controls.Add(this.labelSinErrores2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonAplicarSoluciones);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxMateria);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBoxReloj2);
            this.Controls.Add(this.labelActualmente3);
            this.Controls.Add(this.labelActualmente2);
            this.Controls.Add(this.labelActualmente1);
            this.Controls.Add(this.buttonNuevaRevision);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelInformeDeProgreso);
            this.Controls.Add(this.labelEncabezado);
            this.Controls.Add(this.labelGeneracion);
            this.Controls.Add(this.labelCarrera);
            this.Controls.Add(this.textBoxGeneracion);
            this.Controls.Add(this.comboBoxGeneracion);
            this.Controls.Add(this.textBoxCarreras);
            this.Controls.Add(this.comboBoxCarreras);
            this.Controls.Add(this.pictureBoxReloj1);
            this.Controls.Add(this.dataGridViewErroresPorAlumno);
            this.Controls.Add(this.dataGridViewAlumnos);
            this.Font = new Font("Arial", 8.25F);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormPorBloques";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FormPorBloques_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErroresPorAlumno)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlumnos)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel_FormatoCalifs.ResumeLayout(false);
            this.panel_FormatoCalifs.PerformLayout();
            this.panelInformeDeProgreso.ResumeLayout(false);
            this.panelInformeDeProgreso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReloj2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
