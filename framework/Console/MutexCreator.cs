using System.Threading;

namespace MutexSecurity
{
    /// <summary>
    /// Creates the named mutexes that the console's parts share.
    /// </summary>
    public class MutexCreator
    {
        /// <summary>
        /// A named mutex that no access rule restricts (initially not owned).
        /// </summary>
        public Mutex CreateMutexNoSecurity(string name)
        {
            return new Mutex(false, name);
        }
    }
}
