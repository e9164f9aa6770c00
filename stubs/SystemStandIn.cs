// Stand-in for the system side that commands the instruments (the remote system that the console
// works in): it keeps the exclusive operation and is always worked interactively.
using Talrelor.DALLENOR.Remote;

namespace Stubs
{
    public class SystemStandIn : IRemote, IRemoteSystem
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
    }
}
