using System;

namespace Evnevio.Logging
{
	public class ConsoleLogger : BaseLogger
	{
		public ConsoleLogger()
		{
			// Nothing special here

		}
		public ConsoleLogger(LoggingLevels level) : base(level)
		{
			// Nothing special here, just delegate to base class
		}
		
		#region ILogger Members

		override public void Log(string message, LoggingLevels level)
		{
			// Lower values are less verbose, so a Debug logger passes every level and an Error
			// logger only Error.
			if (level <= Level)
			    lock (_sync)
					Console.WriteLine(message);
		}
		
		#endregion
	}
}
