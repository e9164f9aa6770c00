namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// The system that commands the instruments, as the console reaches it (Globals.s_IRemote).
    /// </summary>
    public interface IRemote
    {
        IRemoteSystem RemoteSystem { get; }
    }

    public interface IRemoteSystem
    {
        /// <summary>
        /// The operation that holds the system's instruments exclusively.
        /// </summary>
        ExclusiveOperationState ExclusiveOperation { get; set; }

        /// <summary>
        /// True while a user works the system at the console.
        /// </summary>
        bool IsInteractive { get; }

        /// <summary>
        /// The system's log, which LogWriter writes to.
        /// </summary>
        ILogContext GetContext();
    }

    public enum ExclusiveOperationState
    {
        None
    }
}
