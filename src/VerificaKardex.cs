/*
 * Checks one student's transcript rows for a career, study plan and generation, and records each
 * problem found per record in ERRORES_POR_ALUMNO. Two kinds of gap are also written straight back
 * to the database: a regularization row with no month, and an isolated EE/ET row with no matching
 * enrollment. The constructor loads the error-type table and the per-plan limits once. Each
 * verificaAlumno call applies the database fixes, sorts the rows, and walks each subject's rows
 * through a chain of check methods. Those methods share counters and "previous key" strings passed
 * by ref. Each error found replaces a placeholder that revisionCasoCompleto builds for every row
 * of the subject, using the rows held in RENGLON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Globalization;

namespace VerificarKardex
{
    /// <summary>
    /// Holds per-run state: the error list, the automatic-fix flag and its two description strings.
    /// One instance is meant to be reused across students, with limpiaErroresPorAlumno clearing
    /// results between runs.
    /// </summary>
    public class VerificaKardex
    {
        /// <summary>
        /// List of ErroresPorAlumno entries. verificaErrorAlumno creates the list lazily and
        /// appends one entry per student on that student's first error. Each entry's errores list
        /// then holds one item per Kardex record of every subject that had at least one error.
        /// </summary>
        public ArrayList ERRORES_POR_ALUMNO = null;

        /// <summary>
        /// Snapshot of every PlanesEstudios row, filled once by the constructor. obtenCtesAlumno
        /// reads the two regularization limits from it, so plan changes made after construction are
        /// not seen.
        /// </summary>
        DataTable CTES = new DataTable();
        /// <summary>
        /// Fixed limit for non-regularization attempts. errorExcedeOportunidadesMateria flags a row
        /// once the distinct cycle-period count reaches 3 or more.
        /// </summary>
        int OPORTUNIDADES_MATERIA = 3;
        /// <summary>
        /// Per-plan limit on regularization rows per subject. obtenCtesAlumno resets it to 0 and
        /// then sets it from CTES. If no plan row matches, it stays 0, so every REG row fails the
        /// check (count 1 &gt;= 0).
        /// </summary>
        int OPORTUNIDADES_REG_MATERIA = 0;
        /// <summary>
        /// Second per-plan regularization limit, compared against the same per-subject REG counter
        /// as the one above. It is also 0 when the plan is not found in CTES.
        /// </summary>
        int OPORTUNIDADES_REG_CARRERA = 0;

        /// <summary>
        /// Error descriptors indexed by (int)NombreError and filled by definicionDeTiposErrores.
        /// Every check method copies its descriptor from here into the error it records.
        /// </summary>
        TipoError[] TIPOS_ERROR = new TipoError[12];

        /// <summary>
        /// Rows of the subject currently being checked, set by verificaAlumno before any check runs
        /// for that subject. revisionCasoCompleto reads it to build one placeholder per row, so it
        /// must always match the subject being processed.
        /// </summary>
        DataRow[] RENGLON = null;

        /// <summary>
        /// Becomes true when arreglaMesRegus or arreglaExtrasTitulosAislados sends an UPDATE batch.
        /// Nothing in this class sets it back to false.
        /// </summary>
        public bool ARREGLOS_AUTOMATICOS = false;
        //                                  clave_materia   + "~" + 
        //                                  rpe_profesor    + "~" + 
        //                                  ciclo_periodo   + "~" + 
        //                                  fecha           + "~" +
        //                                  tipo_examen (1) + "~" + 
        //                                  Motivo          + "~" + 
        //                                  Solución        + "⌂"
        public String ARREGLOS_AUTOMATICOS_DESC_AISLADOS = "";
        /// <summary>
        /// Collects the records for filled-in regularization months. It uses the same "~"-separated
        /// layout as the field above, with "REG" as the exam type, and each record ends in "⌂". It
        /// grows across calls and is never cleared here.
        /// </summary>
        public String ARREGLOS_AUTOMATICOS_DESC_MESREGUL = "";

        /// <summary>
        /// Connection string passed to every SqlDataAdapter that consultaDatos creates.
        /// </summary>
        String CADENA_CONEXION = "";
        /// <summary>
        /// Opens database access during construction. Both table loads run here, so a connection or
        /// query failure throws from the constructor.
        /// </summary>
        public VerificaKardex(String cadena_conexion)
        {
            // Must be stored before obtenCtes runs, because consultaDatos reads it.
            CADENA_CONEXION = cadena_conexion;

            // Fills TIPOS_ERROR before any check can read it.
            definicionDeTiposErrores();
            // Loads every plan's limits once for all later students.
            obtenCtes();
        }

        /// <summary>
        /// Runs every check for one student. activo must not be null, because Contains is called on
        /// it. The value is normalized to "0" or "1" so errorActivo can compare it with each row's
        /// activo text. For example, "False" contains "F" and becomes "0", and "True" becomes "1".
        /// "F" is tested first, so text containing both "F" and "T" becomes "0". Text with none of
        /// the three letters is kept unchanged.
        /// </summary>
        public void verificaAlumno(String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo)
        {
            if (activo.Contains("F"))
                activo = "0";
            else
                if (activo.Contains("T") || activo.Contains("V"))
                    activo = "1";

            // Loads this plan's regularization limits before any row is checked. The two excede
            // checks below compare against them.
            obtenCtesAlumno(clave_carrera, clave_plan_estudios);

            // Starts false for each call. verificaErrorAlumno flips it and appends this student's
            // entry only once, so later errors reuse the last list index.
            Boolean errores_encontrados = false;

            // orden_periodo maps period codes to digits for sorting: AN=0, S1=1, IV=2, S2=3, VE=4,
            // and C1..C3=1..3. fecha_acta is dd/mm/yyyy text (style 103), used for display and
            // month extraction. orden_fecha is yyyymmdd (style 112), so it sorts by date as text.
            // orden_calif swaps the SD/NP/NA/AC markers for sort keys. The inner joins drop any
            // row without a matching subject, professor or career, so those rows are never
            // checked.
            String consulta = "" +
                    " SELECT   dbo.Kardex.id, dbo.Kardex.clave_unica, dbo.Kardex.cve_carrera, dbo.Kardex.cve_plan_estudios, dbo.Kardex.generacion, dbo.Kardex.clave_materia, " +
                    "          dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, " +
                    "          REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4'), 'C1', '1'), 'C2', '2'), 'C3', '3') AS orden_periodo, " +
                    "          dbo.Kardex.clave_tipo_examen, dbo.Kardex.mesregularizacion, dbo.Kardex.estado_materia, dbo.Kardex.numero_oportunidad, " +
                    "          dbo.Kardex.clave_grupo, dbo.Kardex.rpe_profesor, dbo.Kardex.calificacion, dbo.Kardex.numero_acta, dbo.Kardex.activo, dbo.Materias.clave_habitat, " +
                    "          dbo.Materias.nombre AS nombre_materia, dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno + ' ' + dbo.Profesores.nombre AS nombre_profesor, " +
                    "          dbo.Carreras.clave_grado, CONVERT (VARCHAR, dbo.Kardex.fecha_acta, 103) AS fecha_acta, CONVERT (VARCHAR, dbo.Kardex.fecha_acta, 112) AS orden_fecha, " +
                    "          REPLACE(REPLACE(REPLACE(REPLACE(UPPER(LTRIM(RTRIM(dbo.Kardex.calificacion))), 'SD', '~'), 'NP', '~~'), 'NA', '~~~'), 'AC', '11') AS orden_calif, " +
                    "          ISNULL(dbo.Kardex.id_tipo_modalidad, 0) AS id_tipo_modalidad " +
                    " FROM     dbo.Kardex INNER JOIN " +
                    "          dbo.Materias ON dbo.Kardex.clave_materia = dbo.Materias.clave_materia INNER JOIN " +
                    "          dbo.Profesores ON dbo.Kardex.rpe_profesor = dbo.Profesores.rpe_profesor INNER JOIN " +
                    "          dbo.Carreras ON dbo.Kardex.cve_carrera = dbo.Carreras.clave_carrera " +
                    " WHERE    (dbo.Kardex.clave_unica = @clave_unica) AND (dbo.Kardex.cve_carrera = @clave_carrera) " +
                    "          AND (dbo.Kardex.cve_plan_estudios = @clave_plan_estudios) AND (dbo.Kardex.generacion = @generacion) ";


            // Receives the query result. Its rows are later edited in memory by both fixing steps.
            DataTable kardex = new DataTable();

            // All four filter values are sent as parameters to the query.
            consultaDatos(ref kardex, consulta,
                          new SqlParameter("@clave_unica", clave_unica),
                          new SqlParameter("@clave_carrera", clave_carrera),
                          new SqlParameter("@clave_plan_estudios", clave_plan_estudios),
                          new SqlParameter("@generacion", generacion));

            // Picks regularization rows (type 4, shown as REG) with month 0 or null that have an
            // acta date. arreglaMesRegus needs that date to derive the month.
            DataRow[] ren_reg = kardex.Select(" clave_tipo_examen = 4 AND (mesregularizacion = 0 OR mesregularizacion IS NULL) AND (fecha_acta IS NOT NULL) ");
            // The fix and its database batch are skipped when no row needs a month.
            if (ren_reg.Length != 0)
                arreglaMesRegus(ren_reg, ref kardex);

            // Sorting must happen after the months are filled in, because mesregularizacion is one
            // of the sort keys.
            DataView kardex_view = new DataView(kardex);
            // Order within each subject: cycle, period, date, exam type, month, attempt number,
            // state, and then the grade key in descending order. Every later check relies on this
            // row order.
            kardex_view.Sort = "clave_materia, clave_ciclo_escolar, orden_periodo, orden_fecha, clave_tipo_examen, mesregularizacion, numero_oportunidad, estado_materia, orden_calif DESC";
            // ToTable materializes the sorted order into the rows themselves.
            // arreglaExtrasTitulosAislados compares each row with the one at the previous index,
            // so it needs this order.
            kardex = kardex_view.ToTable();

            // Runs before the per-subject pass, so the moved rows are checked with their new
            // cycle, period, group and date.
            arreglaExtrasTitulosAislados(ref kardex);

            // Builds the list of distinct subjects present in this student's rows.
            DataView view_materias = new DataView(kardex);
            // The true argument keeps only distinct clave_materia values, giving one loop pass per
            // subject.
            DataTable materias = view_materias.ToTable(true, "clave_materia");

            for (int x = 0; x < materias.Rows.Count; x++)
            {
                // Re-sorts the subject's rows with the same keys. Rows moved by
                // arreglaExtrasTitulosAislados got a new orden_periodo, so this places them within
                // their new period. RENGLON must hold exactly these rows while the checks run.
                RENGLON = kardex.Select(" clave_materia = " + materias.Rows[x]["clave_materia"].ToString(),
                                        "clave_materia, clave_ciclo_escolar, orden_periodo, orden_fecha, clave_tipo_examen, mesregularizacion, " +
                                        "numero_oportunidad, estado_materia, orden_calif DESC");

                // r_AC is the index of the first approved row in RENGLON, or -1 while none has
                // been seen. num_oport_mat counts distinct cycle-periods of non-REG rows.
                // num_oport_reg counts REG rows. All three restart for each subject.
                int r_AC = -1,
                    num_oport_mat = 0,
                    num_oport_reg = 0;

                // Previous keys read by errorRegistroRepetido and errorNumOportunidadMateria. They
                // start empty for each subject.
                String ciclo_periodo_mes_examen_ante = "",
                       ciclo_periodo_examen_ante = "",
                       ciclo_periodo_ante = "";

                // Walks the subject's rows in sorted order. Counters and previous keys carry from
                // one row to the next.
                for (int ind_reg = 0; ind_reg < RENGLON.Length; ind_reg++)
                {
                    // Each row gets its own info object. Error entries keep a reference to it
                    // together with its descriptions.
                    InfoCompletaGrupo info_materia = new InfoCompletaGrupo();
                    // Fills the display fields from the row before any check sets its error text.
                    cargaInfoMateria(ref info_materia, RENGLON[ind_reg]);

                    // A false result means the grade is unusable: negative, above 10 or not a
                    // number. The remaining checks are skipped for that row only, and the loop
                    // moves on to the next one.
                    if (errorCalificacion(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                           RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                           RENGLON[ind_reg]["calificacion"].ToString(), ref RENGLON[ind_reg]))
                    {
                        // Reads the grade after errorCalificacion may have rewritten it in the
                        // row. It can correct estado_materia, and it sets r_AC on the first row
                        // found approved.
                        errorCombinacionEstados(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                RENGLON[ind_reg]["estado_materia"].ToString().ToUpper(), RENGLON[ind_reg]["calificacion"].ToString().ToUpper(),
                                                RENGLON[ind_reg]["clave_grado"].ToString(), ind_reg, ref r_AC, ref RENGLON[ind_reg]);

                        // Once a row comes after the first approved row, that row and all later
                        // rows of the subject are flagged, and checking of this subject stops.
                        if (errorRegistroImprocedente(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo, ind_reg, r_AC, RENGLON))
                            break;

                        // A repeated record is flagged and not counted. The attempt checks and the
                        // activo check below are skipped, so duplicates never advance the
                        // counters.
                        if (!errorRegistroRepetido(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                     RENGLON[ind_reg]["clave_materia"].ToString(), RENGLON[ind_reg]["id"].ToString(),
                                                     RENGLON[ind_reg]["clave_ciclo_escolar"].ToString() + RENGLON[ind_reg]["periodo"].ToString() +
                                                     RENGLON[ind_reg]["mesregularizacion"].ToString() + RENGLON[ind_reg]["clave_tipo_examen"].ToString(),
                                                     ref ciclo_periodo_mes_examen_ante,
                                                     RENGLON[ind_reg]["clave_ciclo_escolar"].ToString() + RENGLON[ind_reg]["periodo"].ToString() + RENGLON[ind_reg]["clave_tipo_examen"].ToString(),
                                                     ref ciclo_periodo_examen_ante, RENGLON[ind_reg]["clave_tipo_examen"].ToString()))
                        {
                            // Must run before errorExcedeOportunidadesMateria, because it advances
                            // num_oport_mat, which that check reads.
                            errorNumOportunidadMateria(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                         RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                         RENGLON[ind_reg]["clave_tipo_examen"].ToString(),
                                                         RENGLON[ind_reg]["clave_ciclo_escolar"].ToString() + RENGLON[ind_reg]["periodo"].ToString(),
                                                         ref ciclo_periodo_ante,
                                                         RENGLON[ind_reg]["numero_oportunidad"].ToString(), ref num_oport_mat);

                            // Reads the counter after this row's increment, so the row that
                            // reaches the limit is the first one flagged.
                            errorExcedeOportunidadesMateria(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                              RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                              RENGLON[ind_reg]["clave_tipo_examen"].ToString(), num_oport_mat);

                            // Advances num_oport_reg for REG rows before the two regularization
                            // limit checks read it.
                            errorNumOportunidadRegularizacion(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                                RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                                RENGLON[ind_reg]["clave_tipo_examen"].ToString(), RENGLON[ind_reg]["numero_oportunidad"].ToString(), ref num_oport_reg);

                            // Compares the per-subject REG count with the plan's per-subject
                            // limit.
                            errorExcedeOportunidadesRegularizacionesMateria(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                                              RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                                              RENGLON[ind_reg]["clave_tipo_examen"].ToString(), num_oport_reg);

                            // Compares the same per-subject count with the plan's second limit.
                            errorExcedeOportunidadesRegularizacionesCarrera(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                                                              RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                                                              RENGLON[ind_reg]["clave_tipo_examen"].ToString(), num_oport_reg);

                            // Compares the row's activo text with the normalized student value
                            // from the top of the method.
                            errorActivo(info_materia, ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo,
                                        RENGLON[ind_reg]["id"].ToString(), RENGLON[ind_reg]["clave_materia"].ToString(),
                                        RENGLON[ind_reg]["activo"].ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the first row of each cycle-period-subject run, looks for an EE/ET row (types 2 and
        /// 3) with modality 1 to 6. It acts when the previous row is the same subject and professor
        /// and the student has no active enrollment in that row's group. Such a row is moved into
        /// the previous row's cycle, period, group and attempt number. It takes the acta date that
        /// appears most often in the target group, and a description is logged. All UPDATEs go to
        /// the database in one batch at the end. The table must already be in sorted order.
        /// </summary>
        void arreglaExtrasTitulosAislados(ref DataTable kardex)
        {
            // Key of the current run (cycle-period plus subject). Only the row where the key
            // changes is examined. For example, two rows "2019-2020-S1 123" in a row means only
            // the first is considered.
            String ante_id = "";
            // Accumulates one UPDATE statement per moved row, sent as a single batch.
            String txt_update = "";
            // Parameters for the batch. Each name carries the row index so the names stay unique.
            List<SqlParameter> parametros_update = new List<SqlParameter>();

            for (int ren = 0; ren < kardex.Rows.Count; ren++)
            {
                if (ante_id != kardex.Rows[ren]["clave_ciclo_escolar"].ToString() + "-" + kardex.Rows[ren]["periodo"].ToString() + " " + kardex.Rows[ren]["clave_materia"].ToString())
                {
                    // The exam type must be 2 or 3 and the modality one of 1 to 6. Any other row
                    // only updates ante_id.
                    if ((kardex.Rows[ren]["clave_tipo_examen"].ToString() == "2" || kardex.Rows[ren]["clave_tipo_examen"].ToString() == "3") &&
                        ((kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "1" ||
                           kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "2" ||
                           kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "3" ||
                           kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "4" ||
                           kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "5") ||
                           kardex.Rows[ren]["id_tipo_modalidad"].ToString() == "6"))
                    {
                        // Si este no es el primer renglon...
                        if (ren != 0)
                        {
                            // Si el registro anterior es de la misma materia y mismo profesor...
                            if (kardex.Rows[ren - 1]["clave_materia"].ToString() == kardex.Rows[ren]["clave_materia"].ToString() &&
                                kardex.Rows[ren - 1]["rpe_profesor"].ToString() == kardex.Rows[ren]["rpe_profesor"].ToString())
                            {
                                // Se valida que no exista el grupo y/o inscripción
                                String msql = "" +
                                    " SELECT TOP(1) dbo.AlumnosInscripciones.clave_unica " +
                                    " FROM          dbo.ProfesoresMateriasHorario INNER JOIN " +
                                    "                dbo.AlumnosInscripciones ON dbo.ProfesoresMateriasHorario.clave_ciclo_escolar = dbo.AlumnosInscripciones.clave_ciclo_escolar AND " +
                                    "                dbo.ProfesoresMateriasHorario.periodo = dbo.AlumnosInscripciones.periodo AND " +
                                    "                dbo.ProfesoresMateriasHorario.clave_grupo = dbo.AlumnosInscripciones.clave_grupo AND " +
                                    "                dbo.ProfesoresMateriasHorario.clave_materia = dbo.AlumnosInscripciones.clave_materia " +
                                    " WHERE         (dbo.ProfesoresMateriasHorario.clave_materia = @clave_materia) AND (dbo.ProfesoresMateriasHorario.periodo = @periodo) AND " +
                                    "                (dbo.ProfesoresMateriasHorario.clave_ciclo_escolar = @clave_ciclo_escolar) AND (dbo.ProfesoresMateriasHorario.clave_grupo = @clave_grupo) AND " +
                                    "                (dbo.ProfesoresMateriasHorario.rpe_profesor = @rpe_profesor) AND (dbo.AlumnosInscripciones.clave_unica = @clave_unica) AND (dbo.AlumnosInscripciones.id_tipo_modalidad = @id_tipo_modalidad) AND " +
                                    "                (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) ";


                                // Empty when the professor's group has no active enrollment for
                                // this student in the row's modality. That is the condition for
                                // moving the row.
                                DataTable t = new DataTable();

                                // Every value comes from the current row, so the lookup uses the
                                // group and period as originally recorded.
                                consultaDatos(ref t, msql,
                                              new SqlParameter("@clave_materia", kardex.Rows[ren]["clave_materia"].ToString()),
                                              new SqlParameter("@periodo", kardex.Rows[ren]["periodo"].ToString()),
                                              new SqlParameter("@clave_ciclo_escolar", kardex.Rows[ren]["clave_ciclo_escolar"].ToString()),
                                              new SqlParameter("@clave_grupo", kardex.Rows[ren]["clave_grupo"].ToString()),
                                              new SqlParameter("@rpe_profesor", kardex.Rows[ren]["rpe_profesor"].ToString()),
                                              new SqlParameter("@clave_unica", kardex.Rows[ren]["clave_unica"].ToString()),
                                              new SqlParameter("@id_tipo_modalidad", kardex.Rows[ren]["id_tipo_modalidad"].ToString()));

                                // Only rows with no matching enrollment are moved. When an
                                // enrollment exists, the row stays in its own period.
                                if (t.Rows.Count == 0)
                                {
                                    // The description is built before the fields are overwritten,
                                    // so it shows the original period and date.
                                    descExtrasTitulosAislados(kardex.Rows[ren], kardex.Rows[ren - 1]);

                                    // Copies the previous row's cycle and period so the row joins
                                    // that row's period group.
                                    kardex.Rows[ren]["clave_ciclo_escolar"] = kardex.Rows[ren - 1]["clave_ciclo_escolar"].ToString();
                                    kardex.Rows[ren]["periodo"] = kardex.Rows[ren - 1]["periodo"].ToString();
                                    // Recomputes the sort key with the same mapping as the SQL
                                    // query. periodo was just overwritten, so this is the target
                                    // period's key. A code outside the list gets "0".
                                    kardex.Rows[ren]["orden_periodo"] = kardex.Rows[ren]["periodo"].ToString() == "AN" ? "0" :
                                                                            (kardex.Rows[ren]["periodo"].ToString() == "S1" ? "1" :
                                                                             (kardex.Rows[ren]["periodo"].ToString() == "IV" ? "2" :
                                                                              (kardex.Rows[ren]["periodo"].ToString() == "S2" ? "3" :
                                                                               (kardex.Rows[ren]["periodo"].ToString() == "VE" ? "4" :
                                                                                (kardex.Rows[ren]["periodo"].ToString() == "C1" ? "1" :
                                                                                 (kardex.Rows[ren]["periodo"].ToString() == "C2" ? "2" :
                                                                                  (kardex.Rows[ren]["periodo"].ToString() == "C3" ? "3" : "0")))))));
                                    // The moved row also takes the previous row's group and
                                    // attempt number, so the attempt checks treat it as the same
                                    // sitting.
                                    kardex.Rows[ren]["clave_grupo"] = kardex.Rows[ren - 1]["clave_grupo"].ToString();
                                    kardex.Rows[ren]["numero_oportunidad"] = kardex.Rows[ren - 1]["numero_oportunidad"].ToString();
                                    // Runs after the cycle, period and group were replaced, so the
                                    // date is looked up in the target group. The row's own date is
                                    // kept when that group has no usable date.
                                    kardex.Rows[ren]["fecha_acta"] = obtenFechaActa(kardex.Rows[ren]["fecha_acta"].ToString(),
                                                                                    kardex.Rows[ren]["clave_ciclo_escolar"].ToString(),
                                                                                    kardex.Rows[ren]["periodo"].ToString(),
                                                                                    kardex.Rows[ren]["clave_grupo"].ToString(),
                                                                                    kardex.Rows[ren]["rpe_profesor"].ToString(),
                                                                                    kardex.Rows[ren]["clave_materia"].ToString(),
                                                                                    kardex.Rows[ren]["clave_tipo_examen"].ToString());

                                    // One statement per moved row. For example, row 7 uses
                                    // @ciclo7, @periodo7 and @grupo7. The attempt number and id
                                    // are taken as text from the row. fecha_acta becomes either a
                                    // CONVERT expression or NULL.
                                    txt_update += " UPDATE Kardex SET " +
                                                    " clave_ciclo_escolar = @ciclo" + ren + ", " +
                                                    " periodo = @periodo" + ren + ", " +
                                                    " clave_grupo = @grupo" + ren + ", " +
                                                    " numero_oportunidad = " + kardex.Rows[ren]["numero_oportunidad"].ToString() + ", " +
                                                    " fecha_acta = " + formateaFechaParaConsulta(kardex.Rows[ren]["fecha_acta"].ToString()) + " " +
                                                    " WHERE id = " + kardex.Rows[ren]["id"].ToString() + "; ";
                                    parametros_update.Add(new SqlParameter("@ciclo" + ren, kardex.Rows[ren]["clave_ciclo_escolar"].ToString()));
                                    parametros_update.Add(new SqlParameter("@periodo" + ren, kardex.Rows[ren]["periodo"].ToString()));
                                    parametros_update.Add(new SqlParameter("@grupo" + ren, kardex.Rows[ren]["clave_grupo"].ToString()));
                                }
                            }
                        }
                    }

                    // Computed after any move, so a moved row's new key becomes the current run.
                    // The next row then counts as a new run only if its key differs from that.
                    ante_id = kardex.Rows[ren]["clave_ciclo_escolar"].ToString() + "-" + kardex.Rows[ren]["periodo"].ToString() + " " + kardex.Rows[ren]["clave_materia"].ToString();
                }
            }

            // The database is changed only when at least one row was moved. The in-memory edits
            // above already happened either way.
            if (txt_update != "")
            {
                DataTable t = new DataTable();
                consultaDatos(ref t, txt_update, parametros_update.ToArray());
                ARREGLOS_AUTOMATICOS = true;
            }
        }

        /// <summary>
        /// Appends one record in the "~"-separated layout, ending in "⌂". Type 2 is labelled EE and
        /// any other type ET. The period is described without a month (mes "0", type "0"), and the
        /// suggested fix names the previous row's period.
        /// </summary>
        void descExtrasTitulosAislados(DataRow act, DataRow ante)
        {
            // The caller only passes types 2 and 3, so "ET" here means type 3.
            String tip_ex = act["clave_tipo_examen"].ToString() == "2" ? "EE" : "ET";
            ARREGLOS_AUTOMATICOS_DESC_AISLADOS += act["clave_materia"].ToString() + "~" +
                                                    act["rpe_profesor"].ToString() + "~" +
                                                    obtenDescPeriodo(act["clave_ciclo_escolar"].ToString(), act["periodo"].ToString(), "0", "0") + "~" +
                                                    act["fecha_acta"].ToString() + "~" +
                                                    tip_ex + "~" +
                                                    "No existe el Grupo y/o \r\nel Alumno no tiene Inscripción~" +
                                                    "Cambiar examen al periodo " + obtenDescPeriodo(ante["clave_ciclo_escolar"].ToString(), ante["periodo"].ToString(), "0", "0") + "(*)." + "⌂";
        }


        /// <summary>
        /// Turns the dd/mm/yyyy text into a SQL expression for the UPDATE batch. For example,
        /// "05/03/2020" becomes "CONVERT(datetime, '05/03/2020', 103)". Empty text or text that
        /// does not parse yields the literal NULL. The argument must not be null, because Trim is
        /// called on it.
        /// </summary>
        String formateaFechaParaConsulta(String fecha_acta)
        {
            String fecha_act = "NULL";
            fecha_acta = fecha_acta.Trim();

            if (!String.IsNullOrEmpty(fecha_acta))
            {
                try
                {
                    // The value arrives as dd/mm/yyyy from style 103 and is read in that format,
                    // whatever the current culture.
                    DateTime d = DateTime.ParseExact(fecha_acta, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    // Rebuilds the text from the parsed parts with zero padding, so only a date
                    // that parsed reaches the SQL.
                    fecha_act = "CONVERT(datetime, '" + d.Day.ToString().PadLeft(2, '0') +
                                "/" + d.Month.ToString().PadLeft(2, '0') +
                                "/" + d.Year.ToString().PadLeft(4, '0') + "', 103)"; ;
                }
                catch
                {
                    // A parse failure writes NULL to fecha_acta rather than stopping the batch.
                    fecha_act = "NULL";
                }
            }

            return fecha_act;
        }

        /// <summary>
        /// Groups the acta dates of all Kardex rows with the same cycle, period, group, professor,
        /// subject and exam type. It sorts the groups by how many rows share each date, most first,
        /// so the first usable row is the most common date. COUNT ignores NULL, so a null-date
        /// group counts zero and sorts last. The query does not fix the order between dates with
        /// equal counts.
        /// </summary>
        String obtenFechaActa(String fecha_actual, String clave_ciclo_escolar, String periodo, String clave_grupo, String rpe_profesor, String clave_materia, String clave_tipo_examen)
        {
            String msql = "" +
            " SELECT     TOP (100) PERCENT CONVERT(varchar, fecha_acta, 103) AS fecha_acta " +
            " FROM         dbo.Kardex " +
            " WHERE     (clave_ciclo_escolar = @clave_ciclo_escolar) AND (periodo = @periodo) AND (clave_grupo = @clave_grupo) AND " +
            "            (rpe_profesor = @rpe_profesor) AND (clave_materia = @clave_materia) AND (clave_tipo_examen = @clave_tipo_examen) " +
            " GROUP BY CONVERT(varchar, fecha_acta, 103) " +
            " ORDER BY COUNT(CONVERT(varchar, fecha_acta, 103)) DESC ";

            DataTable t = new DataTable();
            // Every filter value is sent as a parameter.
            consultaDatos(ref t, msql,
                          new SqlParameter("@clave_ciclo_escolar", clave_ciclo_escolar),
                          new SqlParameter("@periodo", periodo),
                          new SqlParameter("@clave_grupo", clave_grupo),
                          new SqlParameter("@rpe_profesor", rpe_profesor),
                          new SqlParameter("@clave_materia", clave_materia),
                          new SqlParameter("@clave_tipo_examen", clave_tipo_examen));

            // Skips empty or "NULL" text. A null date reads as empty through DataRow ToString.
            for (int ren = 0; ren < t.Rows.Count; ren++)
                if (t.Rows[ren]["fecha_acta"].ToString().Trim().ToUpper() != "" && t.Rows[ren]["fecha_acta"].ToString().Trim().ToUpper() != "NULL")
                    return t.Rows[ren]["fecha_acta"].ToString();

            // Returned when no row of that group has a date, so the row keeps whatever it had.
            return fecha_actual;
        }


        /// <summary>
        /// For each REG row without a month, takes the month from the dd/mm/yyyy acta text. For
        /// example, "15/06/2021" gives "06". It appends an UPDATE for that id, logs a description
        /// and sets the month on the matching in-memory row. All updates run in one batch at the
        /// end.
        /// </summary>
        void arreglaMesRegus(DataRow[] renf, ref DataTable kardex)
        {
            // Index where the last id was found. The next search starts there, because Select
            // returns rows in table order.
            int ultimo_ren = 0;
            String txt_update = "";

            for (int x = 0; x < renf.Length; x++)
            {
                // Requires fecha_acta to contain '/'. The selection filter already excludes null
                // dates, and style 103 text always has two slashes.
                String corrige = renf[x]["fecha_acta"].ToString().Split('/')[1];
                descMesRegulVacio(renf[x], corrige);

                // The month text is placed into the statement as is. "06" is a numeric literal
                // equal to 6.
                txt_update += " UPDATE Kardex " +
                                " SET mesregularizacion = " + corrige + " " +
                                " WHERE id = " + renf[x]["id"].ToString() + "; ";

                bool r_enc = false;

                // Searches forward from the last position. Select returns rows of this same table,
                // so the id search finds the same row object.
                for (int ren = ultimo_ren; ren < kardex.Rows.Count; ren++)
                {
                    if (kardex.Rows[ren]["id"].ToString() == renf[x]["id"].ToString())
                    {
                        kardex.Rows[ren]["mesregularizacion"] = renf[x]["fecha_acta"].ToString().Split('/')[1];
                        ultimo_ren = ren;
                        r_enc = true;
                        break;
                    }
                }

                // Falls back to a backward search when the forward search found nothing, which
                // covers an id that appeared earlier in the table.
                if (!r_enc)
                {
                    for (int ren = ultimo_ren; ren >= 0; ren--)
                    {
                        if (kardex.Rows[ren]["id"].ToString() == renf[x]["id"].ToString())
                        {
                            kardex.Rows[ren]["mesregularizacion"] = renf[x]["fecha_acta"].ToString().Split('/')[1];
                            ultimo_ren = ren;
                            break;
                        }
                    }
                }
            }


            // The batch runs only when at least one month was filled in.
            if (txt_update != "")
            {
                DataTable t = new DataTable();
                // No parameters are passed. The statements carry only month and id text taken from
                // the rows.
                consultaDatos(ref t, txt_update);
                ARREGLOS_AUTOMATICOS = true;
            }
        }

        /// <summary>
        /// Appends one record with type "REG". The suggested month comes from obtenDescMes. For
        /// example, "06" gives "Asignar mes de Junio…".
        /// </summary>
        void descMesRegulVacio(DataRow act, String mes)
        {
            ARREGLOS_AUTOMATICOS_DESC_MESREGUL += act["clave_materia"].ToString() + "~" +
                                                    act["rpe_profesor"].ToString() + "~" +
                                                    obtenDescPeriodo(act["clave_ciclo_escolar"].ToString(), act["periodo"].ToString(), "0", "0") + "~" +
                                                    act["fecha_acta"].ToString() + "~" +
                                                    "REG~" +
                                                    "El examen no tiene asignado un mes de aplicación~" +
                                                    "Asignar mes de " + obtenDescMes(mes) + " basándose en la fecha del acta." + "⌂";
        }

        /// <summary>
        /// Clears each student's error list, then replaces ERRORES_POR_ALUMNO with a new empty
        /// list. If the list is still null, nothing happens and it stays null until
        /// verificaErrorAlumno creates it.
        /// </summary>
        public void limpiaErroresPorAlumno()
        {
            if (ERRORES_POR_ALUMNO != null)
            {
                for (int x = 0; x < ERRORES_POR_ALUMNO.Count; x++)
                {
                    // Entries are created by verificaErrorAlumno just before a check adds its
                    // first error, so errores is already set here.
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[x];
                    err.errores.Clear();
                    err.errores = null;
                }
                ERRORES_POR_ALUMNO.Clear();
                ERRORES_POR_ALUMNO = null;

                // A new list is created, so later runs append from index 0.
                ERRORES_POR_ALUMNO = new ArrayList();
            }
        }

        /// <summary>
        /// Loads every plan row into CTES once. obtenCtesAlumno then filters it in memory for each
        /// student.
        /// </summary>
        void obtenCtes()
        {
            String consulta = "" +
            " SELECT     clave_plan_estudios, clave_carrera, Regularizacion_materia, Regularizaciones_plan " +
            " FROM       dbo.PlanesEstudios ";

            consultaDatos(ref CTES, consulta);
        }

        /// <summary>
        /// Indexes into TIPOS_ERROR are the NombreError values, and the check methods read it by
        /// those names. The array size of 12 must match.
        /// </summary>
        void definicionDeTiposErrores()
        {
            // Arguments are error_importante, solucion_automatica and requiere_recalculo.
            // FormatoCalificacionMayor is the only type marked as requiring recalculation, and it
            // has no automatic solution.
            defineTipoError(NombreError.FormatoCalificacionMayor, true, false, true);
            defineTipoError(NombreError.CombinacionEstados, true, true, false);
            defineTipoError(NombreError.FormatoCalificacionMenor, true, true, false);
            // RegistroInprocedente is important and auto-solvable, like most of the row-level
            // errors defined here.
            defineTipoError(NombreError.RegistroInprocedente, true, true, false);
            defineTipoError(NombreError.RegistroRepetido, true, true, false);
            defineTipoError(NombreError.NumOportunidadMateria, true, true, false);
            defineTipoError(NombreError.NumOportunidadRegularizacion, true, true, false);
            defineTipoError(NombreError.EstadoCarreraActiva, true, true, false);
            // The three limit errors and SinError have every flag false. They are reported, with
            // "Ajustar Manualmente" as the solution text for the limit errors.
            defineTipoError(NombreError.ExcedeOpotunidadesMateria, false, false, false);
            defineTipoError(NombreError.ExcedeOpotunidadesRegularizacionesMateria, false, false, false);
            defineTipoError(NombreError.ExcedeOpotunidadesRegularizacionesCarrera, false, false, false);
            // SinError marks the placeholders that revisionCasoCompleto creates for rows that have
            // no error of their own.
            defineTipoError(NombreError.SinError, false, false, false);
        }

        /// <summary>
        /// Writes the fields into the slot (int)error. The array's 12 slots must cover the highest
        /// NombreError value used.
        /// </summary>
        void defineTipoError(NombreError error, Boolean error_importante, Boolean solucion_automatica, Boolean requiere_recalculo)
        {
            int ind = (int)error;
            TIPOS_ERROR[ind].nombre = error;
            TIPOS_ERROR[ind].error_importante = error_importante;
            TIPOS_ERROR[ind].solucion_automatica = solucion_automatica;
            TIPOS_ERROR[ind].requiere_recalculo = requiere_recalculo;
        }


        /// <summary>
        /// Copies the row's display and key fields as text and clears both description fields. The
        /// check that records an error later fills those fields.
        /// </summary>
        void cargaInfoMateria(ref InfoCompletaGrupo info_materia, DataRow ren)
        {
            info_materia.clave_habitat = ren["clave_habitat"].ToString();
            info_materia.clave_grupo = ren["clave_grupo"].ToString();
            info_materia.nombre_materia = ren["nombre_materia"].ToString();
            info_materia.rpe_profesor = ren["rpe_profesor"].ToString();
            info_materia.nombre_profesor = ren["nombre_profesor"].ToString();
            // The month is added to the period text only for type 4. See obtenDescPeriodo.
            info_materia.desc_periodo = obtenDescPeriodo(ren["clave_ciclo_escolar"].ToString(), ren["periodo"].ToString(), ren["mesregularizacion"].ToString(), ren["clave_tipo_examen"].ToString());
            info_materia.desc_tipo_examen = obtenDescTipoExamen(ren["clave_tipo_examen"].ToString());
            info_materia.clave_tipo_examen = ren["clave_tipo_examen"].ToString();
            info_materia.num_oportunidad = ren["numero_oportunidad"].ToString();
            info_materia.estado_materia = ren["estado_materia"].ToString();
            info_materia.calificacion = ren["calificacion"].ToString();
            info_materia.fecha_acta = ren["fecha_acta"].ToString();
            info_materia.clave_ciclo_escolar = ren["clave_ciclo_escolar"].ToString();
            info_materia.periodo = ren["periodo"].ToString();
            info_materia.id_tipo_modalidad = ren["id_tipo_modalidad"].ToString();
            info_materia.mesregularizacion = ren["mesregularizacion"].ToString();

            info_materia.desc_tipo_error = "";
            info_materia.desc_solucion = "";
        }

        /// <summary>
        /// Type 1 gives ORD, 2 gives EE, 3 gives ET and 4 gives REG. Any other value gives an empty
        /// label.
        /// </summary>
        String obtenDescTipoExamen(String clave_tipo_examen)
        {
            if (clave_tipo_examen == "1") return "ORD";
            else if (clave_tipo_examen == "2") return "EE";
            else if (clave_tipo_examen == "3") return "ET";
            else if (clave_tipo_examen == "4") return "REG";

            return "";
        }

        /// <summary>
        /// Pads to two digits first, so "6" and "06" both give Junio. Anything outside 01 to 12,
        /// such as "0" padded to "00", gives "Sin Mes".
        /// </summary>
        String obtenDescMes(String mes)
        {
            mes = mes.PadLeft(2, '0');

            if (mes == "01") return "Enero";
            else if (mes == "02") return "Febrero";
            else if (mes == "03") return "Marzo";
            else if (mes == "04") return "Abril";
            else if (mes == "05") return "Mayo";
            else if (mes == "06") return "Junio";
            else if (mes == "07") return "Julio";
            else if (mes == "08") return "Agosto";
            else if (mes == "09") return "Septiembre";
            else if (mes == "10") return "Octubre";
            else if (mes == "11") return "Noviembre";
            else if (mes == "12") return "Diciembre";

            return "Sin Mes";
        }

        /// <summary>
        /// The cycle text must contain '-'. S1, IV, AN and C1 use the year before it, while S2, VE,
        /// C2 and C3 use the year after it and throw without a second part. For example,
        /// "2020-2021" with S2 gives "ENE-JUN 2021". With type 4 and mes "6", it gives "ENE-JUN
        /// 2021 - Junio". An unknown period code gives "".
        /// </summary>
        String obtenDescPeriodo(String clave_ciclo_escolar, String periodo, String mes, String clave_tipo_examen)
        {
            // Any type other than "4" drops the month part completely.
            mes = clave_tipo_examen == "4" ? " - " + obtenDescMes(mes) : "";

            if (periodo == "S1") return "AGO-DIC " + clave_ciclo_escolar.Split('-')[0] + mes;
            else if (periodo == "S2") return "ENE-JUN " + clave_ciclo_escolar.Split('-')[1] + mes;
            else if (periodo == "VE") return "VER " + clave_ciclo_escolar.Split('-')[1] + mes;
            else if (periodo == "IV") return "INV " + clave_ciclo_escolar.Split('-')[0] + mes;
            else if (periodo == "AN") return "AÑO " + clave_ciclo_escolar.Split('-')[0] + mes;
            else if (periodo == "C1") return "SEP-DIC " + clave_ciclo_escolar.Split('-')[0] + mes;
            else if (periodo == "C2") return "ENE-ABR " + clave_ciclo_escolar.Split('-')[1] + mes;
            else if (periodo == "C3") return "MAY-AGO " + clave_ciclo_escolar.Split('-')[1] + mes;

            return "";
        }

        /// <summary>
        /// Resets both limits first so a previous student's values do not carry over. Only the
        /// first matching plan row is used. Convert.ToInt32 throws on empty text, which is what a
        /// null column gives through ToString.
        /// </summary>
        void obtenCtesAlumno(String clave_carrera, String clave_plan_estudios)
        {
            OPORTUNIDADES_REG_MATERIA = OPORTUNIDADES_REG_CARRERA = 0;

            // The plan key is placed in the filter without quotes and the career key with quotes.
            // The filter therefore compares the plan as a number and the career as text.
            DataRow[] ren = CTES.Select("(clave_plan_estudios = " + clave_plan_estudios + ") AND (clave_carrera = '" + clave_carrera + "') ");

            if (ren.Length != 0)
            {
                OPORTUNIDADES_REG_MATERIA = Convert.ToInt32(ren[0]["Regularizacion_materia"].ToString());
                OPORTUNIDADES_REG_CARRERA = Convert.ToInt32(ren[0]["Regularizaciones_plan"].ToString());
            }
        }


        /// <summary>
        /// Applies only to REG rows. It compares the subject's running REG count with the plan's
        /// second limit. For example, with a limit of 2 the second REG row (count 2) and every
        /// later one are flagged.
        /// </summary>
        void errorExcedeOportunidadesRegularizacionesCarrera(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String clave_tipo_examen, int num_oport_reg)
        {
            // Esta validación es sólo para los exámenes de regularización 
            if (clave_tipo_examen == "4")
            {
                if (num_oport_reg >= OPORTUNIDADES_REG_CARRERA)
                {
                    // Returns the index of this student's entry, which is always the last one
                    // because the entry is appended on the first error.
                    int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = id_registro;
                    err_mat.clave_materia = clave_materia;
                    // The descriptor comes from TIPOS_ERROR, so its flags match
                    // definicionDeTiposErrores.
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.ExcedeOpotunidadesRegularizacionesCarrera];
                    err_mat.info_completa_gpo = info_materia;

                    obtenDescErrorSolucion_ExcedeOportunidadesRegularizacionesCarrera(ref err_mat);

                    // The list is created lazily the first time this student gets an error.
                    if (err.errores == null) err.errores = new ArrayList();

                    int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                    // Insert then RemoveAt(ind_error + 1) swaps out the entry previously at
                    // ind_error, either a placeholder or an earlier error for the same record. Each
                    // record therefore keeps exactly one entry, and the latest check to flag it wins.
                    err.errores.Insert(ind_error, err_mat);
                    err.errores.RemoveAt(ind_error + 1);

                    // Stores the entry back at its index so the list holds the updated errores
                    // list.
                    ERRORES_POR_ALUMNO[ind_alumno] = err;
                }
            }
        }

        void obtenDescErrorSolucion_ExcedeOportunidadesRegularizacionesCarrera(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Excede Número de Oportunidades de Regularizaciones por Carrera";
            errMateria.info_completa_gpo.desc_solucion = "Ajustar Manualmente";
        }


        /// <summary>
        /// Same pattern as the check above, but against the per-subject limit. For example, with a
        /// limit of 1 the first REG row already reaches it and is flagged.
        /// </summary>
        void errorExcedeOportunidadesRegularizacionesMateria(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String clave_tipo_examen, int num_oport_reg)
        {
            // Esta validación es sólo para los exámenes de regularización 
            if (clave_tipo_examen == "4")
            {
                // The counter was advanced by errorNumOportunidadRegularizacion for this row
                // before this comparison.
                if (num_oport_reg >= OPORTUNIDADES_REG_MATERIA)
                {
                    int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = id_registro;
                    err_mat.clave_materia = clave_materia;
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.ExcedeOpotunidadesRegularizacionesMateria];
                    err_mat.info_completa_gpo = info_materia;

                    obtenDescErrorSolucion_ExcedeOportunidadesRegularizacionesMateria(ref err_mat);

                    if (err.errores == null) err.errores = new ArrayList();

                    // Finds this record's slot, creating placeholders for the whole subject when
                    // needed. The Insert/RemoveAt pair then swaps in the new error.
                    int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                    err.errores.Insert(ind_error, err_mat);
                    err.errores.RemoveAt(ind_error + 1);

                    ERRORES_POR_ALUMNO[ind_alumno] = err;
                }
            }
        }

        void obtenDescErrorSolucion_ExcedeOportunidadesRegularizacionesMateria(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Excede Número de Oportunidades de Regularizaciones por Materia";
            errMateria.info_completa_gpo.desc_solucion = "Ajustar Manualmente";
        }

        /// <summary>
        /// Applies only to types 1 to 3. For example: ORD in 2019-2020 S1 counts 1, EE in the same
        /// period stays 1, ET in S2 counts 2, and ORD in 2020-2021 S1 counts 3. That last row is
        /// flagged, and so is every later non-REG row.
        /// </summary>
        void errorExcedeOportunidadesMateria(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String clave_tipo_examen, int num_oport_mat)
        {
            // Esta validación no es para los registros de regularizacion 
            if (clave_tipo_examen == "1" || clave_tipo_examen == "2" || clave_tipo_examen == "3")
            {
                // Compares the subject's distinct cycle-period count against the fixed limit of 3.
                if (num_oport_mat >= OPORTUNIDADES_MATERIA)
                {
                    int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = id_registro;
                    err_mat.clave_materia = clave_materia;
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.ExcedeOpotunidadesMateria];
                    err_mat.info_completa_gpo = info_materia;

                    obtenDescErrorSolucion_ExcedeOportunidadesMateria(ref err_mat);

                    if (err.errores == null) err.errores = new ArrayList();

                    int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                    err.errores.Insert(ind_error, err_mat);
                    err.errores.RemoveAt(ind_error + 1);

                    ERRORES_POR_ALUMNO[ind_alumno] = err;
                }
            }
        }

        void obtenDescErrorSolucion_ExcedeOportunidadesMateria(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Excede Número de Oportunidades por Materia";
            errMateria.info_completa_gpo.desc_solucion = "Ajustar Manualmente";
        }

        /// <summary>
        /// Flags every counted row whose activo text differs from the student's normalized value.
        /// For the suggested fix, the student's value is stored on the error.
        /// </summary>
        void errorActivo(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String activo_ren)
        {
            // Plain string comparison, so the row text must equal "0" or "1" exactly to pass.
            if (activo_ren != activo)
            {
                int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                ErroresPorMateria err_mat = new ErroresPorMateria();
                err_mat.id_registro = id_registro;
                err_mat.clave_materia = clave_materia;
                err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.EstadoCarreraActiva];
                // obtenDescErrorSolucion_Activo reads this to choose between the "Activa" and "No
                // Activa" wording.
                err_mat.activo = activo;
                err_mat.info_completa_gpo = info_materia;

                obtenDescErrorSolucion_Activo(ref err_mat);

                if (err.errores == null) err.errores = new ArrayList();

                int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                err.errores.Insert(ind_error, err_mat);
                err.errores.RemoveAt(ind_error + 1);

                ERRORES_POR_ALUMNO[ind_alumno] = err;
            }
        }

        void obtenDescErrorSolucion_Activo(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Estado de Carrera Activa";
            // "1" suggests active, and any other value suggests not active.
            errMateria.info_completa_gpo.desc_solucion = errMateria.activo == "1" ? "Cambiar Estado por Carrera \"Activa\"" : "Cambiar Estado por Carrera \"No Activa\"";
        }

        /// <summary>
        /// For REG rows, the stored attempt number must equal the running REG count for the
        /// subject. For example, the third REG row stored as 2 gets "Cambiar Número de Oportunidad
        /// por 3".
        /// </summary>
        void errorNumOportunidadRegularizacion(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String clave_tipo_examen, String numero_oportunidad, ref int num_oport_reg)
        {
            // Esta validación es sólo para los exámenes de regularización 
            if (clave_tipo_examen == "4")
            {
                // Counted before the comparison, so the first REG row expects 1.
                num_oport_reg++;

                int num_oport = 0;
                try
                {
                    // Text that does not parse becomes 0. The count here is always at least 1, so
                    // such rows are always flagged.
                    num_oport = Convert.ToInt32(numero_oportunidad);
                }
                catch
                {
                    num_oport = 0;
                }

                if (num_oport != num_oport_reg)
                {
                    int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = id_registro;
                    err_mat.clave_materia = clave_materia;
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.NumOportunidadRegularizacion];
                    // Kept as text so the solution message can include the expected number.
                    err_mat.numero_oportunidad_regularizacion = num_oport_reg.ToString();
                    err_mat.info_completa_gpo = info_materia;

                    obtenDescErrorSolucion_NumOportunidadRegularizacion(ref err_mat);

                    if (err.errores == null) err.errores = new ArrayList();

                    int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                    err.errores.Insert(ind_error, err_mat);
                    err.errores.RemoveAt(ind_error + 1);

                    ERRORES_POR_ALUMNO[ind_alumno] = err;
                }
            }
        }

        void obtenDescErrorSolucion_NumOportunidadRegularizacion(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Número de Oportunidad Regularización";
            errMateria.info_completa_gpo.desc_solucion = "Cambiar Número de Oportunidad por " + errMateria.numero_oportunidad_regularizacion;
        }

        /// <summary>
        /// For types 1 to 3, rows in the same cycle-period share one attempt number. The number
        /// goes up by one each time the cycle-period changes. For example, ORD and EE in 2019-2020
        /// S1 both expect 1, and ORD in 2019-2020 S2 expects 2.
        /// </summary>
        void errorNumOportunidadMateria(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String clave_tipo_examen, String ciclo_periodo, ref String ciclo_periodo_ante,
                                    String numero_oportunidad, ref int num_oport_mat)
        {
            // Esta validación no es para los registros de regularizacion 
            if (clave_tipo_examen == "1" || clave_tipo_examen == "2" || clave_tipo_examen == "3")
            {
                // The key is cycle plus period. ciclo_periodo_ante changes only here, so REG rows
                // and repeated rows never move it.
                if (ciclo_periodo_ante != ciclo_periodo)
                {
                    num_oport_mat++;
                    ciclo_periodo_ante = ciclo_periodo;
                }

                int num_oport = 0;
                try
                {
                    // Text that does not parse becomes 0, which can never equal the count, so the
                    // row is flagged.
                    num_oport = Convert.ToInt32(numero_oportunidad);
                }
                catch
                {
                    num_oport = 0;
                }

                // Keeps the expected number at 1 or more, covering a first row whose key matches
                // the empty starting value.
                if (num_oport_mat == 0) num_oport_mat = 1;
                if (num_oport != num_oport_mat)
                {
                    int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                    ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = id_registro;
                    err_mat.clave_materia = clave_materia;
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.NumOportunidadMateria];
                    // The expected number is carried as text so the message can show it.
                    err_mat.numero_oportunidad_materia = num_oport_mat.ToString();
                    err_mat.info_completa_gpo = info_materia;

                    obtenDescErrorSolucion_NumOportunidadMateria(ref err_mat);

                    if (err.errores == null) err.errores = new ArrayList();

                    int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                    err.errores.Insert(ind_error, err_mat);
                    err.errores.RemoveAt(ind_error + 1);

                    ERRORES_POR_ALUMNO[ind_alumno] = err;
                }
            }
        }

        void obtenDescErrorSolucion_NumOportunidadMateria(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Número de Oportunidad Materia";
            errMateria.info_completa_gpo.desc_solucion = "Cambiar Número de Oportunidad por " + errMateria.numero_oportunidad_materia;
        }

        /// <summary>
        /// Non-REG rows use the key cycle+period+type, and REG rows also include the month. Each
        /// key is compared only with the previous key of the same kind. For example, two ORD rows
        /// in 2019-2020 S1 both give "2019-2020S11", so the second is flagged. Returning true makes
        /// the caller skip the counters for the repeated row.
        /// </summary>
        Boolean errorRegistroRepetido(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String clave_materia, String id_registro, String ciclo_periodo_mes_examen, ref String ciclo_periodo_mes_examen_ante,
                                    String ciclo_periodo_examen, ref String ciclo_periodo_examen_ante, String clave_tipo_examen)
        {
            // REG rows never touch the non-REG key, and non-REG rows never touch the REG key.
            if ((clave_tipo_examen != "4" && ciclo_periodo_examen_ante == ciclo_periodo_examen) ||
                (clave_tipo_examen == "4" && ciclo_periodo_mes_examen_ante == ciclo_periodo_mes_examen))
            {
                int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                ErroresPorMateria err_mat = new ErroresPorMateria();
                err_mat.id_registro = id_registro;
                err_mat.clave_materia = clave_materia;
                err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.RegistroRepetido];
                err_mat.info_completa_gpo = info_materia;

                obtenDescErrorSolucion_RegistroRepetido(ref err_mat);

                if (err.errores == null) err.errores = new ArrayList();

                int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                err.errores.Insert(ind_error, err_mat);
                err.errores.RemoveAt(ind_error + 1);

                ERRORES_POR_ALUMNO[ind_alumno] = err;

                return true;
            }
            else
            {
                // Keys advance only when the row is not a repeat. A flagged duplicate leaves the
                // key equal anyway, so a third copy is flagged too.
                if (clave_tipo_examen != "4")
                    ciclo_periodo_examen_ante = ciclo_periodo_examen;
                else
                    ciclo_periodo_mes_examen_ante = ciclo_periodo_mes_examen;
            }
            return false;
        }

        void obtenDescErrorSolucion_RegistroRepetido(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Registro Repetido";
            errMateria.info_completa_gpo.desc_solucion = "Borrar el Registro";
        }

        /// <summary>
        /// ind_AC is the first approved row. When the current index is past it, this row and every
        /// remaining row of the subject are flagged, and true tells the caller to stop. The
        /// approved row itself is never flagged, because the test is strictly greater.
        /// </summary>
        Boolean errorRegistroImprocedente(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    int ind_act, int ind_AC, DataRow[] ren)
        {
            if (ind_AC != -1)
            {
                if (ind_act > ind_AC)
                {
                    String cve_mat = ren[ind_act]["clave_materia"].ToString();
                    int ind_alumno = -1;
                    // Advances a local copy of the index. The caller's loop index is unchanged and
                    // the caller breaks right after.
                    for (; ind_act < ren.Length; ind_act++)
                    {
                        // Asked only once per call. Every later row reuses the same student index.
                        if (ind_alumno < 0) ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                        String id_registro = ren[ind_act]["id"].ToString();

                        ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                        ErroresPorMateria err_mat = new ErroresPorMateria();
                        err_mat.id_registro = id_registro;
                        err_mat.clave_materia = cve_mat;
                        err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.RegistroInprocedente];
                        // Every record flagged in this pass gets the info object of the row that
                        // triggered the check.
                        err_mat.info_completa_gpo = info_materia;

                        obtenDescErrorSolucion_RegistroImprocedente(ref err_mat);

                        if (err.errores == null) err.errores = new ArrayList();

                        int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                        err.errores.Insert(ind_error, err_mat);
                        err.errores.RemoveAt(ind_error + 1);

                        ERRORES_POR_ALUMNO[ind_alumno] = err;
                    }

                    // Returned only after the remaining rows were flagged. false means no approved
                    // row came before this one.
                    return true;
                }
            }

            return false;
        }

        void obtenDescErrorSolucion_RegistroImprocedente(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Registro Improcedente";
            errMateria.info_completa_gpo.desc_solucion = "Borrar el Registro";
        }

        /// <summary>
        /// Queries the plan's minimum passing grade on every call, so this is one query per checked
        /// row. It returns 6 when the plan row is missing or its value does not convert to a
        /// decimal.
        /// </summary>
        Decimal obtenMinimaAprobatoria(String clave_plan_estudios, String clave_carrera, String clave_grado)
        {
            Decimal min_calif_apro = 6;

            String nsql = "" +
                " SELECT minima_aprobatoria " +
                " FROM dbo.PlanesEstudios " +
                " WHERE(clave_plan_estudios = @clave_plan_estudios) AND(clave_carrera = @clave_carrera) ";

            DataTable plan = new DataTable();

            consultaDatos(ref plan, nsql,
                          new SqlParameter("@clave_plan_estudios", clave_plan_estudios),
                          new SqlParameter("@clave_carrera", clave_carrera));

            if (plan.Rows.Count > 0)
            {
                try
                {
                    // Goes through text, so a null column gives "" and the catch below falls back
                    // to 6.
                    min_calif_apro = Convert.ToDecimal(plan.Rows[0]["minima_aprobatoria"].ToString());
                }
                catch
                {
                    min_calif_apro = 6;
                }
            }

            return min_calif_apro;
        }

        /// <summary>
        /// Works out what the state should be from the grade and the plan's minimum, using the
        /// grade errorCalificacion may already have normalized. With a minimum of 6, state A with
        /// "05.0" suggests R, and state R with "07.5" suggests A. The corrected state goes back
        /// into the row and feeds r_AC.
        /// </summary>
        void errorCombinacionEstados(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                       String id_registro, String clave_materia, String estado_materia, String calificacion, String clave_grado,
                                       int ind_reg, ref int r_AC, ref DataRow ren)
        {
            String estado_nuevo = "";
            calificacion = calificacion.Trim();

            Decimal min_calif_apro = obtenMinimaAprobatoria(clave_plan_estudios, clave_carrera, clave_grado);

            if (estado_materia == "A")
            {
                // AC is accepted with state A. Any other grade must be a number at or above the
                // minimum.
                if (calificacion != "AC")
                {
                    Decimal num_calif = -1;

                    try
                    {
                        // A grade that is not a number gives -1, which is below any minimum, so
                        // state A is flagged as R.
                        num_calif = Convert.ToDecimal(calificacion);
                    }
                    catch
                    {
                        num_calif = -1;
                    }

                    if (num_calif < min_calif_apro) estado_nuevo = "R";
                }
            }
            else
            {
                // NA, NP and SD are accepted for a state other than A. Any other grade is treated
                // as a candidate pass.
                if (calificacion != "NA" && calificacion != "NP" && calificacion != "SD")
                {
                    Decimal num_calif = 11;

                    try
                    {
                        num_calif = Convert.ToDecimal(calificacion);
                    }
                    catch
                    {
                        // A grade that is not a number, such as AC, becomes 11, which is at or
                        // above the minimum, so it suggests A.
                        num_calif = 11;
                    }

                    if (num_calif >= min_calif_apro) estado_nuevo = "A";
                }
            }

            if (estado_nuevo != "")
            {
                int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                ErroresPorMateria err_mat = new ErroresPorMateria();
                err_mat.id_registro = id_registro;
                err_mat.clave_materia = clave_materia;
                err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.CombinacionEstados];
                err_mat.estado_materia = estado_nuevo;
                err_mat.info_completa_gpo = info_materia;

                obtenDescErrorSolucion_CombinacionEstados(ref err_mat);

                if (err.errores == null) err.errores = new ArrayList();

                int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                err.errores.Insert(ind_error, err_mat);
                err.errores.RemoveAt(ind_error + 1);

                ERRORES_POR_ALUMNO[ind_alumno] = err;

                // Both the local copy and the row take the corrected state. This makes the r_AC
                // test below and later checks see A when the grade passes.
                estado_materia = estado_nuevo;
                ren["estado_materia"] = estado_nuevo;
            }

            // Only the first approved row is recorded. errorRegistroImprocedente then flags every
            // row after it.
            if (r_AC == -1 && estado_materia == "A") r_AC = ind_reg;
        }

        void obtenDescErrorSolucion_CombinacionEstados(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Estado de la Materia";
            errMateria.info_completa_gpo.desc_solucion = "Reemplazar Estado por " + errMateria.estado_materia;
        }

        /// <summary>
        /// Upper-cases the grade and normalises numbers to two integer digits and one decimal. AC,
        /// NA, NP and SD are accepted as they are. Negative, above 10 or non-numeric grades are
        /// FormatoCalificacionMayor errors. Case or format corrections are FormatoCalificacionMenor
        /// and also update the in-memory row.
        /// </summary>
        Boolean errorCalificacion(InfoCompletaGrupo info_materia, ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo,
                                    String id_registro, String clave_materia, String calificacion, ref DataRow ren)
        {
            // mayusc ends up meaning "grade text needs a minor correction". It is set for case
            // changes and for reformatting alike.
            Boolean mayusc = false, error_formato = false;

            String calif = calificacion.Trim();
            // For example, "np" becomes "NP" and the row is reported as a minor correction.
            if (calif != calif.ToUpper())
            {
                calif = calif.ToUpper();
                mayusc = true;
            }

            // The four text markers need no numeric check.
            if (calif != "AC" && calif != "NA" && calif != "NP" && calif != "SD")
            {
                Decimal num_calif = -1;

                try
                {
                    num_calif = Convert.ToDecimal(calif);
                }
                catch
                {
                    num_calif = -1;
                }

                // Negative numbers, numbers above 10, and text that did not parse (turned into -1)
                // are all major errors.
                if (num_calif < 0 || num_calif > 10)
                {
                    error_formato = true;
                }
                else
                {
                    // A valid number whose decimal point is not at index 2 is rewritten. For
                    // example, "8" becomes "08.0", "8.5" becomes "08.5" and "10" becomes "10.0".
                    // "08.50" keeps its point at index 2 and is left as is.
                    if (calif.IndexOf('.') != 2)
                    {
                        calif = String.Format("{0:00.0}", num_calif);
                        mayusc = true;
                    }
                }
            }

            if (error_formato || mayusc)
            {
                int ind_alumno = verificaErrorAlumno(ref errores_encontrados, clave_unica, clave_carrera, clave_plan_estudios, generacion, activo);
                ErroresPorAlumno err = (ErroresPorAlumno)ERRORES_POR_ALUMNO[ind_alumno];

                ErroresPorMateria err_mat = new ErroresPorMateria();
                err_mat.id_registro = id_registro;
                err_mat.clave_materia = clave_materia;
                // A major error takes priority when both flags are set.
                if (error_formato) err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.FormatoCalificacionMayor];
                else err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.FormatoCalificacionMenor];
                // Carries the corrected text, or the upper-cased input for a major error. The
                // solution message shows it.
                err_mat.calificacion = calif;
                err_mat.info_completa_gpo = info_materia;

                obtenDescErrorSolucion_Calificacion(ref err_mat);

                if (err.errores == null) err.errores = new ArrayList();

                int ind_error = revisionCasoCompleto(ref err.errores, err_mat.id_registro, err_mat.clave_materia);
                err.errores.Insert(ind_error, err_mat);
                err.errores.RemoveAt(ind_error + 1);

                ERRORES_POR_ALUMNO[ind_alumno] = err;

                // A major error leaves the row unchanged and returns false, so the caller skips
                // the other checks for it.
                if (error_formato) return false;
                // Writes the normalized grade into the row. errorCombinacionEstados reads it right
                // after.
                ren["calificacion"] = err_mat.calificacion;
            }

            return true;
        }

        /// <summary>
        /// Returns the index in errores of the entry for this record. It scans back from the end
        /// while entries belong to this subject, because subjects are checked one at a time and
        /// their block stays last. When the subject has no block yet, it appends one SinError
        /// placeholder per RENGLON row and returns the index of the matching id.
        /// </summary>
        int revisionCasoCompleto(ref ArrayList errores, String id, String clave_materia)
        {
            int ind_error = -1;
            Boolean enc = false;

            // Stops at the first entry of a different subject, so only the current subject's
            // trailing block is searched.
            for (int u = errores.Count - 1; u >= 0; u--)
            {
                ErroresPorMateria err = (ErroresPorMateria)errores[u];
                if (err.clave_materia == clave_materia)
                {
                    enc = true;
                    if (err.id_registro == id)
                    {
                        ind_error = u;
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // Built only once per subject: the first error creates the full block, and later
            // errors find their slot in it.
            if (!enc)
            {
                // Placeholders follow RENGLON order, which makes the student's list show every row
                // of the subject in sorted order.
                for (int x = 0; x < RENGLON.Length; x++)
                {
                    ErroresPorMateria err_mat = new ErroresPorMateria();
                    err_mat.id_registro = RENGLON[x]["id"].ToString();
                    err_mat.clave_materia = clave_materia;
                    err_mat.tipo_error = TIPOS_ERROR[(int)NombreError.SinError];

                    InfoCompletaGrupo info_materia = new InfoCompletaGrupo();
                    cargaInfoMateria(ref info_materia, RENGLON[x]);

                    err_mat.info_completa_gpo = info_materia;
                    err_mat.info_completa_gpo.desc_tipo_error = "";
                    err_mat.info_completa_gpo.desc_solucion = "";

                    errores.Add(err_mat);

                    // Records the slot of the record being reported, so the caller replaces that
                    // placeholder.
                    if (err_mat.id_registro == id) ind_error = errores.Count - 1;
                }
            }

            return ind_error;
        }

        void obtenDescErrorSolucion_Calificacion(ref ErroresPorMateria errMateria)
        {
            errMateria.info_completa_gpo.desc_tipo_error = "Calificación Incorrecta";
            errMateria.info_completa_gpo.desc_solucion = "Reemplazar Calificación por " + errMateria.calificacion;
        }

        /// <summary>
        /// On the student's first error, appends a new entry with the student's keys and sets the
        /// flag. It always returns the last index, which is this student's entry for the rest of
        /// the call.
        /// </summary>
        int verificaErrorAlumno(ref Boolean errores_encontrados, String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion, String activo)
        {
            if (!errores_encontrados)
            {
                errores_encontrados = true;

                ErroresPorAlumno err = new ErroresPorAlumno();

                err.clave_unica = clave_unica;
                err.clave_carrera = clave_carrera;
                err.clave_plan_estudios = clave_plan_estudios;
                err.generacion = generacion;
                err.activo = activo;

                // Creates the list on first use. It stays null until some student has an error.
                if (ERRORES_POR_ALUMNO == null) ERRORES_POR_ALUMNO = new ArrayList();

                ERRORES_POR_ALUMNO.Add(err);
            }

            return ERRORES_POR_ALUMNO.Count - 1;
        }
        void consultaDatos(ref DataTable consulta, String txt_consulta, params SqlParameter[] parametros)
        {
            // The adapter opens and closes its own connection for each call.
            SqlDataAdapter fill = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            // Parameters go on the select command. A call with none passes an empty array and
            // skips this step.
            if (parametros != null && parametros.Length > 0)
                fill.SelectCommand.Parameters.AddRange(parametros);
            // Runs whatever text it is given. An UPDATE batch returns no rows, so the table stays
            // empty.
            fill.Fill(consulta);
        }
    }
}
