/*
 * Wraps one OleDb connection and at most one active transaction, so that commands built through
 * CreateCommand join that transaction automatically. Call OpenConnection before BeginTransaction,
 * because OleDbConnection.BeginTransaction throws on a closed connection. CloseConnection and
 * Dispose roll back or release pending work and swallow any exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace GBHUBDevices.DataOperation
{
	public class DBConnection : System.IDisposable
	{
		private readonly OleDbConnection mConnection;
		private OleDbTransaction mTxn;
		private bool mIsTransaction;
		public DBConnection(string Connectionstring)
		{
			this.mConnection = new OleDbConnection(Connectionstring);
			this.mIsTransaction = false;
		}
		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (this.mTxn != null)
					{
						this.mTxn.Dispose();
					}
					if (this.mConnection != null)
					{
						if (this.mConnection.State == ConnectionState.Open)
						{
							this.mConnection.Close();
						}
						this.mConnection.Dispose();
					}
				}
			}
			catch
			{
			}
		}
		public void BeginTransaction()
		{
			// A second BeginTransaction while one is active reuses the existing transaction rather
			// than nesting a new one.
			if (!this.mIsTransaction)
			{
				this.mTxn = this.mConnection.BeginTransaction();
			}
			this.mIsTransaction = true;
		}
		public void CommitTransaction()
		{
			if (this.mIsTransaction)
			{
				this.mTxn.Commit();
			}
			// The flag is cleared even when no transaction was active, so a Commit without a Begin
			// does nothing.
			this.mIsTransaction = false;
		}
		public void RollbackTransaction()
		{
			if (this.mIsTransaction)
			{
				this.mTxn.Rollback();
			}
			this.mIsTransaction = false;
		}
		public void OpenConnection()
		{
			this.mConnection.Open();
			// A freshly opened connection starts with no active transaction.
			this.mIsTransaction = false;
		}
		public void CloseConnection()
		{
			try
			{
				if (this.mIsTransaction)
				{
					// An uncommitted transaction is rolled back before closing, and any error from
					// Rollback or Close is discarded.
					this.mTxn.Rollback();
				}
				this.mConnection.Close();
			}
			catch
			{
			}
		}
		public OleDbCommand CreateCommand(CommandType aCommandType, string aCommandText)
		{
			OleDbCommand oleDbCommand = this.mConnection.CreateCommand();
			oleDbCommand.CommandType = aCommandType;
			oleDbCommand.CommandText = aCommandText;
			// Only commands created after BeginTransaction are attached to it; earlier commands
			// keep no transaction.
			if (this.IsInTransaction)
			{
				oleDbCommand.Transaction = this.mTxn;
			}
			return oleDbCommand;
		}
		public bool IsInTransaction
		{
			get
			{
				return this.mIsTransaction;
			}
		}
	}
}
