/*
 * Opens the degasser health check dialog against a fresh simulated pump, works its check boxes,
 * valve list, duration box and start/stop button, and checks both the dialog's labels and the
 * pump's own status XML. Each test must call Open, because Dispose closes and disposes the dialog
 * that Open leaves in the field. Open waits for the first pump status before a test touches the
 * controls. The static XmlToText is checked against result XML built by hand.
 */
extern alias qsmconsole;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using qsmconsole::Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The degasser health check dialog as the console opens it: constructed with the console's
    /// pump (AcquityQSMGlobals.RemoteQSM) of a fresh pump of the in-process instrument server, shown,
    /// and worked through its controls.
    /// </summary>
    public class DegasserTests : IDisposable
    {
        private readonly AcquityQSMServerLib.QSMServerClass sim;
        private readonly string sys;
        private CoreQSMDegasserHealthCheckTest dialog;

        public DegasserTests()
        {
            sim = Server.Sim(Server.NewPump(out sys));
            // Obtains the remote instrument for sys through Globals before any dialog is built;
            // the returned object is not kept.
            Globals.GetRemoteInstrument<CachedRemoteQSMAdapter>("localhost:8584", sys);
        }

        public void Dispose()
        {
            // Throws if the test never called Open, since dialog is then still null.
            dialog.Close();
            dialog.Dispose();
        }

        /// <summary>
        /// Opens the dialog and waits for its first status. The tests lower the duration's minimum
        /// (0.1 min) so that their runs are short.
        /// </summary>
        private CoreQSMDegasserHealthCheckTest Open(float minimumMinutes = 0.1f)
        {
            dialog = new CoreQSMDegasserHealthCheckTest(AcquityQSMGlobals.RemoteQSM(sys));
            // Lowered before Show so that runs of a few hundredths of a minute are accepted, e.g.
            // 0.03 against a minimum of 0.01.
            dialog.minutesEditBox.Minimum = minimumMinutes;
            dialog.Show();
            // An empty pump status means the first status has not arrived yet.
            Assert.True(Wait(() => Shown("pumpStatus") != ""));
            return dialog;
        }

        private string Shown(string control)
        {
            return dialog.Controls[control].Text;
        }

        private static bool Wait(Func<bool> condition)
        {
            return Server.WaitFor(() => { Application.DoEvents(); return condition(); }, 10);
        }

        /// <summary>
        /// lines ticks or clears primeA to primeD in order; boxes beyond the given count keep their
        /// state, and more than four values throw from the string index.
        /// </summary>
        private void Start(string minutes, params bool[] lines)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                ((CheckBox)dialog.Controls["prime" + "ABCD"[i]]).Checked = lines[i];
            }
            dialog.minutesEditBox.Text = minutes;
            ((Button)dialog.Controls["startStopButton"]).PerformClick();
        }

        /// <summary>
        /// Reads the simulator's status directly, so these checks see what the pump received rather
        /// than what the dialog shows.
        /// </summary>
        private string PumpStatus(string element)
        {
            return Server.Xml(sim.StatusXml).DocumentElement[element].InnerText;
        }

        [Fact]
        public void RunPrimesTheChosenValvePositionAndPassesInGreen()
        {
            Open(0.01f);
            ((ComboBox)dialog.Controls["ssvPosition"]).SelectedIndex = 2;
            ((CheckBox)dialog.Controls["primeD"]).Checked = false;

            // Index 2 of the valve list reaches the pump as position 3; primeD, cleared just
            // above, is ticked again by the fourth value.
            Start("0.03", true, false, false, true);

            Assert.True(Wait(() => Shown("pumpStatus") == "Degasser test running"));
            Assert.Equal("3", PumpStatus("SolventSelectionValveDPosition"));
            Assert.Equal("Test in progress", Shown("result"));
            Assert.Equal("Stop", Shown("startStopButton"));
            // While the test runs, the line, valve and duration controls are locked.
            Assert.False(dialog.Controls["primeA"].Enabled || dialog.Controls["ssvPosition"].Enabled || dialog.minutesEditBox.Enabled);
            Assert.True(Wait(() => Shown("result") == "Passed"));
            Assert.Equal(Color.Green, dialog.Controls["result"].ForeColor);
            Assert.True(((Talrelor.Controls.CounterControl)dialog.Controls["runtimeCounter"]).Value > 0);
            // After the pass, the pump's health check status becomes Not recommended and the
            // dialog's recommendation label follows it.
            Assert.Equal("Not recommended", PumpStatus("DegasserHealthCheckStatus"));
            Assert.True(Wait(() => Shown("recommendation") == "Not recommended"));
        }

        [Fact]
        public void StopAbortsAndResetsThePumpAndLeavesNoResult()
        {
            Open();
            // A one-minute run with no line changes, long enough to be stopped partway.
            Start("1");
            Assert.True(Wait(() => Shown("pumpStatus") == "Degasser test running"));

            ((Button)dialog.Controls["startStopButton"]).PerformClick();

            // Stopping resets the pump at once: it is Idle with zero pressure before the dialog's
            // next status shows Ready.
            Assert.Equal("Idle", PumpStatus("State"));
            Assert.Equal("0", PumpStatus("Pressure"));
            Assert.True(Wait(() => Shown("pumpStatus") == "Ready"));
            Assert.Equal("Not available", Shown("result"));
            Assert.Equal("Start", Shown("startStopButton"));
        }

        [Fact]
        public void StartOnAPumpInErrorResetsItThenRunsOnIdleAtTheChosenValvePosition()
        {
            // A run with no lines and a very short duration leaves the pump in Error; reading its
            // result then gives failed, which is checked at the end.
            sim.StartDegasserHealthCheck(false, false, false, new bool[6], false, 0.001f);
            Assert.True(Server.WaitFor(() => PumpStatus("State") == "Error", 5));
            string failed;
            sim.GetDegasserHealthCheckResult(out failed);
            Open(0.01f);
            Assert.Equal("Degasser no vacuum", Shown("pumpStatus"));
            ((CheckBox)dialog.Controls["primeD"]).Checked = true;
            ((ComboBox)dialog.Controls["ssvPosition"]).SelectedIndex = 4;

            Start("0.02", true, false, false, true);

            Assert.False(dialog.Controls["ssvPosition"].Enabled);
            // Right after Start the pump has already been reset to Idle with no function, and the
            // run starts from there.
            Assert.Equal("Idle", PumpStatus("State"));
            Assert.Equal("None", PumpStatus("Function"));
            Assert.True(Wait(() => Shown("result") == "Passed"));
            // Index 4 is sent as position 5.
            Assert.Equal("5", PumpStatus("SolventSelectionValveDPosition"));
            Assert.Contains("Reason: Degasser no vacuum", CoreQSMDegasserHealthCheckTest.XmlToText(failed));
        }

        [Theory]
        [InlineData("0.05")]
        [InlineData("61")]
        public void DurationOutsideItsRangeSendsNoStart(string minutes)
        {
            Open();

            Start(minutes);

            // Both 0.05, below the 0.1 minimum that Open sets, and 61 are refused by the box, so
            // no start reaches the pump.
            Assert.True(dialog.minutesEditBox.HasError);
            Assert.Equal("None", PumpStatus("Function"));
            Assert.Equal("Start", Shown("startStopButton"));
        }

        [Theory]
        [InlineData(6, true)]
        [InlineData(1, false)]
        public void ValvePositionListShowsOnlyWithAValveOnLineD(int positions, bool shown)
        {
            // Gives line D the given number of valve positions and the other lines none; one
            // position counts as no valve, so the list is hidden and disabled.
            typeof(AcquityQSMServerLib.QSMServerClass).GetField("valveCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sim, new[] { 0, 0, 0, positions });

            Open();

            Assert.Equal(shown, dialog.Controls["ssvPosition"].Visible);
            Assert.Equal(shown, dialog.Controls["ssvPosition"].Enabled);
        }

        [Theory]
        [InlineData("DegasserHealthCheckStateRecommended_2", "Recommended")]
        [InlineData("DegasserHealthCheckStateNotRecommended_1", "Not recommended")]
        [InlineData("DegasserHealthCheckStatePoweringUp_0", "Powering up")]
        public void RecommendationShowsTheHealthCheckState(string state, string text)
        {
            sim.DegasserHealthCheckState = state;

            Open();

            Assert.Equal(text, Shown("recommendation"));
        }

        [Theory]
        [InlineData("0", "0", "Result: Passed", "Reason")]
        [InlineData("52", "0", "Reason: Degasser no vacuum\r\nAdditional information: No solvent line was primed.", "<not found>")]
        [InlineData("99", "1", "Result: Failed\r\nReason: \r\n\r\n", "Additional information")]
        public void ReportNamesTheResultAndTheAlarmReason(string result, string value, string contained, string absent)
        {
            // Opened even though XmlToText is static, because Dispose closes the dialog field.
            Open();

            // Result 0 passes with no reason; 52 gives a reason and additional information; 99
            // with value 1 fails with an empty reason and no additional information.
            string text = CoreQSMDegasserHealthCheckTest.XmlToText("<DegasserHealthCheckResult><Result>" + result + "</Result><OffendingValue>" + value + "</OffendingValue></DegasserHealthCheckResult>");

            Assert.StartsWith("Quaternary Solvent Manager  Degasser Health Check\r\n", text);
            Assert.Contains(contained, text);
            Assert.DoesNotContain(absent, text);
        }

        [Fact]
        public void FormValuesRoundTripToAnotherDialog()
        {
            Open();
            dialog.minutesEditBox.Text = 12.5f.ToString();
            ((CheckBox)dialog.Controls["primeB"]).Checked = false;
            ((ComboBox)dialog.Controls["ssvPosition"]).SelectedIndex = 3;
            var values = dialog.GetFormControlsValues();
            // Closes the first dialog; the second Open replaces the field, and Dispose closes that
            // one at the end.
            Dispose();

            Open();
            dialog.SetFormControlsValues(values);

            // The values read back equal those given, with index 3 stored as D4 and the duration
            // as the float 12.5.
            Assert.Equal(values, dialog.GetFormControlsValues());
            Assert.Equal("D4", values["ssvPosition"]);
            Assert.Equal(12.5f, values["minutesEditBox"]);
        }
    }
}
