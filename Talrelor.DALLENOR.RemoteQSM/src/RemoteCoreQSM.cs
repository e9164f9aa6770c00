/*
 * Exposes one pump over .NET Remoting by forwarding each member to the COM server object created
 * in the constructor. Instrument-wide status and commands go through IInstr, diagnostics through
 * IDiag, and exclusivity and version through QSMServerClass. State queries re-read and parse
 * StatusXml on every call and compare an element's text with localized enumeration text. Apart
 * from serverLib, the only state is the name and a role name kept locally.
 */
using System;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The remote pump object of the instrument server: the IRemoteQSM interface over the pump's
    /// COM server, which it reaches through one ServerLibClass.
    /// </summary>
    public class RemoteCoreQSM : MarshalByRefObject, IRemoteQSM
    {
        /// <summary>
        /// Created once in the constructor and used by every member below.
        /// </summary>
        protected IServerLib serverLib;
        private string name;

        public RemoteCoreQSM(string name)
        {
            this.name = name;
            serverLib = new ServerLibClass();
        }

        /// <summary>
        /// A pump whose Name the instrument server sets.
        /// </summary>
        public RemoteCoreQSM() : this(null)
        {
        }

        /// <summary>
        /// The system name under which the instrument server publishes this pump.
        /// </summary>
        public string Name
        {
            // Name, PumpName and AcquityQSMID all return this one field.
            get { return name; }
            set { name = value; }
        }

        #region Automation

        /// <summary>
        /// The pump's method and command interface.
        /// </summary>
        protected InstrumentIFC.IInstrument iInstr
        {
            // The as cast yields null when the server class does not implement IInstrument.
            get { return serverLib.QSMServerClass as InstrumentIFC.IInstrument; }
        }

        /// <summary>
        /// The ID under which the system settings know this pump: its system name.
        /// </summary>
        public string AcquityQSMID
        {
            get { return name; }
        }

        /// <summary>
        /// Runs a command XML on the pump, such as a startup.
        /// </summary>
        public void DoCommand(string xml)
        {
            iInstr.DoCommand(xml);
        }

        public void StopFlow()
        {
            // Same call as StopPump.
            serverLib.IInstr.Stop();
        }

        #endregion

        #region Status

        public bool IsExclusive
        {
            get { return serverLib.QSMServerClass.IsExclusive; }
        }

        public bool IsOnLine
        {
            get { return serverLib.IInstr.IsOnline; }
        }

        public string StatusXml
        {
            get { return serverLib.IInstr.StatusXml; }
        }

        public string PumpStatusXml
        {
            get { return serverLib.IDiag.PumpStatusXml; }
        }

        public string ConfigurationXml
        {
            get { return serverLib.IInstr.ConfigurationXml; }
        }

        public string PumpName
        {
            get { return name; }
        }

        public string PumpConfig
        {
            // Same text as ConfigurationXml; the leak test reads valve position counts from it.
            get { return ConfigurationXml; }
        }

        public bool IsInitializing
        {
            // Each state property fetches and parses StatusXml again, so two properties read in a
            // row may see different status.
            get { return StatusIs("State", "tSystemState", "SystemStateInitializing_0"); }
        }

        public bool IsIdle
        {
            get { return StatusIs("State", "tSystemState", "SystemStateIdle_1"); }
        }

        public bool IsError
        {
            get { return StatusIs("State", "tSystemState", "SystemStateError_5"); }
        }

        /// <summary>
        /// Lower-case aliases of the public state properties for derived classes.
        /// </summary>
        protected bool isIdle
        {
            get { return IsIdle; }
        }

        protected bool isError
        {
            get { return IsError; }
        }

        protected bool isPriming
        {
            get { return StatusIs("Function", "tFunction", "FunctionPrime_1002"); }
        }

        /// <summary>
        /// Minutes to reach a new flow.
        /// </summary>
        public float FlowRampRate
        {
            get { return serverLib.IDiag.FlowRampRate; }
        }

        /// <summary>
        /// High pressure limit of the pump, in psi.
        /// </summary>
        public float HighPressureLimit
        {
            get { return serverLib.IDiag.HighPressureLimit; }
        }

        /// <summary>
        /// True when the status element shows the text of the ICS enumeration member.
        /// </summary>
        private bool StatusIs(string element, string enumType, string member)
        {
            System.Xml.XmlDocument status = new System.Xml.XmlDocument();
            status.LoadXml(StatusXml);
            // The enumeration text is looked up under the application's file name root, so it
            // matches the localized state text that the status shows.
            return status.DocumentElement[element].InnerText == AcquityResources.GetICSEnumeration(Identity.Info().FilenameRoot, enumType, member);
        }

        #endregion

        #region Commands

        public void ResetInstrument()
        {
            // ResetPump makes the same call but is virtual.
            serverLib.IInstr.Reset();
        }

        public virtual void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            // Sends no ramp or pressure limit; the overload below does.
            serverLib.IDiag.SetFlow(flow, percentA, percentB, percentC, percentD);
        }

        /// <summary>
        /// Sets the flow with its ramp (minutes) and high pressure limit (psi).
        /// </summary>
        public virtual void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
        {
            serverLib.IDiag.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
        }

        public virtual void ResetPump()
        {
            serverLib.IInstr.Reset();
        }

        public void AbortPump()
        {
            serverLib.IDiag.Abort();
        }

        public void SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS solvent, int position)
        {
            // The solvent enum goes to COM as its integer value.
            serverLib.IDiag.SetSolventSelectionValvePosition((int)solvent, position);
        }

        /// <summary>
        /// Primes the positions selected in each line's array for the minutes given.
        /// </summary>
        public void PrimePump(float duration, bool[] solventA, bool[] solventB, bool[] solventC, bool[] solventD, bool primeSealWash)
        {
            // Each selection array becomes 1s and 0s; the seal wash flag becomes 1 or 0.
            serverLib.IDiag.PrimePump(duration, ToCom(solventA), ToCom(solventB), ToCom(solventC), ToCom(solventD), primeSealWash ? 1 : 0);
        }

        private static sbyte[] ToCom(bool[] selection)
        {
            // A null selection becomes an empty array; { true, false } becomes { 1, 0 }.
            return Array.ConvertAll(selection ?? new bool[0], Convert.ToSByte);
        }

        public void SetSealWash(bool on)
        {
            serverLib.IDiag.SetSealWash(on);
        }

        public void StopPump()
        {
            serverLib.IInstr.Stop();
        }

        public bool StartDegasserHealthCheck(bool primeA, bool primeB, bool primeC, bool[] primeDSsvPositions, bool hasSsv, float durationMinutes)
        {
            return serverLib.IDiag.StartDegasserHealthCheck(primeA, primeB, primeC, primeDSsvPositions, hasSsv, durationMinutes);
        }

        public bool GetDegasserHealthCheckResult(out string resultsXml)
        {
            return serverLib.IDiag.GetDegasserHealthCheckResult(out resultsXml);
        }

        public bool PerformLeakTest(float accPressure, ServerLibEnum.QSM_SOLVENTS solvent, ServerLibEnum.QSM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition, float primeMinutes, ServerLibEnum.QSM_LEAK_TEST_END_POINTS endPoint, int retryAttempts)
        {
            // The enums go to COM as integers.
            return serverLib.IDiag.PerformLeakTest(accPressure, (int)solvent, (int)ssvPosition, primeMinutes, (int)endPoint, retryAttempts);
        }

        public bool GetLeakTestResults(out string resultsXml)
        {
            return serverLib.IDiag.GetLeakTestResults(out resultsXml);
        }

        public void TellSMToExitDiagnosticMode()
        {
            serverLib.IDiag.ExitDiagnosticMode();
        }

        #endregion

        #region Console

        /// <summary>
        /// Kept in this object only; empty until SetRole.
        /// </summary>
        private string roleName = "";

        public bool IsAvailable
        {
            // Offline skips both status parses; online, it parses once for idle and once more for
            // ready when not idle.
            get { return IsOnLine && (IsIdle || StatusIs("State", "tSystemState", "SystemStateReady_3")); }
        }

        public bool IsInterruptableFunction
        {
            get { return isPriming || StatusIs("Function", "tFunction", "FunctionEquilibration_1009"); }
        }

        public string RoleName
        {
            get { return roleName; }
        }

        public bool SetRole(ServerLibEnum.QSM_ROLES role)
        {
            // Stores the member's name and returns true without calling the server.
            roleName = role.ToString();
            return true;
        }

        public string ServerVersion
        {
            get { return serverLib.QSMServerClass.ServerVersion; }
        }

        #endregion

        #region Maintenance

        public bool SetGPV(ServerLibEnum.QSM_SOLVENTS solvent)
        {
            return serverLib.IDiag.SetGPV((int)solvent);
        }

        public void MovePlunger(ServerLibEnum.QSM_PLUNGERS plunger, ServerLibEnum.QSM_PLUNGER_DIRECTIONS direction)
        {
            serverLib.IDiag.MovePlunger((int)plunger, (int)direction);
        }

        public bool RunWashPlungersDiagnostic()
        {
            return serverLib.IDiag.WashPlungers();
        }

        #endregion

        /// <summary>
        /// The pump object lives as long as the instrument server.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting lease never expires.
            return null;
        }
    }
}
