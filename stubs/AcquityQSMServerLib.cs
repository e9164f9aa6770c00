// Stand-in for the pump's COM server (AcquityQSMServerLib): a simulated quaternary solvent
// manager. It keeps flow, composition, pressure (computed from the flow), state and function,
// LED, seal wash, valve positions and a configuration, and runs timed functions such as the
// prime. Its state and function texts come from the ICS enumeration table of the framework, so
// that the program's text comparisons match. Time is checked whenever the pump is read.
using System;
using System.Globalization;
using System.Xml;
using INSTRUMENTIFCLib;
using Talrelor.DALLENOR;

namespace AcquityQSMServerLib
{
    /// <summary>
    /// Diagnostics and direct commands of the pump.
    /// </summary>
    public partial interface IQSMDiagnostics
    {
        /// <summary>
        /// Moves the selection valve of a line (0 = A ... 3 = D) to a 1-based position.
        /// </summary>
        void SetSolventSelectionValvePosition(int solvent, int position);

        /// <summary>
        /// Primes the positions flagged (non-zero) in each line's array for the minutes given.
        /// </summary>
        void PrimePump(float minutes, sbyte[] a, sbyte[] b, sbyte[] c, sbyte[] d, int primeSealWash);

        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD);

        void SetSealWash(bool on);

