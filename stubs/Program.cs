// A stand-in for SQL Server, for this machine only: it speaks as much of the TDS protocol as
// System.Data.SqlClient needs to call stored procedures, and runs each procedure call as the
// PostgreSQL function of the same name. Settings: STANDIN_PORT (1433) and STANDIN_POSTGRES
// (the Npgsql connection string).
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

var port = int.Parse(Environment.GetEnvironmentVariable("STANDIN_PORT") ?? "1433");
var postgres = NpgsqlDataSource.Create(Environment.GetEnvironmentVariable("STANDIN_POSTGRES")
    ?? "Host=/var/run/postgresql;Database=zalrazo;Username=root");
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Tds.Serve(client, postgres)).Start();
}

class Tds
{
    readonly MemoryStream body = new();
    readonly BinaryWriter w;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    Tds() { w = new BinaryWriter(body, Encoding.Unicode); }

    public static void Serve(TcpClient client, NpgsqlDataSource postgres)
    {
        using var stream = client.GetStream();
        try
        {
            while (ReadMessage(stream) is (byte type, byte[] msg))
            {
                var t = new Tds();
                // An SQL batch (type 0x01) gets an error in this stub, where SQL Server would run
                // it, so only calls that SqlClient sends as RPC messages are served.
                if (type == 0x12) t.PreLogin();
                else if (type == 0x10) t.LoginAck();
                else if (type == 0x03) t.Rpc(msg, postgres);
                else t.Error($"TDS packet type 0x{type:X2} is not served", "");
                t.Send(stream);
            }
        }
        catch (IOException) { }
        client.Close();
    }

    // A message is one or more packets, the last with the end-of-message bit; the reset bit
    // that pooled connections set is ignored, since a connection holds no state here.
    static (byte, byte[])? ReadMessage(Stream s)
    {
        var msg = new MemoryStream();
        var head = new byte[8];
        while (true)
        {
            if (s.ReadAtLeast(head, 8, false) < 8) return null;
            var part = new byte[(head[2] << 8 | head[3]) - 8];
            s.ReadExactly(part);
            msg.Write(part);
            if ((head[1] & 1) != 0) return (head[0], msg.ToArray());
        }
    }

    void Send(Stream s)
    {
        var data = body.ToArray();
        byte id = 1;
        for (int at = 0; at == 0 || at < data.Length; at += 4088)
        {
            int n = Math.Min(4088, data.Length - at);
            bool last = at + n == data.Length;
            s.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
            s.Write(data, at, n);
        }
    }

