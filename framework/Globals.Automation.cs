namespace Talrelor.DALLENOR
{
    public static partial class Globals
    {
        /// <summary>
        /// The system's broker (IBroker2), which finds each instrument's automation server; set by
        /// the instrument server.
        /// </summary>
        public static object Broker { get; set; }
    }
}
