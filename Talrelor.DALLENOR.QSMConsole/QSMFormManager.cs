using System;
using System.Globalization;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The QSM's form manager (Globals.GetFormManager) for the pump of a configuration: what the
    /// pump's server version allows, and the pump's flow settings.
    /// </summary>
    public class QSMFormManager : IFormManager, IQSMFormManagerCompatibility
    {
        private readonly IRemoteQSM iRemoteQSM;

        public QSMFormManager(IRemoteQSM iRemote)
        {
            iRemoteQSM = iRemote;
        }

        /// <summary>
        /// True when the server is of the version ("1.70"), or of a later one with orLater.
        /// </summary>
        private bool IsServer(string version, bool orLater)
        {
            Version server;
            if (!Version.TryParse(ServerVersion, out server))
            {
                return false;
            }
            return orLater ? server >= new Version(version) : server == new Version(version);
        }

        public bool IsServer150(bool orLater) { return IsServer("1.50", orLater); }

        public bool IsServer160(bool orLater) { return IsServer("1.60", orLater); }

        public bool IsServer170(bool orLater) { return IsServer("1.70", orLater); }

        public bool IsServer171(bool orLater) { return IsServer("1.71", orLater); }

        public bool SetRole(Remote.ServerLibEnum.QSM_ROLES role) { return iRemoteQSM.SetRole(role); }

        /// <summary>
        /// The server version that this console is written for.
        /// </summary>
        public string ClientVersion { get { return "1.71"; } }

        public string ServerVersion { get { return iRemoteQSM.ServerVersion; } }

        public bool IsInitializing { get { return iRemoteQSM.IsInitializing; } }

        public void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
        {
            iRemoteQSM.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
        }

        /// <summary>
        /// Sets the flow ramp and the high pressure limit, keeping the pump's flow and composition.
        /// </summary>
        private bool SetFlowLimits(float flowRamp, float maxPressure)
        {
            XmlDocument status = new XmlDocument();
            status.LoadXml(iRemoteQSM.StatusXml);
            Func<string, float> value = element => float.Parse(status.DocumentElement[element].InnerText, CultureInfo.InvariantCulture);
            SetFlow(value("Flow"), value("CompositionA"), value("CompositionB"), value("CompositionC"), value("CompositionD"), flowRamp, maxPressure);
            return true;
        }

        public bool SetFlowRampRate(float flowRampRate) { return SetFlowLimits(flowRampRate, HighPressureLimit); }

        public bool SetHighPressureLimit(float highPressureLimit) { return SetFlowLimits(FlowRampRate, highPressureLimit); }

        public float HighPressureLimit
        {
            get { return iRemoteQSM.HighPressureLimit; }
            set { SetHighPressureLimit(value); }
        }

        public float FlowRampRate
        {
            get { return iRemoteQSM.FlowRampRate; }
            set { SetFlowRampRate(value); }
        }
    }
}
