using System;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The pump of a configuration as the console reaches it (Globals.GetRemoteInstrument): the
    /// remoting proxy of the pump that the instrument server publishes at
    /// tcp://&lt;consoleArgs&gt;/&lt;configID&gt;. Connecting reads and keeps the pump's names, so it fails
    /// when the server cannot be reached; it also makes the pump's globals and form manager known.
    /// A status read that fails later gives an empty answer, so the console shows the pump
    /// unconnected; a command that fails throws.
    /// </summary>
    public partial class CachedRemoteQSMAdapter : IRemoteQSM
    {
        private readonly IRemoteQSM remote;
        private readonly string name;
        private readonly string pumpName;
        private bool reachable = true;

        public CachedRemoteQSMAdapter(string consoleArgs, string configID)
        {
            remote = (IRemoteQSM)Activator.GetObject(typeof(IRemoteQSM), "tcp://" + consoleArgs + "/" + configID);
            name = remote.Name;
            pumpName = remote.PumpName;
            InstrumentGlobals<IRemoteQSM>.Register(configID, new AcquityQSMGlobals(this));
            Globals.AddFormManager(configID, new QSMFormManager(this));
        }

        /// <summary>
        /// A value read from the pump, or the given one when it cannot be read (logged once until a
        /// read succeeds again).
        /// </summary>
        private T Read<T>(Func<T> read, T unreachable)
        {
            try
            {
                T value = read();
                reachable = true;
                return value;
            }
            catch (Exception ex)
            {
                if (reachable)
                {
                    TraceLog.WriteException(ex);
                }
                reachable = false;
                return unreachable;
            }
        }

        #region Status

        public string Name { get { return name; } }

        public string PumpName { get { return pumpName; } }

        public bool IsExclusive { get { return Read(() => remote.IsExclusive, false); } }

        public bool IsOnLine { get { return Read(() => remote.IsOnLine, false); } }

        public bool IsInitializing { get { return Read(() => remote.IsInitializing, false); } }

        public bool IsAvailable { get { return Read(() => remote.IsAvailable, false); } }

        public bool IsInterruptableFunction { get { return Read(() => remote.IsInterruptableFunction, false); } }

        public string RoleName { get { return Read(() => remote.RoleName, ""); } }

        public string ServerVersion { get { return Read(() => remote.ServerVersion, ""); } }

        public string StatusXml { get { return Read(() => remote.StatusXml, null); } }

        public string PumpStatusXml { get { return Read(() => remote.PumpStatusXml, null); } }

        public string ConfigurationXml { get { return Read(() => remote.ConfigurationXml, null); } }

        public string PumpConfig { get { return Read(() => remote.PumpConfig, null); } }

        public float FlowRampRate { get { return Read(() => remote.FlowRampRate, 0f); } }

        public float HighPressureLimit { get { return Read(() => remote.HighPressureLimit, 0f); } }

        #endregion

        #region Commands

        public void ResetInstrument() { remote.ResetInstrument(); }

        public void ResetPump() { remote.ResetPump(); }

        public void AbortPump() { remote.AbortPump(); }

        public void StopPump() { remote.StopPump(); }

        public bool SetRole(Remote.ServerLibEnum.QSM_ROLES role) { return remote.SetRole(role); }

        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
        {
            remote.SetFlow(flow, percentA, percentB, percentC, percentD);
        }

        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
        {
            remote.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
        }

        public void SetSolventSelectionValvePosition(Remote.ServerLibEnum.QSM_SOLVENTS solvent, int position)
        {
            remote.SetSolventSelectionValvePosition(solvent, position);
        }

        public void PrimePump(float duration, bool[] solventA, bool[] solventB, bool[] solventC, bool[] solventD, bool primeSealWash)
        {
            remote.PrimePump(duration, solventA, solventB, solventC, solventD, primeSealWash);
        }

        public void SetSealWash(bool on) { remote.SetSealWash(on); }

        public bool SetGPV(Remote.ServerLibEnum.QSM_SOLVENTS solvent) { return remote.SetGPV(solvent); }

        public void MovePlunger(Remote.ServerLibEnum.QSM_PLUNGERS plunger, Remote.ServerLibEnum.QSM_PLUNGER_DIRECTIONS direction)
        {
            remote.MovePlunger(plunger, direction);
        }

        public bool RunWashPlungersDiagnostic() { return remote.RunWashPlungersDiagnostic(); }

        #endregion
    }
}
