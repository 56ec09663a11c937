/*
 * Shared helpers for the tests. Consulta runs any SQL batch against the Kardex database with
 * positional parameters, and Alumno and Kardex build on it to wipe the tables and seed one student
 * and that student's rows. The form helpers reach private members by reflection: Campo reads a
 * field, and Invoca calls an event handler directly. Espera pumps the message loop so Windows
 * Forms timers fire. CierraDialogos runs an action while a timer closes every modal form, and
 * Describe and Filas turn what those forms and grids show into strings the tests can search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VerificarKardex.Tests
{
    /// <summary>
    /// Rows put in through the SQL Server replacement, and the forms driven through their own
    /// handlers. Every test starts from empty tables.
    /// </summary>
    static class Base
    {
        /// <summary>
        /// Every helper and every form under test opens this same database, and Alumno deletes its
        /// tables at the start of each test; that is why the assembly turns off test
        /// parallelization.
        /// </summary>
        public const string Cadena = "Data Source=127.0.0.1,1433;Initial Catalog=Kardex;User ID=verificar;Password=verificar;";

        public static DataTable Consulta(string sql, params object[] valores)
        {
            var tabla = new DataTable();
            using (var da = new SqlDataAdapter(sql, Cadena))
            {
                for (int i = 0; i < valores.Length; i++) da.SelectCommand.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                da.Fill(tabla);
            }
            return tabla;
        }

        /// <summary>An empty database, then student 311527 of career 101, plan 2015, generation 2022.</summary>
        public static void Alumno(int regularizacion_materia = 3, int regularizaciones_plan = 10, decimal minima = 6)
        {
            // Rows of every table the forms read or write are deleted, including the two audit
            // tables; constraints added by a test stay.
            Consulta("DELETE FROM Kardex; DELETE FROM AlumnosCarreras; DELETE FROM Alumnos; DELETE FROM Carreras; DELETE FROM PlanesEstudios; DELETE FROM Materias; DELETE FROM Profesores; " +
                     "DELETE FROM AlumnosInscripciones; DELETE FROM ProfesoresMateriasHorario; DELETE FROM CalificacionesEliminadas; DELETE FROM AutorizacionCalificacionesEliminadas");
            Consulta("INSERT INTO Carreras (clave_carrera, nombre, nombrecorto, clave_grado) VALUES ('101', 'INGENIERIA EN COMPUTACION', 'ICO', 'L')");
            Consulta("INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311527, 'PEREZ', 'LOPEZ', 'JUAN')");
            Consulta("INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311527, '101', 2022, 2015, 1, 'L', '1')");
            Consulta("INSERT INTO PlanesEstudios (clave_plan_estudios, clave_carrera, Regularizacion_materia, Regularizaciones_plan, minima_aprobatoria) VALUES (2015, '101', @p0, @p1, @p2)",
                     regularizacion_materia, regularizaciones_plan, minima);
            Consulta("INSERT INTO Materias (clave_materia, clave_habitat, nombre) VALUES (1001, 'ICO', 'CALCULO I'); INSERT INTO Materias (clave_materia, clave_habitat, nombre) VALUES (1002, 'ICO', 'PROGRAMACION'); " +
                     "INSERT INTO Materias (clave_materia, clave_habitat, nombre) VALUES (1003, 'ICO', 'FISICA I'); INSERT INTO Materias (clave_materia, clave_habitat, nombre) VALUES (1004, 'ICO', 'QUIMICA')");
            Consulta("INSERT INTO Profesores (rpe_profesor, apellido_paterno, apellido_materno, nombre) VALUES (5001, 'GARCIA', 'RUIZ', 'ANA')");
        }

        /// <summary>One Kardex row, of student 311527 unless another is named; returns its id.</summary>
        public static int Kardex(int materia, string ciclo, string periodo, int tipo_examen, string estado, int oportunidad, string calificacion,
                                 string fecha_acta = "2022-12-10", object mes = null, int activo = 1, string grupo = "01", int modalidad = 1, int clave_unica = 311527)
        {
            // Career '101', plan 2015, generation 2022 and professor 5001 are constant, so a row
            // for another career must be updated afterwards. A null mes is stored as 0, not NULL.
            // @p12 is the student even though it is listed first.
            DataTable t = Consulta("INSERT INTO Kardex (clave_unica, cve_carrera, cve_plan_estudios, generacion, clave_materia, clave_ciclo_escolar, periodo, clave_tipo_examen, mesregularizacion, " +
                                   "estado_materia, numero_oportunidad, clave_grupo, rpe_profesor, calificacion, activo, fecha_acta, id_tipo_modalidad) " +
                                   "VALUES (@p12, '101', 2015, 2022, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 5001, @p8, @p9, @p10, @p11); SELECT SCOPE_IDENTITY() AS id",
                                   materia, ciclo, periodo, tipo_examen, mes ?? 0, estado, oportunidad, grupo, calificacion, activo, fecha_acta, modalidad, clave_unica);
            return Convert.ToInt32(t.Rows[0]["id"]);
        }

        /// <summary>Lets the form's timers tick until the condition holds.</summary>
        public static void Espera(Func<bool> condicion)
        {
            DateTime limite = DateTime.Now.AddSeconds(60);
            while (!condicion())
            {
                if (DateTime.Now > limite) throw new TimeoutException();
                // DoEvents runs pending messages, which lets the form's timers and the
                // dialog-closing timer tick on this thread; after sixty seconds the test fails
                // with a TimeoutException instead of hanging.
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            // Any instance field of the object's runtime type, public or not; a wrong name makes
            // GetField return null and the call throw, and a wrong T fails the cast.
            return (T)objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }

        public static void Invoca(object objeto, string metodo)
        {
            // Only non-public instance methods are found; the handler receives the object itself
            // as sender with EventArgs.Empty, so it must take (object, EventArgs).
            objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objeto, new object[] { objeto, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action and closes every modal dialog it opens, answering Yes where asked.
        /// Returns what each dialog showed: its caption, its controls' texts and its grid's cells.
        /// </summary>
        public static List<string> CierraDialogos(Action accion)
        {
            var vistos = new List<string>();
            // A Windows Forms timer ticks only while messages are pumped, either inside a modal
            // dialog's own loop or in Espera, which is how it reaches dialogs opened during
            // accion.
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                // ToList takes a snapshot because closing a form changes Application.OpenForms
                // during the loop; only Form objects shown modally are caught.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    vistos.Add(Describe(f));
                    f.DialogResult = DialogResult.Yes;
                    f.Close();
                }
            };
            reloj.Start();
            try { accion(); }
            finally { reloj.Dispose(); }
            return vistos;
        }

        static string Describe(Control c)
        {
            // Recursive: the control's text, a grid's rows, every non-public string field declared
            // on its type, then the same for each child, joined by newlines; a null field adds a
            // bare newline.
            string texto = c.Text;
            if (c is DataGridView grid)
                texto += string.Concat(Filas(grid).Select(fila => "\n" + fila));
            foreach (FieldInfo campo in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)))
                texto += "\n" + campo.GetValue(c);
            return texto + string.Concat(c.Controls.Cast<Control>().Select(h => "\n" + Describe(h)));
        }

        /// <summary>The texts of a grid's rows, one string a row with its cells joined by "|".</summary>
        public static List<string> Filas(DataGridView grid)
        {
            // Convert.ToString turns a null cell into an empty string, so a row of three empty
            // cells reads "||".
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToList();
        }
    }
}
