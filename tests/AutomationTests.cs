using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using AutomationSystem;
using qsmExecution;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The automation jobs of RemoteCoreQSMAMT as the instrument server creates it, over the
    /// simulated pump and the system side's stand-in.
    /// </summary>
    public class AutomationTests
    {
        /// <summary>
        /// Format template for the startup and shutdown settings: {0} is the prime time in minutes
        /// and {1} is the ShutdownStopFlow value. Its final conditions (0.4 mL/min, A 50 %, D 50 %
        /// at valve D position 3, pressure limit 14000) are the values that the startup and apply
        /// tests expect to find afterwards.
        /// </summary>
        private const string Startup = "<StartupSettings><Settings><Startup><PrimeA>true</PrimeA><PrimeD3>true</PrimeD3><PrimeTime>{0}</PrimeTime>" +
            "<PrimeSealWash>true</PrimeSealWash><FinalFlowRate>0.4</FinalFlowRate><FinalPercentA>50</FinalPercentA><FinalPercentB>0</FinalPercentB>" +
            "<FinalPercentC>0</FinalPercentC><FinalPercentD>50</FinalPercentD><FinalSSVAPosition>0</FinalSSVAPosition><FinalSSVBPosition>0</FinalSSVBPosition>" +
            "<FinalSSVCPosition>0</FinalSSVCPosition><FinalSSVDPosition>3</FinalSSVDPosition><FlowRamp>0.5</FlowRamp><MaxPressure>14000</MaxPressure></Startup>" +
            "<Setting name=\"ShutdownStopFlow\"><Value>{1}</Value><Detail /></Setting></Settings></StartupSettings>";

        private readonly RemoteCoreQSMAMT pump;
        private readonly string sys;

        public AutomationTests()
        {
            // sys receives the system name; the solvent keys below and the automation columns
            // built in the resources test depend on it.
            pump = (RemoteCoreQSMAMT)Server.NewPump(out sys);
            // The console's Stop Flow tests leave the flag set in this shared process.
            Globals.stoppedFlow = false;
            Directory.CreateDirectory(AutomationSettings.Folder);
            File.WriteAllText(Path.Combine(AutomationSettings.Folder, "SystemSettings.xml"), string.Format(
                "<S><SolventSelect><SSVTime>0.01</SSVTime></SolventSelect><Method><ConfirmSolvents>true</ConfirmSolvents></Method>" +
                "<Solvents><{0}_A>W</{0}_A><{0}_D1>MeOH</{0}_D1><{0}_D3>ACN</{0}_D3></Solvents></S>", sys));
        }

        /// <summary>
        /// A method at 0.5 mL/min, 70 % A and 30 % D from the valve position given (solvent D not
        /// named when null).
        /// </summary>
        private static string Method(int d, string solventD = "Acetonitrile", string wrap = null)
        {
            // Shared initial conditions: 0.5 mL/min, 70 % A, 30 % D at valve position d, a ramp of
            // 0.2 and a limit of 12000.
            string conditions = "<InitialFlowRate>0.5</InitialFlowRate><InitialCompositionA>70</InitialCompositionA><InitialCompositionB>0</InitialCompositionB>" +
                "<InitialCompositionC>0</InitialCompositionC><InitialCompositionD>30</InitialCompositionD><SolventSelectionD>" + d +
                "</SolventSelectionD><FlowRamp>0.2</FlowRamp><MaxPressure>12000</MaxPressure>";
            // When wrap is set, the conditions sit inside that element instead of directly under
            // QSMMethod. The SetupMethod test expects a wrapped method to leave valve D where it
            // was and not to be kept as the method XML.
            return "<QSMMethod>" + (wrap == null ? conditions : "<" + wrap + ">" + conditions + "</" + wrap + ">") +
                "<SolventNameA>Water</SolventNameA>" + (solventD == null ? "" : "<SolventNameD>" + solventD + "</SolventNameD>") + "<RunTime>0.05</RunTime></QSMMethod>";
        }

        private XmlElement Status()
        {
            // Each call parses the current status again, so values read after an action reflect
            // that action.
            return Server.Xml(pump.StatusXml).DocumentElement;
        }

        private string[] FlowAndComposition()
        {
            // Order is flow, A, D and valve D position, matching the expected arrays, e.g.
            // "0.500", "70.0", "30.0", "3".
            return new[] { "Flow", "CompositionA", "CompositionD", "SolventSelectionValveDPosition" }.Select(e => Status()[e].InnerText).ToArray();
        }

        private AutomationServer Automation()
        {
            return (AutomationServer)pump.AutomationServer;
        }

        [Theory]
        [InlineData("SetFlowParameters", "1")]
        [InlineData(null, "3")]
        public void SetupMethodAppliesTheInitialConditions(string wrap, string valveD)
        {
            pump.SetupMethod(Method(3, wrap: wrap), true, false, "");

            // Unwrapped, the valve moves to 3 and the method XML is kept; wrapped in
            // SetFlowParameters, valve D stays at 1 and no method XML is kept.
            Assert.Equal(new[] { "0.500", "70.0", "30.0", valveD }, FlowAndComposition());
            Assert.Equal(wrap == null ? Method(3) : null, Server.Sim(pump).MethodXml);
        }

        [Fact]
        public void SetPropertiesAppliesFlowRampAndPressureLimit()
        {
            pump.SetProperties(Method(3));

            Assert.Equal("0.500", Status()["Flow"].InnerText);
            Assert.Equal(new[] { 0.2f, 12000f }, new[] { pump.FlowRampRate, pump.HighPressureLimit });
        }

        [Fact]
        public void ChangeSSVMovesPrimesAndJournals()
        {
            // Before the change, the flush text names D3 and the settings text names Solvent D3;
            // once the valve has moved, the flush text at the end is null.
            Assert.Equal("D3", pump.GetControlPanelStatusInsertionText("CP_FlushSSVBeforeEquil", Method(3)));
            Assert.Equal("Solvent D3", pump.MethodAutomationSettings(Method(3), false));

            pump.ChangeSSV(Method(3), false);

            Assert.Equal("3", Status()["SolventSelectionValveDPosition"].InnerText);
            Assert.Equal("Idle", Status()["State"].InnerText);
            Assert.True(pump.Solvents[3].Primed);
            Assert.Equal(AutomationFunction.None, pump.AutoFunction);
            // The 0.01 in the detail is the SSVTime written to the settings file in the
            // constructor.
            Assert.StartsWith("Journal_ChangingSSV Method <Detail><Value>D3</Value><Value>0.01</Value>", Automation().Entries.Single());
            Assert.Null(pump.GetControlPanelStatusInsertionText("CP_FlushSSVBeforeEquil", Method(3)));
        }

        [Theory]
        [InlineData("<M><Automation function=\"SetSSV\" /><SolventD>3</SolventD></M>", 1, true, 3, 0, 2)]
        [InlineData("<M><Automation function=\"SetSSV\" /><SolventD>1</SolventD></M>", 1, false, -1, -1, -1)]
        [InlineData("<M><Automation function=\"Other\" /><SolventSelectionD>3</SolventSelectionD></M>", 1, true, 3, 0, 2)]
        [InlineData("<M><SolventSelectionD>3</SolventSelectionD></M>", 3, false, -1, -1, -1)]
        [InlineData("<M><SolventSelectionD>254</SolventSelectionD></M>", 2, true, 3, 1, 2)]
        [InlineData("<M><SolventSelectionD>254</SolventSelectionD></M>", 6, true, 3, 5, 0)]
        public void SSVChangeNeededWhenTheDPositionDiffers(string method, int valveD, bool needed, int line, int from, int to)
        {
            // Valve D is set first, because the expected result depends on where it stands. When
            // no change is needed, all three outputs are -1. Otherwise from and to are the
            // positions minus one: valve 1 and SolventD 3 give from 0 and to 2.
            Server.Sim(pump).SetSolventSelectionValvePosition(3, valveD);
            int l, f, t;

            Assert.Equal(needed, pump.SSVChangeNeeded(method, out l, out f, out t));
            Assert.Equal(new[] { line, from, to }, new[] { l, f, t });
        }

        [Fact]
        public void ChangeFlowSetsValvesAndFlowAndNullStopsIt()
        {
            Assert.True(pump.ChangeFlow(new FlowParameters(new QSMMethod(Method(3), sys))));
            Assert.Equal(new[] { "0.500", "70.0", "30.0", "3" }, FlowAndComposition());
            Assert.False(Automation().GetColumnStored(0));

            Assert.True(pump.ChangeFlow(null));
            Assert.Equal("0.000", Status()["Flow"].InnerText);
        }

        [Theory]
        [InlineData(3, "Acetonitrile", true)]
        [InlineData(1, "methanol", true)]
        [InlineData(1, "Acetonitrile", false)]
        [InlineData(2, "Acetonitrile", false)]
        [InlineData(3, "Hexane", false)]
        [InlineData(3, null, true)]
        [InlineData(0, "methanol", true)]
        [InlineData(254, "Acetonitrile", true, 2)]
        public void ValidateMethodChecksTheSolventAtTheValvePosition(int d, string solventD, bool valid, int valveD = 1)
        {
            // Valve D defaults to 1. The cases expect methanol at D1 and Acetonitrile at D3 to
            // match the MeOH and ACN entries, Hexane and the empty D2 to fail, and a method that
            // names no solvent D to pass.
            Server.Sim(pump).SetSolventSelectionValvePosition(3, valveD);

            Assert.Equal(valid, pump.ValidateMethod(Method(d, solventD)));

            // A failure sets AutoError and adds exactly one SolventMismatch journal entry; a pass
            // leaves both empty.
            Assert.Equal(valid ? null : "Solvent D" + d + ": the method needs " + solventD + ", which the system does not have there", pump.AutoError);
            Assert.Equal(valid ? 0 : 1, Automation().Entries.Count(e => e.StartsWith("Journal_SolventMismatch MethodError")));
        }

        [Fact]
        public void AppendMethodInfoListsTheStartup()
        {
            ArrayList lines = new ArrayList();
            // With prime time 0.1, the lines list the primed lines, the prime time, the seal wash
            // and a final-flow summary that labels D by its valve position (D3).
            pump.AppendMethodInfo(lines, string.Format(Startup, "0.1", "true"), null);

            Assert.Equal(new[] { "Prime A, Prime D3", "Prime time 0.1 min", "Prime seal wash",
                "Flow 0.4 mL/min: A 50 %, B 0 %, C 0 %, D3 50 %; ramp 0.5 min; pressure limit 14000 psi" }, lines.Cast<string>());
        }

        [Fact]
        public void EquilibrationFollowsTheConditionsAndIdleTime()
        {
            // A fresh pump needs equilibration. After the wrapped conditions have been applied it
            // does not, and MinutesSinceIdle reads float.MaxValue until GoIdle resets it near
            // zero.
            Assert.True(pump.EquilNeeded(Method(1)));
            pump.SetupMethod(Method(1, wrap: "SetFlowParameters"), true, false, "");
            Assert.False(pump.EquilNeeded(Method(1)));
            Assert.Equal(float.MaxValue, pump.MinutesSinceIdle);

            pump.GoIdle();

            Assert.InRange(pump.MinutesSinceIdle, 0f, 0.1f);
        }

        [Theory]
        [InlineData(false, "<Detail />")]
        [InlineData(true, "<Detail>Stop the flow</Detail>")]
        public void StoreSettingsThenRestoreSettingsRoundTrips(bool isShutdown, string detail)
        {
            string xml = string.Format(Startup, "0.1", "true");
            pump.StoreSettings(true, isShutdown, xml);

            // For shutdown, the restored XML fills the empty Detail of the stop-flow setting with
            // its text; the call with false as its first argument is expected to give a false
            // value.
            Assert.Equal(isShutdown ? xml.Replace("<Detail />", detail) : xml, pump.RestoreSettings(true, isShutdown));
            Assert.Contains("<Value>false</Value>", pump.RestoreSettings(false, true));
        }

        [Fact]
        public void RunStartupRunsTheStoredStartupToItsFinalConditions()
        {
            pump.StoreSettings(true, false, string.Format(Startup, "0.01", "false"));

            Assert.True(pump.RunStartup(true, false));
            // The startup should first be seen running at stage 1 with the Prime function, then
            // return to READY at stage 0 with the final conditions applied.
            Assert.True(Server.WaitFor(() => pump.StartupState == StState.RUNNING && pump.StartupStage == 1, 2));
            Assert.Equal("Prime", Status()["Function"].InnerText);
            Assert.True(Server.WaitFor(() => pump.StartupState == StState.READY, 10));

            Assert.Equal(0, pump.StartupStage);
            Assert.Equal(new[] { "0.400", "50.0", "50.0", "3" }, FlowAndComposition());
        }

        [Fact]
        public void RunStartupWhoseCommandFailsReturnsToReady()
        {
            pump.StoreSettings(true, false, "<StartupSettings><Settings /></StartupSettings>");

            Assert.True(pump.RunStartup(true, false));
            // Settings with no Startup element give the startup nothing to run; the one-second
            // wait lets it fail back to READY at stage 0.
            Thread.Sleep(1000);

            Assert.Equal(new object[] { StState.READY, 0 }, new object[] { pump.StartupState, pump.StartupStage });
        }

        [Fact]
        public void InterruptStartupStopsIt()
        {
            pump.StoreSettings(true, false, string.Format(Startup, "1", "false"));
            pump.RunStartup(true, false);
            Assert.True(Server.WaitFor(() => Status()["Function"].InnerText == "Prime", 2));

            pump.InterruptStartup();
            // A one-minute prime is still running when it is interrupted. After the wait the pump
            // should be idle with no flow, and the automation server should have been reset
            // exactly once.
            Thread.Sleep(4000);

            Assert.Equal(new object[] { StState.READY, 0, "Idle", "0.000" },
                new object[] { pump.StartupState, pump.StartupStage, Status()["State"].InnerText, Status()["Flow"].InnerText });
            Assert.Equal(1, Automation().Resets);
        }

        [Theory]
        [InlineData("true", "0.000")]
        [InlineData("false", "0.500")]
        public void RunShutdownStopsTheFlowWhenItsSettingsSaySo(string stopFlow, string flow)
        {
            pump.StoreSettings(true, true, string.Format(Startup, "0.1", stopFlow));
            // Flow runs at 0.5 mL/min with 100 % A, so a shutdown that leaves the flow running
            // still reads 0.500.
            pump.SetFlow(0.5f, 100, 0, 0, 0);

            // RunShutdown returns true only when the stored ShutdownStopFlow is true, and only
            // then does the flow drop to zero.
            Assert.Equal(stopFlow == "true", pump.RunShutdown(true));
            Assert.Equal(flow, Status()["Flow"].InnerText);
        }

        [Fact]
        public void ApplyMethodAppliesTheFinalConditions()
        {
            pump.StoreSettings(false, false, string.Format(Startup, "0.1", "false"));

            // The stored final conditions, including the 14000 pressure limit, are applied
            // directly.
            pump.ApplyMethod(false);

            Assert.Equal(new[] { "0.400", "50.0", "50.0", "3" }, FlowAndComposition());
            Assert.Equal(14000f, pump.HighPressureLimit);
        }

        [Fact]
        public void AutomationStatusReportsSampleWhileInjecting()
        {
            pump.SetupMethod(Method(3), true, false, "");
            // While an injection runs, the status reports Inject and AutoFunction becomes Sample.
            pump.DoCommand("<Inject/>");

            Assert.Contains("<Function>Inject</Function>", pump.AutomationStatusXml);
            Assert.Equal(AutomationFunction.Sample, pump.AutoFunction);
        }

        [Theory]
        [InlineData(AutomationFunction.Sample, AutomationFunction.None)]
        [InlineData(AutomationFunction.Equilibrate, AutomationFunction.Equilibrate)]
        public void AutomationStatusWhenNotInjecting(AutomationFunction before, AutomationFunction after)
        {
            // Without an injection, a Sample function falls back to None, while Equilibrate is
            // kept.
            pump.AutoFunction = before;

            Assert.Contains("<State>Idle</State>", pump.AutomationStatusXml);
            Assert.Equal(after, pump.AutoFunction);
        }

        [Fact]
        public void ResourcesSolventsColumnsAndJournalActOnTheAutomationServer()
        {
            AutomationColumn[] columns = null;
            // Each line starts enabled. After GetRequiredResources, only A and D3 stay enabled,
            // carrying the names from the method (Water, Acetonitrile).
            AutomationSolvent[] solvents = "A B D1 D3".Split(' ').Select(l => new AutomationSolvent(l, sys, 1)).ToArray();
            pump.GetRequiredResources(Method(3), ref columns, ref solvents);
            pump.JournalAdd("Note", 1, "<Detail />");

            Assert.Equal(new[] { "A Water", "D3 Acetonitrile" }, solvents.Where(s => s.Enabled).Select(s => s.Label + " " + s.Name));
            // GetSolvent(3, 2) reads key D3, giving ACN. Position 1 would be D2, which has no
            // entry. Only column 0 is present, and its ID is Column1.
            Assert.Equal(new object[] { "ACN", true, false, "Column1", true },
                new object[] { pump.GetSolvent(3, 2), pump.GetSolventPresent(3, 2), pump.GetSolventPresent(3, 1), pump.GetColumnId(0), pump.GetColumnPresent(0) });
            Assert.Equal("Note MethodError <Detail />", Automation().Entries.Single());
        }
    }
}
