/*
 * Exercises the single-student screens against seeded rows: FormInicioPruebas searches by clave
 * unica, and FormPorAlumno loads one student's Kardex, lists problems with proposed solutions,
 * applies them and reports when nothing is left. Each test first calls Base.Alumno for empty
 * tables, then adds Kardex rows shaped to trigger one kind of problem. Revision and Carga open the
 * review the same way each time. SinErrores covers an empty problem grid and returns the label
 * whose color and text give the outcome.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VerificarKardex.Tests
{
    /// <summary>The search by clave unica and one student's review, as FormInicioPruebas opens it.</summary>
    public class PruebasPorAlumno
    {
        static FormPorAlumno Revision()
        {
            // The eighth argument, "1", is what the orange test replaces with an empty string to
            // make the database check fail; the last, "prueba", is written as modifico on the
            // audit row when a record is deleted.
            return new FormPorAlumno(Base.Cadena, "311527", "PEREZ LOPEZ JUAN", "101", "INGENIERIA EN COMPUTACION", "2022", "2015", "1", "prueba");
        }

        /// <summary>Opens the review and runs its deferred load; returns the dialogs it showed.</summary>
        static System.Collections.Generic.List<string> Carga(FormPorAlumno f)
        {
            // The deferred load runs by calling timerCargar_Tick directly rather than waiting for
            // the timer, inside CierraDialogos so any dialog it opens is recorded and closed.
            return Base.CierraDialogos(() => { f.Show(); Base.Invoca(f, "timerCargar_Tick"); });
        }

        [Fact]
        public void BuscaAlumnoConDosCarreras()
        {
            Base.Alumno();
            Base.Consulta("INSERT INTO Carreras (clave_carrera, nombre, nombrecorto, clave_grado) VALUES ('202', 'MAESTRIA EN COMPUTACION', 'MCO', 'M')");
            Base.Consulta("INSERT INTO AlumnosCarreras (clave_unica, clave_carrera, generacion, clave_plan_estudios, clave_estatus, clave_grado, activo) VALUES (311527, '202', 2024, 2020, 1, 'M', '1')");
            using (var f = new FormInicioPruebas(Base.Cadena))
            {
                Assert.Empty(Base.CierraDialogos(f.Show));
                var filas = Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewAlumnos"));
                Assert.Equal(2, filas.Count);
                // The key and generation sit in adjacent cells and the full name in the last one.
                Assert.Contains(filas, r => r.Contains("|202|2024|") && r.Contains("MAESTRIA EN COMPUTACION") && r.EndsWith("PEREZ LOPEZ JUAN"));
                Assert.Equal("Registros encontrados: 2", Base.Campo<Label>(f, "labelEstado").Text);
                Assert.True(Base.Campo<Button>(f, "buttonAbrir").Enabled);
            }
        }

        [Fact]
        public void BusquedaConClaveVaciaNoNumericaODesconocida()
        {
            Base.Alumno();
            using (var f = new FormInicioPruebas(Base.Cadena))
            {
                Base.CierraDialogos(f.Show);
                var clave = Base.Campo<TextBox>(f, "textBoxClaveUnica");
                var estado = Base.Campo<Label>(f, "labelEstado");

                // Blank text counts as empty, and the rejected search leaves the count from the
                // first listing as it was.
                clave.Text = " ";
                var vistos = Base.CierraDialogos(() => Base.Invoca(f, "buttonBuscar_Click"));
                Assert.Contains("Captura la clave unica.", Assert.Single(vistos));
                Assert.Equal("Registros encontrados: 1", estado.Text);

                clave.Text = "31a527";
                vistos = Base.CierraDialogos(() => Base.Invoca(f, "buttonBuscar_Click"));
                Assert.Contains("La clave unica debe ser numerica.", Assert.Single(vistos));

                // A numeric but unknown clave opens no dialog: the status label reports it and
                // opening stays disabled.
                clave.Text = "999999";
                Assert.Empty(Base.CierraDialogos(() => Base.Invoca(f, "buttonBuscar_Click")));
                Assert.Equal("No se encontro el alumno.", estado.Text);
                Assert.False(Base.Campo<Button>(f, "buttonAbrir").Enabled);
            }
        }

        [Fact]
        public void RevisionListaRegistroRepetidoYCalificacionMalEscrita()
        {
            Base.Alumno();
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "8");
            // Both rows agree except for the grade; the review flags only the 04.0 one as
            // repeated.
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0", grupo: "02");
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "04.0", grupo: "02");
            using (var f = Revision())
            {
                Assert.Empty(Carga(f));
                var filas = Base.Filas(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno"));
                Assert.Equal(3, filas.Count);
                // Traced: habitat ICO with group 01 gives "ICO-01", cycle 2022-2023 period S1
                // shows as "AGO-DIC 2022", act date 2022-12-10 as "10/12/2022", exam type 1 as
                // "ORD", and grade "8" is proposed as "08.0".
                Assert.Equal("ICO-01|CALCULO I|5001|GARCIA RUIZ ANA|AGO-DIC 2022|10/12/2022|ORD|1|A|8|Calificación Incorrecta|Reemplazar Calificación por 08.0", filas[0]);
                Assert.Equal(1, filas.Count(r => r.EndsWith("|04.0|Registro Repetido|Borrar el Registro")));
                // The subject filter has one entry per subject with problems, keyed by habitat and
                // group after the catch-all.
                Assert.Equal(new[] { "TODAS LAS MATERIAS", "ICO-01  CALCULO I", "ICO-02  PROGRAMACION" }, Base.Campo<ComboBox>(f, "comboBoxMateria").Items.Cast<string>());
                Assert.True(Base.Campo<Button>(f, "buttonAplicarSoluciones").Visible);
            }
        }

        [Fact]
        public void CorreccionAutomaticaDelMesDeRegularizacion()
        {
            Base.Alumno();
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            // A regularization exam (type 4) after the failed ordinary one; its month is set to
            // NULL below because Base.Kardex stores 0.
            int regularizacion = Base.Kardex(1002, "2022-2023", "S1", 4, "A", 1, "07.0", fecha_acta: "2023-01-20");
            Base.Consulta("UPDATE Kardex SET mesregularizacion = NULL WHERE id = @p0", regularizacion);
            using (var f = Revision())
            {
                string dialogo = Assert.Single(Carga(f));
                Assert.Contains("1002|PROGRAMACION|5001|GARCIA RUIZ ANA|AGO-DIC 2022|20/01/2023|REG|El examen no tiene asignado un mes de aplicación|Asignar mes de Enero basándose en la fecha del acta.", dialogo);
            }
            // The month was written during the load, without pressing apply: 1 for January, taken
            // from the act date 2023-01-20.
            Assert.Equal(1, Base.Consulta("SELECT mesregularizacion FROM Kardex WHERE id = @p0", regularizacion).Rows[0][0]);
        }

        [Fact]
        public void AplicarReescribeCalificacionYBorraRepetidoConSuAuditoria()
        {
            Base.Alumno();
            int mal_escrita = Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "8");
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0", grupo: "02");
            int repetido = Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "04.0", grupo: "02");
            using (var f = Revision())
            {
                Carga(f);
                // The check makes archiving the 04.0 grade fail; it is dropped in finally because
                // Base.Alumno deletes rows but leaves constraints in place.
                Base.Consulta("ALTER TABLE CalificacionesEliminadas ADD CONSTRAINT sin_cuatro CHECK (calificacion <> '04.0')");
                try
                {
                    Base.Invoca(f, "buttonAplicarSoluciones_Click");
                    // The click is followed by timerEjecuta_Tick, called directly so the error
                    // dialog, which names the constraint, is caught.
                    Assert.Contains(Base.CierraDialogos(() => Base.Invoca(f, "timerEjecuta_Tick")), d => d.Contains("sin_cuatro"));
                }
                finally { Base.Consulta("ALTER TABLE CalificacionesEliminadas DROP CONSTRAINT sin_cuatro"); }
                // After the failure neither change remains: the badly written grade is untouched
                // and no audit row exists.
                Assert.Equal("8", Base.Consulta("SELECT calificacion FROM Kardex WHERE id = @p0", mal_escrita).Rows[0][0]);
                Assert.Empty(Base.Consulta("SELECT * FROM AutorizacionCalificacionesEliminadas").Rows.Cast<DataRow>());

                Base.Invoca(f, "buttonAplicarSoluciones_Click");
                Base.CierraDialogos(() => Base.Invoca(f, "timerEjecuta_Tick"));
                Assert.Empty(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno").Rows.Cast<DataGridViewRow>());
            }
            Assert.Equal("08.0", Base.Consulta("SELECT calificacion FROM Kardex WHERE id = @p0", mal_escrita).Rows[0][0]);
            Assert.Empty(Base.Consulta("SELECT id FROM Kardex WHERE id = @p0", repetido).Rows.Cast<DataRow>());
            // One audit row by the form's user, with the deleted grade linked to it through the
            // shared id.
            DataRow autorizacion = Base.Consulta("SELECT * FROM AutorizacionCalificacionesEliminadas").Rows.Cast<DataRow>().Single();
            Assert.Equal(1002, autorizacion["clave_materia"]);
            Assert.Equal("prueba", autorizacion["modifico"]);
            DataRow calificacion = Base.Consulta("SELECT * FROM CalificacionesEliminadas").Rows.Cast<DataRow>().Single();
            Assert.Equal("04.0", calificacion["calificacion"]);
            Assert.Equal(autorizacion["id_autorizacion_calificaciones_eliminadas"], calificacion["id_autorizacion_calificaciones_eliminadas"]);
        }

        /// <summary>
        /// Loads the review and requires an empty problem grid with the summary label shown;
        /// callers check its color and text.
        /// </summary>
        static Label SinErrores(FormPorAlumno f)
        {
            Carga(f);
            Assert.Empty(Base.Campo<DataGridView>(f, "dataGridViewErroresPorAlumno").Rows.Cast<DataGridViewRow>());
            Label mensaje = Base.Campo<Label>(f, "labelSinErrores");
            Assert.True(mensaje.Visible);
            return mensaje;
        }

        [Fact]
        public void ImpresionDeKardexLimpioEnVerde()
        {
            Base.Alumno();
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "08.0");
            using (var f = Revision())
            {
                Label mensaje = SinErrores(f);
                Assert.Equal(System.Drawing.Color.Green, mensaje.ForeColor);
                Assert.Equal("No se encontró ningún problema para revisión manual en este Kardex.", mensaje.Text);
            }
        }

        [Fact]
        public void ImpresionBloqueadaPorCalificacionSinFechaDeActa()
        {
            Base.Alumno();
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            // A passing grade in the next cycle, second opportunity, with no act date; it is not
            // listed as a problem, yet it turns the label dark red with its id, subject and
            // period.
            int sin_fecha = Base.Kardex(1002, "2023-2024", "S1", 1, "A", 2, "09.0", fecha_acta: null);
            using (var f = Revision())
            {
                Label mensaje = SinErrores(f);
                Assert.Equal(System.Drawing.Color.DarkRed, mensaje.ForeColor);
                Assert.Contains("Tipo de problema:\r\nFalta la fecha de acta\r\n", mensaje.Text);
                Assert.Contains("Id=" + sin_fecha + "\r\nMateria=1002 - PROGRAMACION\r\nPeriodo=2023-2024 S1", mensaje.Text);
            }
        }

        [Fact]
        public void ImpresionQueNoSePuedeConsultarEnNaranja()
        {
            Base.Alumno();
            // An empty eighth argument makes the automatic database check fail, shown in orange
            // with the technical detail.
            using (var f = new FormPorAlumno(Base.Cadena, "311527", "PEREZ LOPEZ JUAN", "101", "INGENIERIA EN COMPUTACION", "2022", "2015", "", "prueba"))
            {
                Label mensaje = SinErrores(f);
                Assert.Equal(System.Drawing.Color.DarkOrange, mensaje.ForeColor);
                Assert.Contains("No fue posible hacer la revisión automática en base de datos.\r\n\r\nDetalle técnico:\r\n", mensaje.Text);
            }
        }
    }
}
