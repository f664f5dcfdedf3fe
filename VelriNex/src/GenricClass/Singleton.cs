using System;

namespace VelriNex.GenricClass
{
    /// <summary>
    /// This class has been used to 
    /// show the few property instance could 
    /// be shared among multiple instances
    /// </summary>
    /// <typeparam name="T">It takes the type of class</typeparam>
    public class Singleton<T> where T:class,new()
    {
        /// <summary>
        /// Lock Object used for sync instance
        /// </summary>
        private static object syncObj = new Object();

        /// <summary>
        /// Static instance used for sharing among the instances
        /// </summary>
        private static volatile T instance = null;

        /// <summary>
        /// This instance is used to clear
        /// Objects from the singleton
        /// </summary>
        public static T ClearInstance
        {
            // This getter has a side effect: reading it drops the shared instance and always
            // returns null. The next read of Instance then builds a fresh T.
            get
            {
                // The clear is done without taking syncObj, so a reader of Instance on another
                // thread can still hold the old object.
                if (instance != null)
                {
                    instance = null;
                }

                return instance;
            }
        }

        /// <summary>
        /// Instance used for getting and setting the values
        /// used for singleton design pattern
        /// </summary>
        public static T Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once an instance exists.
                // The inner check stops two threads that both saw null from each creating one. The
                // volatile field makes the new object visible to other threads.
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new T();
                        }
                    }
                }

                return instance;
            }
        }

        protected Singleton()
        {
        }
    }
}
