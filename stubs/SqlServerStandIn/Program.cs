// Stand-in for SQL Server, not SQL Server itself. It speaks the TDS protocol (7.4, no encryption)
// on port 1433 as the site's SqlClient does, accepts any login, and runs each SQL batch or
// sp_executesql call on one SQLite file (Database.cs). Results go back as TDS result sets with
// int and nvarchar(max) columns, row counts and errors.
//
// Usage: SqlServerStandIn <database file> <schema.sql>
// The database file is made from schema.sql when it does not exist.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class Program
    {
        const int Port = 1433;

        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn <database file> <schema.sql>");
                return 2;
            }

            Listen(new Database(args[0], args[1]));
            Console.WriteLine("SQL Server stand-in listening on port " + Port + ", database " + Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Serves the database on port 1433 from a background thread until the listener stops.</summary>
        public static TcpListener Listen(Database database)
        {
            TcpListener listener = new TcpListener(IPAddress.IPv6Any, Port);
            listener.Server.DualMode = true;
            listener.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        Thread thread = new Thread(() => new Session(client, database).Run());
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            });
            accept.IsBackground = true;
            accept.Start();
            return listener;
        }
    }

    /// <summary>One client connection: TDS messages in, token streams out.</summary>
    class Session
    {
        const byte SqlBatch = 1, Rpc = 3, TabularResult = 4, Attention = 6, Login7 = 16, PreLogin = 18;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const ushort SelectCommand = 0xC1;

        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly Database database;
        int packetSize = 4096;

        public Session(TcpClient client, Database database)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.database = database;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    switch (type)
                    {
                        case PreLogin: Send(PreLoginResponse()); break;
                        case Login7: Send(LoginResponse(message)); break;
                        case SqlBatch: Send(BatchResponse(message)); break;
                        case Rpc: Send(RpcResponse(message)); break;
                        case Attention: Send(Done(0xFD, DoneAttention, 0, 0)); break;
                        default: return;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        byte[] ReadMessage(out byte type)
        {
            MemoryStream data = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExactly(header)) return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(body)) return null;
                data.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return data.ToArray();
            }
        }

        bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        void Send(byte[] payload)
        {
            int max = packetSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(max, payload.Length - offset);
                bool last = offset + length == payload.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = TabularResult;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < payload.Length);
        }

        static byte[] PreLoginResponse()
        {
            // Options VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off), then their data.
            byte[] version = { 11, 0, 0, 0, 0, 0 };
            MemoryStream m = new MemoryStream();
            int offset = 4 * 5 + 1;
            foreach (var option in new[] { new byte[] { 0, 6 }, new byte[] { 1, 1 }, new byte[] { 2, 1 }, new byte[] { 4, 1 } })
            {
                m.WriteByte(option[0]);
                m.WriteByte((byte)(offset >> 8)); m.WriteByte((byte)offset);
                m.WriteByte(0); m.WriteByte(option[1]);
                offset += option[1];
            }
            m.WriteByte(0xFF);
            m.Write(version, 0, version.Length);
            // Encryption value 2 means not supported, so a client that requires encryption cannot
            // go on; SQL Server can offer TLS here.
            m.WriteByte(2);
            m.WriteByte(0);
            m.WriteByte(0);
            return m.ToArray();
        }

        byte[] LoginResponse(byte[] login)
        {
            // The login's user name and password are never read, so every login succeeds; SQL
            // Server checks them and answers a bad login with an error.
            int requested = BitConverter.ToInt32(login, 8);
            string databaseName = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);

            Tokens t = new Tokens();
            // The requested database name is echoed back unchecked; SQL Server fails the login
            // when that database does not exist or cannot be opened.
            t.EnvChange(1, Encoding.Unicode.GetBytes(databaseName), true);
            t.EnvChange(7, Collation, false);
            if (requested >= 512 && requested <= 32767) packetSize = requested;
            t.EnvChange(4, Encoding.Unicode.GetBytes(packetSize.ToString()), true);

            t.Token(0xAD, w =>
            {
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                Tokens.BVarchar(w, "SQL Server stand-in");
                w.Write(new byte[] { 11, 0, 0, 0 });
            });
            t.Done(0xFD, 0, 0, 0);
            return t.ToArray();
        }

        /// <summary>Skips ALL_HEADERS, which every TDS 7.2+ batch and RPC begins with.</summary>
        static int SkipHeaders(byte[] message)
        {
            return message.Length >= 4 ? BitConverter.ToInt32(message, 0) : 0;
        }

        byte[] BatchResponse(byte[] message)
        {
            int start = SkipHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            Tokens t = new Tokens();
            WriteResults(t, database.Execute(sql, new Dictionary<string, object>()), false);
            return t.ToArray();
        }

        byte[] RpcResponse(byte[] message)
        {
            Tokens t = new Tokens();
            try
            {
                RpcReader r = new RpcReader(message, SkipHeaders(message));
                string procedure = r.ProcedureName();
                List<KeyValuePair<string, object>> parameters = r.Parameters();
                // Only sp_executesql runs, whether it is given by name or by procedure id 10; any
                // other procedure gets an error, where SQL Server would run it.
                if (procedure != "sp_executesql" || parameters.Count < 1)
                    throw new InvalidOperationException("Could not find stored procedure '" + procedure + "'.");

                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // Parameter 1, the declaration list, is skipped, and values are bound by name with
                // no type check; SQL Server parses the declarations and rejects values it cannot
                // convert.
                for (int i = 2; i < parameters.Count; i++) values[parameters[i].Key] = parameters[i].Value;
                WriteResults(t, database.Execute((string)parameters[0].Value, values), true);
            }
            catch (Exception e) when (e is InvalidOperationException || e is NotSupportedException)
            {
                t.Error(e.Message);
                t.Done(0xFE, DoneError, 0, 0);
            }
            return t.ToArray();
        }

        static void WriteResults(Tokens t, List<Result> results, bool inProcedure)
        {
            byte done = inProcedure ? (byte)0xFF : (byte)0xFD;
            for (int i = 0; i < results.Count; i++)
            {
                Result result = results[i];
                bool last = i == results.Count - 1 && !inProcedure;
                ushort more = last ? (ushort)0 : DoneMore;
                if (result.Error != null)
                {
                    t.Error(result.Error);
                    t.Done(done, (ushort)(more | DoneError), 0, 0);
                }
                else if (result.Columns != null)
                {
                    t.ResultSet(result, Collation);
                    t.Done(done, (ushort)(more | DoneCount), SelectCommand, result.Rows.Count);
                }
                else if (result.RowsAffected >= 0)
                {
                    t.Done(done, (ushort)(more | DoneCount), 0, result.RowsAffected);
                }
                else
                {
                    t.Done(done, more, 0, 0);
                }
            }
            if (inProcedure)
            {
                t.ReturnStatus(0);
                t.Done(0xFE, 0, 0, 0);
            }
            else if (results.Count == 0)
            {
                t.Done(0xFD, 0, 0, 0);
            }
        }

        static byte[] Done(byte token, ushort status, ushort command, long rows)
        {
            Tokens t = new Tokens();
            t.Done(token, status, command, rows);
            return t.ToArray();
        }
    }

    /// <summary>Writes TDS tokens into one response message.</summary>
    class Tokens
    {
        readonly MemoryStream buffer = new MemoryStream();
        readonly BinaryWriter writer;

        public Tokens()
        {
            writer = new BinaryWriter(buffer);
        }

        public byte[] ToArray()
        {
            writer.Flush();
            return buffer.ToArray();
        }

        public static void BVarchar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        static void UsVarchar(BinaryWriter w, string text)
        {
            w.Write((ushort)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>A token with a two-byte length before its body.</summary>
        public void Token(byte type, Action<BinaryWriter> body)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            body(w);
            w.Flush();
            writer.Write(type);
            writer.Write((ushort)m.Length);
            writer.Write(m.ToArray());
        }

        public void ReturnStatus(int status)
        {
            writer.Write((byte)0x79);
            writer.Write(status);
        }

        public void EnvChange(byte type, byte[] value, bool characters)
        {
            Token(0xE3, w =>
            {
                w.Write(type);
                w.Write((byte)(characters ? value.Length / 2 : value.Length));
                w.Write(value);
                w.Write((byte)0);
            });
        }

        public void Done(byte token, ushort status, ushort command, long rows)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write(command);
            writer.Write(rows);
        }

        public void Error(string message)
        {
            Token(0xAA, w =>
            {
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                UsVarchar(w, message);
                BVarchar(w, "localhost");
                BVarchar(w, "");
                w.Write(1);
            });
        }

        public void ResultSet(Result result, byte[] collation)
        {
            writer.Write((byte)0x81);
            writer.Write((ushort)result.Columns.Count);
            foreach (Column column in result.Columns)
            {
                writer.Write(0u);
                writer.Write((ushort)0x0001);
                switch (column.Type)
                {
                    case ColumnType.Int: writer.Write((byte)0x26); writer.Write((byte)4); break;
                    case ColumnType.BigInt: writer.Write((byte)0x26); writer.Write((byte)8); break;
                    // Every other column is sent as nvarchar(max), so dates, decimals and bits
                    // reach the client as text; SQL Server sends each column's own type.
                    default: writer.Write((byte)0xE7); writer.Write((ushort)0xFFFF); writer.Write(collation); break;
                }
                BVarchar(writer, column.Name);
            }

            foreach (object[] row in result.Rows)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    object value = row[i];
                    switch (result.Columns[i].Type)
                    {
                        case ColumnType.Int:
                            if (value == null) writer.Write((byte)0);
                            else { writer.Write((byte)4); writer.Write((int)(long)value); }
                            break;
                        case ColumnType.BigInt:
                            if (value == null) writer.Write((byte)0);
                            else { writer.Write((byte)8); writer.Write((long)value); }
                            break;
                        default:
                            if (value == null) { writer.Write(ulong.MaxValue); break; }
                            byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                            writer.Write((ulong)text.Length);
                            if (text.Length > 0) { writer.Write(text.Length); writer.Write(text); }
                            writer.Write(0);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>Reads an RPC request: the procedure, then its parameters.</summary>
    class RpcReader
    {
        readonly byte[] data;
        int position;

        public RpcReader(byte[] data, int position)
        {
            this.data = data;
            this.position = position;
        }

        ushort UInt16() { ushort v = BitConverter.ToUInt16(data, position); position += 2; return v; }
        byte Byte() { return data[position++]; }
        string Unicode(int characters) { string s = Encoding.Unicode.GetString(data, position, characters * 2); position += characters * 2; return s; }

        public string ProcedureName()
        {
            ushort length = UInt16();
            string name = length == 0xFFFF ? (UInt16() == 10 ? "sp_executesql" : "(procedure id)") : Unicode(length);
            UInt16();
            return name;
        }

        public List<KeyValuePair<string, object>> Parameters()
        {
            List<KeyValuePair<string, object>> list = new List<KeyValuePair<string, object>>();
            while (position < data.Length)
            {
                string name = Unicode(Byte());
                // The status flags are skipped, so an OUTPUT parameter gets no value back; SQL
                // Server returns it in a RETURNVALUE token.
                Byte();
                list.Add(new KeyValuePair<string, object>(name, Value()));
            }
            return list;
        }

        object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                    {
                        Byte();
                        int length = Byte();
                        object v = length == 0 ? null : length == 1 ? data[position] : length == 2 ? BitConverter.ToInt16(data, position)
                            : length == 4 ? BitConverter.ToInt32(data, position) : (object)BitConverter.ToInt64(data, position);
                        position += length;
                        return v;
                    }
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                    {
                        ushort max = UInt16();
                        position += 5;
                        if (max != 0xFFFF)
                        {
                            ushort length = UInt16();
                            return length == 0xFFFF ? null : Unicode(length / 2);
                        }
                        ulong total = BitConverter.ToUInt64(data, position);
                        position += 8;
                        if (total == ulong.MaxValue) return null;
                        MemoryStream text = new MemoryStream();
                        int chunk;
                        while ((chunk = BitConverter.ToInt32(data, position)) != 0)
                        {
                            text.Write(data, position + 4, chunk);
                            position += 4 + chunk;
                        }
                        position += 4;
                        return Encoding.Unicode.GetString(text.ToArray());
                    }
                default:
                    // A parameter of any other type, such as datetime, bit or decimal, ends the
                    // call with this error; SQL Server accepts them.
                    throw new NotSupportedException("The stand-in takes only int and nvarchar parameters (type 0x" + type.ToString("X2") + ").");
            }
        }
    }
}
