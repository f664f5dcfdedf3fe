/*
 * A thread-safe FIFO pairs a Queue<T> with a counting semaphore whose count tracks items added but
 * not yet claimed. Enqueue adds under a lock and then releases the semaphore once. Dequeue only
 * locks and removes; it never waits on or decrements the semaphore. Consumers therefore wait on
 * WaitObject first, which takes one count, and then call Dequeue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Spark.Extensions
{
    public class ItemQueue<T> : IDisposable
    {
        #region Class Members

        private Queue<T> mQueue;
        private Semaphore mQueueSemaphore;

        #endregion Class Members

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemQueue()
            : this(int.MaxValue)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemQueue(int maxAllowed)
        {
            mQueue = new Queue<T>();
            // The count starts at zero so waiters block until the first Enqueue. Releasing past
            // maxAllowed throws SemaphoreFullException.
            mQueueSemaphore = new Semaphore(0, maxAllowed); //zero in queue for start
        }

        #endregion Constructors

        #region Interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Enqueue(T item)
        {
            lock(mQueue)  //not atomic, but quite small
            {
                mQueue.Enqueue(item);
            }
            // Release happens after the item is in the queue, so a waiter woken by it finds
            // something to dequeue.
            mQueueSemaphore.Release(); //increace ready semaphore count
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Dequeue()
        {
            T retVal;
            lock(mQueue) //not atomic, but quite small
            {
                // Queue<T>.Dequeue throws InvalidOperationException when the queue is empty.
                retVal = mQueue.Dequeue();
            }
            return retVal;
        }

        #endregion Interface Methods

        #region Properties

        public int Count
        {
            // Read without taking the lock, so the value can be stale while another thread
            // enqueues or dequeues.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mQueue.Count; }
        }

        public WaitHandle WaitObject
        {
            // Each successful wait on this handle consumes one count, matching one item for one
            // Dequeue.
            [MethodImpl(MethodImplOptions.NoInlining)] get { return mQueueSemaphore; }
        }

        #endregion Properties

        #region IDisposable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool aDisposing)
        {
            // Any exception during teardown is swallowed.
            try
            {
                if (aDisposing)
                {
                    mQueue.Clear();
                    mQueue = null;
                    mQueueSemaphore.Close();
                    mQueueSemaphore = null;
                }
            }
            catch { }
        }

        #endregion IDisposable Members
    }
}
