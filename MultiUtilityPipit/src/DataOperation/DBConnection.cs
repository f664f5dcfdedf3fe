/*
 * Wraps one OLE DB connection and at most one transaction on it. Callers open the connection, may
 * begin a transaction, create commands through CreateCommand (which attaches them to that
 * transaction while it is pending), then commit or roll back and close. The flag mIsTransaction is
 * the shared state that decides whether commit, rollback, close and command creation touch the
 * transaction. Disposing closes and releases both objects.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace MultiUtilityPipit.DataOperation
{
    public class DBConnection:IDisposable
    {
        /// <summary>
        /// Created in the constructor but not opened; OpenConnection must be called before
        /// BeginTransaction or running any command.
        /// </summary>
        readonly OleDbConnection mConnection = null;
        /// <summary>
        /// Keeps the last transaction even after commit or rollback, so the code checks
        /// mIsTransaction rather than null to know whether it is still pending.
        /// </summary>
        OleDbTransaction mTxn = null;
        bool mIsTransaction = false;

        public DBConnection(string Connectionstring)
        {
            mConnection = new OleDbConnection(Connectionstring);
            mIsTransaction = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When disposing is false, nothing is released; any exception raised while cleaning up is
        /// caught and discarded.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (mTxn != null)
                    {
                        mTxn.Dispose();
                    }

                    if (mConnection != null)
                    {
                        if (mConnection.State == ConnectionState.Open)
                        { mConnection.Close(); }
                        mConnection.Dispose();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// A second call while a transaction is pending keeps the first transaction instead of
        /// starting a nested one.
        /// </summary>
        public void BeginTransaction()
        {
            if (!mIsTransaction)
            {
                mTxn = mConnection.BeginTransaction();
            }

            mIsTransaction = true;

        }

        /// <summary>
        /// Without a pending transaction this only clears the flag; the same holds for
        /// RollbackTransaction.
        /// </summary>
        public void CommitTransaction()
        {
            if (mIsTransaction)
            {
                mTxn.Commit();
            }

            mIsTransaction = false;
        }

        public void RollbackTransaction()
        {
            if (mIsTransaction)
            {
                mTxn.Rollback();
            }

            mIsTransaction = false;
        }

        public void OpenConnection()
        {
            mConnection.Open();
            // Resetting here means commands created after reopening are not attached to a
            // transaction from before.
            mIsTransaction = false;
        }

        /// <summary>
        /// A pending transaction is rolled back before closing, and mIsTransaction is left as it
        /// was; any error is swallowed.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                if (mIsTransaction)
                {
                    mTxn.Rollback();
                }
                mConnection.Close();
            }
            catch
            { }
        }

        public OleDbCommand CreateCommand(CommandType aCommandType, string aCommandText)
        {
            OleDbCommand lCommand = mConnection.CreateCommand();
            lCommand.CommandType = aCommandType;
            lCommand.CommandText = aCommandText;

            // Only commands created while a transaction is pending are enlisted; one created
            // before BeginTransaction runs outside it.
            if (IsInTransaction)
            {
                lCommand.Transaction = this.mTxn;
            }
            return lCommand;
        }

        public bool IsInTransaction
        {
            get
            {
                return mIsTransaction;
            }
        }
    }

       
    
}
