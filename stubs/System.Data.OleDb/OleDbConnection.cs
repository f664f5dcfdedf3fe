// Stand-in for System.Data.OleDb.OleDbConnection (an Access .mdb/.accdb file through the ACE/Jet OLE DB provider), which
// Mono does not implement. It opens the SQLite file at the connection string's Data Source, built
// from the part's script Name.sql (see AccessSql). The Provider and password keys are ignored.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        string connectionString = string.Empty;
        string dataSource;

        internal SqliteConnection Sqlite { get; private set; }

        /// <summary>The transaction begun on this connection and not yet committed or rolled back.</summary>
        internal OleDbTransaction PendingTransaction { get; set; }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (State == ConnectionState.Open)
                {
                    throw new InvalidOperationException("Not allowed to change the 'ConnectionString' property. The connection's current state is open.");
                }
                var builder = new DbConnectionStringBuilder();
                builder.ConnectionString = value ?? string.Empty;
                builder.TryGetValue("Data Source", out object source);
                dataSource = source as string;
                connectionString = value ?? string.Empty;
            }
        }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            }
            if (string.IsNullOrEmpty(dataSource))
            {
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            }
            Sqlite = AccessSql.Open(dataSource);
        }

        /// <summary>Closing rolls back a pending transaction; closing a closed connection does nothing.</summary>
        public void Close()
        {
            if (PendingTransaction != null)
            {
                PendingTransaction.Rollback();
            }
            if (Sqlite != null)
            {
                Sqlite.Dispose();
                Sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is closed.");
            }
            if (PendingTransaction != null)
            {
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            }
            PendingTransaction = new OleDbTransaction(this, Sqlite.BeginTransaction());
            return PendingTransaction;
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand { Connection = this };
        }
    }
}
