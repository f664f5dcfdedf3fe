// Stand-in for System.Data.OleDb.OleDbException (an error reported by the Access engine): raised
// for a missing database file, a failed database script and every SQLite error.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
