// Stand-in for Microsoft SQL Server, which no registry serves. A TDS listener on this machine that
// hands each client's SQL on to a local PostgreSQL database, one PostgreSQL connection per client
// connection, so that Mono's own System.Data.SqlClient talks to it unchanged. It does only what
// PeldeTix and Lorsaza need: PRELOGIN (no encryption), LOGIN7 (user, password and database go on
// to PostgreSQL), SQL batches, RPC for sp_executesql and for named stored procedures (PostgreSQL
// functions, whose OUT parameters come back as output parameters), transactions, and PostgreSQL's
// errors as SQL Server errors. The T-SQL is handed on as it is, but for [bracketed names];
// PostgreSQL folds unquoted names to lower case itself, and reads dates month first (DateStyle).
// Usage: SqlServer [--port 14330] [--pg-host localhost] [--pg-port 5432]
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        int port = 14330, pgPort = 5432;
        string pgHost = "localhost";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
            else if (args[i] == "--pg-host") pgHost = args[i + 1];
            else if (args[i] == "--pg-port") pgPort = int.Parse(args[i + 1]);
        }
        // Listens on loopback only, on port 14330 unless --port says otherwise, where SQL Server
        // listens on 1433 by default.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on port {port}, PostgreSQL at {pgHost}:{pgPort}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, pgHost, pgPort).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>A column or parameter's TDS type: the type byte and its length, precision and scale.</summary>
sealed class Col
{
    public byte Type;
    public int MaxLen, Scale;
    public string Name;

    bool UShortLen => Type is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD;

    /// <summary>The type a PostgreSQL result column is sent as.</summary>
    public static Col For(Type t, string name)
    {
        // Result columns go out as just five types, with all else as nvarchar(max) text. A decimal
        // column is sent as an 8-byte float, where SQL Server would send a decimal, so the client
        // receives a double.
        var c = new Col { Name = name, Type = 0x26 };
        if (t == typeof(int)) c.MaxLen = 4;
        else if (t == typeof(short)) c.MaxLen = 2;
        else if (t == typeof(long)) c.MaxLen = 8;
        else if (t == typeof(bool)) { c.Type = 0x68; c.MaxLen = 1; }
        else if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) { c.Type = 0x6D; c.MaxLen = 8; }
        else if (t == typeof(DateTime)) { c.Type = 0x6F; c.MaxLen = 8; }
        else { c.Type = 0xE7; c.MaxLen = 0xFFFF; }
        return c;
    }

    public void WriteTypeInfo(TdsWriter w)
    {
        w.Byte(Type);
        if (Type is 0xE7 or 0xEF) { w.UShort(MaxLen); w.Bytes(Session.Collation); }
        else if (Type is 0x26 or 0x68 or 0x6D or 0x6F) w.Byte(MaxLen);
        else throw new NotSupportedException($"TDS type 0x{Type:X2} is not sent back");
    }

    public void WriteValue(TdsWriter w, object v)
    {
        bool plp = Type is 0xE7 or 0xEF && MaxLen == 0xFFFF;
        if (v == null || v is DBNull)
        {
            if (plp) w.Long(-1);
            else if (UShortLen) w.UShort(0xFFFF);
            else w.Byte(0);
            return;
        }
        switch (Type)
        {
            case 0x26:
                w.Byte(MaxLen);
                w.Bytes(BitConverter.GetBytes(Convert.ToInt64(v)).AsSpan(0, MaxLen).ToArray());
                break;
            case 0x68:
                w.Byte(1);
                w.Byte(Convert.ToBoolean(v) ? 1 : 0);
                break;
            case 0x6D:
                w.Byte(MaxLen);
                w.Bytes(MaxLen == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
                break;
            case 0x6F:
                DateTime d = Convert.ToDateTime(v);
                w.Byte(8);
                w.Int((d.Date - new DateTime(1900, 1, 1)).Days);
                w.Int((int)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0));
                break;
            default:
                byte[] s = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                if (!plp) { w.UShort(s.Length); w.Bytes(s); break; }
                w.Long(s.Length);
                if (s.Length > 0) { w.Int(s.Length); w.Bytes(s); }
                w.Int(0);
                break;
        }
    }

    public static Col ReadTypeInfo(TdsReader r)
    {
        var c = new Col { Type = r.Byte() };
        switch (c.Type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                c.MaxLen = r.Byte(); break;
            case 0x6A: case 0x6C:
                c.MaxLen = r.Byte(); r.Byte(); c.Scale = r.Byte(); break;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                c.MaxLen = r.UShort(); r.Bytes(5); break;
            case 0xA5: case 0xAD:
                c.MaxLen = r.UShort(); break;
            default:
                throw new NotSupportedException($"TDS type 0x{c.Type:X2} is not handled");
        }
        return c;
    }

    public object ReadValue(TdsReader r)
    {
        byte[] b;
        if (UShortLen && MaxLen == 0xFFFF)
        {
            if (r.Long() == -1) return null;
            var ms = new MemoryStream();
            for (int n = r.Int(); n != 0; n = r.Int()) ms.Write(r.Bytes(n));
            b = ms.ToArray();
        }
        else
        {
            int len = UShortLen ? r.UShort() : r.Byte();
            if (UShortLen ? len == 0xFFFF : len == 0) return null;
            b = r.Bytes(len);
        }
        switch (Type)
        {
            case 0x26:
                return b.Length switch { 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case 0x68: return b[0] != 0;
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: return (b.Length == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
            case 0x6F:
                if (b.Length == 4)
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 100000.0 / 3));
            case 0x6A: case 0x6C:
                int Part(int at) => b.Length > at + 3 ? BitConverter.ToInt32(b, at) : 0;
                return new decimal(Part(1), Part(5), Part(9), b[0] == 0, (byte)Scale);
            case 0x24: return new Guid(b);
            case 0xE7: case 0xEF: return Encoding.Unicode.GetString(b);
            case 0xA7: case 0xAF: return Encoding.Latin1.GetString(b);
            default: return b;
        }
    }
}

