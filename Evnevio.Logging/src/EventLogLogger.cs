/*
 * Writes log messages to a Windows event log, on the local machine or a named server. Each
 * constructor registers the event source if it is absent and opens an EventLog bound to it. Log
 * filters messages by the threshold and maps levels to entry types. CleanUp closes the log and
 * also runs from the finalizer.
 */
using System;
using System.Diagnostics;

namespace Evnevio.Logging
{
	public class EventLogLogger : BaseLogger
	{
		private EventLog myLog;
		
		
		private string _EventSource = "SampleSource";
		private string _LogName = "SampleLog";
		private string _ServerName = "LOCALHOST";

		public EventLogLogger() 
		{
			// LOCALHOST is the default
			CreateEventSource();
		}
		public EventLogLogger(string eventSource, string logName, string serverName, LoggingLevels level) : base(level)
		{
			_EventSource = eventSource;
			_LogName = logName;
			_ServerName = serverName;
			 
			CreateEventSource();
		} 

		 ~EventLogLogger()
		{
			// cleanup here just in case the client forgets to call it
			CleanUp();
		}
	
#region private implementation

		private void CreateEventSource()
		{
			// Equals is case-sensitive, so only the exact uppercase string LOCALHOST counts as
			// local; any other spelling takes the remote branch.
			if (_ServerName.Equals("LOCALHOST"))
			{
				if (!EventLog.SourceExists(_EventSource))
				{
					EventLog.CreateEventSource(_EventSource, _LogName);
				}
			}
			else
			{
				if (!EventLog.SourceExists(_EventSource, _ServerName))
				{
					EventSourceCreationData esd = new EventSourceCreationData(_EventSource, _LogName);
					esd.MachineName = _ServerName;
					EventLog.CreateEventSource(esd);
				}
			}

			// MachineName is set for a remote server so entries go to the machine where the
			// source was created.
			myLog = new EventLog();
			myLog.Source = _EventSource;
			if (!_ServerName.Equals("LOCALHOST"))
				myLog.MachineName = _ServerName;
		}
	
#endregion
		
#region ILogger member

		override public void Log(string message, LoggingLevels level)
		{
			// Example: with Level Warning (300), Error, Critical and Warning messages are written,
			// while Information (400) and Debug (500) are dropped.
			if (level <= Level)
			{
				lock (_sync)
				{
					EventLogEntryType eletype;
					
					// Critical (200) shares the Error entry type, and Debug and any unnamed value
					// fall back to Information.
					switch (level)
					{
						case LoggingLevels.Error:
						case LoggingLevels.Critical:
							eletype = EventLogEntryType.Error;
							break;
						case LoggingLevels.Warning:
							eletype = EventLogEntryType.Warning;
							break;
						case LoggingLevels.Information:
						case LoggingLevels.Debug:
							eletype = EventLogEntryType.Information;
							break;
						default: 
							eletype = EventLogEntryType.Information;
							break;
					}
				
					myLog.WriteEntry(message, eletype);
				}
			}
		}
		override public void CleanUp()
		{
			if (myLog != null)
				myLog.Close();
		}
	
#endregion
	}
}
