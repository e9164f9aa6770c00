// The simulated pump's leak test (part of the stand-in for the pump's COM server,
// AcquityQSMServerLib). The test runs under the leak test function: first it primes the chosen line
// for the minutes given (none for 0), then each test attempt pressurises the accumulator towards the
// requested pressure and the primary towards 2000 psi less, and monitors their leak rates. The
// test's own duration has no input, so an attempt lasts a short fixed time (AttemptMinutes, 6 s).
// The results follow one plain rule: a head's leak rate is its pressure / 2000 nL/min, plus 3 with
// the column as end point and 6 more with the needle; the head passes at LeakRateLimit (10 nL/min)
// or less. A failed attempt is run again, up to the retries given. Both heads always compress (the
// compress results are the ICS texts Result_12 and Result_28), and the monitor results are Result_0
// (passed) and Result_1 (failed). The stroke needed to compress is 40 % at 14000 psi, of a 130 uL
// stroke. The pump stays in diagnostic mode from the test's start until told to leave it; an aborted
// test has no results.
using System;
using System.Globalization;
using System.Xml;

namespace AcquityQSMServerLib
{
    public partial interface IQSMDiagnostics
    {
        bool PerformLeakTest(float accPressure, int solvent, int ssvPosition, float primeMinutes, int endPoint, int retries);

        /// <summary>
        /// The results of the last leak test that ran to its end; false and "" when there are none.
        /// </summary>
        bool GetLeakTestResults(out string resultsXml);

        void ExitDiagnosticMode();
    }

    public partial class QSMServerClass
    {
        public const double AttemptMinutes = 0.1;
        public const float LeakRateLimit = 10f;
        private const float PrimaryPressureDifference = 2000f;
        private const string LeakTestFunction = "FunctionLeakTest_1011";

        private string leakTestResult = "";
        private float leakTestPressure;
        private float leakTestPrimeMinutes;
        private int leakTestSolvent;
        private int leakTestEndPoint;
        private int leakTestRetries;
        private int leakTestAttempt;
        private string leakTestPreviousResult = "";
        private DateTime leakTestStart;
        private DateTime attemptStart;

        /// <summary>
        /// Set by a leak test; cleared by ExitDiagnosticMode.
        /// </summary>
        public bool DiagnosticMode { get; private set; }

        /// <summary>
        /// Starts the test; false while a function runs or the pump is in error.
        /// </summary>
        public bool PerformLeakTest(float accPressure, int solvent, int ssvPosition, float primeMinutes, int endPoint, int retries)
        {
            lock (sync)
            {
                Update();
                if (FunctionRunning || state == "SystemStateError_5")
                {
                    return false;
                }
                leakTestResult = "";
                leakTestPreviousResult = "";
                leakTestAttempt = 0;
                leakTestPressure = accPressure;
                leakTestPrimeMinutes = Math.Max(0, primeMinutes);
                leakTestSolvent = solvent;
                leakTestEndPoint = endPoint;
                leakTestRetries = Math.Max(0, retries);
                leakTestStart = DateTime.Now;
                DiagnosticMode = true;
                if (solvent >= 0 && solvent < 4 && valveCount[solvent] > 1 && ssvPosition >= 1 && ssvPosition <= valveCount[solvent])
                {
                    valvePosition[solvent] = ssvPosition;
                }
                if (leakTestPrimeMinutes > 0)
                {
                    flow = PrimeFlow;
                    RunFunction(LeakTestFunction, "FunctionTextIDPrimingSolvents_20", leakTestPrimeMinutes, () => { flow = 0; LeakTestAttempt(); });
                }
                else
                {
                    LeakTestAttempt();
                }
                return true;
            }
        }

        private void LeakTestAttempt()
        {
            leakTestAttempt++;
            attemptStart = DateTime.Now;
            RunFunction(LeakTestFunction, "FunctionTextIDLeakTestRunning_350", AttemptMinutes, () =>
            {
                bool passed = FinalLeakRate(0) <= LeakRateLimit && FinalLeakRate(PrimaryPressureDifference) <= LeakRateLimit;
                leakTestPreviousResult = Ics("tResult", passed ? "Result_0" : "Result_1");
                if (!passed && leakTestAttempt <= leakTestRetries)
                {
                    LeakTestAttempt();
                    return;
                }
                leakTestResult = LeakTestResultsXml();
            });
        }

