namespace Talrelor.DALLENOR.Remote.ServerLibEnum
{
    /// <summary>
    /// Solvent lines of the pump.
    /// </summary>
    public enum QSM_SOLVENTS
    {
        QSM_SOLVENT_A = 0,
        QSM_SOLVENT_B = 1,
        QSM_SOLVENT_C = 2,
        QSM_SOLVENT_D = 3
    }
}
