// Stand-in for Microsoft SQL Server: a TCP listener on 127.0.0.1 that speaks enough TDS for
// Microsoft.Data.SqlClient (PRELOGIN without TLS, LOGIN7, SQL batches, sp_executesql) and runs
// every batch on a SQLite database file holding the host database's tables.
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Accepts each loopback client on its own task and reads TDS messages packet by packet. It answers
/// each message by its type and sends the reply back in packets of at most 4096 bytes. Every
/// connection gets its own SqlSession on the one SQLite file, which the constructor fills with the
/// embedded schema and the given scripts before it starts listening.
/// </summary>
public sealed class TdsServer : IDisposable
{
    private const int PacketSize = 4096;

    private static readonly byte[] PreLogin =
    [
        0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
        16, 0, 0x03, 0xE8, 0, 0, // VERSION
        0x02, // ENCRYPTION: not supported, so the client logs in without TLS
        0x00, // INSTOPT
        0x00, // MARS
    ];

    private static readonly Dictionary<string, object?> NoParameters = new();

    private readonly TcpListener listener;
    private readonly string connectionString;

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    /// <summary>
    /// Creates the schema in the database file where it is missing, runs the given SQLite files
    /// (rows to put in) and listens on 127.0.0.1 at the port (0: a free one).
    /// </summary>
    public TdsServer(int port, string databaseFile, params string[] sqlFiles)
    {
        connectionString = new SqliteConnectionStringBuilder { DataSource = databaseFile, Pooling = false }.ToString();
        using (var session = new SqlSession(connectionString))
        {
            using var schema = new StreamReader(typeof(TdsServer).Assembly.GetManifestResourceStream("schema.sql")!);
            session.RunScript(schema.ReadToEnd());
            foreach (var file in sqlFiles)
                session.RunScript(File.ReadAllText(file));
        }

        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _ = AcceptAsync();
    }

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception ex) when (ex is ObjectDisposedException or SocketException)
            {
                return;
            }
            _ = Task.Run(() => ServeAsync(client));
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using var owned = client;
        using var session = new SqlSession(connectionString);
        var stream = client.GetStream();
        var header = new byte[8];
        try
        {
            while (true)
            {
                // A message is read packet by packet until one has the end-of-message bit.
                var payload = new MemoryStream();
                var status = 0;
                do
                {
                    await stream.ReadExactlyAsync(header);
                    status |= header[1];
                    var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
                    await stream.ReadExactlyAsync(body);
                    payload.Write(body);
                } while ((header[1] & 0x01) == 0);

                // Bits 0x08 and 0x10 reset the connection: a pooled connection is reused.
                if ((status & 0x18) != 0)
                    session.Reset();
                await SendAsync(stream, Answer(header[0], payload.ToArray(), session));
            }
        }
        catch (Exception ex) when (ex is EndOfStreamException or IOException)
        {
        }
    }

    private static byte[] Answer(byte type, byte[] payload, SqlSession session)
    {
        var reply = new TdsWriter();
        switch (type)
        {
            case 0x12:
                return PreLogin;
            case 0x10:
                // The login is accepted without checking the user name or password, unlike SQL
                // Server, which rejects a wrong login.
                reply.EnvChange(1, "master");
                reply.Bytes(0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0);
                reply.EnvChange(4, PacketSize.ToString(CultureInfo.InvariantCulture));
                reply.LoginAck("Microsoft SQL Server");
                reply.Done(0, 0);
                return reply.ToArray();
            case 0x01:
                var start = BinaryPrimitives.ReadInt32LittleEndian(payload);
                return session.Run(Encoding.Unicode.GetString(payload, start, payload.Length - start), NoParameters);
            case 0x03:
                try
                {
                    var (sql, parameters) = ReadRpc(payload);
                    return session.Run(sql, parameters);
                }
                catch (Exception ex) when (ex is NotSupportedException or EndOfStreamException)
                {
                    reply.Error(ex.Message);
                    return reply.ToArray();
                }
            case 0x06:
                reply.Done(TdsWriter.DoneAttention, 0);
                return reply.ToArray();
            default:
                // Any other message type, such as a transaction manager request, gets an error
                // here, whereas SQL Server carries it out.
                reply.Error($"message type 0x{type:X2} not supported");
                return reply.ToArray();
        }
    }

    private static async Task SendAsync(NetworkStream stream, byte[] reply)
    {
        var packetId = 1;
        var offset = 0;
        do
        {
            var length = Math.Min(PacketSize - 8, reply.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(offset + length == reply.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = (byte)packetId++;
            reply.AsSpan(offset, length).CopyTo(packet.AsSpan(8));
            await stream.WriteAsync(packet);
            offset += length;
        } while (offset < reply.Length);
    }

    /// <summary>
    /// sp_executesql: the statement, the declarations, then one value per named parameter.
    /// </summary>
    private static (string Sql, Dictionary<string, object?> Parameters) ReadRpc(byte[] payload)
    {
        var reader = new BinaryReader(new MemoryStream(payload));
        reader.BaseStream.Position = reader.ReadUInt32();
        var nameLength = reader.ReadUInt16();
        reader.ReadBytes(nameLength == 0xFFFF ? 2 : 2 * nameLength);
        reader.ReadUInt16();

        var values = new List<(string Name, object? Value)>();
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            var name = Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadByte()));
            reader.ReadByte();
            values.Add((name, ReadValue(reader)));
        }
        if (values.Count == 0 || values[0].Value is not string sql)
            throw new NotSupportedException("only sp_executesql is supported");
        return (sql, values.Skip(2).ToDictionary(v => v.Name, v => v.Value));
    }

    /// <summary>
    /// A parameter's TYPE_INFO and value, as SQLite takes it: text, integer, real, or a date as
    /// text in SqlSession.DateFormat.
    /// </summary>
    private static object? ReadValue(BinaryReader reader)
    {
        var type = reader.ReadByte();
        switch (type)
        {
            case 0xE7 or 0xEF or 0xA7 or 0xAF:
                var encoding = type is 0xE7 or 0xEF ? Encoding.Unicode : Encoding.Latin1;
                var maxLength = reader.ReadUInt16();
                reader.ReadBytes(5);
                if (maxLength != 0xFFFF)
                {
                    var length = reader.ReadUInt16();
                    return length == 0xFFFF ? null : encoding.GetString(reader.ReadBytes(length));
                }
                if (reader.ReadUInt64() == ulong.MaxValue)
                    return null;
                var bytes = new MemoryStream();
                for (var chunk = reader.ReadUInt32(); chunk > 0; chunk = reader.ReadUInt32())
                    bytes.Write(reader.ReadBytes((int)chunk));
                return encoding.GetString(bytes.ToArray());
            case 0x26 or 0x68:
                reader.ReadByte();
                return reader.ReadByte() switch
                {
                    0 => null,
                    1 => (long)reader.ReadByte(),
                    2 => (long)reader.ReadInt16(),
                    4 => (long)reader.ReadInt32(),
                    _ => reader.ReadInt64(),
                };
            case 0x6D:
                reader.ReadByte();
                return reader.ReadByte() switch
                {
                    0 => null,
                    4 => (double)reader.ReadSingle(),
                    _ => reader.ReadDouble(),
                };
            case 0x6F:
                reader.ReadByte();
                var date = new DateTime(1900, 1, 1);
                return reader.ReadByte() switch
                {
                    0 => null,
                    4 => date.AddDays(reader.ReadUInt16()).AddMinutes(reader.ReadUInt16()).ToString(SqlSession.DateFormat, CultureInfo.InvariantCulture),
                    _ => date.AddDays(reader.ReadInt32()).AddMilliseconds(Math.Round(reader.ReadUInt32() * 10 / 3.0)).ToString(SqlSession.DateFormat, CultureInfo.InvariantCulture),
                };
            case 0x6A or 0x6C:
                reader.ReadBytes(2);
                var scale = reader.ReadByte();
                var size = reader.ReadByte();
                if (size == 0)
                    return null;
                var sign = reader.ReadByte() == 1 ? 1 : -1;
                return sign * (double)new BigInteger(reader.ReadBytes(size - 1), isUnsigned: true) / Math.Pow(10, scale);
            default:
                // Parameters of other types, such as varbinary, uniqueidentifier or datetime2,
                // fail the call here, whereas SQL Server accepts them.
                throw new NotSupportedException($"parameter type 0x{type:X2} not supported");
        }
    }

    public void Dispose() => listener.Stop();
}
