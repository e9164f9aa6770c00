namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Pump members of the degasser health check.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// Starts the degasser health check for the minutes given. It primes lines A, B and C as
        /// flagged, and on line D the flagged positions of its selection valve (hasSsv), else the
        /// line. False when the pump does not start it (busy or in error).
        /// </summary>
        bool StartDegasserHealthCheck(bool primeA, bool primeB, bool primeC, bool[] primeDSsvPositions, bool hasSsv, float durationMinutes);

        /// <summary>
        /// Results of the last check that ran to its end: Result (0 when passed, else the alarm
        /// type) and OffendingValue. False, with no XML, when there are none.
        /// </summary>
        bool GetDegasserHealthCheckResult(out string resultsXml);
    }
}