sealed class Param
{
    public string Name;
    public bool Output;
    public Col Col;
    public object Value;
}

sealed class TdsReader(byte[] data, int pos)
{
    public int Pos = pos;
    public bool More => Pos < data.Length && data[Pos] != 0x80 && data[Pos] != 0xFF;
    public byte Byte() => data[Pos++];
    public byte[] Bytes(int n) { var b = data.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public int UShort() => BitConverter.ToUInt16(Bytes(2));
    public int Int() => BitConverter.ToInt32(Bytes(4));
    public long Long() => BitConverter.ToInt64(Bytes(8));
    public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
}

sealed class TdsWriter
{
    readonly MemoryStream ms = new();
    public long Length => ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Truncate(long length) => ms.SetLength(length);
    public void Byte(int b) => ms.WriteByte((byte)b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void Long(long v) => Bytes(BitConverter.GetBytes(v));
    public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public static byte[] BVar(string s) { var w = new TdsWriter(); w.BVarChar(s); return w.ToArray(); }
    public static byte[] BVarBytes(byte[] b) => [(byte)b.Length, .. b];

    public void EnvChange(int type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3);
        UShort(1 + newValue.Length + oldValue.Length);
        Byte(type);
        Bytes(newValue);
        Bytes(oldValue);
    }

    public void Done(int token, int status, long count)
    {
        Byte(token);
        UShort(status);
        UShort(0);
        Long(count);
    }

    public void Error(int number, int severity, string message)
    {
        var body = new TdsWriter();
        body.Int(number);
        body.Byte(1);
        body.Byte(severity);
        body.UsVarChar(message);
        body.BVarChar("SqlServerStandIn");
        body.BVarChar("");
        body.Int(1);
        Byte(0xAA);
        UShort((int)body.Length);
        Bytes(body.ToArray());
    }
}

sealed class Session(TcpClient client, string pgHost, int pgPort)
{
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly byte[] TranDescriptor = [8, 1, 0, 0, 0, 0, 0, 0, 0];
    const int Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const int More = 0x01, Error = 0x02, Count = 0x10;

    readonly NetworkStream net = client.GetStream();
    NpgsqlConnection pg;
    int packetSize = 4096;

    public void Run()
    {
        try
        {
            for (var (type, msg) = Read(); msg != null; (type, msg) = Read())
            {
                var w = new TdsWriter();
                bool ok = true;
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: ok = Login(msg, w); break;
                    case 0x01: Batch(msg, w); break;
                    case 0x03: Rpc(msg, w); break;
                    case 0x0E: Transaction(msg, w); break;
                    // An attention gets a DONE with the attention flag, but nothing is cancelled.
                    // The session serves one request at a time, so the request before it has
                    // already run to its end.
                    case 0x06: w.Done(Done, 0x20, 0); break;
                    default: throw new InvalidDataException($"TDS message type {type} is not handled");
                }
                Send(w.ToArray());
                if (!ok) break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("client dropped: " + e.Message);
        }
        finally
        {
            pg?.Dispose();
            client.Dispose();
        }
    }

    (int, byte[]) Read()
    {
        var msg = new MemoryStream();
        var header = new byte[8];
        int type;
        do
        {
            if (!ReadFully(header)) return (0, null);
            type = header[0];
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(body)) return (0, null);
            msg.Write(body);
        } while ((header[1] & 1) == 0);
        return (type, msg.ToArray());
    }

    bool ReadFully(byte[] b)
    {
        for (int n = 0, got; n < b.Length; n += got)
            if ((got = net.Read(b, n, b.Length - n)) == 0) return false;
        return true;
    }

