// Stand-in for System.Data.OleDb.OleDbCommand (SQL run by the Access engine): the SQL runs on SQLite,
// unchanged but for the Access-only syntax AccessSql translates, with the ? parameters bound in order.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        public string CommandText { get; set; } = string.Empty;

        /// <summary>
        /// Stored but never read, so StoredProcedure or TableDirect still runs CommandText as plain
        /// SQL. In OleDb those values change how CommandText is read.
        /// </summary>
        public CommandType CommandType { get; set; } = CommandType.Text;

        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        /// <summary>
        /// Internal in this stub, whereas OleDbCommand.Connection is public.
        /// </summary>
        internal OleDbConnection Connection { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = Prepare("ExecuteReader");
            try
            {
                return new OleDbDataReader(command, command.ExecuteReader());
            }
            catch (SqliteException ex)
            {
                command.Dispose();
                throw new OleDbException(ex.Message, ex);
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare("ExecuteNonQuery"))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw new OleDbException(ex.Message, ex);
                }
            }
        }

        public void Dispose()
        {
        }

        SqliteCommand Prepare(string method)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            }
            if (Transaction != Connection.PendingTransaction)
            {
                throw new InvalidOperationException(Transaction == null
                    ? method + " requires the command to have a transaction when the connection assigned to the command is in a pending local transaction. The Transaction property of the command has not been initialized."
                    : "The transaction is either not associated with the current connection or has been completed.");
            }

            string sql = AccessSql.Translate(CommandText, out int marks);
            if (marks > Parameters.Items.Count)
            {
                throw new OleDbException("No value given for one or more required parameters.", null);
            }
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.CommandText = sql;
            command.Transaction = Transaction == null ? null : Transaction.Sqlite;
            for (int i = 0; i < marks; i++)
            {
                object value = Parameters.Items[i].Value;
                command.Parameters.Add(new SqliteParameter(AccessSql.ParameterPrefix + i.ToString(CultureInfo.InvariantCulture), value ?? DBNull.Value));
            }
            return command;
        }
    }
}
