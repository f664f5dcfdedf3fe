// Stand-in for System.Data.OleDb.OleDbDataReader (rows read from the Access engine): reads the
// SQLite result, with the columns named as Access names them.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteCommand command;
        readonly SqliteDataReader reader;
        Dictionary<string, int> ordinals;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public bool HasRows
        {
            get { return reader.HasRows; }
        }

        public bool Read()
        {
            try
            {
                return reader.Read();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        /// <summary>The value of the named column in the current row; the name is matched without regard to case.</summary>
        public object this[string name]
        {
            get
            {
                if (ordinals == null)
                {
                    ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                    string[] names = AccessSql.ColumnNames(reader);
                    for (int i = 0; i < names.Length; i++)
                    {
                        ordinals[names[i]] = i;
                    }
                }
                if (!ordinals.TryGetValue(name, out int ordinal))
                {
                    throw new IndexOutOfRangeException(name);
                }
                return AccessSql.Value(reader, ordinal);
            }
        }

        internal SqliteDataReader Sqlite
        {
            get { return reader; }
        }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }
    }
}
