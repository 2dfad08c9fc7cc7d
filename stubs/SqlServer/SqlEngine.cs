// Stand-in for Microsoft SQL Server: the SQL side. It runs the T-SQL of db/schema.sql and of
// the library on an in-memory SQLite database (Microsoft.Data.Sqlite), turning the few T-SQL
// forms that the project uses into SQLite. db/schema.sql lists those forms at its top.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>The SQL Server types that results and parameters are given.</summary>
    public enum SqlType { Int, Bit, DateTime, Float, NVarChar }

    /// <summary>A value sent by the client: a parameter of a procedure or of sp_executesql.</summary>
    public sealed class SqlArg
    {
        public string Name;
        public object Value;    // long, bool, DateTime, double, string or null
        public bool IsDefault;  // sent without a value: the procedure's default is used
    }

    /// <summary>What one statement gives back: rows (Columns set) or a row count.</summary>
    public sealed class StatementResult
    {
        public List<string> ColumnNames;
        public List<SqlType> ColumnTypes;
        public List<object[]> Rows;
        public int RecordsAffected;
    }

    /// <summary>An error that SQL Server would raise, with its number.</summary>
    public sealed class SqlServerError : Exception
    {
        public readonly int Number;
        public SqlServerError(int number, string message) : base(message) { Number = number; }
    }

    public sealed class SqlEngine : IDisposable
    {
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        const int SqliteErrorNumber = 50000;

        sealed class ProcParam { public string Name; public string Type; public bool HasDefault; public object Default; }
        sealed class Procedure { public string Name; public List<ProcParam> Params = new List<ProcParam>(); public List<string> Body; }

        readonly SqliteConnection _db;
        readonly Dictionary<string, Procedure> _procs = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
        readonly object _lock = new object();

        public SqlEngine(string script)
        {
            // The database lives only in memory and is lost on Dispose, unlike SQL Server, which
            // keeps its data on disk.
            _db = new SqliteConnection("Data Source=:memory:");
            _db.Open();
            _db.CreateFunction("GETDATE", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
            foreach (string batch in Regex.Split(script, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                Match m = Regex.Match(StripComments(batch), @"^\s*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$",
                    RegexOptions.Singleline | RegexOptions.IgnoreCase);
                if (m.Success) AddProcedure(m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value);
                else ExecuteBatch(batch);
            }
        }

        public void Dispose() { _db.Dispose(); }

        #region Procedures
        void AddProcedure(string name, string paramText, string body)
        {
            var proc = new Procedure { Name = name };
            paramText = paramText.Trim();
            if (paramText.StartsWith("(") && paramText.EndsWith(")")) paramText = paramText.Substring(1, paramText.Length - 2);
            foreach (string part in SplitTopLevel(paramText, ','))
            {
                // Sizes such as (50) are matched and dropped, so nvarchar(n) parameters keep
                // strings longer than n, unlike SQL Server, which cuts them to n.
                Match m = Regex.Match(part.Trim(), @"^(@\w+)\s+(\w+)\s*(?:\([^)]*\))?\s*(?:=\s*(.+?))?\s*(?:OUT|OUTPUT)?$", RegexOptions.IgnoreCase);
                if (!m.Success) throw new SqlServerError(102, "Incorrect syntax near '" + part.Trim() + "'.");
                var p = new ProcParam { Name = m.Groups[1].Value, Type = m.Groups[2].Value.ToLowerInvariant() };
                if (m.Groups[3].Success) { p.HasDefault = true; p.Default = ParseLiteral(m.Groups[3].Value.Trim()); }
                proc.Params.Add(p);
            }
            Match block = Regex.Match(body, @"^\s*BEGIN\b(.*)\bEND\s*;?\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            proc.Body = SplitTopLevel(block.Success ? block.Groups[1].Value : body, ';');
            _procs[name] = proc;
        }

        static object ParseLiteral(string text)
        {
            if (text.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return null;
            Match s = Regex.Match(text, @"^N?'(.*)'$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (s.Success) return s.Groups[1].Value.Replace("''", "'");
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a stored procedure by name, binding the arguments by name as SQL Server does.</summary>
        public List<StatementResult> ExecuteProcedure(string name, List<SqlArg> args)
        {
            name = Regex.Replace(name, @"^(\[?dbo\]?\.)|[\[\]]", "", RegexOptions.IgnoreCase);
            if (!_procs.TryGetValue(name, out Procedure proc))
                throw new SqlServerError(2812, "Could not find stored procedure '" + name + "'.");
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (SqlArg arg in args)
            {
                ProcParam p = proc.Params.Find(x => x.Name.Equals(arg.Name, StringComparison.OrdinalIgnoreCase));
                if (p == null) throw new SqlServerError(8145, arg.Name + " is not a parameter for procedure " + proc.Name + ".");
                if (!arg.IsDefault) values[p.Name] = ToDeclared(arg.Value, p.Type);
            }
            foreach (ProcParam p in proc.Params)
            {
                if (values.ContainsKey(p.Name)) continue;
                if (!p.HasDefault)
                    throw new SqlServerError(201, "Procedure or function '" + proc.Name + "' expects parameter '" + p.Name + "', which was not supplied.");
                values[p.Name] = ToDeclared(p.Default, p.Type);
            }
            var results = new List<StatementResult>();
            lock (_lock)
            {
                foreach (string statement in proc.Body)
                {
                    Match exec = Regex.Match(statement, @"^\s*EXEC(?:UTE)?\s*\(\s*(@\w+)\s*\)\s*$", RegexOptions.IgnoreCase);
                    // Each ';'-separated part of a body goes to SQLite after Translate, so
                    // DECLARE, IF and other T-SQL control flow fail here with error 50000, while
                    // SQL Server runs them.
                    if (!exec.Success) RunStatement(statement, values, results);
                    else if (values.TryGetValue(exec.Groups[1].Value, out object text)) results.AddRange(ExecuteBatch(text as string ?? ""));
                    else throw new SqlServerError(137, "Must declare the scalar variable \"" + exec.Groups[1].Value + "\".");
                }
            }
            return results;
        }
        #endregion

        #region Batches and sp_executesql
        /// <summary>Runs a batch of statements separated by ';' with no parameters.</summary>
        public List<StatementResult> ExecuteBatch(string batch)
        {
            return ExecuteSql(batch, new List<SqlArg>());
        }

        /// <summary>Runs a statement text with the parameters that the client declared for it (sp_executesql).</summary>
        public List<StatementResult> ExecuteSql(string sql, List<SqlArg> args)
        {
            var values = new Dictionary<string, object>();
            // Values go in as sent, not converted to the types declared for sp_executesql, unlike
            // SQL Server, which converts them to those types.
            foreach (SqlArg arg in args) values[arg.Name] = ToStored(arg.Value);
            var results = new List<StatementResult>();
            lock (_lock)
            {
                foreach (string statement in SplitTopLevel(StripComments(sql), ';')) RunStatement(statement, values, results);
            }
            return results;
        }

        void RunStatement(string statement, Dictionary<string, object> values, List<StatementResult> results)
        {
            // SET NOCOUNT is dropped, so row counts are still reported when it is ON, unlike SQL
            // Server, which then leaves them out.
            if (Regex.IsMatch(statement, @"^\s*SET\s+NOCOUNT\s+(ON|OFF)\s*$", RegexOptions.IgnoreCase)) return;
            using (SqliteCommand cmd = _db.CreateCommand())
            {
                cmd.CommandText = Translate(statement);
                foreach (KeyValuePair<string, object> v in values) cmd.Parameters.AddWithValue(v.Key, v.Value ?? DBNull.Value);
                try
                {
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            results.Add(new StatementResult { RecordsAffected = Math.Max(reader.RecordsAffected, 0) });
                            return;
                        }
                        var result = new StatementResult { ColumnNames = new List<string>(), ColumnTypes = new List<SqlType>(), Rows = new List<object[]>() };
                        var declared = new string[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            result.ColumnNames.Add(reader.GetName(i));
                            declared[i] = reader.GetDataTypeName(i).ToLowerInvariant();
                        }
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            result.Rows.Add(row);
                        }
                        for (int i = 0; i < declared.Length; i++) result.ColumnTypes.Add(ColumnType(declared[i], result.Rows, i));
                        foreach (object[] row in result.Rows)
                            for (int i = 0; i < row.Length; i++) row[i] = ToResult(row[i], result.ColumnTypes[i]);
                        results.Add(result);
                    }
                }
                catch (SqliteException ex)
                {
                    // Every SQLite error becomes number 50000, so constraint failures do not carry
                    // SQL Server's own numbers such as 2627 or 547.
                    throw new SqlServerError(SqliteErrorNumber, ex.Message);
                }
            }
        }
        #endregion

        #region T-SQL to SQLite
        /// <summary>Turns one T-SQL statement into SQLite: N'' literals, TOP, ISNULL, dbo., IDENTITY(1,1) keys, (max) sizes.</summary>
        static string Translate(string statement)
        {
            var literals = new List<string>();
            var code = new StringBuilder();
            for (int i = 0; i < statement.Length; i++)
            {
                char c = statement[i];
                if (c != '\'') { code.Append(c); continue; }
                int end = LiteralEnd(statement, i);
                if (code.Length > 0 && (code[code.Length - 1] == 'N' || code[code.Length - 1] == 'n')
                    && (code.Length == 1 || !IsWordChar(code[code.Length - 2]))) code.Length--;
                literals.Add(statement.Substring(i, end - i + 1));
                code.Append('\u0001').Append(literals.Count - 1).Append('\u0002');
                i = end;
            }
            string sql = code.ToString();
            const RegexOptions ic = RegexOptions.IgnoreCase;
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", ic);
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "IFNULL(", ic);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", ic);
            // Only (max) is removed; other lengths stay but SQLite does not enforce them, so
            // over-long strings are stored, unlike SQL Server, which raises a truncation error.
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", ic);
            // Only the first SELECT TOP of a statement becomes a LIMIT added at the very end, so a
            // TOP inside a subquery limits the whole statement instead, unlike SQL Server.
            Match top = Regex.Match(sql, @"\bSELECT\s+(DISTINCT\s+)?TOP\s*(\([^()]*\)|\d+)", ic);
            if (top.Success)
                sql = sql.Substring(0, top.Index) + "SELECT " + top.Groups[1].Value + sql.Substring(top.Index + top.Length)
                    + " LIMIT CAST(" + top.Groups[2].Value + " AS INTEGER)";
            return Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>The index of the quote that closes the literal opened at start ('' stays inside it).</summary>
        static int LiteralEnd(string sql, int start)
        {
            int i = start + 1;
            while (i < sql.Length && !(sql[i] == '\'' && (i + 1 >= sql.Length || sql[i + 1] != '\''))) i += sql[i] == '\'' ? 2 : 1;
            return Math.Min(i, sql.Length - 1);
        }

        static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '@'; }

        static string StripComments(string sql)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] == '\'')
                {
                    int end = LiteralEnd(sql, i);
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (sql[i] == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append('\n');
                }
                else if (sql[i] == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 1;
                    sb.Append(' ');
                }
                else sb.Append(sql[i]);
            }
            return sb.ToString();
        }

        /// <summary>Splits on a separator outside quotes and parentheses; drops empty parts.</summary>
        static List<string> SplitTopLevel(string text, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'') i = LiteralEnd(text, i);
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == separator && depth == 0) { parts.Add(text.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(text.Substring(start));
            return parts.FindAll(p => p.Trim().Length > 0);
        }
        #endregion

        #region Types
        /// <summary>The type of a T-SQL type name, or null for a name it does not know.</summary>
        static SqlType? Kind(string typeName)
        {
            string t = typeName.ToLowerInvariant();
            // bigint, smallint and tinyint all map to Int, so results come back as Int32, unlike
            // SQL Server, which returns Int64, Int16 and Byte for them.
            if (t.Contains("int")) return SqlType.Int;
            if (t == "bit") return SqlType.Bit;
            if (t.Contains("date") || t.Contains("time")) return SqlType.DateTime;
            // decimal, numeric, money and real come back as double, unlike SQL Server, which
            // returns decimal for the first three and Single for real.
            if (t == "float" || t == "real" || t == "double" || t == "decimal" || t == "numeric" || t == "money") return SqlType.Float;
            if (t.Contains("char") || t.Contains("text")) return SqlType.NVarChar;
            return null;
        }

        /// <summary>A result column's type: from the column it comes from, else from its values.</summary>
        static SqlType ColumnType(string declared, List<object[]> rows, int column)
        {
            SqlType? kind = Kind(declared);
            if (kind != null) return kind.Value;
            foreach (object[] row in rows)
            {
                if (row[column] is long) return SqlType.Int;
                if (row[column] is double) return SqlType.Float;
                if (row[column] != null) return SqlType.NVarChar;
            }
            // A column with no declared type and no non-null value is reported as int, whatever
            // type SQL Server would give it.
            return SqlType.Int;
        }

        /// <summary>Converts a sent value to a procedure parameter's declared type, as SQL Server converts it.</summary>
        static object ToDeclared(object value, string typeName)
        {
            if (value == null) return null;
            SqlType kind = Kind(typeName) ?? SqlType.NVarChar;
            string text = value as string;
            switch (kind)
            {
                case SqlType.Int:
                case SqlType.Bit:
                    long number;
                    if (text != null)
                    {
                        string t = text.Trim();
                        if (kind == SqlType.Bit && (t.Equals("true", StringComparison.OrdinalIgnoreCase) || t.Equals("false", StringComparison.OrdinalIgnoreCase)))
                            number = t.Length == 4 ? 1 : 0;
                        else if (!long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                            throw new SqlServerError(245, "Conversion failed when converting the nvarchar value '" + text + "' to data type " + typeName + ".");
                    }
                    else if (value is bool b) number = b ? 1 : 0;
                    else number = Convert.ToInt64(Math.Truncate(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                    return kind == SqlType.Bit ? (number != 0 ? 1L : 0L) : number;
                case SqlType.DateTime:
                    if (value is DateTime d) return d.ToString(DateFormat, CultureInfo.InvariantCulture);
                    if (text != null && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                        return d.ToString(DateFormat, CultureInfo.InvariantCulture);
                    throw new SqlServerError(241, "Conversion failed when converting date and/or time from character string.");
                case SqlType.Float:
                    if (text == null) return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double f)) return f;
                    throw new SqlServerError(8114, "Error converting data type nvarchar to float.");
                default:
                    return ToStored(value);
            }
        }

        /// <summary>The value that SQLite keeps for a sent value.</summary>
        static object ToStored(object value)
        {
            if (value is bool b) return b ? 1L : 0L;
            if (value is DateTime d) return d.ToString(DateFormat, CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>Converts a value read from SQLite to the .NET value of its column's type.</summary>
        static object ToResult(object value, SqlType type)
        {
            if (value == null) return null;
            switch (type)
            {
                case SqlType.Int: return value is string s ? int.Parse(s, CultureInfo.InvariantCulture) : Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case SqlType.Bit: return value is string t ? t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
                case SqlType.DateTime: return value is string u ? DateTime.Parse(u, CultureInfo.InvariantCulture) : DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case SqlType.Float: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
