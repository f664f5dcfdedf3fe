/*
 * Sends messages that pass the level threshold to the Trace listeners; both constructors turn on
 * the process-wide static Trace.AutoFlush, so each line is flushed.
 */
using System.Diagnostics;

namespace Evnevio.Logging
{
	public class TraceWindowLogger : BaseLogger
	{
		public TraceWindowLogger()
		{
			Trace.AutoFlush = true;
		}
		public TraceWindowLogger(LoggingLevels level) : base(level)
		{
			Trace.AutoFlush = true;
		}

		#region ILogger Members

		override public void Log(string message, LoggingLevels level)
		{
			if (level <= Level)
				lock (_sync)
					Trace.WriteLine(message);
		}

		#endregion
	}
}