        /// <summary>
        /// Sets the flow with its ramp (minutes to the new flow) and high pressure limit (psi).
        /// </summary>
        void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure);

        float FlowRampRate { get; }

        float HighPressureLimit { get; }

        /// <summary>
        /// Aborts the running function and stops the flow.
        /// </summary>
        void Abort();

        string PumpStatusXml { get; }
    }

    /// <summary>
    /// The simulated pump.
    /// </summary>
    public partial class QSMServerClass : IQSMDiagnostics, IInstrument
    {
        /// <summary>
        /// Pressure per mL/min of flow, in psi.
        /// </summary>
        public const float PsiPerFlow = 2000f;

        /// <summary>
        /// Flow while priming, in mL/min.
        /// </summary>
        public const float PrimeFlow = 4.0f;

        public const int NotInstalled = 255;

        protected readonly object sync = new object();
        protected float flow;
        protected float[] composition = { 100f, 0f, 0f, 0f };
        protected int[] valveCount = { 0, 0, 0, 6 };
        protected int[] valvePosition = { NotInstalled, NotInstalled, NotInstalled, 1 };
        protected string state = "SystemStateIdle_1";
        protected string function = "FunctionNone_1000";
        protected string functionTextId = "FunctionTextIDNone_0";
        protected string ledAlarm = "";
        protected bool sealWash;
        private DateTime functionEnd;
        private Action functionDone;

        /// <summary>
        /// Set while the control software holds the pump exclusively.
        /// </summary>
        public bool IsExclusive { get; set; }

        public bool IsOnline { get; set; } = true;

        #region Timed functions

        protected static string Ics(string enumType, string valueName)
        {
            return AcquityResources.GetICSEnumeration(Identity.Info().FilenameRoot, enumType, valueName);
        }

        /// <summary>
        /// Starts a function that runs for the minutes given, then calls done (under the lock).
        /// </summary>
        protected void RunFunction(string functionName, string textId, double minutes, Action done)
        {
            function = functionName;
            functionTextId = textId;
            state = "SystemStateRunning_4";
            functionEnd = DateTime.Now.AddMinutes(minutes);
            functionDone = done;
        }

        /// <summary>
        /// Ends the running function, and returns to idle, or to ready while flow runs.
        /// </summary>
        protected void EndFunction()
        {
            functionDone = null;
            function = "FunctionNone_1000";
            functionTextId = "FunctionTextIDNone_0";
            state = flow > 0 ? "SystemStateReady_3" : "SystemStateIdle_1";
        }

        protected bool FunctionRunning
        {
            get { return functionDone != null; }
        }

        /// <summary>
        /// Completes a function whose time is over; called under the lock before each read.
        /// </summary>
        protected void Update()
        {
            while (functionDone != null && DateTime.Now >= functionEnd)
            {
                Action done = functionDone;
                EndFunction();
                done();
            }
        }

        #endregion

        #region Commands

        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            lock (sync)
            {
                Update();
                this.flow = flow;
                composition = new float[] { percentA, percentB, percentC, percentD };
                if (!FunctionRunning && state != "SystemStateError_5")
                {
                    EndFunction();
                }
            }
        }

        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
        {
            lock (sync)
            {
                FlowRampRate = flowRamp;
                HighPressureLimit = maxPressure;
            }
            SetFlow(flow, percentA, percentB, percentC, percentD);
        }

        public float FlowRampRate { get; private set; } = 0.5f;

        public float HighPressureLimit { get; private set; } = 15000f;

        public void Abort()
        {
            Stop();
        }

        public void SetSolventSelectionValvePosition(int solvent, int position)
        {
            lock (sync)
            {
                Update();
                if (valveCount[solvent] > 1 && position >= 1 && position <= valveCount[solvent])
                {
                    valvePosition[solvent] = position;
                }
            }
        }

        public void PrimePump(float minutes, sbyte[] a, sbyte[] b, sbyte[] c, sbyte[] d, int primeSealWash)
        {
            lock (sync)
            {
                Update();
                flow = PrimeFlow;
                sealWash |= primeSealWash != 0;
                RunFunction("FunctionPrime_1002", "FunctionTextIDPrimingSolvents_20", minutes, () => { flow = 0; EndFunction(); });
            }
        }

        public void SetSealWash(bool on)
        {
            lock (sync)
            {
                Update();
                sealWash = on;
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                Update();
                flow = 0;
                EndFunction();
            }
        }

        /// <summary>
        /// Stops every function, the flow and the seal wash, and clears an error.
        /// </summary>
        public void Reset()
        {
            lock (sync)
            {
                flow = 0;
                sealWash = false;
                ledAlarm = "";
                EndFunction();
            }
        }

        #endregion

        #region Status

        protected static XmlElement Add(XmlNode parent, string name, object value)
        {
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            XmlElement element = doc.CreateElement(name);
            element.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
            parent.AppendChild(element);
            return element;
        }

        protected static string Flag(bool value)
        {
            return value ? "true" : "false";
        }

        public float Pressure
        {
            get { return flow * PsiPerFlow; }
        }

        public string StatusXml
        {
            get
            {
                lock (sync)
                {
                    Update();
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = Add(doc, "QSMStatus", null);
                    Add(root, "State", Ics("tSystemState", state));
                    Add(root, "Function", Ics("tFunction", function));
                    Add(root, "FunctionText", Ics("tFunction", function));
                    Add(root, "FunctionTextID", Ics("tFunctionTextID", functionTextId));
                    Add(root, "LedState", state == "SystemStateError_5" ? "Error" : flow > 0 ? "Running" : "Ok");
                    Add(Add(root, "LedAlarm", null), "Text", ledAlarm);
                    Add(root["LedAlarm"], "Type", ledAlarm);
                    Add(root, "IsExclusive", Flag(IsExclusive));
                    Add(root, "SealWashPumpState", SealWashState);
                    Add(root, "DegasserHealthCheckStatus", Ics("tDegasserHealthCheckState", DegasserHealthCheckState));
                    Add(root, "Flow", flow.ToString("F3", CultureInfo.InvariantCulture));
                    Add(root, "Pressure", Pressure.ToString("F0", CultureInfo.InvariantCulture));
                    for (int i = 0; i < 4; i++)
                    {
                        Add(root, "Composition" + "ABCD"[i], composition[i].ToString("F1", CultureInfo.InvariantCulture));
                        Add(root, "SolventSelectionValve" + "ABCD"[i] + "Position", valvePosition[i]);
                    }
                    return doc.OuterXml;
                }
            }
        }

        protected string SealWashState
        {
            get { return Ics("tSealWashPumpState", sealWash ? "SealWashPumpStatePriming_2" : "SealWashPumpStateOff_0"); }
        }

        public string PumpStatusXml
        {
            get
            {
                lock (sync)
                {
                    Update();
                    XmlDocument doc = new XmlDocument();
                    XmlElement root = Add(doc, "QSMPumpStatus", null);
                    Add(root, "State", Ics("tSystemState", state));
                    Add(root, "Function", Ics("tFunction", function));
                    Add(root, "FunctionTextID", Ics("tFunctionTextID", functionTextId));
                    Add(root, "SealWashPumpState", SealWashState);
                    Add(root, "Pressure", Pressure.ToString("F0", CultureInfo.InvariantCulture));
                    return doc.OuterXml;
                }
            }
        }

        public string ConfigurationXml
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = Add(doc, "QSMConfiguration", null);
                for (int i = 0; i < 4; i++)
                {
                    Add(root, "SolventSelectionValve" + "ABCD"[i] + "PositionCount", valveCount[i]);
                }
                return doc.OuterXml;
            }
        }

        #endregion
    }
}