        private bool LeakTestRunning
        {
            get { return FunctionRunning && function == LeakTestFunction; }
        }

        /// <summary>
        /// Part of the running attempt that has passed (0 to 1); 0 while priming or idle.
        /// </summary>
        private double AttemptFraction
        {
            get { return LeakTestRunning && functionTextId != "FunctionTextIDPrimingSolvents_20" ? Math.Min(1, (DateTime.Now - attemptStart).TotalMinutes / AttemptMinutes) : 0; }
        }

        /// <summary>
        /// The leak rate (nL/min) of the head tested at the requested pressure less the difference.
        /// </summary>
        private float FinalLeakRate(float difference)
        {
            return (leakTestPressure - difference) / 2000f + (leakTestEndPoint >= 1 ? 3 : 0) + (leakTestEndPoint == 2 ? 6 : 0);
        }

        /// <summary>
        /// A head's pressure (psi): rising towards its test pressure during an attempt, else the
        /// pump's pressure.
        /// </summary>
        private double LeakTestPressure(float difference)
        {
            double fraction = AttemptFraction;
            return fraction > 0 ? Math.Max(0, leakTestPressure - difference) * (1 - Math.Exp(-6 * fraction)) : Pressure;
        }

        /// <summary>
        /// A head's leak rate (nL/min), monitored in the second half of an attempt.
        /// </summary>
        private double LeakTestRate(float difference)
        {
            return AttemptFraction >= 0.5 ? FinalLeakRate(difference) : 0;
        }

        private double LeakTestRunTime
        {
            get { return LeakTestRunning ? (DateTime.Now - leakTestStart).TotalMinutes : 0; }
        }

        private double LeakTestTotalRunTime
        {
            get { return LeakTestRunning ? leakTestPrimeMinutes + Math.Max(1, leakTestAttempt) * AttemptMinutes : 0; }
        }

        private string LeakTestResultsXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = Add(doc, "LeakTestResults", null);
            Add(root, "AccPresure", leakTestPressure.ToString("F0", CultureInfo.InvariantCulture));
            Add(root, "ParamSolvent", leakTestSolvent);
            Add(root, "ParamPrime", leakTestPrimeMinutes);
            Add(root, "ParamEndPoint", leakTestEndPoint);
            Add(root, "AdditionalTestAtempt", leakTestRetries);
            AddHeadResults(root, "Acc", "AccLeakRateDuringAccMonitoring", 0, "Result_12");
            AddHeadResults(root, "Pri", "PriLeakRate", PrimaryPressureDifference, "Result_28");
            Add(root, "TestAttempts", leakTestAttempt);
            return doc.OuterXml;
        }

        private void AddHeadResults(XmlElement root, string head, string leakRateName, float difference, string compressed)
        {
            float pressure = Math.Max(0, leakTestPressure - difference);
            float stroke = pressure / 14000f * 40f;
            Add(root, head + "CompressResult", Ics("tResult", compressed));
            Add(root, head + "MonitorResult", Ics("tResult", FinalLeakRate(difference) <= LeakRateLimit ? "Result_0" : "Result_1"));
            Add(root, leakRateName, FinalLeakRate(difference).ToString("F2", CultureInfo.InvariantCulture));
            Add(root, head + "PressureMax", pressure.ToString("F0", CultureInfo.InvariantCulture));
            Add(root, head + "PercentOfStrokeForCompress", stroke.ToString("F1", CultureInfo.InvariantCulture));
            Add(root, head + "VolumeForCompress", (stroke / 100f * 130f).ToString("F1", CultureInfo.InvariantCulture));
            Add(root, head + "CompressAttempts", leakTestAttempt);
        }

        public bool GetLeakTestResults(out string resultsXml)
        {
            lock (sync)
            {
                Update();
                resultsXml = leakTestResult;
                return resultsXml.Length > 0;
            }
        }

        public void ExitDiagnosticMode()
        {
            lock (sync)
            {
                DiagnosticMode = false;
            }
        }
    }
}
