// Stand-in for Microsoft SQL Server (see README), which cannot be had here: a small TDS 7.4 server
// on 127.0.0.1:1433 that takes VerificarKardex's connections without encryption and hands every
// statement to PostgreSQL through Npgsql, after rewriting its T-SQL (Traductor).
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStub;

static class Programa
{
    /// <summary>Argument: the T-SQL schema to load when the database has no tables yet.</summary>
    static void Main(string[] args)
    {
        string pg = Environment.GetEnvironmentVariable("KARDEX_PG") ?? "Host=127.0.0.1;Port=5433;Username=postgres;Database=kardex";
        pg += ";Search Path=dbo,public";
        PreparaBase(pg, args.Length > 0 ? args[0] : null);
        var escucha = new TcpListener(IPAddress.Loopback, 1433);
        escucha.Start();
        Console.WriteLine("Escuchando en 127.0.0.1:1433");
        while (true)
        {
            TcpClient cliente = escucha.AcceptTcpClient();
            new Thread(() => new Sesion(cliente, pg).Atiende()) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// The dbo schema and T-SQL's string + exist in PostgreSQL from here on; the schema file is
    /// loaded through the same rewrite as every statement, once.
    /// </summary>
    static void PreparaBase(string pg, string esquema)
    {
        using var con = new NpgsqlConnection(pg);
        con.Open();
        Ejecuta(con, "CREATE SCHEMA IF NOT EXISTS dbo");
        if (Escalar(con, "SELECT count(*) FROM pg_operator o JOIN pg_namespace n ON n.oid = o.oprnamespace WHERE n.nspname = 'dbo' AND o.oprname = '+'") == 0)
            Ejecuta(con, "CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat)");
        if (esquema != null && Escalar(con, "SELECT count(*) FROM pg_tables WHERE schemaname = 'dbo'") == 0)
            foreach (string sentencia in Traductor.Divide(File.ReadAllText(esquema)))
                Ejecuta(con, Traductor.Traduce(sentencia, null));
    }

    internal static void Ejecuta(NpgsqlConnection con, string sql)
    {
        using var cmd = new NpgsqlCommand(sql, con);
        cmd.ExecuteNonQuery();
    }

    static long Escalar(NpgsqlConnection con, string sql)
    {
        using var cmd = new NpgsqlCommand(sql, con);
        return Convert.ToInt64(cmd.ExecuteScalar());
    }
}

/// <summary>One client connection: TDS messages in, PostgreSQL work, TDS tokens out.</summary>
partial class Sesion
{
    readonly TcpClient cliente;
    readonly string cadenaPg;
    NetworkStream red;
    NpgsqlConnection pg;
    int tamanoPaquete = 4096;
    byte numeroPaquete;
    readonly Dictionary<string, string> identidades = new Dictionary<string, string>();

    public Sesion(TcpClient cliente, string cadenaPg)
    {
        this.cliente = cliente;
        this.cadenaPg = cadenaPg;
    }

    public void Atiende()
    {
        try
        {
            red = cliente.GetStream();
            while (true)
            {
                byte[] datos = LeeMensaje(out byte tipo);
                if (datos == null) break;
                switch (tipo)
                {
                    case 0x12: Envia(RespuestaPrelogin()); break;
                    case 0x10: Envia(RespuestaLogin(datos)); break;
                    case 0x01: Envia(Lote(datos)); break;
                    case 0x03: Envia(Rpc(datos)); break;
                    // Other message types get an empty DONE. For an attention (0x06), the DONE
                    // carries the acknowledgment bit 0x20, as SQL Server's does, but nothing is
                    // cancelled, because each request here has already finished before the next
                    // message is read.
                    default: Envia(new Tokens().Done(0xFD, tipo == 0x06 ? 0x20 : 0, 0).Bytes()); break;
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally
        {
            pg?.Dispose();
            cliente.Dispose();
        }
    }

    byte[] LeeMensaje(out byte tipo)
    {
        tipo = 0;
        var mensaje = new MemoryStream();
        byte[] encabezado = new byte[8];
        while (true)
        {
            if (!LeeCompleto(encabezado)) return null;
            tipo = encabezado[0];
            byte[] cuerpo = new byte[((encabezado[2] << 8) | encabezado[3]) - 8];
            if (!LeeCompleto(cuerpo)) return null;
            mensaje.Write(cuerpo);
            if ((encabezado[1] & 0x01) != 0) return mensaje.ToArray();
        }
    }

    bool LeeCompleto(byte[] buffer)
    {
        int leidos = 0;
        while (leidos < buffer.Length)
        {
            int n = red.Read(buffer, leidos, buffer.Length - leidos);
            if (n == 0) return false;
            leidos += n;
        }
        return true;
    }

    void Envia(byte[] cuerpo)
    {
        int tramo = tamanoPaquete - 8, pos = 0;
        do
        {
            int n = Math.Min(tramo, cuerpo.Length - pos);
            bool ultimo = pos + n >= cuerpo.Length;
            byte[] paquete = new byte[n + 8];
            paquete[0] = 0x04;
            paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
            paquete[2] = (byte)((n + 8) >> 8);
            paquete[3] = (byte)(n + 8);
            // The SPID bytes of the header stay zero on every packet, where SQL Server writes the
            // session's id.
            paquete[6] = ++numeroPaquete;
            Array.Copy(cuerpo, pos, paquete, 8, n);
            red.Write(paquete);
            pos += n;
        } while (pos < cuerpo.Length);
    }

    static byte[] RespuestaPrelogin()
    {
        // Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID and MARS, then their data.
        var r = new List<byte>();
        // Encryption is answered with 0x02, not supported, so the client never starts TLS. SQL
        // Server itself offers encryption in its prelogin answer.
        byte[][] datos = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = datos.Length * 5 + 1;
        for (int i = 0; i < datos.Length; i++)
        {
            r.AddRange(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)datos[i].Length });
            offset += datos[i].Length;
        }
        r.Add(0xFF);
        foreach (byte[] d in datos) r.AddRange(d);
        return r.ToArray();
    }

    byte[] RespuestaLogin(byte[] login)
    {
        int pedido = BitConverter.ToInt32(login, 8);
        if (pedido >= 512 && pedido <= 32767) tamanoPaquete = pedido;
        // Any user name and password are accepted here, and every session opens the same
        // PostgreSQL connection string, whereas SQL Server authenticates the login.
        pg = new NpgsqlConnection(cadenaPg);
        pg.Open();
        var t = new Tokens();
        string programa = "Microsoft SQL Server";
        t.Byte(0xAD).UShort(1 + 4 + 1 + programa.Length * 2 + 4).Byte(1).Raw(0x74, 0x00, 0x00, 0x04).BVarChar(programa).Raw(16, 0, 0, 0);
        string tam = tamanoPaquete.ToString();
        t.Byte(0xE3).UShort(1 + 2 * (1 + tam.Length * 2)).Byte(4).BVarChar(tam).BVarChar(tam);
        // The collation the client writes its text parameters with.
        t.Byte(0xE3).UShort(1 + 1 + 5 + 1).Byte(7).Byte(5).Raw(Tokens.Collation).Byte(0);
        // No database or language change and no informational messages are sent, which SQL Server
        // sends after a login. The collation reported above is fixed, not the database's own.
        return t.Done(0xFD, 0, 0).Bytes();
    }

    static int SaltaEncabezados(byte[] datos) => BitConverter.ToInt32(datos, 0);

    /// <summary>sp_executesql (ProcID 10) runs its statement with its parameters; a named procedure is looked up.</summary>
    byte[] Rpc(byte[] datos)
    {
        var lector = new LectorRpc(datos, SaltaEncabezados(datos));
        string procedimiento = lector.Procedimiento();
        List<Parametro> parametros = lector.Parametros();
        if (procedimiento == "sp_executesql" || procedimiento.EndsWith(".sp_executesql"))
        {
            var valores = new Dictionary<string, object>();
            foreach (Parametro p in parametros.Skip(2)) valores[p.Nombre] = p.Valor;
            var t = Ejecuta((string)parametros[0].Valor, valores, 0xFF);
            return t.Cierre(0xFE).Bytes();
        }
        if (procedimiento.Equals("dbo.SIAE_Kardex_PuedeImprimirse", StringComparison.OrdinalIgnoreCase))
            return PuedeImprimirse(parametros);
        // Only sp_executesql and the Kardex procedure are known. Any other ProcID, such as
        // sp_prepare or sp_execute, which SQL Server runs, and every other stored procedure end in
        // this error.
        var error = new Tokens().Error("No se encontró el procedimiento almacenado '" + procedimiento + "'.");
        return error.Done(0xFE, 0x02, 0).Bytes();
    }

    byte[] Lote(byte[] datos)
    {
        int inicio = SaltaEncabezados(datos);
        var t = Ejecuta(Encoding.Unicode.GetString(datos, inicio, datos.Length - inicio), new Dictionary<string, object>(), 0xFD);
        return t.Cierre(0xFD).Bytes();
    }

    /// <summary>
    /// Runs the statements in order, each on its own; the first error ends the batch and rolls back
    /// a transaction that it began. done is the token that closes each statement (DONE in a batch,
    /// DONEINPROC in a procedure).
    /// </summary>
    internal Tokens Ejecuta(string lote, Dictionary<string, object> parametros, byte done)
    {
        var t = new Tokens();
        long? identidad = null;
        foreach (string sentencia in Traductor.Divide(lote))
        {
            try
            {
                string sql = Traductor.Traduce(sentencia, identidad);
                if (sql == "") { t.Done(done, 0, 0); continue; }
                string columnaIdentidad = ColumnaIdentidad(sql);
                if (columnaIdentidad != null) sql += " RETURNING " + columnaIdentidad;
                using var cmd = new NpgsqlCommand(sql, pg);
                foreach (var p in parametros)
                    if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"(?![\w@#$])"))
                        cmd.Parameters.Add(new NpgsqlParameter(p.Key, NpgsqlDbType.Unknown) { Value = ATexto(p.Value) });
                using var lector = cmd.ExecuteReader();
                if (columnaIdentidad != null)
                {
                    while (lector.Read()) identidad = Convert.ToInt64(lector.GetValue(0));
                    t.Done(done, 0x11, lector.RecordsAffected);
                }
                else if (lector.FieldCount > 0)
                    t.Done(done, 0x11, t.Resultado(lector));
                else
                    t.Done(done, 0x11, Math.Max(lector.RecordsAffected, 0));
            }
            catch (Exception ex) when (ex is NpgsqlException || ex is InvalidOperationException || ex is NotSupportedException)
            {
                t.Error(ex is PostgresException pex ? pex.MessageText : ex.Message);
                // Undoes what a BEGIN TRANSACTION of this batch wrote; outside one, PostgreSQL only warns.
                if (ex is PostgresException) Programa.Ejecuta(pg, "ROLLBACK");
                t.Fallo = true;
                // The first failing statement ends the whole batch here. SQL Server goes on with
                // the next statement after many statement-level errors and keeps the transaction
                // open unless XACT_ABORT is on.
                break;
            }
        }
        return t;
    }

    /// <summary>The identity column of the table an INSERT writes, so that SCOPE_IDENTITY() can be answered.</summary>
    string ColumnaIdentidad(string sql)
    {
        Match m = Regex.Match(sql, @"^\s*INSERT\s+INTO\s+(?:dbo\.)?(\w+)", RegexOptions.IgnoreCase);
        if (!m.Success) return null;
        string tabla = m.Groups[1].Value.ToLowerInvariant();
        if (!identidades.TryGetValue(tabla, out string columna))
        {
            using var cmd = new NpgsqlCommand("SELECT a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relname = @tabla AND a.attidentity <> ''", pg);
            cmd.Parameters.AddWithValue("tabla", tabla);
            columna = cmd.ExecuteScalar() as string;
            identidades[tabla] = columna;
        }
        return columna;
    }

    /// <summary>Every value goes as text of unknown type, for PostgreSQL to convert to the column's type.</summary>
    static object ATexto(object valor)
    {
        switch (valor)
        {
            case null: return DBNull.Value;
            case bool b: return b ? "1" : "0";
            case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff");
            case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            default: return valor.ToString();
        }
    }
}

class Parametro
{
    public string Nombre;
    public object Valor;
}

/// <summary>Reads an RPC request: the procedure's name or ProcID, then its parameters.</summary>
class LectorRpc
{
    readonly byte[] d;
    int pos;

