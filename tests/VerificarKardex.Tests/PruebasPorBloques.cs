/*
 * Exercises FormPorBloques through a bulk review: choosing a career and generation, starting the
 * review, pausing and resuming it, and applying solutions to one student or to all. Handlers and
 * timer ticks are called by reflection. Calling a tick directly advances one step, while
 * Base.Espera lets the form's own timers run to the end. Alumnos seeds four students across a
 * licenciatura and a posgrado career and returns the ids of the rows that must change, which tests
 * check in the database after the form is closed.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VerificarKardex.Tests
{
    /// <summary>The bulk review, as the start's "bloques" argument opens it.</summary>
    public class PruebasPorBloques
    {
        /// <summary>
        /// Student 311527 has a badly written grade and a grade out of range, 311528 a repeated
        /// record, 311529 nothing to fix (all three ICO, 2022) and 311530 (MCO, 2024) no Kardex.
        /// </summary>
        static int[] Alumnos()
        {
            Base.Alumno();
            Base.Consulta("INSERT INTO Carreras (clave_carrera, nombre, nombrecorto, clave_grado) VALUES ('202', 'MAESTRIA EN COMPUTACION', 'MCO', 'M')");
            Base.Consulta("INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311528, 'AVILA', 'MORA', 'LUIS'); INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311529, 'ZUNIGA', 'SOTO', 'EVA'); " +
                           "INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311530, 'BRAVO', 'PAZ', 'ROSA')");
            Base.Consulta("INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311528, '101', 2022, 2015, 1, 'L', '1')");
            Base.Consulta("INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311529, '101', 2022, 2015, 1, 'L', '1')");
            Base.Consulta("INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311530, '202', 2024, 2020, 1, 'M', '1')");
            int mal_escrita = Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "8");
            int fuera_de_rango = Base.Kardex(1002, "2022-2023", "S1", 1, "A", 1, "12");
            Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "05.0", clave_unica: 311528);
            int repetido = Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "04.0", clave_unica: 311528);
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "09.0", clave_unica: 311529);
            // Ids in order: badly written grade, out-of-range grade, repeated record; tests read
            // ids[0] and ids[2].
            return new[] { mal_escrita, fuera_de_rango, repetido };
        }

        static FormPorBloques Abre()
        {
            // Showing the form runs its load, which fills the career and generation lists.
            var f = new FormPorBloques(Base.Cadena, "prueba");
            f.Show();
            return f;
        }

        /// <summary>Chooses the career by its combo text and starts the review; returns the dialogs it showed.</summary>
        static System.Collections.Generic.List<string> Revisa(FormPorBloques f, string carrera)
        {
            var carreras = Base.Campo<ComboBox>(f, "comboBoxCarreras");
            // An unknown text gives IndexOf -1, which leaves nothing chosen.
            carreras.SelectedIndex = carreras.Items.IndexOf(carrera);
            return Base.CierraDialogos(() =>
            {
                Base.Invoca(f, "buttonAccion_Click");
                // The wait pumps messages, so the review's timers run to completion and the
                // dialog-closing timer sees anything they open.
                Base.Espera(() => Base.Campo<TextBox>(f, "textBoxEstado").Text == "Revisión Completada");
            });
        }

        [Fact]
        public void ListasDeCarrerasYGeneraciones()
        {
            Alumnos();
            using (var f = Abre())
            {
                var carreras = Base.Campo<ComboBox>(f, "comboBoxCarreras");
                // Three catch-all entries come before one entry per career, written as short name,
                // dash, full name.
                Assert.Equal(new[] { "Todas las Carreras", "Todas las Carreras de Licenciatura", "Todas las Carreras de Posgrado", "ICO - INGENIERIA EN COMPUTACION", "MCO - MAESTRIA EN COMPUTACION" },
                             carreras.Items.Cast<string>().ToArray());
                var generaciones = Base.Campo<ComboBox>(f, "comboBoxGeneracion");
                // Generations run newest first after Todas; picking index 2, the posgrado entry,
                // narrows them to 2024, the MCO student's generation.
                Assert.Equal(new[] { "Todas", "2024", "2022" }, generaciones.Items.Cast<string>().ToArray());
                carreras.SelectedIndex = 2;
                Assert.Equal(new[] { "Todas", "2024" }, generaciones.Items.Cast<string>().ToArray());
            }
        }

        [Fact]
        public void RevisionConPausaYReanudacion()
        {
            Alumnos();
            using (var f = Abre())
            {
                var boton = Base.Campo<Button>(f, "buttonAccion");
                var estado = Base.Campo<TextBox>(f, "textBoxEstado");
                // The click, one start tick and one cycle tick review a single student; the next
                // click pauses.
                Base.Invoca(f, "buttonAccion_Click");
                Base.Invoca(f, "timerIniciaRevision_Tick");
                Base.Invoca(f, "timerCicloRevision_Tick");
                Base.Invoca(f, "buttonAccion_Click");
                Assert.Equal("Reanudar", boton.Text);
                Assert.Equal("Revisión Pausada", estado.Text);
                Assert.Equal("1", Base.Campo<TextBox>(f, "textBoxNumAlumnos").Text);
                Base.Invoca(f, "buttonAccion_Click");
                Assert.Equal("Revisando", estado.Text);
                Base.Espera(() => estado.Text == "Revisión Completada");

                Assert.Equal("Aplicar Soluciones", boton.Text);
                Assert.Equal("100", Base.Campo<TextBox>(f, "textBoxPorcentaje").Text);
                // All four students are counted, yet only the two with problems are listed, 311528
                // then 311527, numbered from 1; 311529 is clean and 311530 has no Kardex.
                Assert.Equal("4", Base.Campo<TextBox>(f, "textBoxNumAlumnos").Text);
                var alumnos = Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewAlumnos"));
                Assert.Equal(new[] { "1|311528|AVILA MORA LUIS|INGENIERIA EN COMPUTACION|2022|2015", "2|311527|PEREZ LOPEZ JUAN|INGENIERIA EN COMPUTACION|2022|2015" }, alumnos.ToArray());
                var errores = Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno"));
                // The first listed student is shown, so the problem grid holds 311528's repeated
                // record.
                Assert.Contains(errores, r => r.EndsWith("|Registro Repetido|Borrar el Registro"));
            }
        }

        [Fact]
        public void PosgradoListaSusGeneracionesYRevisaASusAlumnos()
        {
            Alumnos();
            // Base.Kardex always writes career '101', plan 2015 and generation 2022, so the update
            // moves the row to the posgrado career, giving 311530 a badly written grade there.
            int id = Base.Kardex(1001, "2024-2025", "S1", 1, "A", 1, "8", clave_unica: 311530);
            Base.Consulta("UPDATE Kardex SET cve_carrera = '202', cve_plan_estudios = 2020, generacion = 2024 WHERE id = @p0", id);
            using (var f = Abre())
            {
                var carreras = Base.Campo<ComboBox>(f, "comboBoxCarreras");
                carreras.SelectedIndex = carreras.Items.IndexOf("MCO - MAESTRIA EN COMPUTACION");
                Assert.Equal(new[] { "Todas", "2024" }, Base.Campo<ComboBox>(f, "comboBoxGeneracion").Items.Cast<string>().ToArray());
                // Reviewing all posgrado careers must list only 311530 and none of the ICO
                // students.
                Revisa(f, "Todas las Carreras de Posgrado");
                Assert.Equal(new[] { "1|311530|BRAVO PAZ ROSA|MAESTRIA EN COMPUTACION|2024|2020" }, Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewAlumnos")).ToArray());
            }
        }

        [Fact]
        public void ReanudarTrasAplicarEnPausaListaALosAlumnosSiguientes()
        {
            Alumnos();
            // Two more ICO students, each with a grade written without the decimal.
            Base.Consulta("INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311531, 'RAMOS', 'CRUZ', 'ELSA'); INSERT INTO Alumnos (clave_unica, apellido_paterno, apellido_materno, nombre) VALUES (311532, 'SOLIS', 'VEGA', 'IVAN'); " +
                          "INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311531, '101', 2022, 2015, 1, 'L', '1'); " +
                          "INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311532, '101', 2022, 2015, 1, 'L', '1')");
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "7", clave_unica: 311531);
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "9", clave_unica: 311532);
            using (var f = Abre())
            {
                var carreras = Base.Campo<ComboBox>(f, "comboBoxCarreras");
                carreras.SelectedIndex = carreras.Items.IndexOf("ICO - INGENIERIA EN COMPUTACION");
                var alumnos = Base.Campo<DataGridView>(f, "dataGridViewAlumnos");
                Base.Invoca(f, "buttonAccion_Click");
                Base.Invoca(f, "timerIniciaRevision_Tick");
                Base.Invoca(f, "timerCicloRevision_Tick");
                Base.Invoca(f, "buttonAccion_Click");
                // Paused after one cycle, one student is listed; applying to it leaves the action
                // button enabled, and after resuming it no longer appears.
                Assert.Equal(1, alumnos.Rows.Count);
                alumnos.CurrentCell = alumnos.Rows[0].Cells[0];
                Base.Invoca(f, "buttonAplicarSoluciones_Click");
                Assert.True(Base.Campo<Button>(f, "buttonAccion").Enabled);
                Base.Invoca(f, "buttonAccion_Click");
                Base.Espera(() => Base.Campo<TextBox>(f, "textBoxEstado").Text == "Revisión Completada");

                // Each row is cut at its second bar, so "1|311527|…" gives "1|311527"; the
                // remaining students are numbered again from 1.
                Assert.Equal(new[] { "1|311527", "2|311531", "3|311532" }, Base.Filas(alumnos).Select(r => r.Substring(0, r.IndexOf('|', 2))).ToArray());
                // Moving the current cell refreshes the problem grid to 311532, whose "9" is
                // proposed as 09.0.
                alumnos.CurrentCell = alumnos.Rows[2].Cells[0];
                Assert.Contains(Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno")), r => r.EndsWith("|Reemplazar Calificación por 09.0"));
            }
        }

        [Fact]
        public void RevisionAvisaDeLasCorreccionesAutomaticas()
        {
            Alumnos();
            // A regularization row stored with month 0; the review fills it from the act date, 3
            // for March, and reports it in a single notice.
            int regularizacion = Base.Kardex(1001, "2022-2023", "S1", 4, "A", 1, "07.0", fecha_acta: "2023-03-20", clave_unica: 311528);
            using (var f = Abre())
            {
                string aviso = Assert.Single(Revisa(f, "Todas las Carreras"));
                Assert.Contains("Se han realizado algunas actualizaciónes AUTOMÁTICAS", aviso);
            }
            Assert.Equal(3, Base.Consulta("SELECT mesregularizacion FROM Kardex WHERE id = @p0", regularizacion).Rows[0][0]);
        }

        [Fact]
        public void AplicarAlAlumnoSeleccionadoLoDejaMientrasQuedenProblemas()
        {
            int[] ids = Alumnos();
            using (var f = Abre())
            {
                Revisa(f, "ICO - INGENIERIA EN COMPUTACION");
                var alumnos = Base.Campo<DataGridView>(f, "dataGridViewAlumnos");
                // Row 1 is 311527, listed after 311528.
                alumnos.CurrentCell = alumnos.Rows[1].Cells[0];
                Assert.Contains(Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno")), r => r.EndsWith("|Reemplazar Calificación por 08.0"));

                Base.Invoca(f, "buttonAplicarSoluciones_Click");
                Assert.Equal("08.0", Base.Consulta("SELECT calificacion FROM Kardex WHERE id = @p0", ids[0]).Rows[0][0]);
                Assert.Equal(2, alumnos.Rows.Count);
                // The out-of-range 12 is proposed as 12 itself and remains, so the student stays
                // listed; rows ending in two empty cells are ignored.
                Assert.Equal(new[] { "ICO-01|PROGRAMACION|5001|GARCIA RUIZ ANA|AGO-DIC 2022|10/12/2022|ORD|1|A|12|Calificación Incorrecta|Reemplazar Calificación por 12" },
                             Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno")).Where(r => !r.EndsWith("||")).ToArray());

                alumnos.CurrentCell = alumnos.Rows[0].Cells[0];
                var materias = Base.Campo<ComboBox>(f, "comboBoxMateria");
                // Index 1 is 311528's only subject with problems; applying deletes the repeated
                // record and removes the student from the list.
                materias.SelectedIndex = 1;
                Base.Invoca(f, "buttonAplicarSoluciones_Click");
                Assert.Empty(Base.Consulta("SELECT id FROM Kardex WHERE id = @p0", ids[2]).Rows);
                Assert.Equal(new[] { "1|311527|PEREZ LOPEZ JUAN|INGENIERIA EN COMPUTACION|2022|2015" }, Base.Filas(alumnos).ToArray());
            }
        }

        [Fact]
        public void AplicarSolucionesATodosConPausaYReanudacion()
        {
            int[] ids = Alumnos();
            using (var f = Abre())
            {
                Revisa(f, "Todas las Carreras");
                var estado = Base.Campo<TextBox>(f, "textBoxEstado");
                var boton = Base.Campo<Button>(f, "buttonAccion");
                // Starting to apply to all asks for confirmation first, answered Yes.
                string confirmacion = Assert.Single(Base.CierraDialogos(() => Base.Invoca(f, "buttonAccion_Click")));
                Assert.Contains("aplicará en automático todas las soluciones propuestas", confirmacion);
                // One cycle tick handles one student before the click pauses.
                Base.Invoca(f, "timerCicloSoluciones_Tick");
                Base.Invoca(f, "buttonAccion_Click");
                Assert.Equal("Corrección Pausada", estado.Text);
                Assert.Equal("1", Base.Campo<TextBox>(f, "textBoxNumAlumnos").Text);
                Base.Invoca(f, "buttonAccion_Click");
                Base.Espera(() => boton.Text == "Proceso Terminado");
                Assert.Equal("Corrección Completada", estado.Text);
                // Once solutions have been applied to all, no student is left in the list.
                Assert.Empty(Base.Campo<DataGridView>(f, "dataGridViewAlumnos").Rows);
            }
            Assert.Equal("08.0", Base.Consulta("SELECT calificacion FROM Kardex WHERE id = @p0", ids[0]).Rows[0][0]);
            Assert.Empty(Base.Consulta("SELECT id FROM Kardex WHERE id = @p0", ids[2]).Rows);
            // The audit row belongs to 311528, whose repeated record was deleted.
            Assert.Equal(311528, Base.Consulta("SELECT clave_unica FROM AutorizacionCalificacionesEliminadas").Rows[0][0]);
        }

        [Fact]
        public void AplicarSolucionesATodosSoloConLaSolucionElegida()
        {
            int[] ids = Alumnos();
            using (var f = Abre())
            {
                Revisa(f, "Todas las Carreras");
                // Index 1 limits the run to one kind of solution: the grade is rewritten and the
                // repeated record is kept.
                Base.Campo<ComboBox>(f, "comboBoxSolucionesTodas").SelectedIndex = 1;
                Base.CierraDialogos(() => Base.Invoca(f, "buttonAccion_Click"));
                // These two clicks pause and resume the run, as in the test above.
                Base.Invoca(f, "buttonAccion_Click");
                Base.Invoca(f, "buttonAccion_Click");
                Base.Espera(() => Base.Campo<Button>(f, "buttonAccion").Text == "Proceso Terminado");
            }
            Assert.Equal("08.0", Base.Consulta("SELECT calificacion FROM Kardex WHERE id = @p0", ids[0]).Rows[0][0]);
            Assert.Single(Base.Consulta("SELECT id FROM Kardex WHERE id = @p0", ids[2]).Rows);
        }

        [Fact]
        public void NuevaRevisionVuelveALaEleccionDeCarreraYGeneracion()
        {
            Alumnos();
            using (var f = Abre())
            {
                Revisa(f, "Todas las Carreras");
                // A new review resets the buttons, shows the career choice again and empties the
                // student list.
                Base.Invoca(f, "buttonNuevaRevision_Click");
                Assert.Equal("Iniciar la Revisión", Base.Campo<Button>(f, "buttonAccion").Text);
                Assert.False(Base.Campo<Button>(f, "buttonAplicarSoluciones").Visible);
                Assert.True(Base.Campo<ComboBox>(f, "comboBoxCarreras").Visible);
                Assert.Empty(Base.Campo<DataGridView>(f, "dataGridViewAlumnos").Rows);
                // The posgrado career's only student has no Kardex, so nothing is listed and the
                // summary label shows instead.
                Revisa(f, "MCO - MAESTRIA EN COMPUTACION");
                Assert.Empty(Base.Campo<DataGridView>(f, "dataGridViewAlumnos").Rows);
                Assert.True(Base.Campo<Label>(f, "labelSinErrores").Visible);
            }
        }
    }
}
