// The simulated pump's head maintenance: closing the gradient proportioning valve, moving the
// plungers back and forward, and the plunger wash, each as the pump's AcquityQSMServerLib server
// would run it.
namespace AcquityQSMServerLib
{
    public partial interface IQSMDiagnostics
    {
        /// <summary>
        /// Opens the gradient proportioning valve to a line (0 = A ... 3 = D), or closes it with -1;
        /// false while a function runs.
        /// </summary>
        bool SetGPV(int solvent);

        /// <summary>
        /// Moves a plunger (0 = primary, 1 = accumulator) back (0) or forward (1).
        /// </summary>
        void MovePlunger(int plunger, int direction);

        /// <summary>
        /// Starts the plunger wash; false while a function runs.
        /// </summary>
        bool WashPlungers();
    }

    public partial class QSMServerClass
    {
        /// <summary>
        /// Seconds that a plunger takes to move; it then reports itself in position for half that.
        /// </summary>
        public double MoveSeconds { get; set; } = 3;

        /// <summary>
        /// Seconds that the plunger wash runs.
        /// </summary>
        public double WashSeconds { get; set; } = 10;

        public bool SetGPV(int solvent)
        {
            lock (sync)
            {
                Update();
                if (FunctionRunning)
                {
                    return false;
                }
                // A closed valve passes no solvent, so the flow stops.
                if (solvent < 0)
                {
                    flow = 0;
                    EndFunction();
                }
                return true;
            }
        }

        public void MovePlunger(int plunger, int direction)
        {
            lock (sync)
            {
                Update();
                string head = "FunctionTextIDHeadMaintenance" + (plunger == 0 ? "PrimaryA" : "AccumulatorA");
                int id = (plunger == 0 ? 102 : 106) + (direction == 0 ? 2 : 0);
                string way = direction == 0 ? "Back_" : "Forward_";
                RunFunction("FunctionHeadMaintenanceDiagnostic_1005", head + "Moving" + way + id, MoveSeconds / 60, () =>
                    RunFunction("FunctionHeadMaintenanceDiagnostic_1005", head + way + (id + 1), MoveSeconds / 120, EndFunction));
            }
        }

        public bool WashPlungers()
        {
            lock (sync)
            {
                Update();
                if (FunctionRunning)
                {
                    return false;
                }
                RunFunction("FunctionWashPlungers_1008", "FunctionTextIDWashingPlungers_110", WashSeconds / 60, EndFunction);
                return true;
            }
        }
    }
}
