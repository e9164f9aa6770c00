using System;
using System.Windows.Forms;
using MutexSecurity;
using System.Threading;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Holds a named mutex shared by every panel in the process, so only one connection attempt
    /// runs at a time.
    /// </summary>
    internal class ControlPanelContext : IDisposable
    {
        private bool isLocked = false;
        private static Mutex mutex = null;
        public ControlPanelContext()
        {
            Lock();
        }
        private void Lock()
        {
            if (mutex == null)
            {
                MutexCreator secmutex = new MutexCreator();
                mutex = secmutex.CreateMutexNoSecurity("QSMControlPanelContext");
            }
            // Blocks until the mutex is free; Dispose releases it only when this wait succeeded. A
            // mutex that its last holder abandoned is owned all the same.
            try
            {
                isLocked = mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                isLocked = true;
            }
        }
        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
        }
        /// <summary>
        /// Must run on the thread that called WaitOne, since a mutex is owned by its acquiring
        /// thread.
        /// </summary>
        public void Dispose()
        {
            if (isLocked == true)
                mutex.ReleaseMutex();
        }
    }
}
