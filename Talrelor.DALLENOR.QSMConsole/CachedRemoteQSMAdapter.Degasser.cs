/*
 * Passes the degasser health check's start and its result query straight to the remote pump,
 * outside the Read fallback, so a failed call throws to the caller.
 */
namespace Talrelor.DALLENOR
{
    public partial class CachedRemoteQSMAdapter
    {
        public bool StartDegasserHealthCheck(bool primeA, bool primeB, bool primeC, bool[] primeDSsvPositions, bool hasSsv, float durationMinutes)
        {
            return remote.StartDegasserHealthCheck(primeA, primeB, primeC, primeDSsvPositions, hasSsv, durationMinutes);
        }

        public bool GetDegasserHealthCheckResult(out string resultsXml)
        {
            return remote.GetDegasserHealthCheckResult(out resultsXml);
        }
    }
}
