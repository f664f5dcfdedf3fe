using System.IO;

namespace Evnevio.Logging
{
	public class FileLogger : BaseLogger
	{
		private StreamWriter streamWriter;
		
		public FileLogger(string filename)
		{
			OpenFile(filename, true);
		}
		public FileLogger(string filename, LoggingLevels level) : base(level)
		{
			OpenFile(filename, true);
		}
		public FileLogger(string filename, LoggingLevels level, bool append) : base(level)
		{
			OpenFile(filename, append);
		}

		private void OpenFile(string filename, bool append)
		{
			if (append)
				streamWriter = File.AppendText(filename); // open for appending
			else
				streamWriter = File.CreateText(filename); // open and start at the beginning of the file
			
			// Turn on auto flushing so we dont have to worry about 
			// closing the stream and flushing it at the right time
			streamWriter.AutoFlush = true; 
		}

		/// <summary>
		/// Writes are skipped silently once the stream has been closed by CleanUp.
		/// </summary>
		override public void Log(string message, LoggingLevels level)
		{
			if (level <= Level)
			{
				lock (_sync)
				{
					if ((streamWriter.BaseStream != null) && (streamWriter.BaseStream.CanWrite))
						streamWriter.WriteLine(message);
				}
			}
		}

		override public void CleanUp()
		{
			lock (_sync)
			{
				// The CanWrite check makes a second call, from Dispose then the finalizer, do
				// nothing.
				if ((streamWriter != null) && (streamWriter.BaseStream != null) && (streamWriter.BaseStream.CanWrite))
				{
					streamWriter.Flush();
					streamWriter.Close();
				}
			}
		}


		
		/// <summary>
		/// Runs only when Dispose was not called and the writer is not finalized first.
		/// </summary>
		~FileLogger()
		{
			// cleanup here just in case the client forgets to call it
			CleanUp();
		}
	}
}
