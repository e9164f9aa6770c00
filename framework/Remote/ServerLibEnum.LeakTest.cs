namespace Talrelor.DALLENOR.Remote.ServerLibEnum
{
    /// <summary>
    /// Where the leak test closes the flow path: at the vent valve, or at the column (the plugged
    /// column outlet) without or with the injector's needle. The values are the results' ParamEndPoint.
    /// </summary>
    public enum QSM_LEAK_TEST_END_POINTS
    {
        QLT_EP_VENT_VALVE = 0,
        QLT_EP_COL_EXCLUDING_NEEDLE = 1,
        QLT_EP_COL_INCLUDING_NEEDLE = 2,
        QSM_LEAK_TEST_END_POINT_COLUMN = QLT_EP_COL_EXCLUDING_NEEDLE
    }

    /// <summary>
    /// Position of a solvent line's selection valve: 1 to the valve's count; 0 for none.
    /// </summary>
    public enum QSM_SOLVENT_SELECTION_VALVE_POSITIONS
    {
        eValveA = 1
    }
}
