/*
 * Delays each added item by a fixed duration, then passes it to a callback. Add stamps the item
 * with now plus the duration and enqueues it. Because the delay is constant, the queue is ordered
 * by wake time, so one one-shot Timer only needs to track the head item. The timer callback
 * delivers every due item in order, then re-arms for the head's remaining time; mTimerSet makes
 * the first Add start the timer.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Spark.Extensions
{
    public class Sleeper<T> : IDisposable
    {
        #region Class Members

        int mSleepDuration;
        Action<T> mWakeupCallBack;

        Timer mTimer;
        ConcurrentQueue<Sleepy> mQueue;
        /// <summary>
        /// True while the timer chain is active; Add re-arms the timer only when this is false.
        /// </summary>
        bool mTimerSet = false;
        bool mDisposed = false;

        class Sleepy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Sleepy(T item, DateTime time)
            {
                this.Item = item;
                this.WakeupTime = time;
            }

            public T Item { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
            public DateTime WakeupTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int MSFromWakeupTime()
            {
                // A positive result means the item is not yet due. The cast truncates fractional
                // milliseconds.
                return (int)(this.WakeupTime - System.DateTime.Now).TotalMilliseconds;
            }
        }
        #endregion Class Members

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sleeper(int sleepDuration, Action<T> wakeupCallBack)
        {
            if (sleepDuration <= 0)
            {
                throw new ArgumentOutOfRangeException("sleepDuration", "Sleep duration must be greater than zero.");
            }
            if (wakeupCallBack == null)
            {
                throw new ArgumentNullException("wakeupCallBack");
            }

            mSleepDuration = sleepDuration;
            mWakeupCallBack = wakeupCallBack;
            // Created with no due time, so it never fires until SetTimer is called.
            mTimer = new Timer(OnTimerCallBack);
            mQueue = new ConcurrentQueue<Sleepy>();
        }

        #endregion Constructors

        #region Interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(T t)
        {
            Sleepy sleepy = new Sleepy(t, DateTime.Now.AddMilliseconds(mSleepDuration));
            mQueue.Enqueue(sleepy);

            // Only the first Add after the chain went idle arms the timer; later items rely on the
            // callback re-arming it.
            if (!mTimerSet)
            {
                //start the timer for the first item
                mTimerSet = true;
                SetTimer(mSleepDuration);
            }
        }

        #endregion Interface Methods

        #region Event Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimerCallBack(object state)
        {
            while (true)
            {
                Sleepy sleepy;
                if (!mQueue.TryPeek(out sleepy))
                {
                    // On an empty queue the flag clears and the timer fires once more after a full
                    // duration. If the queue is still empty then, the flag is already false and
                    // the timer stays idle until the next Add.
                    if (mTimerSet)
                    {
                        mTimerSet = false;
                        SetTimer(mSleepDuration);
                    }
                    return;
                }

                int msFromWakeupTime = sleepy.MSFromWakeupTime();
                // Items are due in order, so a head that is not yet due means none behind it are
                // due either. The timer is re-armed for exactly the remaining milliseconds.
                if (msFromWakeupTime > 0)
                {
                    //this item is still not wakeup
                    SetTimer(msFromWakeupTime);
                    return;
                }

                //dequeue this and trigger the callback
                if (!mQueue.TryDequeue(out sleepy))
                {
                    // A failed dequeue right after a successful peek retries in 500 ms.
                    SetTimer(500);
                    return;
                }

                // Runs on the timer thread; an exception here is caught so later items are still
                // delivered.
                try
                {
                    mWakeupCallBack(sleepy.Item);
                }
                catch (Exception)
                {
                }
            }
        }

        private void SetTimer(int dueTime)
        {
            // This lock is shared with Dispose, so Change is never called on a disposed timer;
            // after disposal mTimer is null and the call is skipped.
            lock (mQueue)
            {
                if (mTimer != null)
                {
                    mTimer.Change(dueTime, Timeout.Infinite);
                }
            }
        }

        #endregion Event Handlers

        #region IDisposable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                lock (mQueue)
                {
                    if (disposing && (mTimer != null))
                    {
                        mTimer.Dispose();
                        mTimer = null;
                    }
                }

                // Further Dispose calls do nothing.
                mDisposed = true;
            }
        }

        #endregion IDisposable Members
    }
}
