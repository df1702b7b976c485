using System.Threading;

namespace Brarovo.CrossPlatformUtils
{
    public static class SingleInstance
    {
        // Kept referenced for the life of the process: the named mutex exists while a handle to it
        // is open, and the system closes the handle when the process ends.
        private static Mutex instanceMutex;

        public static bool IsFirstInstance(string name)
        {
            instanceMutex = new Mutex(true, name, out var createdNew);
            return createdNew;
        }

        public static void Wait(string name)
        {
            using (var mutex = new Mutex(false, name))
            {
                try
                {
                    mutex.WaitOne();
                }
                catch (AbandonedMutexException)
                {
                    // The previous instance ended without releasing it; the wait still took it.
                }
                mutex.ReleaseMutex();
            }
        }
    }
}
