namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Pump members that the console dialogs use.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// The system name under which the pump is published.
        /// </summary>
        string Name { get; }

        string PumpName { get; }

        /// <summary>
        /// The pump's configuration XML (valve position counts).
        /// </summary>
        string PumpConfig { get; }

        bool IsInitializing { get; }

        /// <summary>
        /// Stops the running function and the flow, and clears an error.
        /// </summary>
        void ResetPump();

        /// <summary>
        /// Aborts the running function.
        /// </summary>
        void AbortPump();
    }
}