    public LectorRpc(byte[] datos, int inicio)
    {
        d = datos;
        pos = inicio;
    }

    ushort U16() { ushort v = BitConverter.ToUInt16(d, pos); pos += 2; return v; }
    string Texto(int caracteres) { string s = Encoding.Unicode.GetString(d, pos, caracteres * 2); pos += caracteres * 2; return s; }
    byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(d, pos, b, 0, n); pos += n; return b; }

    public string Procedimiento()
    {
        ushort largo = U16();
        string nombre = largo == 0xFFFF ? (U16() == 10 ? "sp_executesql" : "desconocido") : Texto(largo);
        U16();
        return nombre;
    }

    public List<Parametro> Parametros()
    {
        var lista = new List<Parametro>();
        while (pos < d.Length)
        {
            var p = new Parametro { Nombre = Texto(d[pos++]) };
            pos++; // status flags
            p.Valor = Valor();
            lista.Add(p);
        }
        return lista;
    }

    object Valor()
    {
        byte tipo = d[pos++];
        switch (tipo)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    ushort maximo = U16();
                    pos += 5;
                    byte[] bytes = maximo == 0xFFFF ? Plp() : LargoCorto();
                    if (bytes == null) return null;
                    return tipo == 0xE7 || tipo == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                }
            case 0x26:
                {
                    pos++;
                    byte n = d[pos++];
                    byte[] b = Bytes(n);
                    return n switch { 0 => null, 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
                }
            case 0x68:
                {
                    pos++;
                    byte n = d[pos++];
                    return n == 0 ? null : (object)(Bytes(n)[0] != 0);
                }
            case 0x6A: case 0x6C:
                {
                    pos += 2;
                    byte escala = d[pos++];
                    byte n = d[pos++];
                    if (n == 0) return null;
                    bool positivo = d[pos++] == 1;
                    var magnitud = new BigInteger(Bytes(n - 1), isUnsigned: true);
                    decimal valor = (decimal)magnitud / (decimal)BigInteger.Pow(10, escala);
                    return positivo ? valor : -valor;
                }
            case 0x6D:
                {
                    pos++;
                    byte n = d[pos++];
                    byte[] b = Bytes(n);
                    return n switch { 0 => null, 4 => (object)(double)BitConverter.ToSingle(b), _ => BitConverter.ToDouble(b) };
                }
            case 0x6F:
                {
                    pos++;
                    byte n = d[pos++];
                    if (n == 0) return null;
                    byte[] b = Bytes(n);
                    if (n == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) / 0.3);
                }
            default:
                // Parameter types other than these, such as uniqueidentifier, varbinary, date or
                // datetime2, fail the request here, while SQL Server accepts them.
                throw new NotSupportedException("Tipo de parámetro TDS no soportado: 0x" + tipo.ToString("X2"));
        }
    }

    byte[] LargoCorto()
    {
        ushort n = U16();
        return n == 0xFFFF ? null : Bytes(n);
    }

    byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(d, pos);
        pos += 8;
        if (total == ulong.MaxValue) return null;
        var b = new MemoryStream();
        for (uint tramo = BitConverter.ToUInt32(d, pos); ; tramo = BitConverter.ToUInt32(d, pos))
        {
            pos += 4;
            if (tramo == 0) break;
            b.Write(Bytes((int)tramo));
        }
        return b.ToArray();
    }
}

