// Stand-in for Microsoft SQL Server: the wire side. It speaks enough of TDS 7.4 on 127.0.0.1 for
// System.Data.SqlClient to log in (no TLS), send SQL batches, sp_executesql and stored procedure
// calls, and read back rows, row counts and errors. The SQL work is done by SqlEngine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public sealed class TdsServer : IDisposable
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xd0, 0x00, 0x34 };  // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] PreloginReply = { 0x00, 0x00, 0x0b, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xff, 0x0f, 0x00, 0x07, 0xd0, 0x00, 0x00, 0x02 };
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;

        readonly TcpListener _listener;
        readonly SqlEngine _engine;

        public TdsServer(int port, string scriptPath)
        {
            _engine = new SqlEngine(File.ReadAllText(scriptPath));
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
            _engine.Dispose();
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (ReadMessage(stream, out byte type, out byte[] message))
                    {
                        if (type == 0x12) { WritePacket(stream, PreloginReply, true, 1); continue; }
                        WriteMessage(stream, Reply(type, message));
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        byte[] Reply(byte type, byte[] message)
        {
            var w = new TokenWriter();
            switch (type)
            {
                case 0x10: // LOGIN7: the login itself is not checked
                    w.Byte(0xe3); w.UShort(8); w.Byte(7); w.Byte(5); w.Bytes(Collation); w.Byte(0);
                    const string program = "SqlServer stand-in";
                    w.Byte(0xad); w.UShort((ushort)(10 + 2 * program.Length)); w.Byte(1);
                    w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); w.BVarChar(program); w.Bytes(new byte[] { 0x10, 0x00, 0x10, 0x00 });
                    w.Done(0xfd, 0, 0, 0);
                    return w.ToArray();
                case 0x06: // attention
                    w.Done(0xfd, DoneAttention, 0, 0);
                    return w.ToArray();
                case 0x0e: // transaction manager: nothing to do on one in-memory database
                    // Transaction requests get only a DONE token, so a rollback asked for by the
                    // client undoes no work, unlike SQL Server.
                    w.Done(0xfd, 0, 0, 0);
                    return w.ToArray();
            }
            try
            {
                var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                reader.ReadBytes(reader.ReadInt32() - 4); // ALL_HEADERS
                if (type == 0x01)
                {
                    string batch = Encoding.Unicode.GetString(message, (int)reader.BaseStream.Position, message.Length - (int)reader.BaseStream.Position);
                    WriteResults(w, _engine.ExecuteBatch(batch), 0xfd);
                    w.Done(0xfd, 0, 0, 0);
                    return w.ToArray();
                }
                if (type != 0x03) throw new SqlServerError(50000, "Unsupported TDS message type " + type + ".");
                ushort nameLength = reader.ReadUInt16();
                // Of the procedure IDs only 10 is recognised; any other ID gives the name "?" and
                // a could-not-find error, where SQL Server runs the matching system procedure such
                // as sp_prepare or sp_execute.
                string name = nameLength == 0xffff ? (reader.ReadUInt16() == 10 ? "sp_executesql" : "?")
                    : new string(reader.ReadChars(nameLength));
                reader.ReadUInt16(); // option flags
                var args = new List<SqlArg>();
                while (reader.BaseStream.Position < reader.BaseStream.Length) args.Add(ReadParameter(reader));
                List<StatementResult> results;
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    results = _engine.ExecuteSql((string)args[0].Value, args.GetRange(2, args.Count - 2));
                else
                    results = _engine.ExecuteProcedure(name, args);
                WriteResults(w, results, 0xff);
                // The return status is always 0 and output parameters are never sent back, unlike
                // SQL Server, which returns the procedure's RETURN value and its OUTPUT values.
                w.Byte(0x79); w.Int(0); // RETURNSTATUS
                w.Done(0xfe, 0, 0, 0);
                return w.ToArray();
            }
            catch (Exception e) // anything else the stand-in cannot do is refused, and the connection stays usable
            {
                var error = new TokenWriter();
                error.Error(e is SqlServerError known ? known.Number : 50000, e.Message);
                error.Done(0xfd, DoneError, 0, 0);
                return error.ToArray();
            }
        }

        #region Parameters
        static SqlArg ReadParameter(BinaryReader r)
        {
            var arg = new SqlArg { Name = new string(r.ReadChars(r.ReadByte())) };
            arg.IsDefault = (r.ReadByte() & 0x02) != 0;
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6d: // FLTN
                case 0x6f: // DATETIMN
                    r.ReadByte();
                    byte length = r.ReadByte();
                    if (length == 0) return arg;
                    byte[] data = r.ReadBytes(length);
                    if (type == 0x68) arg.Value = data[0] != 0;
                    else if (type == 0x26) arg.Value = length == 1 ? data[0] : length == 2 ? BitConverter.ToInt16(data, 0) : length == 4 ? BitConverter.ToInt32(data, 0) : BitConverter.ToInt64(data, 0);
                    else if (type == 0x6d) arg.Value = length == 4 ? BitConverter.ToSingle(data, 0) : BitConverter.ToDouble(data, 0);
                    else arg.Value = length == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) * 10 / 3.0));
                    return arg;
                case 0xe7: // NVARCHAR
                case 0xef: // NCHAR
                case 0xa7: // VARCHAR
                case 0xaf: // CHAR
                    ushort max = r.ReadUInt16();
                    r.ReadBytes(5);
                    Encoding encoding = type == 0xe7 || type == 0xef ? Encoding.Unicode : Encoding.Latin1;
                    if (max == 0xffff) { arg.Value = ReadPlp(r, encoding); return arg; }
                    ushort size = r.ReadUInt16();
                    if (size != 0xffff) arg.Value = encoding.GetString(r.ReadBytes(size));
                    return arg;
                case 0x63: // NTEXT
                case 0x23: // TEXT
                    r.ReadInt32();
                    r.ReadBytes(5);
                    int textSize = r.ReadInt32();
                    if (textSize != -1) arg.Value = (type == 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(r.ReadBytes(textSize));
                    return arg;
                // Parameter types not listed, such as decimal, varbinary or datetime2, are refused
                // with error 50000, while SQL Server accepts them.
                default:
                    throw new SqlServerError(50000, "Unsupported parameter type 0x" + type.ToString("x2") + " for " + arg.Name + ".");
            }
        }

        static string ReadPlp(BinaryReader r, Encoding encoding)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            var data = new MemoryStream();
            for (int chunk = r.ReadInt32(); chunk != 0; chunk = r.ReadInt32()) data.Write(r.ReadBytes(chunk));
            return encoding.GetString(data.ToArray());
        }
        #endregion

        #region Results
        static void WriteResults(TokenWriter w, List<StatementResult> results, byte doneToken)
        {
            foreach (StatementResult result in results)
            {
                if (result.ColumnNames == null)
                {
                    w.Done(doneToken, DoneMore | DoneCount, 0x00, result.RecordsAffected);
                    continue;
                }
                w.Byte(0x81); w.UShort((ushort)result.ColumnNames.Count);
                for (int i = 0; i < result.ColumnNames.Count; i++)
                {
                    w.Int(0); w.UShort(0x0001);
                    switch (result.ColumnTypes[i])
                    {
                        case SqlType.Int: w.Byte(0x26); w.Byte(4); break;
                        case SqlType.Bit: w.Byte(0x68); w.Byte(1); break;
                        case SqlType.DateTime: w.Byte(0x6f); w.Byte(8); break;
                        case SqlType.Float: w.Byte(0x6d); w.Byte(8); break;
                        // Every string column is sent as nvarchar(max), so the client sees no
                        // declared length, unlike SQL Server, which sends each column's own type
                        // and size.
                        default: w.Byte(0xe7); w.UShort(0xffff); w.Bytes(Collation); break;
                    }
                    w.BVarChar(result.ColumnNames[i]);
                }
                foreach (object[] row in result.Rows)
                {
                    w.Byte(0xd1);
                    for (int i = 0; i < row.Length; i++) WriteValue(w, result.ColumnTypes[i], row[i]);
                }
                w.Done(doneToken, DoneMore | DoneCount, 0xc1, result.Rows.Count);
            }
        }

        static void WriteValue(TokenWriter w, SqlType type, object value)
        {
            if (type == SqlType.NVarChar)
            {
                if (value == null) { w.Bytes(BitConverter.GetBytes(ulong.MaxValue)); return; }
                byte[] text = Encoding.Unicode.GetBytes((string)value);
                w.Bytes(BitConverter.GetBytes((ulong)text.Length));
                if (text.Length > 0) { w.Int(text.Length); w.Bytes(text); }
                w.Int(0);
                return;
            }
            if (value == null) { w.Byte(0); return; }
            switch (type)
            {
                case SqlType.Int: w.Byte(4); w.Int((int)value); break;
                case SqlType.Bit: w.Byte(1); w.Byte((bool)value ? (byte)1 : (byte)0); break;
                case SqlType.Float: w.Byte(8); w.Bytes(BitConverter.GetBytes((double)value)); break;
                case SqlType.DateTime:
                    DateTime d = (DateTime)value;
                    w.Byte(8); w.Int((d.Date - new DateTime(1900, 1, 1)).Days);
                    w.Int((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 3 / 10));
                    break;
            }
        }
        #endregion

        #region Packets
        static bool ReadMessage(Stream stream, out byte type, out byte[] message)
        {
            var body = new MemoryStream();
            type = 0;
            message = null;
            var header = new byte[8];
            do
            {
                if (!ReadExactly(stream, header, 8)) return false;
                type = header[0];
                var payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadExactly(stream, payload, payload.Length)) return false;
                body.Write(payload);
            } while ((header[1] & 0x01) == 0);
            message = body.ToArray();
            return true;
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0) return false;
            return true;
        }

        static void WriteMessage(Stream stream, byte[] message)
        {
            byte id = 1;
            int offset = 0;
            do
            {
                int size = Math.Min(PacketSize - 8, message.Length - offset);
                var chunk = new byte[size];
                Array.Copy(message, offset, chunk, 0, size);
                offset += size;
                WritePacket(stream, chunk, offset == message.Length, id++);
            } while (offset < message.Length);
        }

        static void WritePacket(Stream stream, byte[] payload, bool last, byte id)
        {
            int length = payload.Length + 8;
            var packet = new byte[length];
            packet[0] = 0x04;
            packet[1] = last ? (byte)0x01 : (byte)0x00;
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[6] = id;
            Array.Copy(payload, 0, packet, 8, payload.Length);
            stream.Write(packet, 0, length);
        }
        #endregion

        sealed class TokenWriter
        {
            readonly MemoryStream _stream = new MemoryStream();
            public void Byte(byte b) { _stream.WriteByte(b); }
            public void Bytes(byte[] b) { _stream.Write(b, 0, b.Length); }
            public void UShort(ushort v) { Bytes(BitConverter.GetBytes(v)); }
            public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
            public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
            public void Done(byte token, ushort status, ushort command, long count)
            {
                Byte(token); UShort(status); UShort(command); Bytes(BitConverter.GetBytes(count));
            }
            public void Error(int number, string message)
            {
                var body = new TokenWriter();
                body.Int(number); body.Byte(1); body.Byte(16);
                body.UShort((ushort)message.Length); body.Bytes(Encoding.Unicode.GetBytes(message));
                body.BVarChar("SqlServer"); body.BVarChar(""); body.Int(1);
                byte[] bytes = body.ToArray();
                Byte(0xaa); UShort((ushort)bytes.Length); Bytes(bytes);
            }
            public byte[] ToArray() { return _stream.ToArray(); }
        }
    }
}
