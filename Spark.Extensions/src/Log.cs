/*
 * An asynchronous logger. Write formats a timestamped line and enqueues it, but only while the
 * state is Started. A background WorkerThread, woken by the queue's semaphore or by the stop
 * event, dequeues one message per wake. It appends the message to a file rotated per LogPeriod
 * when file logging is on, and raises LogAction. Logger is a static facade over one shared Log
 * instance. Stop marks Stopping, signals the worker and spins until the worker drains the queue
 * and marks Stopped, then closes the file.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;

namespace Spark.Extensions
{
    public enum LogPeriod
    {
        Hourly,
        Daily,
        Monthly
    }

    public static class Logger
    {
        #region Class Members

        /// <summary>
        /// Every static Logger call is forwarded to this single shared instance.
        /// </summary>
        private static Log mSingleton = new Log();

        #endregion Class Members

        #region Properties

        /// <summary>
        /// Handlers receive each formatted line on the worker thread, not on the thread that called
        /// Log.
        /// </summary>
        public static event Action<string> LogAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {mSingleton.LogAction += value;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { mSingleton.LogAction -= value; }
        }

        public static bool LogInFile 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return mSingleton.LogInFile;  }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mSingleton.LogInFile = value; }
        }

        #endregion Properties

        #region Interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            mSingleton.Start();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(string fileNamePrfix, string logPath, bool autoFlushFileWrite)
        {
            mSingleton.Start(fileNamePrfix, logPath, autoFlushFileWrite);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(string fileNamePrfix, LogPeriod logPeriod, string logPath, bool autoFlushFileWrite)
        {
            mSingleton.Start(fileNamePrfix, logPeriod, logPath, autoFlushFileWrite);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string logInfo, string msg)
        {
            mSingleton.Write(logInfo, msg);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            mSingleton.Stop();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop(Action waitAction)
        {
            mSingleton.Stop(waitAction);
        }

        #endregion Interface Methods
    }

    public class Log
    {

        #region Class Members

        /// <summary>
        /// Start moves the state from Stopped to Started, and Stop moves it to Stopping. Only the
        /// worker, after draining the queue, moves it to Stopped.
        /// </summary>
        private enum State
        {
            Started,
            Stopping,
            Stopped
        }

        #endregion Class Members

        #region Class Members

        //timed flush
        DateTime mNextCreateTime;

        //file writing
        private bool mIsFileCreated = false;
        /// <summary>
        /// Filled by Write from any thread and drained only by the worker.
        /// </summary>
        private ItemQueue<string> mMessageQueue; 
        /// <summary>
        /// Touched only by the worker while it runs, and by Stop after the worker has finished.
        /// </summary>
        private System.IO.StreamWriter mFileWriter;
        private WorkerThread<int> mWorkerWriter;
        private State mState = State.Stopped;
        private bool mLogInFile = false;
        /// <summary>
        /// Manual-reset, so once Stop sets it, it stays signalled and keeps waking the worker until
        /// the queue is empty.
        /// </summary>
        ManualResetEvent mStopFileLogging;
        private string mLogPrefix;
        /// <summary>
        /// Selects the timestamp pattern in file names and the rotation boundary computed by
        /// GetNextMinTime.
        /// </summary>
        private LogPeriod mLogPeriod = LogPeriod.Daily;
        private string mLogPath;
        private bool mAutoFlushFileWrite;
        private event Action<string> mLogAction;

        #endregion Class Members

        #region Class Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Log()
        {
            this.LogInFile = false;
        }

        #endregion Class Members

        #region Properties

        public event Action<string> LogAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { mLogAction += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { mLogAction -= value; }
        }

        public bool LogInFile 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return mLogInFile;  }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mLogInFile = value; }
         }

        #endregion Properties

        #region Interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // This overload turns file logging off, so messages reach only LogAction handlers.
            this.LogInFile = false;
            Start(null, null, false, false); //no file name prefix, no path, no file logging
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(string fileNamePrfix, string logPath, bool autoFlushFileWrite)
        {
            Start(fileNamePrfix, logPath, autoFlushFileWrite, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(string fileNamePrfix, LogPeriod logPeriod, string logPath, 
            bool autoFlushFileWrite)
        {
            StartLogging(fileNamePrfix, logPeriod, logPath, autoFlushFileWrite, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start(string fileNamePrfix, string logPath, bool autoFlushFileWrite, bool fileLogging)
        {
            // Overloads without a period rotate files daily.
            StartLogging(fileNamePrfix, LogPeriod.Daily, logPath, autoFlushFileWrite, fileLogging);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string logInfo, string msg)
        {
            try
            {
                // Messages written while not Started are dropped. The timestamp is taken here,
                // formatted as hours:minutes:seconds then milliseconds, for example "14:03:07 125
                // : info : text".
                if (mState == State.Started)
                {
                    mMessageQueue.Enqueue(string.Format("{0:HH:mm:ss fff} : {1} : {2}", System.DateTime.Now, logInfo, msg));
                }
            }
            catch { }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            Stop(null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop(Action waitAction)
        {
            // Stop needs a prior Start, because the stop event and the worker are created there.
            mState = State.Stopping;
            mStopFileLogging.Set();
            // Busy-waits until the worker sets Stopped. waitAction, if given, runs on every
            // iteration; otherwise Sleep(0) yields the time slice.
            while (mState != State.Stopped)
            {
                if (waitAction != null)
                {
                    waitAction();
                }
                else
                {
                    System.Threading.Thread.Sleep(0);
                }
            }
            // The file is closed only after the worker has stopped, so no write can race with the
            // close.
            CloseFile();
            mMessageQueue = null;
            mWorkerWriter = null;
            mIsFileCreated = false;
            mStopFileLogging.Close();
        }

        #endregion Interface Methods

        #region Private Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartLogging(string fileNamePrfix, LogPeriod logPeriod, string logPath, bool autoFlushFileWrite, 
            bool fileLogging)
        {
          
            // Starting is refused while Started or still Stopping.
            if (mState != State.Stopped)
            {
                throw new InvalidOperationException("Logger is already running.");                   
            }

            // A null or empty path skips directory creation.
            if (!string.IsNullOrEmpty(logPath) && !System.IO.Directory.Exists(logPath))
            {
                System.IO.Directory.CreateDirectory(logPath);
            }

            this.LogInFile = fileLogging;

            mLogPath = logPath;
            mLogPrefix = fileNamePrfix;
            mLogPeriod = logPeriod;
            mAutoFlushFileWrite = autoFlushFileWrite;
            mStopFileLogging = new ManualResetEvent(false);

            //init file logging objects
            mMessageQueue = new ItemQueue<string>();
            // WaitAny reports the lowest signalled index. When the semaphore is signalled it takes
            // one count, which pairs each wake with one queued message.
            WaitHandle[] waitSignalObjs = new WaitHandle[] { mMessageQueue.WaitObject, mStopFileLogging };
            // Runs WriteQueueMessages on a BelowNormal background thread, which does not keep the
            // process alive. The argument 1 is passed back to the callback unchanged.
            mWorkerWriter = new WorkerThread<int>(1, waitSignalObjs, 1, WriteQueueMessages, true, ThreadPriority.BelowNormal);

            // The state is set last, so Write starts enqueueing only after the queue and the
            // worker exist.
            mState = State.Started;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteQueueMessages(int threadId, int callBackArg)
        {
            // While Started, each wake comes from one Enqueue. After Stop, the still-set stop
            // event keeps the loop going until Count reaches zero.
            if ((mState == State.Started) || (mMessageQueue.Count > 0))
            {
                string text = mMessageQueue.Dequeue();

                if (LogInFile)
                {
                    WriteAtFile(text);
                }

                if (mLogAction != null)
                {
                    mLogAction(text);
                }

                
                
                return true;
            }
            else
            {
                // This is the only transition to Stopped; returning false ends the worker loop,
                // which releases Stop's wait.
                mState = State.Stopped;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteAtFile(string text)
        {
            try
            {
                // Opens a file on the first write, and reopens one once the current period's
                // boundary has passed.
                if ((!mIsFileCreated) || (System.DateTime.Now > mNextCreateTime))
                {
                    mNextCreateTime = GetNextMinTime();
                    string dateFormat;
                    switch (mLogPeriod)
                    {
                        case LogPeriod.Hourly:
                            dateFormat = "yyyy-MM-dd-HH";
                            break;
                        case LogPeriod.Daily:
                            dateFormat = "yyyy-MM-dd";
                            break;
                        case LogPeriod.Monthly:
                            dateFormat = "yyyy-MM";
                            break;
                        default:
                            dateFormat = "yyyy-MM";
                            break;
                    }
                    // The name is path, backslash, prefix, then the date pattern and ".Log", for
                    // example logs\app followed by yyyy-MM-dd.Log under Daily. A null path yields
                    // a name beginning with a backslash.
                    string fileName = mLogPath + "\\" + mLogPrefix + string.Format("{0:" + dateFormat + "}.Log", System.DateTime.Now);

                    if (mIsFileCreated)
                    {
                        try
                        {
                            mFileWriter.Close();
                        }
                        catch { }
                    }

                    // Opens in append mode, so restarting within a period continues the same file.
                    // ASCII encoding turns non-ASCII characters into '?'.
                    mFileWriter = new StreamWriter(fileName, true, Encoding.ASCII);
                    mFileWriter.AutoFlush = mAutoFlushFileWrite;
                    mIsFileCreated = true;
                }

                

                if (mIsFileCreated)
                {                
                    try
                    {
                        mFileWriter.WriteLine(text);
                    }
                    catch
                    {
                        // Marking the file as not created makes the next message reopen it.
                        mIsFileCreated = false;
                        mFileWriter.Close();
                    }
                }
            }
            catch
            {
                // An open failure is swallowed, and that message is lost.
                mIsFileCreated = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseFile()
        {
            if (mIsFileCreated)
            {
                mIsFileCreated = false;
                try
                {
                    mFileWriter.Close();
                }
                catch { }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime GetNextMinTime()
        {
            // Returns the start of the next period. For example, Hourly at 14:37 gives 15:00
            // today, and Monthly gives midnight on the 1st of next month.
            DateTime dtval = System.DateTime.Now;
            DateTime dtEndMin = DateTime.MaxValue;
            switch (mLogPeriod)
            {
                case LogPeriod.Hourly:
                    dtEndMin = new DateTime(dtval.Year, dtval.Month, dtval.Day, dtval.Hour, 0, 0).AddHours(1);
                    break;
                case LogPeriod.Daily:
                    dtEndMin = new DateTime(dtval.Year, dtval.Month, dtval.Day).AddDays(1);
                    break;
                case LogPeriod.Monthly:
                    dtEndMin = new DateTime(dtval.Year, dtval.Month, 1).AddMonths(1);
                    break;
            }
            return dtEndMin;
        }

        #endregion Private Methods
    }
}