/// <summary>Writes the TDS tokens of a response.</summary>
class Tokens
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly MemoryStream m = new MemoryStream();
    public bool Fallo;

    public byte[] Bytes() => m.ToArray();
    public Tokens Byte(byte b) { m.WriteByte(b); return this; }
    public Tokens Raw(params byte[] b) { m.Write(b); return this; }
    public Tokens UShort(int v) => Raw(BitConverter.GetBytes((ushort)v));
    public Tokens Int(int v) => Raw(BitConverter.GetBytes(v));
    public Tokens BVarChar(string s) => Byte((byte)s.Length).Raw(Encoding.Unicode.GetBytes(s));
    public Tokens UsVarChar(string s) => UShort(s.Length).Raw(Encoding.Unicode.GetBytes(s));

    public Tokens Done(byte token, int estado, long filas) => Byte(token).UShort(estado).UShort(0).Raw(BitConverter.GetBytes(filas));

    /// <summary>The last token: the status says whether the request failed.</summary>
    public Tokens Cierre(byte token)
    {
        if (token == 0xFE) Byte(0x79).Int(Fallo ? 1 : 0);
        return Done(token, Fallo ? 0x02 : 0, 0);
    }

    /// <summary>An output parameter's value: bit or tinyint.</summary>
    public Tokens Retorno(int ordinal, string nombre, bool esBit, byte valor)
    {
        return Byte(0xAC).UShort(ordinal).BVarChar(nombre).Byte(0x01).Int(0).UShort(0).Raw(esBit ? (byte)0x68 : (byte)0x26, 1, 1, valor);
    }

    public Tokens Error(string mensaje)
    {
        var e = new Tokens().Int(50000).Byte(1).Byte(16).UsVarChar(mensaje).BVarChar("").BVarChar("").Int(1).Bytes();
        return Byte(0xAA).UShort(e.Length).Raw(e);
    }

    /// <summary>COLMETADATA and one ROW a row; returns the row count.</summary>
    public long Resultado(NpgsqlDataReader lector)
    {
        var filas = new List<object[]>();
        while (lector.Read())
        {
            var fila = new object[lector.FieldCount];
            lector.GetValues(fila);
            filas.Add(fila);
        }
        var columnas = lector.GetColumnSchema();
        Columnas(Enumerable.Range(0, lector.FieldCount).Select(i => (lector.GetName(i), lector.GetFieldType(i), columnas[i].NumericPrecision, columnas[i].NumericScale)).ToList(), filas);
        return filas.Count;
    }

    /// <summary>Column names with their .NET types (precision and scale for decimals), then the rows.</summary>
    public void Columnas(List<(string nombre, Type tipo, int? precision, int? escala)> columnas, List<object[]> filas)
    {
        Byte(0x81).UShort(columnas.Count);
        var escalas = new int[columnas.Count];
        for (int i = 0; i < columnas.Count; i++)
        {
            Int(0).UShort(0x0009);
            Type tipo = columnas[i].tipo;
            if (tipo == typeof(int)) Raw(0x26, 4);
            else if (tipo == typeof(long)) Raw(0x26, 8);
            else if (tipo == typeof(short)) Raw(0x26, 2);
            else if (tipo == typeof(bool)) Raw(0x68, 1);
            else if (tipo == typeof(DateTime)) Raw(0x6F, 8);
            else if (tipo == typeof(double) || tipo == typeof(float)) Raw(0x6D, 8);
            else if (tipo == typeof(decimal))
            {
                int col = i;
                escalas[i] = columnas[i].escala ?? filas.Select(f => f[col] is decimal v ? (decimal.GetBits(v)[3] >> 16) & 0xFF : 0).DefaultIfEmpty(0).Max();
                Raw(0x6C, 17, (byte)(columnas[i].precision ?? 38), (byte)escalas[i]);
            }
            else Byte(0xE7).UShort(8000).Raw(Collation);
            BVarChar(columnas[i].nombre);
        }
        foreach (object[] fila in filas)
        {
            Byte(0xD1);
            for (int i = 0; i < columnas.Count; i++) Valor(columnas[i].tipo, fila[i], escalas[i]);
        }
    }

    void Valor(Type tipo, object v, int escala)
    {
        bool nulo = v == null || v is DBNull;
        if (tipo == typeof(int)) { if (nulo) Byte(0); else Byte(4).Int((int)v); }
        else if (tipo == typeof(long)) { if (nulo) Byte(0); else Byte(8).Raw(BitConverter.GetBytes((long)v)); }
        else if (tipo == typeof(short)) { if (nulo) Byte(0); else Byte(2).Raw(BitConverter.GetBytes((short)v)); }
        else if (tipo == typeof(bool)) { if (nulo) Byte(0); else Byte(1).Byte((byte)((bool)v ? 1 : 0)); }
        else if (tipo == typeof(double) || tipo == typeof(float)) { if (nulo) Byte(0); else Byte(8).Raw(BitConverter.GetBytes(Convert.ToDouble(v))); }
        else if (tipo == typeof(DateTime))
        {
            if (nulo) { Byte(0); return; }
            DateTime f = (DateTime)v;
            uint tics = (uint)Math.Min(Math.Round(f.TimeOfDay.TotalMilliseconds * 0.3), 300 * 86400 - 1);
            Byte(8).Int((f.Date - new DateTime(1900, 1, 1)).Days).Raw(BitConverter.GetBytes(tics));
        }
        else if (tipo == typeof(decimal))
        {
            if (nulo) { Byte(0); return; }
            decimal d = (decimal)v;
            var magnitud = new BigInteger(Math.Abs(Math.Round(d * (decimal)Math.Pow(10, escala))));
            byte[] b = new byte[16];
            magnitud.ToByteArray(isUnsigned: true).CopyTo(b, 0);
            Byte(17).Byte((byte)(d < 0 ? 0 : 1)).Raw(b);
        }
        else
        {
            if (nulo) { UShort(0xFFFF); return; }
            byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            UShort(b.Length).Raw(b);
        }
    }
}
