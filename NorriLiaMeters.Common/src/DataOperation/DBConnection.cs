using System;
using System.Data;
using System.Data.OleDb;

namespace NorriLiaMeters.Common.DataOperation
{
    /// <summary>
    /// Owns one OLE DB connection to the master data file. DataFilter only reads through it, so no
    /// transaction is ever begun on it.
    /// </summary>
    public class DBConnection : IDisposable
    {
        readonly OleDbConnection mConnection = null;

        public DBConnection(string Connectionstring)
        {
            mConnection = new OleDbConnection(Connectionstring);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exceptions from Close or Dispose are caught, so disposal never throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing && mConnection != null)
                {
                    if (mConnection.State == ConnectionState.Open)
                    { mConnection.Close(); }
                    mConnection.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// No transaction is begun on this connection, so there is nothing to commit: every read
        /// has already taken effect.
        /// </summary>
        public void CommitTransaction()
        {
        }

        public void OpenConnection()
        {
            mConnection.Open();
        }

        public void CloseConnection()
        {
            try
            {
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
            return lCommand;
        }
    }
}
