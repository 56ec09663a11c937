/*
 * Looks up a student's career enrollments by a numeric key and opens a review dialog for the
 * chosen row. The connection string passed to the constructor is used for the query and passed on
 * to the dialog. Form load, Enter in the text box and the search button all run the same search.
 * It refills a shared DataTable bound to a read-only grid, and a double-click or the open button
 * hands the selected row's fields to FormPorAlumno.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace VerificarKardex
{
    public class FormInicioPruebas : Form
    {
        private TextBox textBoxClaveUnica;
        private Button buttonBuscar;
        private Button buttonAbrir;
        private DataGridView dataGridViewAlumnos;
        private Label labelTitulo;
        private Label labelClaveUnica;
        private Label labelEstado;

        private string CADENA_CONEXION = "";
        /// <summary>
        /// Replaced by a new table on every search and bound as the grid's data source.
        /// </summary>
        private DataTable ALUMNOS = new DataTable();

        public FormInicioPruebas(string cadena_conexion)
        {
            // Stored before the controls are built, so the search that runs on Load already has
            // it.
            CADENA_CONEXION = cadena_conexion;
            InitializeComponent();
        }

        /// <summary>
        /// The key box starts with a preset value, so the Load search shows results as soon as the
        /// form opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = "Inicio de pruebas - Kardex";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(860, 430);
            this.MinimumSize = new Size(760, 360);

            labelTitulo = new Label();
            labelTitulo.Text = "Prueba por clave unica";
            labelTitulo.Font = new Font("Arial", 14, FontStyle.Bold);
            labelTitulo.AutoSize = true;
            labelTitulo.Location = new Point(20, 18);

            labelClaveUnica = new Label();
            labelClaveUnica.Text = "Clave unica:";
            labelClaveUnica.AutoSize = true;
            labelClaveUnica.Location = new Point(22, 62);

            textBoxClaveUnica = new TextBox();
            textBoxClaveUnica.Location = new Point(100, 58);
            textBoxClaveUnica.Size = new Size(120, 20);
            textBoxClaveUnica.Text = "311527";
            textBoxClaveUnica.KeyDown += new KeyEventHandler(textBoxClaveUnica_KeyDown);

            buttonBuscar = new Button();
            buttonBuscar.Text = "Buscar";
            buttonBuscar.Location = new Point(235, 56);
            buttonBuscar.Size = new Size(85, 25);
            buttonBuscar.Click += new EventHandler(buttonBuscar_Click);

            buttonAbrir = new Button();
            buttonAbrir.Text = "Abrir revision";
            buttonAbrir.Location = new Point(330, 56);
            buttonAbrir.Size = new Size(110, 25);
            buttonAbrir.Enabled = false;
            buttonAbrir.Click += new EventHandler(buttonAbrir_Click);

            labelEstado = new Label();
            labelEstado.AutoSize = true;
            labelEstado.Location = new Point(455, 62);
            labelEstado.ForeColor = Color.Maroon;

            dataGridViewAlumnos = new DataGridView();
            dataGridViewAlumnos.Location = new Point(20, 95);
            dataGridViewAlumnos.Size = new Size(805, 280);
            dataGridViewAlumnos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewAlumnos.AllowUserToAddRows = false;
            dataGridViewAlumnos.AllowUserToDeleteRows = false;
            dataGridViewAlumnos.ReadOnly = true;
            dataGridViewAlumnos.MultiSelect = false;
            dataGridViewAlumnos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewAlumnos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewAlumnos.CellDoubleClick += new DataGridViewCellEventHandler(dataGridViewAlumnos_CellDoubleClick);
            dataGridViewAlumnos.SelectionChanged += new EventHandler(dataGridViewAlumnos_SelectionChanged);

            this.Controls.Add(labelTitulo);
            this.Controls.Add(labelClaveUnica);
            this.Controls.Add(textBoxClaveUnica);
            this.Controls.Add(buttonBuscar);
            this.Controls.Add(buttonAbrir);
            this.Controls.Add(labelEstado);
            this.Controls.Add(dataGridViewAlumnos);

            this.Load += new EventHandler(FormInicioPruebas_Load);
        }

        private void FormInicioPruebas_Load(object sender, EventArgs e)
        {
            buscarAlumno();
        }

        private void textBoxClaveUnica_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps the Enter key from passing on to the text box after it triggers a search.
                e.SuppressKeyPress = true;
                buscarAlumno();
            }
        }

        private void buttonBuscar_Click(object sender, EventArgs e)
        {
            buscarAlumno();
        }

        private void buttonAbrir_Click(object sender, EventArgs e)
        {
            abrirRevisionSeleccionada();
        }

        private void dataGridViewAlumnos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) abrirRevisionSeleccionada();
        }

        private void dataGridViewAlumnos_SelectionChanged(object sender, EventArgs e)
        {
            buttonAbrir.Enabled = dataGridViewAlumnos.SelectedRows.Count > 0;
        }

        private void buscarAlumno()
        {
            string clave = textBoxClaveUnica.Text.Trim();

            if (clave == "")
            {
                MessageBox.Show("Captura la clave unica.", "Revision de kardex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int claveNumerica = 0;
            // Rejects non-digits and values outside the Int32 range, such as "12a" or
            // "99999999999", before any database access.
            if (!int.TryParse(clave, out claveNumerica))
            {
                MessageBox.Show("La clave unica debe ser numerica.", "Revision de kardex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            labelEstado.Text = "Buscando...";
            // Both buttons stay disabled while the query runs. The finally block re-enables only
            // Buscar, so after an error Abrir stays disabled.
            buttonBuscar.Enabled = false;
            buttonAbrir.Enabled = false;

            try
            {
                // A fresh table keeps rows from an earlier search from being added to the new
                // results.
                ALUMNOS = new DataTable();
                string Query = " SELECT        dbo.AlumnosCarreras.clave_unica, dbo.AlumnosCarreras.clave_carrera, dbo.AlumnosCarreras.generacion, dbo.AlumnosCarreras.clave_plan_estudios, dbo.AlumnosCarreras.clave_estatus,                dbo.Carreras.nombre AS nombre_carrera, dbo.Alumnos.apellido_paterno + ' ' + dbo.Alumnos.apellido_materno + ' ' + dbo.Alumnos.nombre AS nombre_alumno  FROM          dbo.AlumnosCarreras INNER JOIN                dbo.Carreras ON dbo.AlumnosCarreras.clave_carrera = dbo.Carreras.clave_carrera INNER JOIN                dbo.Alumnos ON dbo.AlumnosCarreras.clave_unica = dbo.Alumnos.clave_unica  WHERE         (dbo.AlumnosCarreras.clave_unica = @clave_unica) ";

                using (SqlDataAdapter DataAdapter = new SqlDataAdapter(Query, CADENA_CONEXION))
                {
                    DataAdapter.SelectCommand.Parameters.Add("@clave_unica", SqlDbType.Int).Value = claveNumerica;
                    DataAdapter.Fill(ALUMNOS);
                }

                // Rebinding regenerates the grid columns, so headers must be reapplied after each
                // bind.
                dataGridViewAlumnos.DataSource = ALUMNOS;
                configurarColumnas();

                if (ALUMNOS.Rows.Count == 0)
                    labelEstado.Text = "No se encontro el alumno.";
                else
                    labelEstado.Text = "Registros encontrados: " + ALUMNOS.Rows.Count.ToString();

                buttonAbrir.Enabled = ALUMNOS.Rows.Count > 0;
            }
            catch (Exception exception)
            {
                labelEstado.Text = "Error al consultar.";
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                buttonBuscar.Enabled = true;
            }
        }

        private void configurarColumnas()
        {
            // Each name below must match a column alias in the query. An unknown name makes the
            // indexer return null, and setting HeaderText on null then throws.
            if (dataGridViewAlumnos.Columns.Count == 0) return;

            dataGridViewAlumnos.Columns["clave_unica"].HeaderText = "Clave unica";
            dataGridViewAlumnos.Columns["clave_carrera"].HeaderText = "Carrera";
            dataGridViewAlumnos.Columns["generacion"].HeaderText = "Generacion";
            dataGridViewAlumnos.Columns["clave_plan_estudios"].HeaderText = "Plan";
            dataGridViewAlumnos.Columns["clave_estatus"].HeaderText = "Estatus";
            dataGridViewAlumnos.Columns["nombre_carrera"].HeaderText = "Nombre carrera";
            dataGridViewAlumnos.Columns["nombre_alumno"].HeaderText = "Alumno";
        }

        private void abrirRevisionSeleccionada()
        {
            if (dataGridViewAlumnos.SelectedRows.Count == 0) return;

            // MultiSelect is off, so at most one row is selected. The cast yields null if the row
            // is not backed by a DataTable row.
            DataRowView row = dataGridViewAlumnos.SelectedRows[0].DataBoundItem as DataRowView;
            if (row == null) return;

            // Every field is passed as a string, along with the current Windows user name. The
            // dialog is modal and is disposed when ShowDialog returns.
            using (FormPorAlumno formulario = new FormPorAlumno(CADENA_CONEXION, row["clave_unica"].ToString(), row["nombre_alumno"].ToString(), row["clave_carrera"].ToString(), row["nombre_carrera"].ToString(), row["generacion"].ToString(), row["clave_plan_estudios"].ToString(), row["clave_estatus"].ToString(), Environment.UserName))
                formulario.ShowDialog(this);
        }
    }
}
