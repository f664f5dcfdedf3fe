using System.IO;

namespace DLMS
{
    /// <summary>
    /// communication log class - writes DLMS communications to a log file
    /// </summary>
    public class CommunicationLog
    {
        /// <summary>
        /// default name of communication file.
        /// </summary>
        private const string DEFAULT_COMM_LOG_FILE_NAME = "Comm-Unknown.log";

        /// <summary>
        /// the full name of log file in use
        /// </summary>
        public string LogFileName
        {
            get
            {
                return FLogFileFullName;
            }
        }

        /// <summary>
        /// <see cref="StreamWriter"/> responsible for writing to log file
        /// </summary>
        private StreamWriter FLogFile = null;
        /// <summary>
        /// the full name of log file in use
        /// </summary>
        private string FLogFileFullName = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="commLogFile">proposed name for comm log file</param>
        /// <param name="timeStampFileName">boolean for file name containing the current date and time</param>
        public CommunicationLog(string commLogFile, bool timeStampFileName)
        {
            if (timeStampFileName)
            {
                // The month is fixed into the name here, so a long-lived instance keeps writing to
                // the file for the month it was created in.
                FLogFileFullName = CreateCommLogFileFullName(commLogFile);
            }
            else
            {
                // Used exactly as given, so a relative name resolves against the process's current
                // directory.
                FLogFileFullName = commLogFile;
            }
        }

        /// <summary>
        /// create full name (including directory path) of comm log file.
        /// if the directory does not exist, try and create it.
        /// if that fails, then use the program's directory
        /// </summary>
        /// <param name="proposedName">the proposed file name</param>
        /// <returns>full name</returns>
        private string CreateCommLogFileFullName(string proposedName)
        {
            string result;

            string startupPath;
            startupPath = System.IO.Path.GetDirectoryName(proposedName);

            // A bare file name yields an empty directory, and CreateDirectory then throws, so the
            // catch falls back to the program's directory.
            bool StartupPathExists = (startupPath != "" && Directory.Exists(startupPath));
            if (!StartupPathExists)
            {
                try
                {
                    Directory.CreateDirectory(startupPath);
                }
                catch
                {
                    // specfied path not exist, then try using program path
                    startupPath = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
                }
            }

            string proposedCommLogExtension;
            proposedCommLogExtension = Path.GetExtension(proposedName);
            if (proposedCommLogExtension == "")
            {
                proposedCommLogExtension = Path.GetExtension(DEFAULT_COMM_LOG_FILE_NAME);
            }

            string proposedCommLogFileOnly;
            proposedCommLogFileOnly = Path.GetFileNameWithoutExtension(proposedName);
            if (proposedCommLogFileOnly == "")
            {
                // Falls back to the stem of the default name when the proposed name has none.
                proposedCommLogFileOnly = Path.ChangeExtension(DEFAULT_COMM_LOG_FILE_NAME, "");
            }

            // create file with month and year, appended to proposed name
            proposedCommLogFileOnly = proposedCommLogFileOnly + @"-" + System.DateTime.Today.ToString("MMM yy");

            // The abbreviated month and two-digit year are appended, giving one file per month
            // ("Comm.log" becomes "Comm-Mmm yy.log"), and the month text follows the current
            // culture. Trimming trailing backslashes leaves exactly one separator before the
            // file name.
            result = startupPath.TrimEnd(new char[] { '\\' }) + @"\" + proposedCommLogFileOnly + proposedCommLogExtension;

            return result;
        }

        /// <summary>
        /// log comm data
        /// </summary>
        /// <param name="AMode">operational mode</param>
        /// <param name="AMess">comm messages</param>
        /// <param name="AStatus">comm status</param>
        public void Log(string AMode, string AMess, string AStatus)
        {
            // Any failure while opening or writing is swallowed, so Log never throws to the
            // caller.
            try
            {
                // The file is opened in append mode, created if missing, and closed again on every
                // call, so no handle is kept between calls.
                FileStream lFileStr = new FileStream(FLogFileFullName, FileMode.Append, FileAccess.Write);
                FLogFile = new StreamWriter(lFileStr);
                FLogFile.WriteLine(System.DateTime.Now.ToString("dd-MMM-yyyy  HH:mm:ss:fff") + "   " + AMode + AMess + "   Status: " + AStatus);
            }
            catch 
            { 
            }
            finally
            {
                if (FLogFile != null)
                {
                    FLogFile.Close();
                }
            }
        }

    }
}
