// Stand-in for Microsoft SQL Server: one client connection's session, which runs each T-SQL batch
// on SQLite after rewriting the few T-SQL forms the back end sends.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class SqlSession : IDisposable
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

    private readonly SqliteConnection connection;
    private readonly Dictionary<string, (object? Value, bool ReadOnly)> context = new();

    public SqlSession(string connectionString)
    {
        connection = new SqliteConnection(connectionString);
        connection.CreateFunction("GetDate", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        connection.CreateFunction("LEN", (string? text) => text?.TrimEnd(' ').Length);
        connection.CreateFunction("power", (double x, double y) => Math.Pow(x, y));
        connection.CreateFunction("fntdChar2Dec", (string? text, int n) => Char2Dec(text, n));
        connection.CreateFunction("SESSION_CONTEXT", (string key) => context.TryGetValue(key, out var entry) ? entry.Value : null);
        connection.Open();
    }

    /// <summary>
    /// The n-th number in the text ("120/80" gives 120 and 80, "36,5 °C" gives 36.5), else null.
    /// </summary>
    private static double? Char2Dec(string? text, int n)
    {
        var numbers = Regex.Matches(text ?? string.Empty, @"\d+(?:[.,]\d+)?");
        return n >= 1 && n <= numbers.Count ? double.Parse(numbers[n - 1].Value.Replace(',', '.'), CultureInfo.InvariantCulture) : null;
    }

    /// <summary>A pooled connection is reused: the session context starts anew.</summary>
    public void Reset() => context.Clear();

    /// <summary>Runs a SQLite script as it is, such as the schema or a file of rows.</summary>
    public void RunScript(string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Runs a T-SQL batch and answers with its result sets and row count, or with the error.
    /// </summary>
    public byte[] Run(string sql, IReadOnlyDictionary<string, object?> parameters)
    {
        var reply = new TdsWriter();
        try
        {
            sql = Rewrite(SetSessionContext(sql, parameters));
            var affected = 0;
            if (!string.IsNullOrWhiteSpace(sql))
            {
                using var command = connection.CreateCommand();
                command.CommandText = sql;
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                using var reader = command.ExecuteReader();
                var results = new List<(string[] Names, List<object?[]> Rows)>();
                do
                {
                    if (reader.FieldCount == 0)
                        continue;
                    var names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                    var rows = new List<object?[]>();
                    while (reader.Read())
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : reader.GetValue(i)).ToArray());
                    results.Add((names, rows));
                } while (reader.NextResult());
                foreach (var (names, rows) in results)
                    reply.ResultSet(names, rows);
                affected = Math.Max(reader.RecordsAffected, 0);
            }
            reply.Done(TdsWriter.DoneCount, affected);
        }
        catch (Exception ex)
        {
            reply = new TdsWriter();
            reply.Error(ex.Message);
        }
        return reply.ToArray();
    }

    private static readonly Regex SetContext = new(
        @"EXEC(?:UTE)?\s+sp_set_session_context\s+@key\s*=\s*N?'(?<key>[^']*)'\s*,\s*@value\s*=\s*(?<value>@\w+|N?'[^']*'|[-\d.]+|NULL)(?:\s*,\s*@read_only\s*=\s*(?<ro>[01]))?\s*;?",
        RegexOptions.IgnoreCase);

    /// <summary>
    /// Keeps each sp_set_session_context call's key and value in this session and takes the call
    /// out of the batch; a read-only key can't be set again until the connection is reset.
    /// </summary>
    private string SetSessionContext(string sql, IReadOnlyDictionary<string, object?> parameters)
    {
        return SetContext.Replace(sql, m =>
        {
            var key = m.Groups["key"].Value;
            if (context.TryGetValue(key, out var old) && old.ReadOnly)
                throw new InvalidOperationException($"Cannot set key '{key}' in the session context. The key has been set as read_only for this session.");
            var text = m.Groups["value"].Value;
            object? value = text.StartsWith('@') ? parameters.GetValueOrDefault(text)
                : text.EndsWith('\'') ? text[(text.IndexOf('\'') + 1)..^1]
                : text.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null
                : double.Parse(text, CultureInfo.InvariantCulture);
            context[key] = (value, m.Groups["ro"].Value == "1");
            return string.Empty;
        });
    }

    private static readonly Regex Literal = new(@"'(?:[^']|'')*'|--[^\r\n]*|/\*[\s\S]*?\*/");
    private const string Nested = @"((?:[^()]|\([^()]*\))*)";

    /// <summary>
    /// Rewrites the T-SQL forms the back end sends into SQLite's; string literals stay as they
    /// are, but for the date literal 'yyyymmdd'.
    /// </summary>
    private static string Rewrite(string sql)
    {
        var literals = new List<string>();
        var code = Literal.Replace(sql, m =>
        {
            if (!m.Value.StartsWith('\''))
                return " ";
            literals.Add(Regex.Replace(m.Value, @"^'(\d{4})(\d{2})(\d{2})'$", "'$1-$2-$3'"));
            return $"\u0001{literals.Count - 1}\u0001";
        });
        code = Regex.Replace(code, @"(?<![\w@])N(?=\u0001)", string.Empty);
        code = Regex.Replace(code, @"@@Identity\b|\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        code = Regex.Replace(code, @"\bdbo\.", string.Empty, RegexOptions.IgnoreCase);
        code = Regex.Replace(code, @"\bconvert\s*\(\s*bigint\s*," + Nested + @"\)", "CAST($1 AS INTEGER)", RegexOptions.IgnoreCase);
        code = Regex.Replace(code, @"\bfnTdSeniorBelegung\s*\(" + Nested + @"\)",
            "(SELECT SeniorID, Station, Zimmer FROM tblSeniorBelegung WHERE date(Von) <= date($1) AND (Bis IS NULL OR date(Bis) >= date($1)))",
            RegexOptions.IgnoreCase);
        code = Regex.Replace(code, @"\bOFFSET\s+(\S+)\s+ROWS\s+FETCH\s+NEXT\s+(\S+)\s+ROWS\s+ONLY", "LIMIT $2 OFFSET $1", RegexOptions.IgnoreCase);
        code = Regex.Replace(code, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
        code = code.Replace("+", "||");
        return Regex.Replace(code, @"\u0001(\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]);
    }

    public void Dispose() => connection.Dispose();
}
