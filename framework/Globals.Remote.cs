using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    public static partial class Globals
    {
        /// <summary>
        /// The system that the console works in (s_IRemote).
        /// </summary>
        public static IRemote Remote
        {
            get { return s_IRemote; }
        }
    }
}
