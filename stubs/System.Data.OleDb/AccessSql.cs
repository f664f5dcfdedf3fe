// Stand-in for the Access database engine's SQL dialect (ACE/Jet through OLE DB): turns the few
// Access-only pieces the parts' SQL uses into SQLite, builds a database file from its part's script, and names result
// columns as Access does. Everything else in the SQL runs unchanged.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal static class AccessSql
    {
        /// <summary>
        /// The value of column i. A column with no declared type (an expression such as "0 as HarmonicNo") gives
        /// SQLite's 64-bit integers; Access types an integer expression as Long (Int32), so those come back as int.
        /// </summary>
        internal static object Value(SqliteDataReader reader, int i)
        {
            object value = reader.GetValue(i);
            if (value is long number && number >= int.MinValue && number <= int.MaxValue
                && string.IsNullOrEmpty(reader.GetDataTypeName(i)))
            {
                return (int)number;
            }
            return value;
        }

        internal const string ParameterPrefix = "@oledb";

        static readonly object BuildLock = new object();

        static AccessSql()
        {
            SqliteFunction.RegisterFunction(typeof(AccessIntFunction));
            SqliteFunction.RegisterFunction(typeof(AccessPowerFunction));
        }

        /// <summary>Opens the SQLite file at the Access database path, building it from its script first.</summary>
        internal static SqliteConnection Open(string dataSource)
        {
            string path = dataSource;
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }

            EnsureDatabase(path);
            var builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.Version = 3;
            builder.FailIfMissing = true;
            var connection = new SqliteConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (SqliteException ex)
            {
                connection.Dispose();
                throw new OleDbException(ex.Message, ex);
            }
            return connection;
        }

        /// <summary>
        /// Builds the database from Name.sql when the file is missing or older than the script. Without a script, a
        /// missing file fails as in Access.
        /// </summary>
        static void EnsureDatabase(string path)
        {
            lock (BuildLock)
            {
                string script = FindScript(path);
                if (File.Exists(path) && (script == null || File.GetLastWriteTimeUtc(script) <= File.GetLastWriteTimeUtc(path)))
                {
                    return;
                }
                if (script == null)
                {
                    throw new OleDbException("Could not find file '" + path + "'.", null);
                }

                string directory = Path.GetDirectoryName(Path.GetFullPath(path));
                Directory.CreateDirectory(directory);
                string temporary = Path.Combine(directory, Path.GetFileName(path) + "." + Guid.NewGuid().ToString("N") + ".tmp");
                try
                {
                    var builder = new SqliteConnectionStringBuilder();
                    builder.DataSource = temporary;
                    builder.Version = 3;
                    using (var connection = new SqliteConnection(builder.ConnectionString))
                    {
                        connection.Open();
                        using (SqliteTransaction transaction = connection.BeginTransaction())
                        using (SqliteCommand command = connection.CreateCommand())
                        {
                            command.Transaction = transaction;
                            command.CommandText = File.ReadAllText(script);
                            command.ExecuteNonQuery();
                            transaction.Commit();
                        }
                    }
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    File.Move(temporary, path);
                }
                catch (SqliteException ex)
                {
                    throw new OleDbException("The database script '" + script + "' failed: " + ex.Message, ex);
                }
                catch (IOException) when (File.Exists(path))
                {
                    // Another process built the same database at the same moment.
                }
                finally
                {
                    if (File.Exists(temporary))
                    {
                        File.Delete(temporary);
                    }
                }
            }
        }

        static string FindScript(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path) + ".sql";
            var folders = new List<string> { Path.GetDirectoryName(Path.GetFullPath(path)), AppDomain.CurrentDomain.BaseDirectory };
            try
            {
                folders.Add(Path.GetDirectoryName(new Uri(typeof(AccessSql).Assembly.CodeBase).LocalPath));
            }
            catch (Exception)
            {
            }
            foreach (string folder in folders)
            {
                string script = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, name);
                if (script != null && File.Exists(script))
                {
                    return script;
                }
            }
            return null;
        }

        /// <summary>
        /// Access to SQLite: positional ? to numbered parameters, \ (integer division) to /, mod to %, a ^ b to
        /// AccessPower(a, b). String literals and [bracketed] names are left as they are.
        /// </summary>
        internal static string Translate(string sql, out int parameterCount)
        {
            List<string> tokens = Tokenize(sql);
            int next = 0;
            int parameter = 0;
            string result = Translate(tokens, ref next, tokens.Count, ref parameter);
            parameterCount = parameter;
            return result;
        }

        static string Translate(List<string> tokens, ref int index, int end, ref int parameter)
        {
            var output = new List<string>();
            while (index < end)
            {
                string token = tokens[index++];
                if (token == "?")
                {
                    output.Add(ParameterPrefix + (parameter++).ToString(CultureInfo.InvariantCulture));
                }
                else if (token == "\\")
                {
                    // SQLite's / drops the fraction only when both operands are integers. With a
                    // real operand it gives a fractional result, whereas Access rounds both
                    // operands to whole numbers before dividing, so 7.5 \ 2 is 4 in Access but
                    // 3.75 here.
                    output.Add("/");
                }
                else if (string.Equals(token, "mod", StringComparison.OrdinalIgnoreCase))
                {
                    // SQLite's % turns real operands into integers by dropping the fraction,
                    // whereas Access's Mod rounds them, so 7.5 Mod 2 is 0 in Access but 1 here.
                    output.Add("%");
                }
                else if (token == "^")
                {
                    string left = TakeLeftOperand(output);
                    int rightEnd = RightOperandEnd(tokens, index, end);
                    string right = Translate(tokens, ref index, rightEnd, ref parameter);
                    output.Add("AccessPower(" + left + ", " + right.Trim() + ")");
                }
                else
                {
                    output.Add(token);
                }
            }
            return string.Concat(output);
        }

        /// <summary>Removes the operand before ^ from the output: a (dotted) name, a number, or a bracketed group with its function name.</summary>
        static string TakeLeftOperand(List<string> output)
        {
            int last = output.Count - 1;
            while (last >= 0 && IsSpace(output[last]))
            {
                last--;
            }
            int first = last;
            if (first >= 0 && output[first] == ")")
            {
                int depth = 0;
                for (; first >= 0; first--)
                {
                    if (output[first] == ")") depth++;
                    else if (output[first] == "(" && --depth == 0) break;
                }
                if (first > 0 && IsName(output[first - 1]))
                {
                    first--;
                }
            }
            else
            {
                while (first > 1 && output[first - 1] == "." && IsName(output[first - 2]))
                {
                    first -= 2;
                }
            }
            first = Math.Max(first, 0);
            string operand = string.Concat(output.GetRange(first, last - first + 1));
            output.RemoveRange(first, output.Count - first);
            return operand;
        }

        /// <summary>Finds the end of the operand after ^: a sign, then a (dotted) name or number, a call, or a bracketed group.</summary>
        static int RightOperandEnd(List<string> tokens, int index, int end)
        {
            while (index < end && IsSpace(tokens[index]))
            {
                index++;
            }
            if (index < end && (tokens[index] == "-" || tokens[index] == "+"))
            {
                index++;
            }
            if (index < end && IsName(tokens[index]))
            {
                index++;
                while (index + 1 < end && tokens[index] == "." && IsName(tokens[index + 1]))
                {
                    index += 2;
                }
            }
            if (index < end && tokens[index] == "(")
            {
                int depth = 0;
                for (; index < end; index++)
                {
                    if (tokens[index] == "(") depth++;
                    else if (tokens[index] == ")" && --depth == 0) break;
                }
                index++;
            }
            return Math.Min(index, end);
        }

        static bool IsSpace(string token)
        {
            return char.IsWhiteSpace(token[0]);
        }

        static bool IsName(string token)
        {
            return char.IsLetterOrDigit(token[0]) || token[0] == '_' || token[0] == '[';
        }

        /// <summary>Splits SQL into words, string literals, [names], runs of white space and single characters.</summary>
        static List<string> Tokenize(string sql)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                // Double-quoted text passes through unchanged. Access reads it as a string
                // literal, while SQLite reads it as a column name when a column of that name
                // exists and as a string only otherwise.
                if (c == '\'' || c == '"')
                {
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == c)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == c)
                            {
                                i += 2;
                                continue;
                            }
                            break;
                        }
                        i++;
                    }
                    i = Math.Min(i + 1, sql.Length);
                }
                else if (c == '[')
                {
                    int close = sql.IndexOf(']', i);
                    i = close < 0 ? sql.Length : close + 1;
                }
                else if (char.IsLetterOrDigit(c) || c == '_')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_'))
                    {
                        i++;
                    }
                }
                else if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i]))
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
                tokens.Add(sql.Substring(start, i - start));
            }
            return tokens;
        }

        /// <summary>
        /// The result column names as Access gives them: a name that stands more than once is qualified with its table
        /// ("Table.Column").
        /// </summary>
        internal static string[] ColumnNames(SqliteDataReader reader)
        {
            var names = new string[reader.FieldCount];
            var seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = reader.GetName(i);
                seen[names[i]] = seen.TryGetValue(names[i], out int count) ? count + 1 : 1;
            }
            DataTable schema = null;
            for (int i = 0; i < names.Length; i++)
            {
                if (seen[names[i]] < 2)
                {
                    continue;
                }
                try
                {
                    schema = schema ?? reader.GetSchemaTable();
                    string table = schema.Rows[i]["BaseTableName"] as string;
                    if (!string.IsNullOrEmpty(table))
                    {
                        names[i] = table + "." + names[i];
                    }
                }
                catch (Exception)
                {
                }
            }
            var unique = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                for (int suffix = 1; !unique.Add(name); suffix++)
                {
                    name = names[i] + suffix.ToString(CultureInfo.InvariantCulture);
                }
                names[i] = name;
            }
            return names;
        }
    }

    /// <summary>Access's Int(): the largest whole number not above the value.</summary>
    [SqliteFunction(Name = "Int", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class AccessIntFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object value = args[0];
            if (value == null || value is DBNull || value is long)
            {
                return value;
            }
            return Math.Floor(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Access's ^ operator (power), written AccessPower(a, b) by the translation.</summary>
    [SqliteFunction(Name = "AccessPower", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class AccessPowerFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
            {
                return DBNull.Value;
            }
            return Math.Pow(Convert.ToDouble(args[0], CultureInfo.InvariantCulture), Convert.ToDouble(args[1], CultureInfo.InvariantCulture));
        }
    }
}
