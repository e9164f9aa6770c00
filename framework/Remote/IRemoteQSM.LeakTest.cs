namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Pump members of the leak test.
    /// </summary>
    public partial interface IRemoteQSM
    {
        /// <summary>
        /// Starts the leak test: the accumulator is pressurised to accPressure (psi), the primary
        /// to 2000 psi less, on the solvent line (and valve position) given, after priming it for
        /// primeMinutes (0: no prime), up to the end point; a failed test is run again up to
        /// retryAttempts times. The pump stays in diagnostic mode until told to leave it. False when
        /// the pump does not start it (busy or in error).
        /// </summary>
        bool PerformLeakTest(float accPressure, ServerLibEnum.QSM_SOLVENTS solvent, ServerLibEnum.QSM_SOLVENT_SELECTION_VALVE_POSITIONS ssvPosition, float primeMinutes, ServerLibEnum.QSM_LEAK_TEST_END_POINTS endPoint, int retryAttempts);

        /// <summary>
        /// Results of the last leak test that ran to its end; false, with no XML, when there are none.
        /// </summary>
        bool GetLeakTestResults(out string resultsXml);

        /// <summary>
        /// Ends the diagnostic mode that a leak test left the pump in.
        /// </summary>
        void TellSMToExitDiagnosticMode();
    }
}
