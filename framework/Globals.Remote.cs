using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    public static partial class Globals
    {
        /// <summary>
        /// The system that the program works in (s_IRemote); in the instrument server it also runs
        /// the automation (IRemoteAutomation).
        /// </summary>
        public static IRemote Remote
        {
            get { return s_IRemote; }
        }
    }
}
