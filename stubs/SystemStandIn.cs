// Stand-in for the system side that commands the instruments (the remote system that the console
// works in): it keeps the exclusive operation, is always worked interactively, and writes its log
// (GetContext) to the program's log (LCCLogging).
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Stubs
{
    public class SystemStandIn : IRemote, IRemoteSystem, ILogContext
    {
        public IRemoteSystem RemoteSystem
        {
            get { return this; }
        }

        public ExclusiveOperationState ExclusiveOperation { get; set; }

        public bool IsInteractive
        {
            get { return true; }
        }

        public ILogContext GetContext()
        {
            return this;
        }

        public void Write(string category, string source, string message)
        {
            LCCLogging.LogMessage(category + ": " + message, source);
        }
    }
}
