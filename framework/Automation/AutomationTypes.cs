using System;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// The automation function that an instrument is running for the automation server. The
    /// names are used as text (ToString("g")) in methods and settings.
    /// </summary>
    public enum AutomationFunction
    {
        None,
        Sample,
        SetSSV,
        Equilibrate,
        Startup
    }

    public enum AutomationRole
    {
        NoRole
    }

    /// <summary>
    /// What the automation server shows an instrument doing.
    /// </summary>
    public enum AutomationActivity
    {
        ChangingFlow
    }

    /// <summary>
    /// State of the startup of an instrument.
    /// </summary>
    public enum StState
    {
        READY,
        WAITING,
        RUNNING
    }

    /// <summary>
    /// Asked by an AutomationWorkerThread before each wait: true to go on waiting.
    /// </summary>
    public delegate bool ContinueWorkingDelegate(object state);

    /// <summary>
    /// One solvent line of an instrument as the automation sees it: its label ("A" ... "D"), the
    /// positions of its selection valve, which of them hold a solvent, and whether it is primed.
    /// </summary>
    [Serializable]
    public class AutomationSolvent
    {
        private readonly bool[] present;

        /// <summary>
        /// The line of instrument instrumentId with the number of valve positions given.
        /// </summary>
        public AutomationSolvent(string label, string instrumentId, int selections)
        {
            Label = label;
            present = new bool[selections];
        }

        public string Label { get; private set; }

        public int Selections => present.Length;

        /// <summary>
        /// True for a line with a selection valve (more than one position).
        /// </summary>
        public bool HasSSV => present.Length > 1;

        public void SetPresent(int sel, bool sw)
        {
            present[sel] = sw;
        }

        public bool Primed { get; set; }

        /// <summary>
        /// The (local) name of the solvent that a method needs on this line.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Set when the line's solvent is known to the system.
        /// </summary>
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// A column resource of the automation; the pump has none.
    /// </summary>
    [Serializable]
    public class AutomationColumn
    {
    }

    /// <summary>
    /// One solvent line of a flow to set: the valve position (0 leaves it) and the percentage.
    /// </summary>
    [Serializable]
    public class FlowSolvent
    {
        public int Position;
        public float Percent;
    }
}
