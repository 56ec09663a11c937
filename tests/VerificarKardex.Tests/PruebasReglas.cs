/*
 * Each test seeds student 311527 through Base, adds kardex rows with Base.Kardex, runs
 * VerificaKardex.verificaAlumno and compares the flagged records with expected "id: problem ->
 * solution" texts. Base.Kardex returns the new row's id, which the expectations use to name the
 * rows. Every check builds a fresh verifier, so no verifier state carries over between runs.
 * Assert.Equal compares whole sequences, so the order of flagged records is part of each rule.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace VerificarKardex.Tests
{
    /// <summary>The rules of VerificaKardex.verificaAlumno that the review jobs rest on.</summary>
    public class PruebasReglas
    {
        /// <summary>Checks student 311527 with a new verifier; returns each flagged record.</summary>
        static List<ErroresPorMateria> Marcados(string activo = "1")
        {
            // A new verifier per call, so a later call in the same test sees only the current
            // table contents.
            var verifica = new VerificaKardex(Base.Cadena);
            verifica.verificaAlumno("311527", "101", "2015", "2022", activo);
            // A null result list means nothing was reported, and the test then compares against an
            // empty list.
            if (verifica.ERRORES_POR_ALUMNO == null) return new List<ErroresPorMateria>();
            // Single() throws unless exactly one student result exists. Records of type SinError
            // are dropped, so only flagged rows remain.
            return ((ErroresPorAlumno)verifica.ERRORES_POR_ALUMNO.Cast<object>().Single()).errores.Cast<ErroresPorMateria>()
                   .Where(e => e.tipo_error.nombre != NombreError.SinError).ToList();
        }

        /// <summary>"id: problem -> solution" for each flagged record.</summary>
        static List<string> Errores(string activo = "1")
        {
            return Descripciones(Marcados(activo));
        }

        /// <summary>
        /// Kept apart from Errores so a test can check both the texts and the error types of one
        /// run.
        /// </summary>
        static List<string> Descripciones(List<ErroresPorMateria> marcados)
        {
            return marcados.Select(e => e.id_registro + ": " + e.info_completa_gpo.desc_tipo_error + " -> " + e.info_completa_gpo.desc_solucion).ToList();
        }

        [Fact]
        public void FormatoDeCalificacion()
        {
            Base.Alumno();
            // A bare "8" is expected to be padded to 08.0, "ac" to be upper-cased, and "12" and
            // "X1" to keep their text.
            int sin_formato = Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "8");
            int minuscula = Base.Kardex(1002, "2022-2023", "S1", 1, "A", 1, "ac");
            int fuera_de_rango = Base.Kardex(1003, "2022-2023", "S1", 1, "A", 1, "12");
            int ilegible = Base.Kardex(1004, "2022-2023", "S1", 1, "R", 1, "X1");
            List<ErroresPorMateria> marcados = Marcados();
            Assert.Equal(new[] {
                sin_formato + ": Calificación Incorrecta -> Reemplazar Calificación por 08.0",
                minuscula + ": Calificación Incorrecta -> Reemplazar Calificación por AC",
                fuera_de_rango + ": Calificación Incorrecta -> Reemplazar Calificación por 12",
                ilegible + ": Calificación Incorrecta -> Reemplazar Calificación por X1" }, Descripciones(marcados));
            var tipos = marcados.Select(e => e.tipo_error.nombre).ToArray();
            // The two rows whose grade gets rewritten carry FormatoCalificacionMenor, and the two
            // that keep their text carry FormatoCalificacionMayor.
            Assert.Equal(new[] { NombreError.FormatoCalificacionMenor, NombreError.FormatoCalificacionMenor, NombreError.FormatoCalificacionMayor, NombreError.FormatoCalificacionMayor }, tipos);
        }

        [Fact]
        public void EstadoContraLaMinimaAprobatoriaDelPlan()
        {
            // With a passing minimum of 7, 06.5 marked A is flagged for R and 07.0 marked R is
            // flagged for A. 07.0 marked A and NP marked R pass unflagged.
            Base.Alumno(minima: 7);
            int aprobada_con_6 = Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "06.5");
            int reprobada_con_7 = Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "07.0");
            Base.Kardex(1003, "2022-2023", "S1", 1, "A", 1, "07.0");
            Base.Kardex(1004, "2022-2023", "S1", 1, "R", 1, "NP");
            Assert.Equal(new[] {
                aprobada_con_6 + ": Estado de la Materia -> Reemplazar Estado por R",
                reprobada_con_7 + ": Estado de la Materia -> Reemplazar Estado por A" }, Errores());
        }

        [Fact]
        public void RegistrosDespuesDeAprobadaYRepetidos()
        {
            // Once subject 1001 is passed in its first row, both later rows are improper. A second
            // identical 1002 first-attempt row with another grade is a repeat.
            Base.Alumno();
            Base.Kardex(1001, "2022-2023", "S1", 1, "A", 1, "08.0");
            int despues1 = Base.Kardex(1001, "2022-2023", "S2", 2, "A", 1, "09.0");
            int despues2 = Base.Kardex(1001, "2023-2024", "S1", 1, "R", 2, "05.0");
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            int repetido = Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "04.0");
            // Rows with 4 in the fourth argument take an act date and month and are reported as
            // regularizations. Attempts 1 and 2 on different dates pass, and a second attempt 2 on
            // the same date is a repeat.
            Base.Kardex(1002, "2022-2023", "S1", 4, "R", 1, "05.0", fecha_acta: "2023-01-10", mes: 1);
            Base.Kardex(1002, "2022-2023", "S1", 4, "R", 2, "05.0", fecha_acta: "2023-02-10", mes: 2);
            int regularizacion_repetida = Base.Kardex(1002, "2022-2023", "S1", 4, "R", 2, "04.0", fecha_acta: "2023-02-10", mes: 2);
            Assert.Equal(new[] {
                despues1 + ": Registro Improcedente -> Borrar el Registro",
                despues2 + ": Registro Improcedente -> Borrar el Registro",
                repetido + ": Registro Repetido -> Borrar el Registro",
                regularizacion_repetida + ": Registro Repetido -> Borrar el Registro" }, Errores());
        }

        [Fact]
        public void NumerosDeOportunidad()
        {
            // Two 1001 rows in the same cycle may both be attempt 1. A row in a later cycle with
            // attempt 1 is expected to become 2.
            Base.Alumno();
            Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "05.0");
            Base.Kardex(1001, "2022-2023", "S1", 2, "R", 1, "05.0");
            int segunda_vez = Base.Kardex(1001, "2023-2024", "S1", 1, "R", 1, "05.0");
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            // A second regularization on a later date that still says attempt 1 is expected to
            // become 2.
            Base.Kardex(1002, "2022-2023", "S1", 4, "R", 1, "05.0", fecha_acta: "2023-01-10", mes: 1);
            int segunda_regularizacion = Base.Kardex(1002, "2022-2023", "S1", 4, "R", 1, "05.0", fecha_acta: "2023-02-10", mes: 2);
            Assert.Equal(new[] {
                segunda_vez + ": Número de Oportunidad Materia -> Cambiar Número de Oportunidad por 2",
                segunda_regularizacion + ": Número de Oportunidad Regularización -> Cambiar Número de Oportunidad por 2" }, Errores());
        }

        [Fact]
        public void CarreraActivaONoActiva()
        {
            Base.Alumno();
            int inactivo = Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "05.0", activo: 0);
            int activo = Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            // With "TRUE" the row stored with activo 0 is flagged. With "FALSE" the row left at
            // the default is flagged instead.
            Assert.Equal(new[] { inactivo + ": Estado de Carrera Activa -> Cambiar Estado por Carrera \"Activa\"" }, Errores("TRUE"));
            Assert.Equal(new[] { activo + ": Estado de Carrera Activa -> Cambiar Estado por Carrera \"No Activa\"" }, Errores("FALSE"));
        }

        [Fact]
        public void OportunidadesExcedidas()
        {
            // The plan allows 2 per subject and 10 per career. The third ordinary attempt and the
            // second regularization are both flagged.
            Base.Alumno(regularizacion_materia: 2, regularizaciones_plan: 10);
            Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "05.0");
            Base.Kardex(1001, "2022-2023", "S2", 1, "R", 2, "05.0");
            int tercera = Base.Kardex(1001, "2023-2024", "S1", 1, "R", 3, "05.0");
            Base.Kardex(1002, "2022-2023", "S1", 1, "R", 1, "05.0");
            Base.Kardex(1002, "2022-2023", "S1", 4, "R", 1, "05.0", fecha_acta: "2023-01-10", mes: 1);
            int segunda_regularizacion = Base.Kardex(1002, "2022-2023", "S1", 4, "R", 2, "05.0", fecha_acta: "2023-02-10", mes: 2);
            Assert.Equal(new[] {
                tercera + ": Excede Número de Oportunidades por Materia -> Ajustar Manualmente",
                segunda_regularizacion + ": Excede Número de Oportunidades de Regularizaciones por Materia -> Ajustar Manualmente" }, Errores());

            // Raising the per-subject limit to 5 and lowering the career limit to 2 turns the
            // regularization message into the per-career one. Index 1 relies on the third-attempt
            // record still coming first.
            Base.Consulta("UPDATE PlanesEstudios SET Regularizacion_materia = 5, Regularizaciones_plan = 2");
            Assert.Equal(segunda_regularizacion + ": Excede Número de Oportunidades de Regularizaciones por Carrera -> Ajustar Manualmente", Errores()[1]);
        }

        [Fact]
        public void ExtraordinarioAisladoSeMueveAlPeriodoAnterior()
        {
            Base.Alumno();
            Base.Kardex(1001, "2022-2023", "S1", 1, "R", 1, "05.0", grupo: "01");
            // Group 07 has no schedule or enrollment rows, so this extraordinary row is treated as
            // isolated.
            int aislado = Base.Kardex(1001, "2023-2024", "S1", 2, "R", 1, "05.0", fecha_acta: "2024-01-15", grupo: "07");
            var verifica = new VerificaKardex(Base.Cadena);
            CultureInfo cultura = CultureInfo.CurrentCulture;
            // The culture is fixed around the run because the expected description holds a period
            // name and a date. The finally block puts the old culture back even if the run throws.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try { verifica.verificaAlumno("311527", "101", "2015", "2022", "1"); }
            finally { CultureInfo.CurrentCulture = cultura; }
            Assert.True(verifica.ARREGLOS_AUTOMATICOS);
            // The description fields are separated by "~" and the record ends with "⌂".
            Assert.Equal("1001~5001~AGO-DIC 2023~15/01/2024~EE~No existe el Grupo y/o \r\nel Alumno no tiene Inscripción~Cambiar examen al periodo AGO-DIC 2022(*).⌂", verifica.ARREGLOS_AUTOMATICOS_DESC_AISLADOS);
            // The row is moved to the cycle, period and group of the earlier 1001 row, while its
            // act date (style 112, yyyymmdd) is kept.
            Assert.Equal("2022-2023|S1|01|20240115", string.Join("|", Base.Consulta("SELECT clave_ciclo_escolar, periodo, clave_grupo, CONVERT(VARCHAR, fecha_acta, 112) FROM Kardex WHERE id = @p0", aislado).Rows[0].ItemArray));

            // Putting the row back and adding a schedule and an enrollment for group 07 must stop
            // the automatic move. The row is then expected to stay in 2023-2024 group 07.
            Base.Consulta("UPDATE Kardex SET clave_ciclo_escolar = '2023-2024', clave_grupo = '07' WHERE id = @p0", aislado);
            Base.Consulta("INSERT INTO ProfesoresMateriasHorario (clave_ciclo_escolar, periodo, clave_grupo, clave_materia, rpe_profesor) VALUES ('2023-2024', 'S1', '07', 1001, 5001)");
            Base.Consulta("INSERT INTO AlumnosInscripciones (clave_unica, clave_ciclo_escolar, periodo, clave_grupo, clave_materia, id_tipo_modalidad, id_edo_inscripcion) VALUES (311527, '2023-2024', 'S1', '07', 1001, 1, 1)");
            verifica = new VerificaKardex(Base.Cadena);
            verifica.verificaAlumno("311527", "101", "2015", "2022", "1");
            Assert.False(verifica.ARREGLOS_AUTOMATICOS);
            Assert.Equal("2023-2024|S1|07", string.Join("|", Base.Consulta("SELECT clave_ciclo_escolar, periodo, clave_grupo FROM Kardex WHERE id = @p0", aislado).Rows[0].ItemArray));
        }
    }
}
