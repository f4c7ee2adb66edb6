// Stand-in for Microsoft SQL Server, for i_Kontrola only. It listens on a loopback port, speaks the
// part of TDS 7.4 that SqlConnection.Open and SqlCommand.ExecuteReader with int parameters use
// (prelogin, login, RPC sp_executesql) and runs each statement as sent on SQLite; the only rewrite
// is isNull( to ifnull(. A statement that SQLite rejects comes back as a TDS error.
// Usage: mono SqlServer.exe <port> <seed script>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class Server
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly SqliteConnection database = new SqliteConnection("Data Source=:memory:");
        private readonly TcpListener listener;

        public static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]), File.ReadAllText(args[1]));
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}", server.Port);
            server.Run();
        }

        /// <summary>Loads the seed script into a new in-memory database and listens on the port (0: a free one).</summary>
        public Server(int port, string seed)
        {
            database.Open();
            using (SqliteCommand command = new SqliteCommand(seed, database))
                command.ExecuteNonQuery();
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Run()
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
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
                    while ((message = Receive(stream, out type)) != null)
                    {
                        if (type == 0x12)       // PRELOGIN: version 16.0, encryption not supported
                            Send(stream, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 7, 0xD0, 0, 0, 2 });
                        else if (type == 0x10)  // LOGIN7
                            Send(stream, LoginReply());
                        else if (type == 0x03)  // RPC
                            Send(stream, Execute(message));
                        else
                            return;
                    }
                }
                catch (IOException) { }
            }
        }

        private static byte[] Receive(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header;
            type = 0;
            do
            {
                header = ReadExactly(stream, 8);
                if (header == null)
                    return null;
                type = header[0];
                byte[] payload = ReadExactly(stream, (header[2] << 8 | header[3]) - 8);
                message.Write(payload, 0, payload.Length);
            } while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, read; done < count; done += read)
                if ((read = stream.Read(buffer, done, count - done)) == 0)
                    return null;
            return buffer;
        }

        /// <summary>Sends a reply as TDS packets of at most 4096 bytes.</summary>
        private static void Send(Stream stream, byte[] reply)
        {
            byte id = 1;
            for (int offset = 0; ; offset += 4088, id++)
            {
                int size = Math.Min(4088, reply.Length - offset);
                bool last = offset + size >= reply.Length;
                stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, id, 0 }, 0, 8);
                stream.Write(reply, offset, size);
                if (last)
                    return;
            }
        }

        private static byte[] LoginReply()
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            const string program = "SqlServer stand-in";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + program.Length * 2));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            WriteName(w, program);
            w.Write(new byte[] { 16, 0, 0, 0 });
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });  // ENVCHANGE: SQL collation
            w.Write(Collation);
            w.Write((byte)0);
            WriteDone(w, 0xFD, 0, 0);
            return reply.ToArray();
        }

        /// <summary>Runs an sp_executesql call: the statement, its declarations, then named values.</summary>
        private byte[] Execute(byte[] message)
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter w = new BinaryWriter(reply);
            try
            {
                BinaryReader r = new BinaryReader(new MemoryStream(message));
                r.ReadBytes(r.ReadInt32() - 4);  // ALL_HEADERS
                ushort nameLength = r.ReadUInt16();
                r.ReadBytes(nameLength == 0xFFFF ? 4 : nameLength * 2 + 2);  // procedure id or name, option flags
                List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                    r.ReadByte();  // status
                    parameters.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
                }

                string sql = Regex.Replace((string)parameters[0].Value, @"\bisNull\(", "ifnull(", RegexOptions.IgnoreCase);
                lock (database)
                    using (SqliteCommand command = new SqliteCommand(sql, database))
                    {
                        for (int i = 2; i < parameters.Count; i++)
                            command.Parameters.AddWithValue(parameters[i].Key, parameters[i].Value ?? DBNull.Value);
                        using (SqliteDataReader reader = command.ExecuteReader())
                            WriteResult(w, reader);
                    }
            }
            catch (Exception e)
            {
                reply.SetLength(0);
                w.Write((byte)0xAA);  // ERROR
                w.Write((ushort)(14 + e.Message.Length * 2 + 18));
                w.Write(50000);
                w.Write(new byte[] { 1, 16 });  // state, class
                w.Write((ushort)e.Message.Length);
                w.Write(Encoding.Unicode.GetBytes(e.Message));
                WriteName(w, "SqlServer");
                WriteName(w, "");
                w.Write(1);  // line
                WriteDone(w, 0xFE, 2, 0);
            }
            return reply.ToArray();
        }

        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            if (type == 0x26)  // INTN
            {
                r.ReadByte();
                return r.ReadByte() == 0 ? null : (object)r.ReadInt32();
            }
            if (type != 0xE7)
                throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            ushort maxLength = r.ReadUInt16();
            r.ReadBytes(5);  // collation
            if (maxLength != 0xFFFF)
            {
                ushort length = r.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
            }
            if (r.ReadInt64() == -1)  // PLP NULL
                return null;
            MemoryStream text = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0; )
                text.Write(r.ReadBytes(chunk), 0, chunk);
            return Encoding.Unicode.GetString(text.ToArray());
        }

        /// <summary>
        /// Writes the rows with each column as int, float or nvarchar, whichever holds every value
        /// SQLite returned in it.
        /// </summary>
        private static void WriteResult(BinaryWriter w, SqliteDataReader reader)
        {
            int count = reader.FieldCount;
            List<object[]> rows = new List<object[]>();
            int[] kind = new int[count];  // 1 int, 2 float, anything else text
            while (reader.Read())
            {
                object[] row = new object[count];
                reader.GetValues(row);
                rows.Add(row);
                for (int i = 0; i < count; i++)
                    if (!(row[i] is DBNull))
                        kind[i] = Math.Max(kind[i], row[i] is long || row[i] is int ? 1 : row[i] is double || row[i] is decimal ? 2 : 3);
            }

            w.Write((byte)0x81);  // COLMETADATA
            w.Write((ushort)count);
            for (int i = 0; i < count; i++)
            {
                w.Write(0);
                w.Write((ushort)1);  // nullable
                if (kind[i] == 1)
                    w.Write(new byte[] { 0x26, 4 });
                else if (kind[i] == 2)
                    w.Write(new byte[] { 0x6D, 8 });
                else
                {
                    w.Write(new byte[] { 0xE7, 0x40, 0x1F });
                    w.Write(Collation);
                }
                WriteName(w, reader.GetName(i));
            }

            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);  // ROW
                for (int i = 0; i < count; i++)
                {
                    object value = row[i];
                    if (kind[i] == 1 || kind[i] == 2)
                    {
                        w.Write((byte)(value is DBNull ? 0 : kind[i] * 4));
                        if (kind[i] == 1 && !(value is DBNull))
                            w.Write(Convert.ToInt32(value));
                        if (kind[i] == 2 && !(value is DBNull))
                            w.Write(Convert.ToDouble(value));
                    }
                    else if (value is DBNull)
                        w.Write((ushort)0xFFFF);
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                }
            }
            WriteDone(w, 0xFF, 0x10, rows.Count);
            w.Write((byte)0x79);  // RETURNSTATUS
            w.Write(0);
            WriteDone(w, 0xFE, 0, 0);
        }

        private static void WriteName(BinaryWriter w, string name)
        {
            w.Write((byte)name.Length);
            w.Write(Encoding.Unicode.GetBytes(name));
        }

        private static void WriteDone(BinaryWriter w, byte token, ushort status, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0xC1);
            w.Write(rows);
        }
    }
}
