// Stand-in for SQL Server and the ELVABEX database's menu procedures (no SQL Server here):
// a TDS listener on 127.0.0.1 that speaks PRELOGIN, LOGIN7 and RPC calls of stored procedures,
// the part of the protocol SqlClient uses, over menu tables kept in memory (see MenuDatabase).
// Run: mono SqlServer.exe <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    public class TdsServer
    {
        private const int MaxPacket = 4096;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly TcpListener listener;
        private readonly MenuDatabase database = new MenuDatabase();

        public TdsServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        public static void Main(string[] args)
        {
            new TdsServer(int.Parse(args[0])).Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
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
                        // Any other message type is read and left unanswered here, whereas SQL
                        // Server answers every request, a plain SQL batch included.
                        if (type == 0x12)
                            Send(stream, new byte[] { 0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02 });
                        else if (type == 0x10)
                            Send(stream, LoginReply());
                        else if (type == 0x03)
                            Send(stream, Execute(message));
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// The payload of one message, joined from its packets; null when the client has gone.
        /// </summary>
        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header, 8))
                    return null;
                type = header[0];
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadFully(stream, body, body.Length))
                    return null;
                payload.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return payload.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        private static void Send(Stream stream, byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                // Packets are cut at a fixed 4096 bytes whatever packet size the client asked for
                // at login, whereas SQL Server uses the negotiated size.
                int size = Math.Min(MaxPacket - 8, payload.Length - offset);
                bool last = offset + size == payload.Length;
                int length = size + 8;
                stream.Write(new byte[] { 0x04, (byte)(last ? 0x01 : 0x00), (byte)(length >> 8), (byte)length, 0, 0, packetId++, 0 }, 0, 8);
                stream.Write(payload, offset, size);
                offset += size;
            } while (offset < payload.Length);
        }

        /// <summary>
        /// Every LOGIN7 gets this same success reply whatever user, password and database it names,
        /// whereas SQL Server checks them and can refuse the login.
        /// </summary>
        private static byte[] LoginReply()
        {
            TokenWriter w = new TokenWriter();
            w.Byte(0xE3).Short(8).Byte(0x07).Byte(5).Bytes(Collation).Byte(0);
            byte[] name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.Byte(0xAD).Short(1 + 4 + 1 + name.Length + 4).Byte(0x01).Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 })
             .Byte((byte)(name.Length / 2)).Bytes(name).Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
            w.Byte(0xFD).Short(0).Short(0).Long(0);
            return w.ToArray();
        }

        /// <summary>
        /// Reads one RPC request, runs the procedure and writes its rows, output parameters and DONEPROC.
        /// </summary>
        private byte[] Execute(byte[] message)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            r.BaseStream.Position = r.ReadInt32();
            string procedure = new string(r.ReadChars(r.ReadUInt16()));
            r.ReadUInt16();
            Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            List<string> outputs = new List<string>();
            while (r.BaseStream.Position < message.Length)
            {
                string name = new string(r.ReadChars(r.ReadByte()));
                byte status = r.ReadByte();
                parameters[name] = ReadValue(r);
                if ((status & 0x01) != 0)
                    outputs.Add(name);
            }

            procedure = procedure.Replace("[dbo].", "").Replace("[", "").Replace("]", "");
            Console.WriteLine("EXEC " + procedure + " " + string.Join(", ", FormatParameters(parameters)));
            ResultSet result = database.Run(procedure, parameters);

            TokenWriter w = new TokenWriter();
            if (result.Message == null)
                WriteRows(w, result);
            // Every output parameter gets the same value here, the procedure's Message sent as
            // varchar, whatever type the client declared; SQL Server returns each parameter's own
            // value.
            for (int i = 0; i < outputs.Count; i++)
            {
                byte[] text = Encoding.GetEncoding(1252).GetBytes(result.Message ?? "");
                w.Byte(0xAC).Short(i).Byte((byte)outputs[i].Length).Bytes(Encoding.Unicode.GetBytes(outputs[i])).Byte(0x01)
                 .Int(0).Short(1).Byte(0xA7).Short(100).Bytes(Collation).Short(text.Length).Bytes(text);
            }
            w.Byte(0xFE).Short(0).Short(0).Long(0);
            return w.ToArray();
        }

        private static IEnumerable<string> FormatParameters(Dictionary<string, object> parameters)
        {
            foreach (KeyValuePair<string, object> p in parameters)
                yield return p.Key + "=" + (p.Value ?? "NULL");
        }

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                    r.ReadByte();
                    int size = r.ReadByte();
                    if (size == 0) return null;
                    if (type == 0x68) return r.ReadByte() != 0;
                    return r.ReadInt32();
                case 0xE7: // NVARCHAR
                case 0xA7: // BIGVARCHAR
                    r.ReadUInt16();
                    r.ReadBytes(5);
                    int length = r.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    byte[] bytes = r.ReadBytes(length);
                    return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(1252).GetString(bytes);
                // Parameter types other than these four throw here, whereas SQL Server accepts all
                // of its types.
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        private static void WriteRows(TokenWriter w, ResultSet result)
        {
            w.Byte(0x81).Short(result.Columns.Count);
            for (int i = 0; i < result.Columns.Count; i++)
            {
                w.Int(0).Short(1);
                if (result.Types[i] == typeof(int)) w.Byte(0x26).Byte(4);
                else if (result.Types[i] == typeof(bool)) w.Byte(0x68).Byte(1);
                else w.Byte(0xE7).Short(8000).Bytes(Collation);
                w.Byte((byte)result.Columns[i].Length).Bytes(Encoding.Unicode.GetBytes(result.Columns[i]));
            }
            foreach (object[] row in result.Rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    object value = row[i];
                    if (value is int) w.Byte(4).Int((int)value);
                    else if (value is bool) w.Byte(1).Byte((byte)((bool)value ? 1 : 0));
                    else if (value == null) w.Short(0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes((string)value);
                        w.Short(text.Length).Bytes(text);
                    }
                }
            }
            w.Byte(0xFF).Short(0x10).Short(0xC1).Long(result.Rows.Count);
        }

        /// <summary>
        /// Little-endian writer of TDS tokens.
        /// </summary>
        private class TokenWriter
        {
            private readonly MemoryStream stream = new MemoryStream();

            public TokenWriter Byte(byte value) { stream.WriteByte(value); return this; }
            public TokenWriter Bytes(byte[] value) { stream.Write(value, 0, value.Length); return this; }
            public TokenWriter Short(int value) { return Bytes(BitConverter.GetBytes((ushort)value)); }
            public TokenWriter Int(int value) { return Bytes(BitConverter.GetBytes(value)); }
            public TokenWriter Long(long value) { return Bytes(BitConverter.GetBytes(value)); }
            public byte[] ToArray() { return stream.ToArray(); }
        }
    }
}
