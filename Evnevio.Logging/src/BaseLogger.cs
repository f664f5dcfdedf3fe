/*
 * Abstract logger base holding a verbosity threshold and a shared lock for subclasses; Dispose
 * just calls the overridable CleanUp.
 */
using System;

namespace Evnevio.Logging
{
	public abstract class BaseLogger : ILogger, IDisposable
	{
		/// <summary>
		/// Error is the lowest enum value, so by default only Error messages pass the level &lt;=
		/// Level test.
		/// </summary>
		private LoggingLevels _level = LoggingLevels.Error;
		protected object _sync = new object();
	
		public BaseLogger()
		{
		}
		public BaseLogger(LoggingLevels level) : this()
		{
			_level = level; 
		}

		public LoggingLevels Level
		{
			get{ return _level;} 
			set{ _level = value;}
		}
		
		public virtual void CleanUp()
		{
			// Nothing to do here
		}
	
		#region IDisposable Members

		public void Dispose()
		{
			CleanUp();
		}

		#endregion
	
	#region ILogger Members

		abstract public void Log(string message, LoggingLevels level);

		#endregion
	}
}
