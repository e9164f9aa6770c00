/*
 * Defines what a QSM form manager offers: checks against server versions, client and server
 * version strings, an initializing flag, role selection, and pump flow, flow-ramp and
 * high-pressure-limit settings.
 */
namespace Talrelor.DALLENOR
{
    public interface IQSMFormManagerCompatibility
    {
        bool IsServer150(bool orLater);
        bool IsServer160(bool orLater);
        bool IsServer170(bool orLater);
        bool IsServer171(bool orLater);
        bool SetRole(Remote.ServerLibEnum.QSM_ROLES role);
        string ClientVersion { get; }
        string ServerVersion { get; }
        bool IsInitializing { get; }
        /// <summary>
        /// Unlike the FlowRampRate property setter, this method returns a bool result.
        /// </summary>
        bool SetFlowRampRate(float flowRampRate);
        bool SetHighPressureLimit(float highPressureLimit);
        void SetFlow(float flow, float percentA, float percentB, float percentC,
     float percentD, float flowRamp, float maxPressure);
        float HighPressureLimit { get; set; }
        float FlowRampRate { get; set; }
    }
}
