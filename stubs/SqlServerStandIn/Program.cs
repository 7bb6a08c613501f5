// SQL Server stand-in, for the tests and the example: not SQL Server, and not part of the library.
// A small TDS 7.4 server on 127.0.0.1 that speaks enough of the protocol for System.Data.SqlClient
// (login without TLS, SQL batches, sp_executesql RPCs) and runs the SQL on one in-memory SQLite
// database through Microsoft.Data.Sqlite. Usage: SqlServerStandIn PORT [SCHEMA.sql ...]
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

class StandIn
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General, case-insensitive
    static readonly SqliteConnection Db = new SqliteConnection("Data Source=:memory:");
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static void Main(string[] args)
    {
        // The SQLSERVER collation below compares ordinally, ignoring case, unlike SQL Server's
        // Latin1_General collations, which order by linguistic rules, so sort order can differ.
        Db.Open();
        // SQL Server's default collation: case-insensitive, trailing spaces ignored.
        Db.CreateCollation("SQLSERVER", (a, b) => string.Compare(a.TrimEnd(), b.TrimEnd(), StringComparison.OrdinalIgnoreCase));
        foreach (string script in args.Skip(1))
            using (SqliteCommand cmd = new SqliteCommand(Translate(File.ReadAllText(script)), Db))
                cmd.ExecuteNonQuery();
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(stream, out byte type);
                    if (msg == null) return;
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: Login(w); break;
                        case 0x01: Run(w, Encoding.Unicode.GetString(msg, AllHeadersLength(msg), msg.Length - AllHeadersLength(msg)), new Dictionary<string, object>(), false); break;
                        case 0x03: Rpc(w, msg); break;
                        case 0x06: Done(w, 0xFD, 0x20, 0, 0); break; // attention
                        default: return;
                    }
                    Send(stream, reply.ToArray());
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("connection closed: " + ex.Message);
            }
        }
    }

    static byte[] ReadMessage(Stream s, out byte type)
    {
        MemoryStream data = new MemoryStream();
        type = 0;
        while (true)
        {
            byte[] header = new byte[8];
            if (s.ReadAtLeast(header, 8, false) < 8) return null;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            s.ReadExactly(body);
            data.Write(body);
            if ((header[1] & 0x01) != 0) return data.ToArray();
        }
    }

    static void Send(Stream s, byte[] data)
    {
        int offset = 0;
        do
        {
            int n = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + n == data.Length;
            s.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 });
            s.Write(data, offset, n);
            offset += n;
        } while (offset < data.Length);
    }

    static void PreLogin(BinaryWriter w)
    {
        // Options VERSION, ENCRYPTION (not supported, so no TLS), INSTOPT, THREADID, MARS.
        byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            w.Write((byte)i); WriteBE(w, offset); WriteBE(w, values[i].Length);
            offset += values[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] v in values) w.Write(v);
    }

    static void Login(BinaryWriter w)
    {
        // Any login is accepted without reading the name or password, and the database is always
        // reported as master. SQL Server checks the login and switches to the database asked for.
        EnvChange(w, 1, BVarChar("master"), BVarChar("master"));
        EnvChange(w, 7, BVarByte(Collation), new byte[] { 0 });
        EnvChange(w, 4, BVarChar(PacketSize.ToString()), BVarChar(PacketSize.ToString()));
        byte[] name = BVarChar("SQL Server stand-in");
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 0x04 }); // TDS 7.4
        w.Write(name); w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(w, 0xFD, 0, 0, 0);
    }

    static void EnvChange(BinaryWriter w, byte kind, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3); w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(kind); w.Write(newValue); w.Write(oldValue);
    }

    static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    static byte[] BVarByte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
    static void WriteBE(BinaryWriter w, int v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }

    static void Done(BinaryWriter w, byte token, ushort status, ushort curCmd, long count)
    {
        w.Write(token); w.Write(status); w.Write(curCmd); w.Write(count);
    }

    static int AllHeadersLength(byte[] msg) => BitConverter.ToInt32(msg, 0);

    // An RPC: sp_executesql with the statement, the parameter declarations, then the parameters.
    static void Rpc(BinaryWriter w, byte[] msg)
    {
        BinaryReader r = new BinaryReader(new MemoryStream(msg), Encoding.Unicode);
        r.BaseStream.Position = AllHeadersLength(msg);
        ushort nameLength = r.ReadUInt16();
        // The procedure name or id is skipped and every RPC runs as sp_executesql with the first
        // parameter as the statement, whereas SQL Server runs the procedure named.
        if (nameLength == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(nameLength * 2);
        r.ReadUInt16();
        List<(string Name, object Value)> parameters = new List<(string, object)>();
        while (r.BaseStream.Position < msg.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            // The status byte is skipped, so output parameters are never returned, unlike SQL
            // Server.
            r.ReadByte();
            parameters.Add((name, ReadValue(r)));
        }
        Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach ((string name, object value) in parameters.Skip(2)) values[name] = value;
        Run(w, (string)parameters[0].Value, values, true);
    }

    // Reads a TYPE_INFO and the value after it, as the value that SQLite is given.
    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMN
            {
                r.ReadByte();
                byte n = r.ReadByte();
                if (n == 0) return null;
                byte[] b = r.ReadBytes(n);
                if (type == 0x6F)
                    return n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2)).ToString("yyyy-MM-dd HH:mm:ss.fff")
                                  : DateFromTds(BitConverter.ToInt32(b, 0), BitConverter.ToUInt32(b, 4)).ToString("yyyy-MM-dd HH:mm:ss.fff");
                if (type == 0x6D) return n == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                return n switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b, 0), 4 => (long)BitConverter.ToInt32(b, 0), _ => BitConverter.ToInt64(b, 0) };
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                r.ReadByte(); r.ReadByte();
                byte scale = r.ReadByte();
                byte n = r.ReadByte();
                if (n == 0) return null;
                bool positive = r.ReadByte() == 1;
                BigInteger magnitude = new BigInteger(r.ReadBytes(n - 1), isUnsigned: true);
                decimal value = (decimal)magnitude / (decimal)BigInteger.Pow(10, scale);
                return positive ? value : -value;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: // VARCHAR, CHAR, NVARCHAR, NCHAR
            {
                ushort max = r.ReadUInt16();
                r.ReadBytes(5);
                Encoding enc = type >= 0xE7 ? Encoding.Unicode : Encoding.Latin1;
                if (max != 0xFFFF)
                {
                    ushort n = r.ReadUInt16();
                    return n == 0xFFFF ? null : enc.GetString(r.ReadBytes(n));
                }
                ulong total = r.ReadUInt64();
                if (total == ulong.MaxValue) return null;
                MemoryStream plp = new MemoryStream();
                for (uint chunk; (chunk = r.ReadUInt32()) != 0;) plp.Write(r.ReadBytes((int)chunk));
                return enc.GetString(plp.ToArray());
            }
            case 0x23: case 0x63: // TEXT, NTEXT
            {
                r.ReadInt32();
                r.ReadBytes(5);
                int n = r.ReadInt32();
                return n == -1 ? null : (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(r.ReadBytes(n));
            }
            default:
                // Types not listed here, such as uniqueidentifier, varbinary or datetime2, throw,
                // and Serve then closes the connection; SQL Server accepts them.
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    static DateTime DateFromTds(int days, uint ticks) =>
        new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));

    // T-SQL that SQLite lacks: "select top n", IDENTITY(1,1), and the collation of char columns.
    static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*?)\s*;?\s*$", "select $2 limit $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        sql = Regex.Replace(sql, @"\w+(\s*\([\d\s,]*\))?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        if (Regex.IsMatch(sql, @"\bcreate\s+table\b", RegexOptions.IgnoreCase))
            sql = Regex.Replace(sql, @"\b((?:n?var)?n?char\s*\(\s*\d+\s*\)|n?text)(?=\s*(?:,|\)|not\b|null\b))", "$1 COLLATE SQLSERVER", RegexOptions.IgnoreCase);
        return sql;
    }

    // Runs a batch on SQLite and writes its result sets, row counts, or an ERROR token.
    static void Run(BinaryWriter w, string sql, Dictionary<string, object> values, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        // One lock lets only one statement run at a time over all connections, while SQL Server
        // runs sessions side by side.
        lock (Db)
        {
            try
            {
                using SqliteCommand cmd = new SqliteCommand(Translate(sql), Db);
                foreach (string name in Regex.Matches(cmd.CommandText, @"@\w+").Select(m => m.Value).Distinct())
                    if (values.TryGetValue(name, out object value))
                        cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
                using SqliteDataReader reader = cmd.ExecuteReader();
                do
                {
                    if (reader.FieldCount > 0) WriteResult(w, reader, done);
                } while (reader.NextResult());
                Done(w, done, (ushort)(reader.RecordsAffected >= 0 ? 0x10 : 0), 0, Math.Max(reader.RecordsAffected, 0));
            }
            catch (Exception ex)
            {
                byte[] text = Encoding.Unicode.GetBytes(ex.Message);
                byte[] server = BVarChar("standin");
                w.Write((byte)0xAA); w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
                // Every failure is reported as error 50000, state 1, severity 16, with SQLite's
                // message, in place of SQL Server's own error number and text.
                w.Write(50000); w.Write((byte)1); w.Write((byte)16);
                w.Write((ushort)ex.Message.Length); w.Write(text); w.Write(server); w.Write((byte)0); w.Write(1);
                Done(w, done, 0x02, 0, 0);
            }
        }
        if (rpc)
        {
            w.Write((byte)0x79); w.Write(0);
            Done(w, 0xFE, 0, 0, 0);
        }
    }

    // Column types come from the declared types of the columns.
    static void WriteResult(BinaryWriter w, SqliteDataReader reader, byte done)
    {
        List<object[]> rows = new List<object[]>();
        while (reader.Read())
        {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        int count = reader.FieldCount;
        string[] types = new string[count];
        DataTable schema = reader.GetSchemaTable();
        w.Write((byte)0x81); w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            string declared = DeclaredType(schema.Rows[i]["BaseTableName"] as string, schema.Rows[i]["BaseColumnName"] as string);
            if (declared == "")
                declared = rows.Count > 0 && rows[0][i] is double ? "float" : rows.Count > 0 && rows[0][i] is long ? "bigint" : "nvarchar";
            types[i] = declared;
            w.Write(0); w.Write((ushort)0x0009);
            switch (Kind(declared))
            {
                // Smallint and tinyint columns go out as 4-byte INTN, so SqlClient reads them as
                // int, whereas SQL Server sends them as 2 and 1 bytes.
                case 'i': w.Write((byte)0x26); w.Write((byte)(declared.StartsWith("bigint") ? 8 : 4)); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
                // Every column whose type contains "date" goes out as an 8-byte DATETIME in
                // 1/300-second steps, whatever the declared type.
                case 'd': w.Write((byte)0x6F); w.Write((byte)8); break;
                // Decimals always go out with precision 28 rather than the declared precision,
                // which SQL Server would send.
                case 'm': w.Write((byte)0x6A); w.Write((byte)13); w.Write((byte)28); w.Write((byte)Scale(declared)); break;
                // Every other column, char and varchar included, goes out as nvarchar(4000),
                // whereas SQL Server sends the declared type and length.
                default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
            }
            w.Write(BVarChar(reader.GetName(i)));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < count; i++) WriteValue(w, types[i], row[i]);
        }
        Done(w, done, 0x11, 0xC1, rows.Count);
    }

    // The column's type as the CREATE TABLE declared it, with its width: "char(10)", "decimal(18,2)".
    static string DeclaredType(string table, string column)
    {
        if (string.IsNullOrEmpty(table)) return "";
        using SqliteCommand cmd = new SqliteCommand("select type from pragma_table_info(@t) where name = @c collate nocase", Db);
        cmd.Parameters.AddWithValue("@t", table);
        cmd.Parameters.AddWithValue("@c", column);
        return (Convert.ToString(cmd.ExecuteScalar()) ?? "").ToLowerInvariant();
    }

    static char Kind(string declared) =>
        declared.StartsWith("bit") ? 'b' :
        Regex.IsMatch(declared, @"^(int|integer|bigint|smallint|tinyint)\b") ? 'i' :
        Regex.IsMatch(declared, @"^(float|real|double)\b") ? 'f' :
        declared.Contains("date") ? 'd' :
        Regex.IsMatch(declared, @"^(decimal|numeric|money)\b") ? 'm' : 's';

    static int Scale(string declared)
    {
        Match m = Regex.Match(declared, @",\s*(\d+)");
        return m.Success ? int.Parse(m.Groups[1].Value) : declared.StartsWith("money") ? 4 : 0;
    }

    static void WriteValue(BinaryWriter w, string declared, object value)
    {
        char kind = Kind(declared);
        if (value is DBNull)
        {
            if (kind == 's') w.Write((ushort)0xFFFF); else w.Write((byte)0);
            return;
        }
        switch (kind)
        {
            case 'i':
                if (declared.StartsWith("bigint")) { w.Write((byte)8); w.Write(Convert.ToInt64(value, Inv)); }
                else { w.Write((byte)4); w.Write(Convert.ToInt32(value, Inv)); }
                break;
            case 'b':
                w.Write((byte)1);
                w.Write((byte)(value is string flag && !long.TryParse(flag, out _) ? (bool.Parse(flag) ? 1 : 0) : (Convert.ToInt64(value, Inv) != 0 ? 1 : 0)));
                break;
            case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(value, Inv)); break;
            case 'd':
            {
                DateTime t = value is string text ? DateTime.Parse(text, Inv) : Convert.ToDateTime(value, Inv);
                w.Write((byte)8);
                w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            }
            case 'm':
            {
                int scale = Scale(declared);
                decimal d = Math.Round(Convert.ToDecimal(value, Inv), scale);
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, scale)));
                w.Write((byte)13); w.Write((byte)(d < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]);
                break;
            }
            default:
            {
                string s = Convert.ToString(value, Inv);
                Match width = Regex.Match(declared, @"^n?char\s*\(\s*(\d+)");
                if (width.Success) s = s.PadRight(int.Parse(width.Groups[1].Value));
                byte[] b = Encoding.Unicode.GetBytes(s);
                w.Write((ushort)b.Length); w.Write(b);
                break;
            }
        }
    }
}
