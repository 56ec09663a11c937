// Stand-in for Microsoft SQL Server (see README): the school database's procedure
// dbo.SIAE_Kardex_PuedeImprimirse, which tells whether a student's Kardex can be printed. It checks
// the rows it holds and reports the first fault, motive by motive from 1 to 11.
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStub;

partial class Sesion
{
    class Registro
    {
        public int id, clave_materia, clave_tipo_examen, numero_oportunidad, rpe_profesor;
        public int? mesregularizacion, activo;
        public string clave_ciclo_escolar, periodo, calificacion, estado_materia;
        public DateTime? fecha_acta;
        public bool Regularizacion => clave_tipo_examen == 4;
        public decimal? Numero => decimal.TryParse(calificacion.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal n) ? n : null;
    }

    static readonly string[] Marcas = { "AC", "NA", "NP", "SD" };

    byte[] PuedeImprimirse(List<Parametro> parametros)
    {
        var valores = parametros.ToDictionary(p => p.Nombre.TrimStart('@'), p => p.Valor, StringComparer.OrdinalIgnoreCase);
        var t = new Tokens();
        try
        {
            List<Registro> kardex = LeeKardex(valores);
            decimal minima = MinimaAprobatoria(valores);
            int activo = Convert.ToInt32(valores["ActivoAlumno"]);
            byte motivo = 0;
            Registro falla = null;
            for (byte m = 1; m <= 11 && falla == null; m++)
            {
                falla = kardex.FirstOrDefault(r => Falla(m, r, kardex, minima, activo));
                if (falla != null) motivo = m;
            }
            if (falla != null)
            {
                t.Columnas(new List<(string, Type, int?, int?)> {
                    ("_debug", typeof(string), null, null), ("id", typeof(int), null, null), ("clave_materia", typeof(int), null, null),
                    ("clave_ciclo_escolar", typeof(string), null, null), ("periodo", typeof(string), null, null), ("clave_tipo_examen", typeof(int), null, null),
                    ("fecha_acta", typeof(DateTime), null, null), ("calificacion_raw", typeof(string), null, null), ("estado_materia", typeof(string), null, null),
                    ("numero_oportunidad", typeof(int), null, null) },
                    new List<object[]> { new object[] { "Motivo " + motivo, falla.id, falla.clave_materia, falla.clave_ciclo_escolar, falla.periodo, falla.clave_tipo_examen,
                                                        falla.fecha_acta, falla.calificacion, falla.estado_materia, falla.numero_oportunidad } });
                t.Done(0xFF, 0x11, 1);
            }
            t.Byte(0x79).Int(0);
            t.Retorno(parametros.FindIndex(p => p.Nombre.Equals("@Bloquear", StringComparison.OrdinalIgnoreCase)), "@Bloquear", true, (byte)(falla != null ? 1 : 0));
            t.Retorno(parametros.FindIndex(p => p.Nombre.Equals("@Motivo", StringComparison.OrdinalIgnoreCase)), "@Motivo", false, motivo);
            return t.Done(0xFE, 0, 0).Bytes();
        }
        catch (Exception ex) when (ex is NpgsqlException || ex is KeyNotFoundException || ex is FormatException || ex is InvalidCastException)
        {
            return new Tokens().Error(ex is PostgresException pex ? pex.MessageText : ex.Message).Done(0xFE, 0x02, 0).Bytes();
        }
    }

