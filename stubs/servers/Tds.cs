// Stand-in for SQL Server: a plain TDS 7.4 server on 127.0.0.1:1433 for the site's
// System.Data.SqlClient (PRELOGIN without encryption, LOGIN7 with any SQL login, RPC
// sp_executesql and SQL batches), running the statements on an in-memory SQLite database that
// holds the schema of src/App_Data/schema.sql under the name dbo. It answers the SQL Browser's
// instance query on UDP 1434 with that port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

/// <summary>
/// GETDATE gives SQLite the local time as text, where SQL Server gives a datetime value, so
/// comparisons and arithmetic on it follow SQLite's rules for text.
/// </summary>
[SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
public class GetDate : SqliteFunction
{
    public override object Invoke(object[] args)
    {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
    }
}

public class Tds
{
    const int PacketSize = 4096;
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Encoding Ucs2 = Encoding.Unicode;

    readonly SqliteConnection db;

    public Tds(params string[] sqlFiles)
    {
        SqliteFunction.RegisterFunction(typeof(GetDate));
        db = new SqliteConnection("Data Source=:memory:");
        db.Open();
        Execute("ATTACH DATABASE ':memory:' AS dbo");
        foreach (string file in sqlFiles)
            Execute(File.ReadAllText(file));
    }

    void Execute(string sql)
    {
        using (SqliteCommand cmd = new SqliteCommand(sql, db))
            cmd.ExecuteNonQuery();
    }

    // SQL Browser: any instance query is answered with this server's TCP port.
    public static void ListenBrowser(int udpPort, int tcpPort)
    {
        UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
        new Thread(() =>
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = udp.Receive(ref from);
                string instance = request.Length > 1 ? Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0') : "MSSQLSERVER";
                byte[] text = Encoding.ASCII.GetBytes("ServerName;localhost;InstanceName;" + instance + ";IsClustered;No;Version;15.0.2000.5;tcp;" + tcpPort + ";;");
                byte[] answer = new byte[3 + text.Length];
                answer[0] = 0x05;
                answer[1] = (byte)text.Length;
                answer[2] = (byte)(text.Length >> 8);
                text.CopyTo(answer, 3);
                udp.Send(answer, answer.Length, from);
            }
        }) { IsBackground = true }.Start();
    }

    public void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(stream, out type)) != null)
                {
                    switch (type)
                    {
                        case 0x12: // PRELOGIN
                            Send(stream, 0x04, PreLogin());
                            break;
                        case 0x10: // LOGIN7
                            Send(stream, 0x04, Login());
                            break;
                        case 0x01: // SQL batch
                            Send(stream, 0x04, Run(Ucs2.GetString(message, AllHeadersLength(message), message.Length - AllHeadersLength(message)), new Dictionary<string, object>(), false));
                            break;
                        case 0x03: // RPC
                            Send(stream, 0x04, Rpc(message));
                            break;
                        case 0x06: // attention
                            Send(stream, 0x04, Done(0xFD, 0x20, 0));
                            break;
                        default:
                            Send(stream, 0x04, Error("TDS packet type " + type + " is not supported", 0xFD));
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static byte[] ReadMessage(Stream stream, out byte type)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(stream, header))
                return null;
            type = header[0];
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExactly(stream, body))
                return null;
            message.Write(body, 0, body.Length);
            if ((header[1] & 0x01) != 0)
                return message.ToArray();
        }
    }

    static bool ReadExactly(Stream stream, byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                return false;
        return true;
    }

    static void Send(Stream stream, byte type, byte[] payload)
    {
        int offset = 0;
        byte packetId = 1;
        do
        {
            int size = Math.Min(PacketSize - 8, payload.Length - offset);
            bool last = offset + size == payload.Length;
            byte[] packet = new byte[size + 8];
            packet[0] = type;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, size);
            stream.Write(packet, 0, packet.Length);
            offset += size;
        } while (offset < payload.Length);
    }

    static int AllHeadersLength(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    // Options VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off).
    static byte[] PreLogin()
    {
        return new byte[] {
            0x00, 0x00, 0x15, 0x00, 0x06,
            0x01, 0x00, 0x1B, 0x00, 0x01,
            0x02, 0x00, 0x1C, 0x00, 0x01,
            0x04, 0x00, 0x1D, 0x00, 0x01,
            0xFF,
            15, 0, 0x07, 0xD0, 0, 0,
            0x02,
            0x00,
            0x00 };
    }

    static byte[] Login()
    {
        MemoryStream s = new MemoryStream();
        BinaryWriter w = new BinaryWriter(s);
        byte[] name = Ucs2.GetBytes("Microsoft SQL Server");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write((byte)(name.Length / 2));
        w.Write(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        // Whatever database and packet size the LOGIN7 asks for, the reply names velnetra as the
        // database and 4096 as the size.
        EnvChange(w, 1, BVarChar("velnetra"), BVarChar("master"));
        EnvChange(w, 7, new[] { (byte)Collation.Length }.Concat(Collation).ToArray(), new byte[] { 0 });
        EnvChange(w, 4, BVarChar(PacketSize.ToString()), BVarChar("4096"));
        w.Write(Done(0xFD, 0, 0));
        return s.ToArray();
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static byte[] BVarChar(string value)
    {
        return new[] { (byte)value.Length }.Concat(Ucs2.GetBytes(value)).ToArray();
    }

    static byte[] Done(byte token, ushort status, long rows)
    {
        byte[] done = new byte[13];
        done[0] = token;
        BitConverter.GetBytes(status).CopyTo(done, 1);
        BitConverter.GetBytes(rows).CopyTo(done, 5);
        return done;
    }

    static byte[] Error(string text, byte doneToken)
    {
        MemoryStream s = new MemoryStream();
        BinaryWriter w = new BinaryWriter(s);
        byte[] message = Ucs2.GetBytes(text);
        byte[] server = BVarChar("localhost");
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + server.Length + 1 + 4));
        // Every failure carries error number 50000, severity 16 and state 1, so
        // SqlException.Number never shows the specific numbers SQL Server gives, for example for
        // key violations.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)(message.Length / 2));
        w.Write(message);
        w.Write(server);
        w.Write((byte)0);
        w.Write(1);
        w.Write(Done(doneToken, 0x02, 0));
        return s.ToArray();
    }

    // sp_executesql: @stmt, @params (the declarations, not needed here), then the values.
    byte[] Rpc(byte[] message)
    {
        BinaryReader r = new BinaryReader(new MemoryStream(message));
        r.ReadBytes(AllHeadersLength(message));
        ushort nameLength = r.ReadUInt16();
        string procedure = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Ucs2.GetString(r.ReadBytes(nameLength * 2));
        r.ReadUInt16();
        if (procedure != "#10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            return Error("Procedure " + procedure + " is not supported", 0xFE);
        List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Ucs2.GetString(r.ReadBytes(r.ReadByte() * 2));
            // Parameter status flags are dropped and no return value token is written, so an
            // output parameter never gets a value back, unlike SQL Server.
            r.ReadByte();
            values.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
        }
        return Run((string)values[0].Value, values.Skip(2).ToDictionary(v => v.Key, v => v.Value), true);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: // INTN
            case 0x68: // BITN
            case 0x6D: // FLTN
                r.ReadByte();
                byte length = r.ReadByte();
                byte[] data = r.ReadBytes(length);
                if (length == 0)
                    return DBNull.Value;
                if (type == 0x6D)
                    return length == 4 ? BitConverter.ToSingle(data, 0) : BitConverter.ToDouble(data, 0);
                return length == 1 ? data[0] : length == 2 ? BitConverter.ToInt16(data, 0) : length == 4 ? BitConverter.ToInt32(data, 0) : (object)BitConverter.ToInt64(data, 0);
            case 0xE7: // NVARCHAR
            case 0xA7: // VARCHAR
                ushort max = r.ReadUInt16();
                r.ReadBytes(5);
                byte[] text = max == 0xFFFF ? ReadPlp(r) : ReadShortLength(r);
                return text == null ? DBNull.Value : (object)(type == 0xE7 ? Ucs2.GetString(text) : Encoding.GetEncoding(1252).GetString(text));
            case 0x63: // NTEXT
                r.ReadInt32();
                r.ReadBytes(5);
                int size = r.ReadInt32();
                return size < 0 ? DBNull.Value : (object)Ucs2.GetString(r.ReadBytes(size));
            // Other parameter types, such as datetime or decimal, throw here, and since Serve
            // catches only IOException the exception leaves Serve instead of reaching the client
            // as an error token.
            default:
                throw new NotSupportedException("parameter type " + type);
        }
    }

    static byte[] ReadShortLength(BinaryReader r)
    {
        ushort length = r.ReadUInt16();
        return length == 0xFFFF ? null : r.ReadBytes(length);
    }

    static byte[] ReadPlp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue)
            return null;
        MemoryStream data = new MemoryStream();
        for (int chunk; (chunk = r.ReadInt32()) != 0; )
            data.Write(r.ReadBytes(chunk), 0, chunk);
        return data.ToArray();
    }

    byte[] Run(string sql, Dictionary<string, object> parameters, bool inProc)
    {
        MemoryStream s = new MemoryStream();
        BinaryWriter w = new BinaryWriter(s);
        try
        {
            lock (db)
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            {
                foreach (KeyValuePair<string, object> p in parameters)
                    cmd.Parameters.AddWithValue(p.Key, p.Value);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                    {
                        w.Write(Done(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(inProc ? 0x11 : 0x10), Math.Max(reader.RecordsAffected, 0)));
                    }
                    else
                    {
                        // Only the first result set is sent, since NextResult is never called,
                        // whereas SQL Server sends one for each statement of a batch.
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        string[] types = Enumerable.Range(0, reader.FieldCount).Select(i => ColumnType(reader.GetDataTypeName(i), rows.Select(row => row[i]).FirstOrDefault(v => v != DBNull.Value))).ToArray();
                        WriteColumns(w, types, Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
                        foreach (object[] row in rows)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < row.Length; i++)
                                WriteValue(w, types[i], row[i]);
                        }
                        w.Write(Done(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(inProc ? 0x11 : 0x10), rows.Count));
                    }
                }
            }
        }
        catch (Exception e)
        {
            return Error(e.Message, inProc ? (byte)0xFE : (byte)0xFD);
        }
        if (inProc)
        {
            w.Write((byte)0x79);
            w.Write(0);
            w.Write(Done(0xFE, 0, 0));
        }
        return s.ToArray();
    }

    // The TDS type of a column: by its declared type, else by its first value.
    static string ColumnType(string declared, object value)
    {
        string t = (declared ?? "").ToLowerInvariant();
        if (t == "")
            t = value is long ? "bigint" : value is double ? "float" : "nvarchar";
        // Declared types outside this list, such as decimal, money or uniqueidentifier, go out as
        // nvarchar and date as datetime, so readers see other types than SQL Server would send for
        // the same schema.
        foreach (string known in new[] { "smallint", "tinyint", "bigint", "int", "bit", "datetime", "date", "float", "real" })
            if (t.StartsWith(known))
                return known == "date" ? "datetime" : known == "real" ? "float" : known;
        return "nvarchar";
    }

    static void WriteColumns(BinaryWriter w, string[] types, string[] names)
    {
        w.Write((byte)0x81);
        w.Write((ushort)types.Length);
        for (int i = 0; i < types.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0001);
            switch (types[i])
            {
                case "nvarchar":
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(Collation);
                    break;
                case "datetime":
                    w.Write((byte)0x6F);
                    w.Write((byte)8);
                    break;
                case "float":
                    w.Write((byte)0x6D);
                    w.Write((byte)8);
                    break;
                case "bit":
                    w.Write((byte)0x68);
                    w.Write((byte)1);
                    break;
                default:
                    w.Write((byte)0x26);
                    w.Write(IntSize(types[i]));
                    break;
            }
            w.Write(BVarChar(names[i]));
        }
    }

    static byte IntSize(string type)
    {
        return type == "tinyint" ? (byte)1 : type == "smallint" ? (byte)2 : type == "int" ? (byte)4 : (byte)8;
    }

    static void WriteValue(BinaryWriter w, string type, object value)
    {
        if (value == DBNull.Value)
        {
            if (type == "nvarchar")
                w.Write((ushort)0xFFFF);
            else
                w.Write((byte)0);
            return;
        }
        switch (type)
        {
            case "nvarchar":
                byte[] text = Ucs2.GetBytes(Convert.ToString(value));
                w.Write((ushort)text.Length);
                w.Write(text);
                break;
            case "datetime":
                DateTime time = Convert.ToDateTime(value);
                w.Write((byte)8);
                w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((uint)(time.TimeOfDay.TotalMilliseconds * 300 / 1000));
                break;
            case "float":
                w.Write((byte)8);
                w.Write(Convert.ToDouble(value));
                break;
            case "bit":
                w.Write((byte)1);
                w.Write(Convert.ToBoolean(value));
                break;
            default:
                byte size = IntSize(type);
                w.Write(size);
                w.Write(BitConverter.GetBytes(Convert.ToInt64(value)), 0, size);
                break;
        }
    }
}
