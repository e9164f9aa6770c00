using System.Threading;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Waits on a thread of its own until a condition ends: it asks the delegate, and while that
    /// answers true it sleeps and asks again, at most MaxRetries times (0: no limit).
    /// </summary>
    public class AutomationWorkerThread
    {
        private readonly ContinueWorkingDelegate continueWorking;

        public AutomationWorkerThread(string name, ContinueWorkingDelegate continueWorking)
        {
            this.continueWorking = continueWorking;
            Worker = new Thread(Work);
            Worker.Name = name;
            Worker.IsBackground = true;
        }

        /// <summary>
        /// The thread that waits; it starts with Start.
        /// </summary>
        public Thread Worker { get; private set; }

        public int MaxRetries { get; set; }

        public int SleepMsec { get; set; } = 1000;

        /// <summary>
        /// Runs the worker and returns when it has ended.
        /// </summary>
        public void Start()
        {
            Worker.Start();
            Worker.Join();
        }

        private void Work()
        {
            for (int asked = 1; continueWorking(null) && (MaxRetries == 0 || asked < MaxRetries); asked++)
            {
                Thread.Sleep(SleepMsec);
            }
        }
    }
}
