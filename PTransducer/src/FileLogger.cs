using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using PTransducer.Common;
using System.Text;

namespace PTransducer
{
   /// <summary>
   /// Static helpers that append dated text lines to log files in the folder named by the
   /// "FilePath" app setting, under the executable's directory.
   /// </summary>
   public class FileLogger
   {
      //if you specify relative path it will be relative to executable.
     public static StreamWriter oStreamWriter;

      /// <summary>
      /// This fuction is used for writing message to log file.
      /// </summary>
      /// <param name="LogMessage">Message to be writen</param>
      public static void WriteLog(string LogMessage)
      {
         // Getting file path from Config File.
         string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         // When "FilePath" is missing or empty, nothing is written and no folder is created.
         string logFilePath = ConfigurationManager.AppSettings["FilePath"];

         // Check FilePath is Null OR Empty
         if (!string.IsNullOrEmpty(logFilePath))
         {
            // Append Folder path to executing file path
            logFilePath = Path.Combine(exePath, logFilePath);

            // Check Folder is exits If not then created one
            if (!Directory.Exists(logFilePath))
            {
               // CreateDirectory also creates any missing parent folders, so a nested relative
               // path in the setting works.
               Directory.CreateDirectory(logFilePath);
            }

            // Creating File in logFilePath(File Path)
            logFilePath = Path.Combine(logFilePath, "Log_" + DateTime.Now.ToString("dd_MM_yyyy") + ".txt");
            // The timestamp is read a second time here, so around midnight the file date and the
            // line's time can fall on different days.
            string logLine = BuildLogLine(DateTime.Now, LogMessage);
            try
            {
               // The writer is opened in append mode and reopened for every message, so each call
               // adds one line to the day's file.
               oStreamWriter = new System.IO.StreamWriter(logFilePath, true);
               // Any write failure is swallowed, so logging never throws to the caller.
               oStreamWriter.WriteLine(logLine);
            }
            catch
            {

            }
            finally
            {
               // The writer is a shared static field, so with concurrent calls one thread can
               // close another thread's writer.
               if (oStreamWriter != null)
                  oStreamWriter.Close();
            }
         }
      }

      /// <summary>
      /// This function is used to create the log message format.
      /// </summary>
      /// <param name="CurrentDateTime">Current Date And Time.</param>
      /// <param name="LogMessage">Message to be writen in log file.</param>
      /// <returns>String containing message in proper format.</returns>
      private static string BuildLogLine(DateTime CurrentDateTime, string LogMessage)
      {
         StringBuilder strLogLine = new StringBuilder();
         // Example line: "05-03-2024 14:07:09 \tmessage", a 24-hour time followed by a space and a
         // tab.
         strLogLine.Append(CurrentDateTime.ToString("dd-MM-yyyy HH:mm:ss"));
         strLogLine.Append(" \t");
         strLogLine.Append(LogMessage);

         return strLogLine.ToString();
      }

      /// <summary>
      /// This function is used to create a log message and serial number to the log file.
      /// </summary>
      /// <param name="tod">Transducer zero adjustment data</param>
      public static void WriteLogForRTUOffset(TransZeroAdjustmentDTO tod)
      {
            // Each field goes through a separate call, so one block costs ten file opens and the
            // lines are not written atomically.
            WriteLogForOffset("-------------RTU Offset Configuration: Modified At: " + tod.ModifiedDate + "---------------");
            WriteLogForOffset("Serial No: " + tod.SerialNumber);
            WriteLogForOffset("FirmWare Version: " + tod.FirmwareVersion);
            WriteLogForOffset("Channel Type: " + tod.ChannelType);
            WriteLogForOffset("Present Output: " + tod.PresentOutput);
            WriteLogForOffset("Old Constant: " + tod.OldCalibConstant);
            WriteLogForOffset("New Contant: " + tod.NewCalibConstant);
            WriteLogForOffset("Status: " + tod.TransactionMessage);
            WriteLogForOffset("Exception: " + tod.Exception);
            // WriteLine adds its own newline after this one, leaving a blank line between blocks.
            WriteLogForOffset("\n");
      }

      /// <summary>
      /// Same path rules as WriteLog, but it writes to "OffsetLog_dd_MM_yyyy.txt" and adds no
      /// timestamp.
      /// </summary>
      public static void WriteLogForOffset(string LogMessage)
      {
         // Getting file path from Config File.
         string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
         string logFilePath = ConfigurationManager.AppSettings["FilePath"];

         // Check FilePath is Null OR Empty
         if (!string.IsNullOrEmpty(logFilePath))
         {
            // Append Folder path to executing file path
            logFilePath = Path.Combine(exePath, logFilePath);

            // Check Folder is exits If not then created one
            if (!Directory.Exists(logFilePath))
            {
               Directory.CreateDirectory(logFilePath);
            }

            // Creating File in logFilePath(File Path)
            logFilePath = Path.Combine(logFilePath, "OffsetLog_" + DateTime.Now.ToString("dd_MM_yyyy") + ".txt");
            string logLine = BuildLogLine(LogMessage);
            try
            {
               oStreamWriter = new System.IO.StreamWriter(logFilePath, true);
               oStreamWriter.WriteLine(logLine);
            }
            catch
            {

            }
            finally
            {
               if (oStreamWriter != null)
                  oStreamWriter.Close();
            }
         }
      }

      /// <summary>
      /// This function is used to create the log message format.
      /// </summary>
      /// <param name="LogMessage">Message to be writen in log file.</param>
      /// <returns>String containing message in proper format.</returns>
      private static string BuildLogLine(string LogMessage)
      {
         // The message is written unchanged; this overload adds no prefix.
         StringBuilder strLogLine = new StringBuilder();
         strLogLine.Append(LogMessage);

         return strLogLine.ToString();
      }
   }
}
