// Stand-in for the pump's COM server, continued: the simulated pump's method and command
// interface (InstrumentIFC). SetupMethod keeps the method and applies its initial conditions.
// DoCommand runs a startup (its primes for PrimeTime minutes, then its final conditions, after
// which the pump is idle), or, for <Inject/>, a run of the method for its RunTime minutes as the
// sample manager's inject start would.
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using qsmExecution;

namespace AcquityQSMServerLib
{
    public partial class QSMServerClass : InstrumentIFC.IInstrument
    {
        /// <summary>
        /// The method that SetupMethod gave last.
        /// </summary>
        public string MethodXml { get; private set; }

        public void SetupMethod(string methodXml, sbyte applyInitialConditions, sbyte doNotRunEvents, string xmlMethodParameters)
        {
            QSMMethod method = new QSMMethod(methodXml, null);
            MethodXml = methodXml;
            if (applyInitialConditions != 0)
            {
                Apply(method);
            }
        }

        private void Apply(QSMMethod method)
        {
            SetFlow(method.InitialFlowRate, method.InitialCompositionA, method.InitialCompositionB, method.InitialCompositionC,
                method.InitialCompositionD, method.FlowRamp, method.MaxPressure);
            for (int i = 0; i < 4; i++)
            {
                SetSolventSelectionValvePosition(i, method.SolventSelection(i));
            }
        }

        public void DoCommand(string commandXml)
        {
            XmlDocument command = new XmlDocument();
            command.LoadXml(commandXml);
            if (command.DocumentElement.Name == "Inject")
            {
                XmlNode runTime = MethodXml == null ? null : new QSMMethod(MethodXml, null).Document.SelectSingleNode("//RunTime");
                lock (sync)
                {
                    Update();
                    RunFunction("FunctionInject_1001", "FunctionTextIDNone_0", runTime == null ? 1.0 : double.Parse(runTime.InnerText, CultureInfo.InvariantCulture), () => { });
                }
                return;
            }
            XmlNode startup = command.SelectSingleNode("//Startup");
            QSMMethod final = new QSMMethod(commandXml, true, null);
            bool prime = false;
            foreach (XmlNode line in startup.ChildNodes)
            {
                prime |= Regex.IsMatch(line.Name, "^Prime[A-D][1-6]?$") && line.InnerText == "true";
            }
            lock (sync)
            {
                Update();
                if (prime)
                {
                    flow = PrimeFlow;
                }
                sealWash |= startup["PrimeSealWash"] != null && startup["PrimeSealWash"].InnerText == "true";
                double minutes = prime && startup["PrimeTime"] != null ? double.Parse(startup["PrimeTime"].InnerText, CultureInfo.InvariantCulture) : 0;
                RunFunction("FunctionPrime_1002", "FunctionTextIDPrimingSolvents_20", minutes, () =>
                {
                    sealWash = false;
                    Apply(final);
                    state = "SystemStateIdle_1";
                });
            }
        }
    }
}
