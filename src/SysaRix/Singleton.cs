/*
 * Base for per-type singletons created on demand: the first read of Instance constructs T and runs
 * its InitSingleton hook once.
 */
using SysaRix.EG_Debuger;

namespace SysaRix
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        private static T ms_instance = null;

        public static T Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    // The field is set before InitSingleton runs, so reading Instance inside the
                    // hook returns this object instead of building another.
                    ms_instance = new T();
                    ms_instance.InitSingleton();
                }
                return ms_instance;
            }
        }

        protected virtual void InitSingleton() { }

    }
}