    void PreLogin()
    {
        // VERSION (6 bytes at 11) and ENCRYPTION (1 byte at 17): 0x02, not supported.
        w.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 });
    }

    void LoginAck()
    {
        // Any login is answered with this acknowledgement without checking the name or password,
        // unlike SQL Server, which rejects a login it cannot authenticate.
        EnvChange(7, w => { w.Write((byte)5); w.Write(Collation); w.Write((byte)0); });
        EnvChange(1, w => { BVarChar(w, "zalrazo"); BVarChar(w, "master"); });
        Token(0xAD, w =>
        {
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0, 0, 0x04 });
            BVarChar(w, "SQL Server stand-in");
            w.Write(new byte[] { 15, 0, 0, 0 });
        });
        EnvChange(4, w => { BVarChar(w, "4096"); BVarChar(w, "4096"); });
        Done(0xFD, 0, 0);
    }

    void Rpc(byte[] msg, NpgsqlDataSource postgres)
    {
        var r = new BinaryReader(new MemoryStream(msg), Encoding.Unicode);
        r.BaseStream.Position = r.ReadInt32();
        var name = new string(r.ReadChars(r.ReadUInt16()));
        r.ReadUInt16();
        try
        {
            using var pg = postgres.OpenConnection();
            using var cmd = new NpgsqlCommand("", pg);
            var args = new List<string>();
            while (r.BaseStream.Position < msg.Length)
            {
                var param = new string(r.ReadChars(r.ReadByte())).TrimStart('@');
                bool byDefault = (r.ReadByte() & 0x02) != 0;
                var value = ReadValue(r);
                if (byDefault) continue;
                cmd.Parameters.Add(new NpgsqlParameter { Value = (object)value ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown });
                args.Add($"{Quote(param)} => ${args.Count + 1}");
            }
            var call = $"{Quote(name)}({string.Join(", ", args)})";
            using var kind = new NpgsqlCommand("SELECT proretset FROM pg_proc WHERE proname = lower($1)", pg);
            kind.Parameters.AddWithValue(name);
            int status = 0;
            if (kind.ExecuteScalar() is true)
            {
                cmd.CommandText = "SELECT * FROM " + call;
                using var reader = cmd.ExecuteReader();
                Rows(reader);
            }
            else
            {
                cmd.CommandText = "SELECT " + call;
                // The return status is the function's result when that is an int, and 0 otherwise,
                // while SQL Server gives the value of the procedure's RETURN statement.
                if (cmd.ExecuteScalar() is int returned) status = returned;
            }
            w.Write((byte)0x79);
            w.Write(status);
            Done(0xFE, 0, 0);
        }
        catch (Exception e) when (e is NpgsqlException or InvalidDataException)
        {
            body.SetLength(0);
            Error(e.Message, name);
        }
    }

    static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

    // A parameter's TYPE_INFO and value, as the text that PostgreSQL converts to the function's type.
    static string ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6F:
                r.ReadByte();
                var len = r.ReadByte();
                if (len == 0) return null;
                if (type == 0x68) return r.ReadByte() != 0 ? "true" : "false";
                if (type == 0x6F)
                {
                    var date = new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                    return date.ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
                return (len switch { 1 => r.ReadByte(), 2 => r.ReadInt16(), 4 => r.ReadInt32(), _ => r.ReadInt64() }).ToString();
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                var max = r.ReadUInt16();
                r.ReadBytes(5);
                var enc = type >= 0xE7 ? Encoding.Unicode : Encoding.Latin1;
                if (max == 0xFFFF) return ReadPlp(r, enc);
                var n = r.ReadUInt16();
                return n == 0xFFFF ? null : enc.GetString(r.ReadBytes(n));
            case 0x6A: case 0x6C:
                r.ReadBytes(2);
                var scale = r.ReadByte();
                var bytes = new byte[17];
                var count = r.ReadByte();
                if (count == 0) return null;
                r.Read(bytes, 0, count);
                var value = new decimal(BitConverter.ToInt32(bytes, 1), BitConverter.ToInt32(bytes, 5), BitConverter.ToInt32(bytes, 9), bytes[0] == 0, scale);
                return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            case 0x63: case 0x23:
                r.ReadInt32();
                r.ReadBytes(5);
                var size = r.ReadInt32();
                return size < 0 ? null : (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(r.ReadBytes(size));
        }
        throw new InvalidDataException($"TDS type 0x{type:X2} is not served");
    }

    static string ReadPlp(BinaryReader r, Encoding enc)
    {
        if (r.ReadUInt64() == ulong.MaxValue) return null;
        var bytes = new MemoryStream();
        for (int n; (n = r.ReadInt32()) > 0;) bytes.Write(r.ReadBytes(n));
        return enc.GetString(bytes.ToArray());
    }

    // COLMETADATA, a ROW a row, and DONEINPROC with the count.
    void Rows(NpgsqlDataReader reader)
    {
        var schema = reader.GetColumnSchema();
        w.Write((byte)0x81);
        w.Write((ushort)reader.FieldCount);
        foreach (var col in schema)
        {
            w.Write(0);
            w.Write((ushort)0x09);
            var t = col.DataType;
            if (!Fixed.Contains(t)) { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
            else if (t == typeof(int) || t == typeof(long) || t == typeof(short)) w.Write(new byte[] { 0x26, (byte)Size(t) });
            else if (t == typeof(bool)) w.Write(new byte[] { 0x68, 1 });
            else if (t == typeof(DateTime)) w.Write(new byte[] { 0x6F, 8 });
            else w.Write(new byte[] { 0x6A, 17, 38, (byte)(col.NumericScale ?? 4) });
            BVarChar(w, col.ColumnName);
        }
        long count = 0;
        for (; reader.Read(); count++)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < reader.FieldCount; i++) WriteValue(reader.IsDBNull(i) ? null : reader.GetValue(i), schema[i]);
        }
        Done(0xFF, 0x11, count);
    }

    // Column types sent as such; any other is sent as nvarchar(max), as text.
    static readonly HashSet<Type> Fixed = new() { typeof(int), typeof(long), typeof(short), typeof(bool), typeof(DateTime), typeof(decimal) };

    static int Size(Type t) => t == typeof(long) ? 8 : t == typeof(short) ? 2 : 4;

    void WriteValue(object v, System.Data.Common.DbColumn col)
    {
        var t = col.DataType;
        if (v == null) { if (Fixed.Contains(t)) w.Write((byte)0); else w.Write(ulong.MaxValue); return; }
        switch (v)
        {
            case int or long or short: w.Write((byte)Size(t)); if (v is long l) w.Write(l); else if (v is short s) w.Write(s); else w.Write((int)v); break;
            case bool b: w.Write((byte)1); w.Write(b); break;
            case DateTime d:
                w.Write((byte)8);
                w.Write((d - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case decimal m:
                var scaled = decimal.Truncate(Math.Abs(Math.Round(m, col.NumericScale ?? 4)) * (decimal)Math.Pow(10, col.NumericScale ?? 4));
                var bits = decimal.GetBits(scaled);
                w.Write((byte)17); w.Write((byte)(m < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            default:
                var bytes = Encoding.Unicode.GetBytes(v.ToString());
                w.Write((ulong)bytes.Length);
                if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
                w.Write(0);
                break;
        }
    }

    void Error(string message, string proc)
    {
        Token(0xAA, w =>
        {
            // Every failure goes out as error number 50000, state 1, class 16, whatever PostgreSQL
            // reported, where SQL Server sends the number of the actual error; only the message
            // text carries the cause.
            w.Write(50000); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)message.Length); w.Write(message.ToCharArray());
            BVarChar(w, "stand-in"); BVarChar(w, proc); w.Write(1);
        });
        Done(0xFE, 0x02, 0);
    }

    void Done(byte token, ushort status, long count)
    {
        w.Write(token); w.Write(status); w.Write((ushort)0); w.Write(count);
    }

    void EnvChange(byte type, Action<BinaryWriter> values) => Token(0xE3, w => { w.Write(type); values(w); });

    // A token with a 2-byte length before its data.
    void Token(byte token, Action<BinaryWriter> data)
    {
        w.Write(token);
        var part = new MemoryStream();
        data(new BinaryWriter(part, Encoding.Unicode));
        w.Write((ushort)part.Length);
        w.Write(part.ToArray());
    }

    static void BVarChar(BinaryWriter w, string s) { w.Write((byte)s.Length); w.Write(s.ToCharArray()); }
}
