// The simulated pump's members for the console: its server version and degasser health check state.
namespace AcquityQSMServerLib
{
    public partial class QSMServerClass
    {
        /// <summary>
        /// Version of the pump's server.
        /// </summary>
        public string ServerVersion { get; set; } = "1.71";

        /// <summary>
        /// Member of the ICS enumeration tDegasserHealthCheckState that the status reports.
        /// </summary>
        public string DegasserHealthCheckState { get; set; } = "DegasserHealthCheckStateRecommended_2";
    }
}
