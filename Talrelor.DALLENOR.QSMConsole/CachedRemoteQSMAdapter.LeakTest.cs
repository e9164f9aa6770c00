/*
 * Passes the leak test, its result query and the exit from diagnostic mode straight to the remote
 * pump; unlike the status properties, these calls skip the Read fallback, so a failing remote call
 * throws to the caller.
 */
using Talrelor.DALLENOR.Remote.ServerLibEnum;

namespace Talrelor.DALLENOR
{
    public partial class CachedRemoteQSMAdapter
    {
        public bool PerformLeakTest(float accPressure, QSM_SOLVENTS solvent, QSM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition, float primeMinutes, QSM_LEAK_TEST_END_POINTS endPoint, int retryAttempts)
        {
            return remote.PerformLeakTest(accPressure, solvent, ssvPosition, primeMinutes, endPoint, retryAttempts);
        }

        public bool GetLeakTestResults(out string resultsXml)
        {
            return remote.GetLeakTestResults(out resultsXml);
        }

        public void TellSMToExitDiagnosticMode()
        {
            remote.TellSMToExitDiagnosticMode();
        }
    }
}
