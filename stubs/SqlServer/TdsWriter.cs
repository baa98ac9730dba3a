// Stand-in for Microsoft SQL Server: writes the TDS tokens of a reply (little-endian).
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Appends reply tokens to an in-memory buffer in little-endian order, with strings as UTF-16 after
/// a one- or two-byte character count. The finished reply is taken out whole with ToArray, and
/// TdsServer splits it into packets.
/// </summary>
public sealed class TdsWriter
{
    public const ushort DoneMore = 0x0001, DoneError = 0x0002, DoneCount = 0x0010, DoneAttention = 0x0020;

    private const byte IntN = 0x26, FltN = 0x6D, NVarChar = 0xE7;

    private readonly MemoryStream buffer = new();
    private readonly BinaryWriter writer;

    public TdsWriter() => writer = new BinaryWriter(buffer, Encoding.Unicode);

    public byte[] ToArray() => buffer.ToArray();

    public void Bytes(params byte[] bytes) => writer.Write(bytes);

    private void BVarChar(string text)
    {
        writer.Write((byte)text.Length);
        writer.Write(Encoding.Unicode.GetBytes(text));
    }

    private void UsVarChar(string text)
    {
        writer.Write((ushort)text.Length);
        writer.Write(Encoding.Unicode.GetBytes(text));
    }

    /// <summary>ENVCHANGE with a new and an old value, such as the database or the packet size.</summary>
    public void EnvChange(byte type, string value)
    {
        writer.Write((byte)0xE3);
        writer.Write((ushort)(3 + 4 * value.Length));
        writer.Write(type);
        BVarChar(value);
        BVarChar(value);
    }

    public void LoginAck(string program)
    {
        writer.Write((byte)0xAD);
        writer.Write((ushort)(10 + 2 * program.Length));
        Bytes(0x01, 0x74, 0x00, 0x00, 0x04);
        BVarChar(program);
        Bytes(16, 0, 0x03, 0xE8);
    }

    public void Done(ushort status, long rows)
    {
        writer.Write((byte)0xFD);
        writer.Write(status);
        writer.Write((ushort)0);
        writer.Write(rows);
    }

    /// <summary>ERROR, then the DONE that ends the failed batch.</summary>
    public void Error(string message)
    {
        const string server = "SqlServerStandIn";
        writer.Write((byte)0xAA);
        writer.Write((ushort)(14 + 2 * message.Length + 2 * server.Length));
        // Every error goes out with the same number, state, class and line, whereas SQL Server
        // reports those of the actual error.
        writer.Write(50000);
        writer.Write((byte)1);
        writer.Write((byte)16);
        UsVarChar(message);
        BVarChar(server);
        BVarChar(string.Empty);
        writer.Write(1);
        Done(DoneError, 0);
    }

    /// <summary>
    /// One result set: a column of whole numbers goes as bigint, of numbers as float, anything else
    /// as nvarchar(max).
    /// </summary>
    public void ResultSet(string[] names, List<object?[]> rows)
    {
        var types = names.Select((_, i) =>
        {
            var values = rows.Select(r => r[i]).Where(v => v != null).ToList();
            return values.Count == 0 || values.Any(v => v is not (long or double)) ? NVarChar
                : values.All(v => v is long) ? IntN : FltN;
        }).ToArray();

        writer.Write((byte)0x81);
        writer.Write((ushort)names.Length);
        for (var i = 0; i < names.Length; i++)
        {
            writer.Write(0);
            writer.Write((ushort)0x0009);
            if (types[i] == NVarChar)
                Bytes(NVarChar, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34);
            else
                Bytes(types[i], 8);
            BVarChar(names[i]);
        }

        foreach (var row in rows)
        {
            writer.Write((byte)0xD1);
            for (var i = 0; i < row.Length; i++)
                Value(types[i], row[i]);
        }
        Done(DoneCount | DoneMore, rows.Count);
    }

    private void Value(byte type, object? value)
    {
        if (type != NVarChar)
        {
            writer.Write((byte)(value == null ? 0 : 8));
            if (value is long whole)
                writer.Write(whole);
            else if (value != null)
                writer.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return;
        }
        if (value == null)
        {
            writer.Write(ulong.MaxValue);
            return;
        }
        var bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
        writer.Write((ulong)bytes.Length);
        if (bytes.Length > 0)
        {
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }
        writer.Write(0);
    }
}
