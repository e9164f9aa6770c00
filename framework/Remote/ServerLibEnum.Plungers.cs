namespace Talrelor.DALLENOR.Remote.ServerLibEnum
{
    /// <summary>
    /// The two plungers of the pump head.
    /// </summary>
    public enum QSM_PLUNGERS
    {
        QSM_PLUNGERS_PRIMARY = 0,
        QSM_PLUNGERS_ACCUMULATOR = 1
    }

    /// <summary>
    /// Where a plunger moves to: back, so that its head can come off, or forward, into use.
    /// </summary>
    public enum QSM_PLUNGER_DIRECTIONS
    {
        QSM_PLUNGER_DIRECTION_BACK = 0,
        QSM_PLUNGER_DIRECTION_FORWARD = 1
    }
}
