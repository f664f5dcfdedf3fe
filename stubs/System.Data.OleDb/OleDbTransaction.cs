// Stand-in for System.Data.OleDb.OleDbTransaction (a local transaction of the Access engine): a
// SQLite transaction on the connection's database file.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Wraps a SQLite transaction: the first Commit or Rollback disposes it and clears the
    /// connection's PendingTransaction, and any later Commit or Rollback throws
    /// InvalidOperationException.
    /// </summary>
    public sealed class OleDbTransaction : IDisposable
    {
        readonly OleDbConnection connection;
        SqliteTransaction transaction;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction transaction)
        {
            this.connection = connection;
            this.transaction = transaction;
        }

        internal SqliteTransaction Sqlite
        {
            get { return transaction; }
        }

        public void Commit()
        {
            Completed().Commit();
            Finish();
        }

        public void Rollback()
        {
            Completed().Rollback();
            Finish();
        }

        /// <summary>Disposing an open transaction rolls it back.</summary>
        public void Dispose()
        {
            if (transaction != null)
            {
                Rollback();
            }
        }

        SqliteTransaction Completed()
        {
            if (transaction == null)
            {
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            }
            return transaction;
        }

        void Finish()
        {
            transaction.Dispose();
            transaction = null;
            connection.PendingTransaction = null;
        }
    }
}
