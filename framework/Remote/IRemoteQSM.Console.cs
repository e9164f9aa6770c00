namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Pump members that the console uses.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// True when the pump is online and idle or ready, so that it can take a new function.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// True while the pump runs a function that a new flow may interrupt (prime, equilibration).
        /// </summary>
        bool IsInterruptableFunction { get; }

        /// <summary>
        /// The pump's role in the system; empty until one is set.
        /// </summary>
        string RoleName { get; }

        bool SetRole(ServerLibEnum.QSM_ROLES role);

        /// <summary>
        /// Version of the pump's server ("1.71").
        /// </summary>
        string ServerVersion { get; }

        float FlowRampRate { get; }

        float HighPressureLimit { get; }

        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure);
    }
}
