/*
 * Shows, in a read-only grid, the corrections handed in as two delimited strings, one row per
 * entry, with the subject and teacher names looked up in SQL Server. The constructor stores the
 * connection string and both strings before it builds the controls. On Load, agregaCorrecciones
 * splits each string into entries and fields, and obtenNombre runs one parameterized query for
 * each name. The Close button only closes the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace VerificarKardex
{
    /// <summary>
    /// Lists the corrections that VerificaKardex wrote by itself while checking: isolated extra or
    /// title exams moved to the previous period, and regularizations given the month of their act.
    /// </summary>
    public class FormCorreccionesAutomaticas : Form
    {
        private String CADENA_CONEXION = "";
        private String DESC_AISLADOS = "";
        private String DESC_MESREGUL = "";

        private DataGridView dataGridViewCorrecciones;
        private DataGridViewTextBoxColumn ClaveMateria;
        private DataGridViewTextBoxColumn NombreMateria;
        private DataGridViewTextBoxColumn RPE;
        private DataGridViewTextBoxColumn NombreProfesor;
        private DataGridViewTextBoxColumn Periodo;
        private DataGridViewTextBoxColumn FechaActa;
        private DataGridViewTextBoxColumn TipoExamen;
        private DataGridViewTextBoxColumn Motivo;
        private DataGridViewTextBoxColumn Solucion;
        private Label labelEncabezado;
        private Button buttonCerrar;

        public FormCorreccionesAutomaticas(String cadena_conexion, String desc_aislados, String desc_mesregul)
        {
            CADENA_CONEXION = cadena_conexion;
            DESC_AISLADOS = desc_aislados;
            DESC_MESREGUL = desc_mesregul;
            InitializeComponent();
        }

        private void FormCorreccionesAutomaticas_Load(object sender, EventArgs e)
        {
            // The first string's rows come before the second's. agregaCorrecciones only appends
            // rows and never clears the grid.
            agregaCorrecciones(DESC_AISLADOS);
            agregaCorrecciones(DESC_MESREGUL);
        }

        /// <summary>
        /// Each entry ends in "⌂" and holds clave_materia~rpe_profesor~periodo~fecha_acta~tipo
        /// de examen~motivo~solución.
        /// </summary>
        private void agregaCorrecciones(String descripciones)
        {
            // RemoveEmptyEntries drops the empty piece after the last ⌂. So an empty string adds
            // no rows, and a trailing ⌂ adds no blank row.
            foreach (String entrada in descripciones.Split(new char[] { '⌂' }, StringSplitOptions.RemoveEmptyEntries))
            {
                String[] campos = entrada.Split('~');
                // Entries with fewer than seven fields are skipped without notice, and fields past
                // the seventh are ignored. For example, "10~20~A~B~C~D~E" fills one row with 10,
                // the subject name found for 10, 20, the teacher name found for 20, and then A to
                // E.
                if (campos.Length < 7) continue;
                dataGridViewCorrecciones.Rows.Add(campos[0],
                                                  obtenNombre("SELECT nombre FROM dbo.Materias WHERE clave_materia = @clave", campos[0]),
                                                  campos[1],
                                                  obtenNombre("SELECT apellido_paterno + ' ' + apellido_materno + ' ' + nombre AS nombre FROM dbo.Profesores WHERE rpe_profesor = @clave", campos[1]),
                                                  campos[2], campos[3], campos[4], campos[5], campos[6]);
            }
        }

        private String obtenNombre(String consulta, String clave)
        {
            DataTable t = new DataTable();
            // Fill opens and closes the connection by itself, so each name costs one round trip,
            // which is two for every entry.
            SqlDataAdapter da = new SqlDataAdapter(consulta, CADENA_CONEXION);
            da.SelectCommand.Parameters.AddWithValue("@clave", clave);
            da.Fill(t);
            // The teacher query aliases its concatenation AS nombre, so both queries are read
            // through the same column. A key with no match gives an empty name, not an error.
            return t.Rows.Count > 0 ? t.Rows[0]["nombre"].ToString() : "";
        }

        private void buttonCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dataGridViewCorrecciones = new System.Windows.Forms.DataGridView();
            this.ClaveMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NombreMateria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NombreProfesor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Periodo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FechaActa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoExamen = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Motivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Solucion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelEncabezado = new System.Windows.Forms.Label();
            this.buttonCerrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCorrecciones)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewCorrecciones
            // 
            this.dataGridViewCorrecciones.AllowUserToAddRows = false;
            this.dataGridViewCorrecciones.AllowUserToDeleteRows = false;
            this.dataGridViewCorrecciones.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewCorrecciones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(205)))), ((int)(((byte)(229)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCorrecciones.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCorrecciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCorrecciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClaveMateria,
            this.NombreMateria,
            this.RPE,
            this.NombreProfesor,
            this.Periodo,
            this.FechaActa,
            this.TipoExamen,
            this.Motivo,
            this.Solucion});
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCorrecciones.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCorrecciones.Location = new System.Drawing.Point(11, 50);
            this.dataGridViewCorrecciones.Name = "dataGridViewCorrecciones";
            this.dataGridViewCorrecciones.ReadOnly = true;
            this.dataGridViewCorrecciones.RowHeadersVisible = false;
            this.dataGridViewCorrecciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCorrecciones.Size = new System.Drawing.Size(1060, 400);
            this.dataGridViewCorrecciones.TabIndex = 0;
            // 
            // ClaveMateria
            // 
            this.ClaveMateria.HeaderText = "Clave Materia";
            this.ClaveMateria.Name = "ClaveMateria";
            this.ClaveMateria.ReadOnly = true;
            this.ClaveMateria.Width = 70;
            // 
            // NombreMateria
            // 
            this.NombreMateria.HeaderText = "Materia";
            this.NombreMateria.Name = "NombreMateria";
            this.NombreMateria.ReadOnly = true;
            this.NombreMateria.Width = 180;
            // 
            // RPE
            // 
            this.RPE.HeaderText = "RPE";
            this.RPE.Name = "RPE";
            this.RPE.ReadOnly = true;
            this.RPE.Width = 60;
            // 
            // NombreProfesor
            // 
            this.NombreProfesor.HeaderText = "Profesor";
            this.NombreProfesor.Name = "NombreProfesor";
            this.NombreProfesor.ReadOnly = true;
            this.NombreProfesor.Width = 180;
            // 
            // Periodo
            // 
            this.Periodo.HeaderText = "Periodo";
            this.Periodo.Name = "Periodo";
            this.Periodo.ReadOnly = true;
            this.Periodo.Width = 100;
            // 
            // FechaActa
            // 
            this.FechaActa.HeaderText = "Fecha Acta";
            this.FechaActa.Name = "FechaActa";
            this.FechaActa.ReadOnly = true;
            this.FechaActa.Width = 80;
            // 
            // TipoExamen
            // 
            this.TipoExamen.HeaderText = "Tipo Examen";
            this.TipoExamen.Name = "TipoExamen";
            this.TipoExamen.ReadOnly = true;
            this.TipoExamen.Width = 60;
            // 
            // Motivo
            // 
            this.Motivo.HeaderText = "Motivo";
            this.Motivo.Name = "Motivo";
            this.Motivo.ReadOnly = true;
            this.Motivo.Width = 160;
            // 
            // Solucion
            // 
            this.Solucion.HeaderText = "Solución";
            this.Solucion.Name = "Solucion";
            this.Solucion.ReadOnly = true;
            this.Solucion.Width = 167;
            // 
            // labelEncabezado
            // 
            this.labelEncabezado.AutoSize = true;
            this.labelEncabezado.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.labelEncabezado.Location = new System.Drawing.Point(10, 15);
            this.labelEncabezado.Name = "labelEncabezado";
            this.labelEncabezado.Size = new System.Drawing.Size(420, 21);
            this.labelEncabezado.TabIndex = 1;
            this.labelEncabezado.Text = "CORRECCIONES AUTOMÁTICAS REALIZADAS";
            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.Color.Gold;
            this.buttonCerrar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCerrar.Location = new System.Drawing.Point(991, 460);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(80, 30);
            this.buttonCerrar.TabIndex = 2;
            this.buttonCerrar.Text = "Cerrar";
            this.buttonCerrar.UseVisualStyleBackColor = false;
            this.buttonCerrar.Click += new System.EventHandler(this.buttonCerrar_Click);
            // 
            // FormCorreccionesAutomaticas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(1083, 500);
            this.Controls.Add(this.buttonCerrar);
            this.Controls.Add(this.labelEncabezado);
            this.Controls.Add(this.dataGridViewCorrecciones);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCorreccionesAutomaticas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Correcciones Automáticas";
            this.Load += new System.EventHandler(this.FormCorreccionesAutomaticas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCorrecciones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
