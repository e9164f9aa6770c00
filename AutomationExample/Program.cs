/*
 * Drives one pump over .NET Remoting from the command line. Main splits the arguments into
 * key=value settings and plain words, reads the optional method or settings file into the shared
 * xml field, opens a TCP channel and builds a proxy for the pump published under the system name,
 * then hands the verb to Run. Run makes the pump calls for that verb and, for most verbs, ends by
 * printing the pump's status through Status, which parses the pump's StatusXml.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AutomationSystem;
using qsmExecution;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Plays the automation host: connects to the instrument server's pump over .NET Remoting and
    /// runs one verb on it. Arguments: verb [file] [system=name] [host=name] [port=n]; the
    /// defaults come from App.config.
    /// </summary>
    public static class AutomationExampleProgram
    {
        /// <summary>
        /// Proxy set once in Main before Run is called; Run and Status both assume it is set.
        /// </summary>
        private static RemoteCoreQSMAMT pump;
        /// <summary>
        /// File text given as the second plain argument, or null when there is none; the verbs pass
        /// it to the pump as it is.
        /// </summary>
        private static string xml;

        public static int Main(string[] args)
        {
            // The first argument of the form key=value, with the key in lower case, wins over
            // App.config; for example "port=9000" gives "9000" for "Port", since the text is taken
            // after the key's length plus one for the '='.
            Func<string, string> setting = key => args.Where(a => a.StartsWith(key.ToLower() + "=")).Select(a => a.Substring(key.Length + 1))
                .DefaultIfEmpty(ConfigurationManager.AppSettings[key]).First();
            // Arguments without '=' are positional: the verb first, then the file.
            string[] plain = args.Where(a => !a.Contains("=")).ToArray();
            if (plain.Length == 0)
            {
                Console.WriteLine("verbs: setup|properties|ssv|flow|validate|info|equil|inject|resources <method file>; stopflow; status;\n" +
                    "       store <startup settings file>; restore; startup; interrupt; shutdown; apply");
                // Exit code 1 when no verb is given, after the verb list is printed.
                return 1;
            }
            // The file is read before any remoting call, so a missing file throws before the pump
            // is reached.
            xml = plain.Length > 1 ? File.ReadAllText(plain[1]) : null;
            // Port 0 lets the system pick a free port; the channel then also listens, so the pump
            // can call back on objects passed to it by reference, as the info verb needs.
            ChannelServices.RegisterChannel(new TcpChannel(0), false);
            pump = (RemoteCoreQSMAMT)Activator.GetObject(typeof(RemoteCoreQSMAMT),
                string.Format("tcp://{0}:{1}/{2}", setting("Host"), setting("Port"), setting("SystemName")));
            Run(plain[0]);
            // Exit code 0 once Run returns, including for an unknown verb.
            return 0;
        }

        private static void Run(string verb)
        {
            // Out targets for SSVChangeNeeded in the ssv case.
            int line, from, to;
            // Cases ending in break print the pump's status after the switch; those that return
            // (status, resources, restore and unknown verbs) do not, and inject and store reach
            // two of them through goto case.
            switch (verb)
            {
                case "setup":
                    pump.SetupMethod(xml, true, false, "");
                    break;
                case "properties":
                    pump.SetProperties(xml);
                    Console.WriteLine("flow ramp {0} min, pressure limit {1} psi", pump.FlowRampRate, pump.HighPressureLimit);
                    break;
                case "ssv":
                    // Arguments are evaluated left to right, so SSVChangeNeeded fills line, from
                    // and to before they are read for the message.
                    Console.WriteLine("change needed: {0} (line {1}, from {2} to {3}); insertion text {4}; method settings \"{5}\"",
                        pump.SSVChangeNeeded(xml, out line, out from, out to), line, from, to,
                        pump.GetControlPanelStatusInsertionText("CP_FlushSSVManual", xml), pump.MethodAutomationSettings(xml, false));
                    pump.ChangeSSV(xml, false);
                    // Solvents[3] is the fourth solvent, D; SSVChangeNeeded is asked again to
                    // print its answer after ChangeSSV.
                    Console.WriteLine("D primed: {0}; change needed now: {1}", pump.Solvents[3].Primed, pump.SSVChangeNeeded(xml, out line, out from, out to));
                    break;
                case "flow":
                    // The method text is parsed with the pump's own ID and turned into flow
                    // parameters; ChangeFlow's answer is printed.
                    Console.WriteLine("flow reached: {0}", pump.ChangeFlow(new FlowParameters(new QSMMethod(xml, pump.AcquityQSMID))));
                    break;
                case "stopflow":
                    pump.ChangeFlow(null);
                    break;
                case "validate":
                    Console.WriteLine("valid: {0}; automation error: {1}", pump.ValidateMethod(xml), pump.GetAutomationError());
                    break;
                case "info":
                    // An ArrayList would reach the pump as a copy; this one wraps a list that stays
                    // here (a component, so marshaled by reference), so the pump's lines come back.
                    BindingSource lines = new BindingSource();
                    pump.AppendMethodInfo(ArrayList.Adapter(lines), xml, null);
                    foreach (string text in lines)
                    {
                        Console.WriteLine(text);
                    }
                    break;
                case "equil":
                    Console.WriteLine("equilibration needed: {0}; minutes since idle: {1}", pump.EquilNeeded(xml), pump.MinutesSinceIdle);
                    pump.GoIdle();
                    // One second is about 0.017 minutes, which the F3 format keeps visible in the
                    // second reading.
                    Thread.Sleep(1000);
                    Console.WriteLine("after GoIdle: minutes since idle: {0:F3}", pump.MinutesSinceIdle);
                    break;
                case "inject":
                    pump.SetupMethod(xml, true, false, "");
                    // The method is set up before the inject command; the case then continues into
                    // status.
                    pump.DoCommand("<Inject/>");
                    goto case "status";
                case "status":
                    Console.WriteLine("automation status: {0}\nautomation function: {1}", pump.AutomationStatusXml, pump.AutoFunction);
                    return;
                case "resources":
                    // Both arrays go by ref and may come back changed: columns starts null,
                    // solvents with nine entries A, B, C and D1 to D6.
                    AutomationColumn[] columns = null;
                    AutomationSolvent[] solvents = "A B C D1 D2 D3 D4 D5 D6".Split(' ').Select(l => new AutomationSolvent(l, pump.AcquityQSMID, 1)).ToArray();
                    pump.GetRequiredResources(xml, ref columns, ref solvents);
                    // Only solvents with Enabled set after the call are listed as required.
                    Console.WriteLine("required solvents: {0}", string.Join(", ", solvents.Where(s => s.Enabled).Select(s => s.Label + " " + s.Name)));
                    Console.WriteLine("solvent D3: {0}, present {1}; column 1: {2}, present {3}", pump.GetSolvent(3, 2), pump.GetSolventPresent(3, 2),
                        pump.GetColumnId(0), pump.GetColumnPresent(0));
                    // Adds an entry to the pump's journal in the Method group.
                    pump.JournalAdd("Example_Resources", (int)Journal.Group.Method, Journal.Detail(new[] { "resources checked" }, null));
                    return;
                case "store":
                    // The file is stored once for each value of the second flag, which restore
                    // labels startup (false) and shutdown (true); both are then read back through
                    // restore.
                    pump.StoreSettings(true, false, xml);
                    pump.StoreSettings(true, true, xml);
                    goto case "restore";
                case "restore":
                    Console.WriteLine("startup: {0}\nshutdown: {1}", pump.RestoreSettings(true, false), pump.RestoreSettings(true, true));
                    return;
                case "startup":
                    pump.RunStartup(true, false);
                    // ran turns true once RUNNING has been seen, so a READY state from before the
                    // startup does not end the loop at once; polling every 2 s ends only at the
                    // first READY after RUNNING.
                    for (bool ran = false; !ran || pump.StartupState != StState.READY; ran |= pump.StartupState == StState.RUNNING)
                    {
                        Console.WriteLine("startup {0}, stage {1}: {2}", pump.StartupState, pump.StartupStage, Status());
                        Thread.Sleep(2000);
                    }
                    Console.WriteLine("startup {0}, stage {1}", pump.StartupState, pump.StartupStage);
                    break;
                case "interrupt":
                    pump.InterruptStartup();
                    Console.WriteLine("startup {0}, stage {1}", pump.StartupState, pump.StartupStage);
                    break;
                case "shutdown":
                    Console.WriteLine("flow stopped: {0}", pump.RunShutdown(true));
                    break;
                case "apply":
                    pump.ApplyMethod(true);
                    break;
                default:
                    Console.WriteLine("unknown verb " + verb);
                    return;
            }
            // Reached only by cases that break out of the switch.
            Console.WriteLine(Status());
        }

        /// <summary>
        /// State, function, flow, composition and valve D of the pump.
        /// </summary>
        private static string Status()
        {
            XmlDocument doc = new XmlDocument();
            // Each of the eight named child elements must be in the status root, or reading its
            // InnerText throws.
            doc.LoadXml(pump.StatusXml);
            XmlElement s = doc.DocumentElement;
            return string.Format("{0} {1}, flow {2} mL/min, A/B/C/D {3}/{4}/{5}/{6} %, valve D {7}", s["State"].InnerText, s["Function"].InnerText,
                s["Flow"].InnerText, s["CompositionA"].InnerText, s["CompositionB"].InnerText, s["CompositionC"].InnerText,
                s["CompositionD"].InnerText, s["SolventSelectionValveDPosition"].InnerText);
        }
    }
}