    /// <summary>The student's rows of that career, plan and generation, in the order they happened.</summary>
    List<Registro> LeeKardex(Dictionary<string, object> valores)
    {
        using var cmd = new NpgsqlCommand(
            "SELECT id, clave_materia, clave_tipo_examen, numero_oportunidad, rpe_profesor, mesregularizacion, activo, clave_ciclo_escolar, periodo, calificacion, estado_materia, fecha_acta " +
            "FROM dbo.kardex WHERE clave_unica = @clave_unica AND cve_carrera = @carrera AND cve_plan_estudios = @plan AND generacion = @generacion " +
            "ORDER BY clave_materia, clave_ciclo_escolar, CASE periodo WHEN 'AN' THEN 0 WHEN 'S1' THEN 1 WHEN 'C1' THEN 1 WHEN 'IV' THEN 2 WHEN 'C2' THEN 2 WHEN 'S2' THEN 3 WHEN 'C3' THEN 3 ELSE 4 END, " +
            "fecha_acta, clave_tipo_examen, mesregularizacion, numero_oportunidad, id", pg);
        cmd.Parameters.AddWithValue("clave_unica", Convert.ToInt32(valores["ClaveUnica"]));
        cmd.Parameters.AddWithValue("carrera", Convert.ToString(valores["CveCarrera"]));
        cmd.Parameters.AddWithValue("plan", Convert.ToInt32(valores["CvePlanEstudios"]));
        cmd.Parameters.AddWithValue("generacion", Convert.ToInt32(valores["Generacion"]));
        var lista = new List<Registro>();
        using var l = cmd.ExecuteReader();
        while (l.Read())
            lista.Add(new Registro
            {
                id = l.GetInt32(0), clave_materia = l.GetInt32(1), clave_tipo_examen = l.IsDBNull(2) ? 0 : l.GetInt32(2),
                numero_oportunidad = l.IsDBNull(3) ? 0 : l.GetInt32(3), rpe_profesor = l.IsDBNull(4) ? 0 : l.GetInt32(4),
                mesregularizacion = l.IsDBNull(5) ? null : l.GetInt32(5), activo = l.IsDBNull(6) ? null : l.GetInt16(6),
                clave_ciclo_escolar = l.IsDBNull(7) ? "" : l.GetString(7), periodo = l.IsDBNull(8) ? "" : l.GetString(8),
                calificacion = l.IsDBNull(9) ? "" : l.GetString(9), estado_materia = l.IsDBNull(10) ? "" : l.GetString(10),
                fecha_acta = l.IsDBNull(11) ? null : l.GetDateTime(11)
            });
        return lista;
    }

    decimal MinimaAprobatoria(Dictionary<string, object> valores)
    {
        using var cmd = new NpgsqlCommand("SELECT minima_aprobatoria FROM dbo.planesestudios WHERE clave_plan_estudios = @plan AND clave_carrera = @carrera", pg);
        cmd.Parameters.AddWithValue("plan", Convert.ToInt32(valores["CvePlanEstudios"]));
        cmd.Parameters.AddWithValue("carrera", Convert.ToString(valores["CveCarrera"]));
        object minima = cmd.ExecuteScalar();
        return minima is decimal d ? d : 6;
    }

    static bool Falla(int motivo, Registro r, List<Registro> kardex, decimal minima, int activo)
    {
        List<Registro> materia = kardex.Where(k => k.clave_materia == r.clave_materia).ToList();
        List<Registro> antes = materia.Take(materia.IndexOf(r)).ToList();
        string calificacion = r.calificacion.Trim().ToUpperInvariant();
        switch (motivo)
        {
            case 1: return r.activo != activo;
            case 2: return !Marcas.Contains(calificacion) && !(r.Numero >= 0 && r.Numero <= 10);
            case 3: return (r.estado_materia == "A" && r.Numero < minima) || (r.estado_materia == "R" && r.Numero >= minima);
            case 4:
                return antes.Any(k => k.clave_ciclo_escolar == r.clave_ciclo_escolar && k.periodo == r.periodo && k.rpe_profesor == r.rpe_profesor && k.clave_tipo_examen == r.clave_tipo_examen);
            case 5:
                return !r.Regularizacion && r.numero_oportunidad != antes.Where(k => !k.Regularizacion).Append(r).Select(k => k.clave_ciclo_escolar + k.periodo).Distinct().Count();
            case 6: return r.Regularizacion && r.numero_oportunidad != antes.Count(k => k.Regularizacion) + 1;
            case 7: return antes.Any(k => k.estado_materia == "A");
            case 8: return r.calificacion.Trim() != "" && r.fecha_acta == null;
            case 9: return r.Regularizacion && !(r.mesregularizacion >= 1 && r.mesregularizacion <= 12);
            case 10: return r.Numero != null ? !Regex.IsMatch(r.calificacion, @"^\d\d\.\d$") : r.calificacion != calificacion;
            default: return (r.clave_tipo_examen == 2 || r.clave_tipo_examen == 3) && !materia.Any(k => k.clave_tipo_examen == 1);
        }
    }
}
