using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Spark.Extensions
{
    /// <summary>
    /// Return false to end the worker thread.
    /// </summary>
    public delegate bool ActionCallback<T>(int threadId, T arg);

    /// <summary>
    /// Runs the callback on a dedicated thread each time any of the wait handles is signalled,
    /// until the callback returns false.
    /// </summary>
    public class WorkerThread<T>
    {
        #region Class Privates

        private System.Threading.Thread mThread;
        private WaitHandle[] mWaitSignalObjs;
        private int mThreadId;
        private T mReturnArg;
        private ActionCallback<T> mActionCallback;

        #endregion  Class Privates

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkerThread(int threadId, WaitHandle[] waitSignalObjs, T returnArg, ActionCallback<T> actionCallback, bool isBackgroundThread, System.Threading.ThreadPriority threadPriority)
        {
            mThreadId = threadId;
            mWaitSignalObjs = waitSignalObjs;
            mReturnArg = returnArg;
            mActionCallback = actionCallback;

            mThread = new Thread(Action);
            mThread.IsBackground = isBackgroundThread;
            mThread.Priority = threadPriority;
            // Started in the constructor, so the callback may run before the caller has finished
            // its own setup.
            mThread.Start();
        }

        #endregion Constructors

        #region Private Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Action()
        {
            while (true)
            {
                try
                {
                    try
                    {
                        WaitHandle.WaitAny(mWaitSignalObjs);
                    }
                    catch (ObjectDisposedException)
                    {
                        // The handles can never be waited on again.
                        break;
                    }
                    catch (ArgumentException)
                    {
                        // The handle array can never be waited on.
                        break;
                    }
                    // Other exceptions from the wait or the callback are swallowed and the loop
                    // continues; a false return or handles that cannot be waited on end the thread.
                    if (!mActionCallback(mThreadId, mReturnArg))
                    {
                        break;
                    }
                }
                catch { }
            }
        }
        #endregion Private Functions
    }
}
