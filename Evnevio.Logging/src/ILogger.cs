namespace Evnevio.Logging
{
	/// <summary>
	/// Levels of verbosity from least verbose to most verbose
	/// </summary>
	public enum LoggingLevels : ulong
	{
		/// <summary>
		/// Values leave gaps of 100 so levels can be added between them; comparisons use the
		/// numbers, not the names.
		/// </summary>
		Error = 100, 
		Critical = 200, 
		Warning = 300, 
		Information = 400, 
		Debug = 500 
	}  

	public interface ILogger
	{
		void Log(string message, LoggingLevels level);
		void CleanUp();
	}


}
