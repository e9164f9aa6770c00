// Stand-in for the system side that commands the instruments: the broker, each instrument's
// automation server with its journal, and the remote system that keeps the automation threads.
// It records what the instrument hands it (journal entries, column state, activity, resets),
// logs each to the console, and answers from its own state: automation on, no simulation, one
// column at position 1 (stored until the flow runs), and the solvents of the system settings ("Solvents" section).
using System;
using System.Collections.Generic;
using System.Threading;
using qsmExecution;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace AutomationSystem
{
    public class Broker : IBroker2
    {
        private readonly Dictionary<string, AutomationServer> servers = new Dictionary<string, AutomationServer>();

        /// <summary>
        /// The automation server of the instrument of that name, made on first use.
        /// </summary>
        public IAutomationServer GetAutomationServerById(string id)
        {
            lock (servers)
            {
                AutomationServer server;
                if (!servers.TryGetValue(id, out server))
                {
                    servers[id] = server = new AutomationServer(id);
                }
                return server;
            }
        }
    }

    public class AutomationServer : IAutomationServer, IAutomationServer2, IAutomationJournal
    {
        private readonly string name;
        private readonly bool[] columnStored = { true, true, true, true, true, true };

        public AutomationServer(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The journal entries: resource ID, group and detail.
        /// </summary>
        public List<string> Entries { get; } = new List<string>();

        /// <summary>
        /// The activities that are on.
        /// </summary>
        public List<AutomationActivity> Activities { get; } = new List<AutomationActivity>();

        public int Resets { get; private set; }

        private void Record(string what)
        {
            LCCLogging.LogMessage(what, "Automation " + name);
        }

        public bool IsThreadEnabled => true;
        public bool SimulationMode => false;
        public bool Enabled => true;
        public bool IsActive => true;
        public bool IsShutdownRunning => false;
        public int ColumnPosition => 1;
        public bool GetColumnStored(int index) => columnStored[index];

        public void SetColumnStored(int index, bool stored)
        {
            columnStored[index] = stored;
            Record("column " + (index + 1) + (stored ? " stored" : " not stored"));
        }

        public void ResetShutdownTime()
        {
            Record("shutdown time reset");
        }

        public bool GetFunctionEnabled(string function)
        {
            return true;
        }

        public void OnRunFunction(string instrumentName, AutomationFunction f, bool force, string xml)
        {
            Record("run function " + f + (force ? " (forced)" : ""));
        }

        public bool GetColumnPresent(int index) => index == ColumnPosition - 1;

        public string GetColumnId(int index) => GetColumnPresent(index) ? "Column" + (index + 1) : "";

        /// <summary>
        /// The solvent ID that the system settings give a line position (0-based; lines A to C
        /// have one), null when none.
        /// </summary>
        public string GetSolvent(string instrumentName, int index, int pos)
        {
            return AutomationSettings.LoadSystemSetting("Solvents", instrumentName + "_" + "ABCD"[index] + (index == 3 ? (pos + 1).ToString() : ""));
        }

        public bool GetSolventPresent(int index, int sel)
        {
            return GetSolvent(name, index, sel) != null;
        }

        public void Reset()
        {
            lock (Activities)
            {
                Activities.Clear();
            }
            Resets++;
            Record("reset");
        }

        public void SetActivity(AutomationActivity activity, bool on)
        {
            lock (Activities)
            {
                if (on == Activities.Contains(activity))
                {
                    return;
                }
                if (on)
                {
                    Activities.Add(activity);
                }
                else
                {
                    Activities.Remove(activity);
                }
            }
            Record("activity " + activity + (on ? " on" : " off"));
        }

        public void JournalAdd(IAutomationBase source, string resId, Journal.Group group, string detail)
        {
            JournalAdd(resId, group, detail);
        }

        public void JournalAdd(string resId, Journal.Group group, string xml)
        {
            string entry = resId + " " + group + " " + xml;
            lock (Entries)
            {
                Entries.Add(entry);
            }
            Record("journal " + entry);
        }
    }

    /// <summary>
    /// The remote system of the instrument server: the system of SystemStandIn that also keeps the
    /// automation threads that run; its automation server is the broker's for the system name.
    /// </summary>
    public class RemoteSystem : Stubs.SystemStandIn, IRemoteAutomation
    {
        private readonly List<Thread> threads = new List<Thread>();
        private readonly IBroker2 broker;
        private readonly string systemName;

        public RemoteSystem(IBroker2 broker, string systemName)
        {
            this.broker = broker;
            this.systemName = systemName;
        }

        public IAutomationServer AutomationServer
        {
            get { return broker.GetAutomationServerById(systemName); }
        }

        public void KeepThread(Thread thread)
        {
            lock (threads)
            {
                threads.RemoveAll(t => (t.ThreadState & ThreadState.Stopped) != 0);
                threads.Add(thread);
            }
        }
    }

    /// <summary>
    /// The flow that the automation server asks for: a method's initial conditions.
    /// </summary>
    [Serializable]
    public class FlowParameters : IFlowParameters2
    {
        public FlowParameters(QSMMethod method)
        {
            float[] percent = { method.InitialCompositionA, method.InitialCompositionB, method.InitialCompositionC, method.InitialCompositionD };
            Solvent = new FlowSolvent[4];
            for (int i = 0; i < 4; i++)
            {
                Solvent[i] = new FlowSolvent { Position = method.SolventSelection(i), Percent = percent[i] };
            }
            InitialFlowRate = method.InitialFlowRate;
            FlowRamp = method.FlowRamp;
            MaxPressure = method.MaxPressure;
        }

        public FlowSolvent[] Solvent { get; private set; }

        public float InitialFlowRate { get; private set; }

        public float FlowRamp { get; private set; }

        public int MaxPressure { get; private set; }
    }
}
