using System;
using System.Diagnostics;
using System.Collections;

namespace Evnevio.Logging
{
	/// <summary>
	/// Dispatches log messages to all registered loggers.
	/// </summary>
	public class LogDriver
	{
		/// <summary>
		/// Indexes returned by AddLogger shift down after any removal, so a stored index may later
		/// refer to a different logger.
		/// </summary>
		private ArrayList _loggers = new ArrayList();
		private object _syncObject = new object();
		private bool _loggingEnabled = true;

		public LogDriver()
		{
		}
		~LogDriver()
		{
		}

		/// <summary>
		/// Adds a logger to the driver and returns the index of that logger.
		/// </summary>
		public int AddLogger(ILogger logger)
		{
			lock(_syncObject)
			{
				_loggers.Add(logger);
			}
			
			return _loggers.Count - 1; //converty to 0 index
		}
		/// <summary>
		/// Removes a logger from the driver, returns true if successful
		/// </summary>
		public bool RemoveLogger(ILogger logger)
		{
			bool ret = true;
			lock(_syncObject)
			{
				try
				{
					// CleanUp runs first, so if it throws, the logger stays registered and false
					// is returned.
					logger.CleanUp();
					// Removing a logger that was never added does nothing and still returns true.
					_loggers.Remove(logger);
				}
				catch (Exception exception)
				{
					Trace.WriteLine(exception.ToString());
					ret = false;
				}
			}
			return ret;
		}
		/// <summary>
		/// Removes a logger from the driver based on the index supplied, returns true if successful
		/// </summary>
		public bool RemoveLogger(int index)
		{
			bool ret = true;
			lock(_syncObject)
			{
				try
				{
					// An out-of-range index throws, and that is caught here and reported as false.
					ILogger logger = _loggers[index] as ILogger;
					logger.CleanUp();
					_loggers.RemoveAt(index);
				}
				catch (Exception exception)
				{
					Trace.WriteLine(exception.ToString());
					ret = false;
				}
			}
			return ret;

		}
		public void RemoveLoggers()
		{
			lock(_syncObject)
			{
				// If any CleanUp throws, the exception reaches the caller and the list is not
				// cleared.
				foreach(ILogger disposableObject in _loggers)
				{
					disposableObject.CleanUp();
				}
				_loggers.Clear();
			}
		}
		/// <summary>
		/// Starts the logging driver so that it can log.
		/// </summary>
		public void StartLogging()
		{
			lock(_syncObject)
			{
				_loggingEnabled = true;
			}

		}
		/// <summary>
		/// Stops the logging driver so that it wont log.
		/// </summary>
		public void StopLogging()
		{
			lock(_syncObject)
			{
				_loggingEnabled = false;
			}
		}
		/// <summary>
		/// Primary log method for the driver. Calls all sub loggers.
		/// </summary>
		public void Log(string message, LoggingLevels level)
		{
			lock(_syncObject)
			{
				// Messages sent while stopped are dropped, not queued.
				if(_loggingEnabled)
				{
					foreach(ILogger logger in _loggers)
					{
						// A throwing logger stops delivery to the loggers after it and reaches the
						// caller.
						logger.Log(message, level);
					}
				}
			}
		}
		/// <summary>
		/// helper method to log error level.
		/// </summary>
		public void LogError(string message)
		{
			Log(message, LoggingLevels.Error);
		}
		/// <summary>
		/// helper method to log critical level.
		/// </summary>
		public void LogCritical(string message)
		{
			Log(message, LoggingLevels.Critical);
		}
		/// <summary>
		/// helper method to log warning level
		/// </summary>
		public void LogWarning(string message)
		{
			Log(message, LoggingLevels.Warning);
		}
		/// <summary>
		/// helper method to log informationlevel.
		/// </summary>
		public void LogInformation(string message)
		{
			Log(message, LoggingLevels.Information);
		}
		/// <summary>
		/// helper method to log debug level.
		/// </summary>
		public void LogDebug(string message)
		{
			Log(message, LoggingLevels.Debug);
		}
	}
}
