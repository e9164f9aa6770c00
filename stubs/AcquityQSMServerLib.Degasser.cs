// The simulated pump's degasser health check (part of the stand-in for the pump's COM server,
// AcquityQSMServerLib). The check runs for the minutes given under the prime function, with the
// function text id "Degasser test running". While it runs, the line D selection valve moves through
// the positions flagged for priming, an equal share of the minutes each (when the pump has that
// valve and the caller says so, hasSsv).
// The result follows one plain rule: each primed line draws solvent through its degasser channel,
// so the check passes when at least one line is primed (Result 0, OffendingValue 0). With no line
// primed the degasser reaches no vacuum: the check fails with the alarm "Degasser no vacuum"
// (Result 52), OffendingValue being the number of lines primed (0), and the pump is left in error
// with that alarm. A pass makes the check no longer recommended (DegasserHealthCheckState). An
// aborted check has no result.
using System;
using System.Collections.Generic;

namespace AcquityQSMServerLib
{
    public partial interface IQSMDiagnostics
    {
        bool StartDegasserHealthCheck(bool primeA, bool primeB, bool primeC, bool[] primeD, bool hasSsv, float minutes);

        /// <summary>
        /// The results of the last check that ran to its end; false and "" when there are none.
        /// </summary>
        bool GetDegasserHealthCheckResult(out string resultsXml);
    }

    public partial class QSMServerClass
    {
        private const int NoVacuumAlarm = 52;

        private string degasserResult = "";

        /// <summary>
        /// Starts the check; false while a function runs or the pump is in error.
        /// </summary>
        public bool StartDegasserHealthCheck(bool primeA, bool primeB, bool primeC, bool[] primeD, bool hasSsv, float minutes)
        {
            lock (sync)
            {
                Update();
                if (FunctionRunning || state == "SystemStateError_5" || minutes <= 0)
                {
                    return false;
                }
                primeD = primeD ?? new bool[0];
                List<int> positions = new List<int>();
                for (int i = 0; hasSsv && valveCount[3] > 1 && i < primeD.Length && i < valveCount[3]; i++)
                {
                    if (primeD[i])
                    {
                        positions.Add(i + 1);
                    }
                }
                int lines = (primeA ? 1 : 0) + (primeB ? 1 : 0) + (primeC ? 1 : 0) + (Array.IndexOf(primeD, true) >= 0 ? 1 : 0);
                degasserResult = "";
                flow = lines > 0 ? PrimeFlow : 0;
                DegasserStep(positions, minutes / Math.Max(1, positions.Count), lines);
                return true;
            }
        }

        /// <summary>
        /// Runs the check on the next valve position; the last step ends it.
        /// </summary>
        private void DegasserStep(List<int> positions, double minutes, int lines)
        {
            if (positions.Count > 0)
            {
                valvePosition[3] = positions[0];
                positions.RemoveAt(0);
            }
            RunFunction("FunctionPrime_1002", "FunctionTextIDDegasserTestRunning_330", minutes, () =>
            {
                if (positions.Count > 0)
                {
                    DegasserStep(positions, minutes, lines);
                    return;
                }
                flow = 0;
                EndFunction();
                int result = lines > 0 ? 0 : NoVacuumAlarm;
                degasserResult = string.Format("<DegasserHealthCheckResult><Result>{0}</Result><OffendingValue>{1}</OffendingValue></DegasserHealthCheckResult>", result, result == 0 ? 0 : lines);
                if (result == 0)
                {
                    DegasserHealthCheckState = "DegasserHealthCheckStateNotRecommended_1";
                }
                else
                {
                    state = "SystemStateError_5";
                    ledAlarm = Ics("tLedAlarmType", "LedAlarmTypeDegasserNoVacuum_52");
                }
            });
        }

        public bool GetDegasserHealthCheckResult(out string resultsXml)
        {
            lock (sync)
            {
                Update();
                resultsXml = degasserResult;
                return resultsXml.Length > 0;
            }
        }
    }
}
