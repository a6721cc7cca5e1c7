// Stand-in for SQL Server: runs T-SQL batches on one SQLite file. It translates only what the
// site's SQL needs (N'' strings, select top N, int IDENTITY(1,1) PRIMARY KEY, nvarchar(max)) and
// handles BACKUP DATABASE ... TO DISK, RESTORE DATABASE ... FROM DISK (copies of the database
// file; no row of a table is touched, so each reports 0 rows) and ALTER DATABASE ... SET OFFLINE
// itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public enum ColumnType { Int, BigInt, NVarChar }

    public class Column
    {
        public string Name;
        public ColumnType Type;
    }

    /// <summary>What one statement gives back: a result set, a row count (-1: none) or an error.</summary>
    public class Result
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public int RowsAffected = -1;
        public string Error;
    }

    public class Database
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", Options);
        static readonly Regex Identity = new Regex(@"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key\b", Options);
        static readonly Regex Max = new Regex(@"\(\s*max\s*\)", Options);
        static readonly Regex UnicodePrefix = new Regex("\\bN(?=\u0001)");
        static readonly Regex Backup = new Regex(@"^\s*backup\s+database\s+(\S+)\s+to\s+disk\s*=\s*(\S+)\s*$", Options);
        static readonly Regex Restore = new Regex(@"^\s*restore\s+database\s+(\S+)\s+from\s+disk\s*=\s*(\S+)\s*$", Options);
        static readonly Regex Offline = new Regex(@"^\s*alter\s+database\s+\S+\s+set\s+(offline|online)\b", Options);
        static readonly Regex Go = new Regex(@"^\s*GO\s*$", Options | RegexOptions.Multiline);

        readonly SqliteConnection connection;
        readonly object gate = new object();

        public Database(string file, string schema)
        {
            bool create = !File.Exists(file);
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
            connection.Open();
            if (!create) return;

            foreach (string batch in Go.Split(File.ReadAllText(schema)))
            {
                foreach (Result result in Execute(batch, new Dictionary<string, object>()))
                {
                    if (result.Error == null) continue;
                    connection.Close();
                    File.Delete(file);
                    throw new InvalidDataException(schema + ": " + result.Error);
                }
            }
        }

        /// <summary>Runs each statement of the batch in turn; the first error ends the batch.</summary>
        public List<Result> Execute(string sql, Dictionary<string, object> parameters)
        {
            List<Result> results = new List<Result>();
            lock (gate)
            {
                List<string> literals = new List<string>();
                foreach (string statement in Split(Mask(sql, literals)))
                {
                    Result result;
                    try
                    {
                        result = Run(statement, literals, parameters);
                    }
                    catch (Exception e) when (e is SqliteException || e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
                    {
                        result = new Result { Error = e.Message };
                    }
                    results.Add(result);
                    // Stops at the first failing statement; SQL Server carries on after many
                    // statement-level errors, such as a constraint violation, unless XACT_ABORT is
                    // on.
                    if (result.Error != null) break;
                }
            }
            return results;
        }

        Result Run(string statement, List<string> literals, Dictionary<string, object> parameters)
        {
            Match m;
            if ((m = Backup.Match(statement)).Success)
            {
                string path = Operand(m.Groups[2].Value, literals, parameters);
                // The old file is deleted first, so each backup replaces it; by default, SQL
                // Server appends a new backup set to an existing file.
                File.Delete(path);
                using (SqliteConnection target = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
                {
                    target.Open();
                    connection.BackupDatabase(target);
                }
                return new Result { RowsAffected = 0 };
            }
            if ((m = Restore.Match(statement)).Success)
            {
                string path = Operand(m.Groups[2].Value, literals, parameters);
                if (!File.Exists(path))
                    throw new IOException("Cannot open backup device '" + path + "'. The file does not exist.");
                using (SqliteConnection source = new SqliteConnection("Data Source=" + path + ";Mode=ReadOnly;Pooling=False"))
                {
                    source.Open();
                    // The copy runs even while other sessions use the database; SQL Server refuses
                    // a restore without exclusive access.
                    source.BackupDatabase(connection);
                }
                return new Result { RowsAffected = 0 };
            }
            // The database stays usable; SQL Server refuses connections to an offline database
            // until it is set online again.
            if (Offline.IsMatch(statement))
            {
                return new Result();
            }

            string limit = "";
            // Only a leading select top N is rewritten; top (N) and top inside a subquery reach
            // SQLite untranslated, though SQL Server accepts both.
            if ((m = Top.Match(statement)).Success)
            {
                limit = " limit " + m.Groups[1].Value;
                statement = "select " + statement.Substring(m.Length);
            }
            // Any seed and increment become SQLite's AUTOINCREMENT, which numbers from 1 upward;
            // SQL Server honors the IDENTITY values given.
            statement = Identity.Replace(statement, "INTEGER PRIMARY KEY AUTOINCREMENT");
            statement = Max.Replace(statement, "");
            statement = UnicodePrefix.Replace(statement, "");

            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = Unmask(statement, literals) + limit;
                foreach (KeyValuePair<string, object> p in parameters)
                {
                    if (command.CommandText.IndexOf(p.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                        command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0) return new Result { RowsAffected = reader.RecordsAffected };

                    Result result = new Result { Columns = new List<Column>(), Rows = new List<object[]>() };
                    string[] declared = new string[reader.FieldCount];
                    for (int i = 0; i < declared.Length; i++) declared[i] = reader.GetDataTypeName(i);
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        result.Rows.Add(row);
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Columns.Add(new Column { Name = reader.GetName(i), Type = TypeOf(declared[i], result.Rows, i) });
                    return result;
                }
            }
        }

        /// <summary>
        /// A column of int type (declared, or as SQLite reports an expression such as count(*))
        /// whose values are all whole numbers is int, or bigint when one is too large; the rest is
        /// nvarchar(max).
        /// </summary>
        static ColumnType TypeOf(string declared, List<object[]> rows, int column)
        {
            // The reported type depends on the rows fetched: one non-integer value turns an int
            // column into nvarchar for that result. SQL Server's column type follows the
            // declaration alone.
            if (declared.IndexOf("int", StringComparison.OrdinalIgnoreCase) < 0) return ColumnType.NVarChar;

            ColumnType type = ColumnType.Int;
            foreach (object[] row in rows)
            {
                object value = row[column];
                if (value == null) continue;
                if (!(value is long)) return ColumnType.NVarChar;
                long l = (long)value;
                if (l > int.MaxValue || l < int.MinValue) type = ColumnType.BigInt;
            }
            return type;
        }

        /// <summary>The value of an @parameter, a '...' literal or a [name].</summary>
        static string Operand(string operand, List<string> literals, Dictionary<string, object> parameters)
        {
            if (operand.StartsWith("@"))
            {
                object value;
                if (!parameters.TryGetValue(operand, out value))
                    throw new InvalidOperationException("Must declare the scalar variable \"" + operand + "\".");
                return Convert.ToString(value);
            }
            string text = Unmask(operand, literals).Trim('[', ']');
            return text.StartsWith("'") ? text.Substring(1, text.Length - 2).Replace("''", "'") : text;
        }

        /// <summary>
        /// Puts each '...' literal aside as \u0001n\u0001, so that rewriting never touches strings,
        /// and drops -- comments.
        /// </summary>
        static string Mask(string sql, List<string> literals)
        {
            StringBuilder masked = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                if (sql[i] == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    continue;
                }
                if (sql[i] != '\'')
                {
                    masked.Append(sql[i++]);
                    continue;
                }
                int end = i + 1;
                while (end < sql.Length && !(sql[end] == '\'' && (end + 1 >= sql.Length || sql[end + 1] != '\'')))
                    end += sql[end] == '\'' ? 2 : 1;
                literals.Add(sql.Substring(i, Math.Min(end + 1, sql.Length) - i));
                masked.Append('\u0001').Append(literals.Count - 1).Append('\u0001');
                i = end + 1;
            }
            return masked.ToString();
        }

        static string Unmask(string masked, List<string> literals)
        {
            return Regex.Replace(masked, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        static IEnumerable<string> Split(string masked)
        {
            foreach (string statement in masked.Split(';'))
            {
                if (statement.Trim().Length > 0) yield return statement;
            }
        }
    }
}