    void Send(byte[] data)
    {
        int id = 1, at = 0;
        do
        {
            int n = Math.Min(packetSize - 8, data.Length - at);
            bool last = at + n == data.Length;
            net.Write([0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0]);
            net.Write(data, at, n);
            at += n;
        } while (at < data.Length);
    }

    static void PreLogin(TdsWriter w)
    {
        // Options: version, encryption (2 = not supported), instance, thread id, MARS (off).
        w.Bytes([0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
                 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0]);
    }

    bool Login(byte[] m, TdsWriter w)
    {
        string Text(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        int requested = BitConverter.ToInt32(m, 8);
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        string user = Text(40), database = Text(68);
        var pwd = new byte[BitConverter.ToUInt16(m, 46) * 2];
        for (int i = 0; i < pwd.Length; i++)
        {
            int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
            pwd[i] = (byte)((b << 4 | b >> 4) & 0xFF);
        }
        // An empty database name falls back to the user name, where SQL Server would use the
        // login's default database.
        var csb = new NpgsqlConnectionStringBuilder
        {
            Host = pgHost, Port = pgPort, Username = user, Password = Encoding.Unicode.GetString(pwd),
            Database = database.Length > 0 ? database : user, Pooling = false, Options = "-c DateStyle=ISO,MDY",
        };
        try
        {
            pg = new NpgsqlConnection(csb.ConnectionString);
            pg.Open();
        }
        catch (Exception e) when (e is NpgsqlException or ArgumentException)
        {
            w.Error(18456, 14, $"Login failed for user '{user}'. {e.Message}");
            w.Done(Done, Error, 0);
            return false;
        }
        w.EnvChange(1, TdsWriter.BVar(csb.Database), TdsWriter.BVar("master"));
        w.EnvChange(7, TdsWriter.BVarBytes(Collation), [0]);
        w.EnvChange(4, TdsWriter.BVar(packetSize.ToString()), TdsWriter.BVar("4096"));
        const string prog = "Microsoft SQL Server";
        w.Byte(0xAD);
        w.UShort(1 + 4 + 1 + prog.Length * 2 + 4);
        w.Byte(1);
        w.Bytes([0x74, 0, 0, 4]);
        w.BVarChar(prog);
        w.Bytes([15, 0, 0, 0]);
        w.Done(Done, 0, 0);
        return true;
    }

    /// <summary>Runs what a request asks; a failure becomes an error token and a DONE that says so.</summary>
    static void Guarded(TdsWriter w, int doneToken, Action run)
    {
        long mark = w.Length;
        try
        {
            run();
        }
        catch (Exception e) when (e is not IOException)
        {
            w.Truncate(mark);
            // Each failure becomes error 50000, state 1, severity 16 with PostgreSQL's message
            // text, where SQL Server gives each error its own number and severity.
            w.Error(50000, 16, e is PostgresException pe ? pe.MessageText : e.Message);
            w.Done(doneToken, Error, 0);
        }
    }

    void Batch(byte[] m, TdsWriter w)
    {
        int skip = BitConverter.ToInt32(m, 0);
        string sql = Encoding.Unicode.GetString(m, skip, m.Length - skip);
        Guarded(w, Done, () =>
        {
            long n = Results(new NpgsqlCommand(Translate(sql), pg), w, Done);
            w.Done(Done, n >= 0 ? Count : 0, Math.Max(n, 0));
        });
    }

    /// <summary>Sends the command's result sets; returns the rows it changed, or -1.</summary>
    static long Results(NpgsqlCommand cmd, TdsWriter w, int doneToken)
    {
        using (cmd)
        using (var r = cmd.ExecuteReader())
        {
            do
            {
                if (r.FieldCount == 0) continue;
                var cols = Enumerable.Range(0, r.FieldCount).Select(i => Col.For(r.GetFieldType(i), r.GetName(i))).ToArray();
                w.Byte(0x81);
                w.UShort(cols.Length);
                foreach (var c in cols)
                {
                    w.Int(0);
                    w.UShort(0x0001); // nullable
                    c.WriteTypeInfo(w);
                    w.BVarChar(c.Name);
                }
                long rows = 0;
                for (; r.Read(); rows++)
                {
                    w.Byte(0xD1);
                    for (int i = 0; i < cols.Length; i++) cols[i].WriteValue(w, r.GetValue(i));
                }
                w.Done(doneToken, More | Count, rows);
            } while (r.NextResult());
            return r.RecordsAffected;
        }
    }

    void Rpc(byte[] m, TdsWriter w)
    {
        var r = new TdsReader(m, BitConverter.ToInt32(m, 0));
        Guarded(w, DoneProc, () =>
        {
            int nameLen = r.UShort();
            string proc = nameLen != 0xFFFF ? r.Unicode(nameLen)
                : r.UShort() == 10 ? "sp_executesql" : throw new NotSupportedException("only sp_executesql is served by id");
            r.UShort();
            var ps = new List<Param>();
            while (r.More)
            {
                var p = new Param { Name = r.Unicode(r.Byte()), Output = (r.Byte() & 1) != 0, Col = Col.ReadTypeInfo(r) };
                p.Value = p.Col.ReadValue(r);
                ps.Add(p);
            }
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var cmd = new NpgsqlCommand(Translate((string)ps[0].Value), pg);
                // The first two parameters, the statement and its declarations, are not passed on.
                // PostgreSQL types come from the values, and the statement's output parameters are
                // never returned.
                foreach (var p in ps.Skip(2)) cmd.Parameters.Add(new NpgsqlParameter(p.Name.TrimStart('@'), p.Value ?? DBNull.Value));
                long n = Results(cmd, w, DoneInProc);
                w.Done(DoneInProc, n >= 0 ? More | Count : More, Math.Max(n, 0));
                ReturnStatus(w);
            }
            else
                Procedure(proc, ps, w);
            w.Done(DoneProc, 0, 0);
        });
    }

