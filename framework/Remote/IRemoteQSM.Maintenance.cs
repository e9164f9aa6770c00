namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Pump members that the pump maintenance wizard uses.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// Opens the gradient proportioning valve to one line, or closes it for all lines with
        /// (QSM_SOLVENTS)(-1); false when the pump refuses (a function runs).
        /// </summary>
        bool SetGPV(ServerLibEnum.QSM_SOLVENTS solvent);

        /// <summary>
        /// Moves one plunger back or forward; the move runs as the head maintenance function.
        /// </summary>
        void MovePlunger(ServerLibEnum.QSM_PLUNGERS plunger, ServerLibEnum.QSM_PLUNGER_DIRECTIONS direction);

        /// <summary>
        /// Starts the plunger wash; false when the pump refuses (a function runs).
        /// </summary>
        bool RunWashPlungersDiagnostic();
    }
}
