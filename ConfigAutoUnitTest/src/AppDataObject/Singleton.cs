/*
 * Gives one lazily created instance per type argument T. Double-checked locking ensures that
 * concurrent first reads create only one object. ClearInstance drops the cached object so the next
 * Instance read builds a fresh one, and it returns null itself.
 */
namespace ConfigAutoUnitTest.AppDataObject
{
    public class Singleton<T> where T : class, new()
    {
        private static object syncObj = new object();
        private static volatile T instance = null;

        protected Singleton()
        {
        }

        public static T ClearInstance
        {
            get
            {
                if (instance != null)
                {
                    instance = null;
                }
                return instance;
            }
        }
        public static T Instance
        {
            get
            {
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
    }

}