    /// <summary>A named procedure is a PostgreSQL function: inputs go by name, OUT columns come back.</summary>
    void Procedure(string proc, List<Param> ps, TdsWriter w)
    {
        string name = Translate(proc);
        // Any schema or database prefix is dropped, and inputs go by lower-cased name, so the
        // PostgreSQL function needs parameters of those names.
        name = name.Substring(name.LastIndexOf('.') + 1);
        var inputs = ps.Where(p => !p.Output).ToList();
        string args = string.Join(", ", inputs.Select((p, i) => $"\"{p.Name.TrimStart('@').ToLowerInvariant()}\" => @p{i}"));
        using var cmd = new NpgsqlCommand($"select * from {name}({args})", pg);
        for (int i = 0; i < inputs.Count; i++) cmd.Parameters.Add(new NpgsqlParameter("p" + i, inputs[i].Value ?? DBNull.Value));
        using var r = cmd.ExecuteReader();
        bool row = r.Read();
        ReturnStatus(w);
        for (int i = 0; i < ps.Count; i++)
        {
            if (!ps[i].Output) continue;
            object v = DBNull.Value;
            // An output parameter takes the first-row column of the same name, ignoring case. With
            // no row or no such column it comes back NULL.
            for (int c = 0; row && c < r.FieldCount; c++)
                if (r.GetName(c).Equals(ps[i].Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)) v = r.GetValue(c);
            w.Byte(0xAC);
            w.UShort(i);
            w.BVarChar(ps[i].Name);
            w.Byte(1);
            w.Int(0);
            w.UShort(0x0001);
            ps[i].Col.WriteTypeInfo(w);
            ps[i].Col.WriteValue(w, v);
        }
    }

    /// <summary>
    /// The return status is always 0, where SQL Server reports the procedure's RETURN value.
    /// </summary>
    static void ReturnStatus(TdsWriter w)
    {
        w.Byte(0x79);
        w.Int(0);
    }

    void Transaction(byte[] m, TdsWriter w)
    {
        int request = BitConverter.ToUInt16(m, BitConverter.ToInt32(m, 0));
        Guarded(w, Done, () =>
        {
            // Only begin, commit and rollback are served; the isolation level in a begin request
            // is ignored. Every transaction gets the same descriptor.
            string sql = request switch { 5 => "BEGIN", 7 => "COMMIT", 8 => "ROLLBACK", _ => throw new NotSupportedException($"transaction request {request}") };
            using (var cmd = new NpgsqlCommand(sql, pg)) cmd.ExecuteNonQuery();
            if (request == 5) w.EnvChange(8, TranDescriptor, [0]);
            else w.EnvChange(request == 7 ? 9 : 10, [0], TranDescriptor);
            w.Done(Done, 0, 0);
        });
    }

    /// <summary>T-SQL's [bracketed names] become PostgreSQL's quoted lower-case names; literals stay.</summary>
    public static string Translate(string sql)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            int j = i + 1;
            if (c == '\'' || c == '"')
            {
                while (j < sql.Length && !(sql[j] == c && (j + 1 == sql.Length || sql[j + 1] != c))) j += sql[j] == c ? 2 : 1;
                j = Math.Min(j, sql.Length - 1);
                sb.Append(sql, i, j - i + 1);
                i = j;
            }
            else if (c == '[' && (j = sql.IndexOf(']', i)) > 0)
            {
                sb.Append('"').Append(sql.Substring(i + 1, j - i - 1).ToLowerInvariant()).Append('"');
                i = j;
            }
            else
                sb.Append(c);
        }
        return sb.ToString();
    }
}
