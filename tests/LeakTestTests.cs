/*
 * Drives the console's two leak test dialogs, the legacy CoreQSMLeakTest and the
 * CoreQSMLeakTestUpdate wizard, against a simulated pump, and checks the report text that
 * CoreQSMLeakTest.XmlToText builds from results XML. The constructor creates the simulated pump
 * and registers it as a remote instrument. Each dialog test then opens a dialog on that pump, sets
 * its controls by name, clicks buttons and polls through Wait, which pumps Windows Forms messages
 * so the dialog's status handling runs on the test thread. Assertions read both the dialog's
 * controls and the simulator's status XML, and modal message boxes are closed from a Forms timer.
 */
extern alias qsmconsole;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using qsmconsole::Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The leak test dialogs as the console opens them: constructed with the console's pump
    /// (AcquityQSMGlobals.RemoteQSM) of a fresh pump of the in-process instrument server, shown, and
    /// worked through their controls. The simulated pump's test attempt lasts 6 s (it has no
    /// duration input); the tests prime for no time.
    /// </summary>
    public class LeakTestTests : IDisposable
    {
        /// <summary>
        /// The simulated pump itself; tests read its status XML and also change it directly, such
        /// as its seal wash or its private state field, without going through the dialog.
        /// </summary>
        private readonly AcquityQSMServerLib.QSMServerClass sim;
        /// <summary>
        /// System name handed back by Server.NewPump; the same value keys the remote instrument
        /// registration and AcquityQSMGlobals.RemoteQSM, so both reach this pump.
        /// </summary>
        private readonly string sys;
        /// <summary>
        /// Form under test, set by the open helpers; Find, Page and Dispose all work on it, and it
        /// stays null in the report rule tests.
        /// </summary>
        private Form dialog;

        public LeakTestTests()
        {
            sim = Server.Sim(Server.NewPump(out sys));
            // Registers the remote instrument for this system at localhost:8584, so each test's
            // dialog can then look the pump up by sys.
            Globals.GetRemoteInstrument<CachedRemoteQSMAdapter>("localhost:8584", sys);
        }

        public void Dispose()
        {
            // ToList takes a copy first, because closing a form removes it from
            // Application.OpenForms while the loop would still be enumerating that collection.
            foreach (Form form in Application.OpenForms.OfType<ReportPrinter>().ToList())
            {
                form.Close();
            }
            // Null-conditional because the report rule tests never open a dialog.
            dialog?.Close();
            dialog?.Dispose();
        }

        /// <summary>
        /// Polls the condition through Server.WaitFor for up to the given seconds, calling
        /// Application.DoEvents before each check so the dialog's timers and handlers get to run. A
        /// condition of false turns it into a pause that keeps pumping messages, and those callers
        /// ignore the result.
        /// </summary>
        private static bool Wait(Func<bool> condition, double seconds = 10)
        {
            return Server.WaitFor(() => { Application.DoEvents(); return condition(); }, seconds);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches all nested controls by name and casts the first match; a missing name
            // throws IndexOutOfRangeException and a control of another type throws
            // InvalidCastException.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        private string PumpStatus(string element)
        {
            // Reads one element's text from the simulator's pump status XML, independent of what
            // the dialog shows.
            return Server.Xml(sim.PumpStatusXml).DocumentElement[element].InnerText;
        }

        #region Legacy dialog

        /// <summary>
        /// Opens the legacy dialog, waits for its first status and enters the parameters (line D at
        /// valve position 2, no prime).
        /// </summary>
        private void OpenClassic(string pressure, bool column = false, bool needle = false, string retries = "0")
        {
            dialog = new CoreQSMLeakTest(AcquityQSMGlobals.RemoteQSM(sys));
            dialog.Show();
            // Pauses 1.2 s while still pumping messages, because there is no condition to wait on
            // here.
            Wait(() => false, 1.2);
            Find<TextBox>("paramPressureAccTextBox").Text = pressure;
            Find<RadioButton>("paramSolventDRadioButton").Checked = true;
            // Index 1 is the second entry, which the simulator's status then reports as
            // SolventSelectionValveDPosition 2.
            Find<ComboBox>("paramSolventDDropDown").SelectedIndex = 1;
            // Prime off, so no priming time comes before the test attempt.
            Find<CheckBox>("paramSolventPrimeCheckBox").Checked = false;
            Find<RadioButton>(column ? "paramEndPointColumnRadioButton" : "paramEndPointVentValveRadioButton").Checked = true;
            Find<CheckBox>("paramEndPointIncludeNeedleCheckBox").Checked = needle;
            Find<TextBox>("paramRetriesTextBox").Text = retries;
        }

        private void ClickStartStop()
        {
            // Waits for the button to be enabled first, since PerformClick does nothing on a
            // disabled button and the dialog can keep it disabled until its status allows a start
            // or stop.
            Assert.True(Wait(() => Find<Button>("startStopButton").Enabled));
            Find<Button>("startStopButton").PerformClick();
        }

        [Fact]
        public void ClassicRunFillsTheResultsAndPrintsTheReport()
        {
            // Two retries must appear in the report as additional test attempts, while a first
            // attempt that passes leaves the attempt count at 1.
            OpenClassic("6000", retries: "2");

            ClickStartStop();

            // Read straight after the click: the start has already reached the simulator, so
            // Function reads Leak Test without any wait.
            Assert.Equal("Leak Test", Server.Xml(sim.StatusXml).DocumentElement["Function"].InnerText);
            Assert.Equal("2", Server.Xml(sim.StatusXml).DocumentElement["SolventSelectionValveDPosition"].InnerText);
            Assert.True(Wait(() => Find<Label>("statusPriPressureLabel").Text != ""));
            // The print button becoming enabled marks a finished run; 15 s leaves room for the
            // simulator's 6 s attempt.
            Assert.True(Wait(() => Find<Button>("resultsPrintButton").Enabled, 15));
            Assert.Equal("Passed", Find<Label>("resultsAccExplanationLabel").Text);
            Assert.Equal("6000", Find<Label>("resultsAccMaximumPressureLabel").Text);
            // The primary head runs at 4000 psi for an accumulator pressure of 6000, the same pair
            // the wizard's label test checks.
            Assert.Equal("4000", Find<Label>("resultsPriMaximumPressureLabel").Text);
            Assert.Equal("1", Find<Label>("resultsTestAttemptsValueLabel").Text);

            Find<Button>("resultsPrintButton").PerformClick();

            // Single requires exactly one report window; Dispose closes it so the next test starts
            // with none.
            string report = Application.OpenForms.OfType<ReportPrinter>().Single().Controls["reportTextBox"].Text;
            // Report lines end in CRLF and pad each label to one column, so the expected text must
            // match the spacing exactly.
            Assert.Contains("Accumulator pressure:     6000 psi\r\n  Primary pressure:         4000 psi\r\n  Solvent line:             D\r\n  Prime:                    no\r\n  End point:                vent valve\r\n  Additional test attempts: 2\r\n", report);
            Assert.Contains("Accumulator\r\n  Result:                   Passed\r\n  Leak rate:                3.00 nL/min\r\n", report);
        }

        [Theory]
        [InlineData("2000")]
        [InlineData("6000x")]
        public void ClassicRefusesAnInvalidAccumulatorPressureWithTheErrorMessage(string pressure)
        {
            // 2000 is a number the dialog refuses and 6000x is no number at all; neither may reach
            // the pump.
            OpenClassic(pressure);
            string caption = null;
            // The error box is modal, so the start click does not return until the box closes;
            // this Forms timer ticks inside the box's message loop on the same thread, finds it by
            // caption and closes it.
            using (Timer timer = new Timer())
            {
                timer.Interval = 200;
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Leak Test Error");
                    if (box != null)
                    {
                        // Recording the caption proves that the box appeared at all.
                        caption = box.Text;
                        box.Close();
                    }
                };
                timer.Start();

                ClickStartStop();
            }

            Assert.Equal("Leak Test Error", caption);
            // Function None and the button still reading Start show that nothing was started.
            Assert.Equal("None", PumpStatus("Function"));
            Assert.Equal("Start", Find<Button>("startStopButton").Text);
        }

        [Fact]
        public void ClassicStopAbortsAndResetsThePump()
        {
            OpenClassic("6000");
            // Seal wash is turned on before the run so the stop can be seen to switch it off.
            sim.SetSealWash(true);
            ClickStartStop();
            // Waits until the run time leaves 0.00, so the stop hits a run that is under way.
            Assert.True(Wait(() => PumpStatus("RunTime") != "0.00"));

            ClickStartStop();

            Assert.Equal("Idle", PumpStatus("State"));
            Assert.Equal("Off", PumpStatus("SealWashPumpState"));
            string results;
            // An aborted run leaves no results, and the print button stays disabled.
            Assert.False(sim.GetLeakTestResults(out results));
            Assert.False(Find<Button>("resultsPrintButton").Enabled);
        }

        /// <summary>
        /// Only the column end point without the needle keeps diagnostic mode after Close; the vent
        /// valve, and the column with the needle, both leave it.
        /// </summary>
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, true)]
        [InlineData(true, true, false)]
        public void ClassicCloseExitsDiagnosticModeUnlessTheEndPointWasTheColumn(bool column, bool needle, bool staysInDiagnosticMode)
        {
            OpenClassic("6000", column, needle);
            ClickStartStop();
            // Starting a test puts the pump in diagnostic mode; the second click stops the run
            // before the dialog is closed.
            Assert.True(sim.DiagnosticMode);
            ClickStartStop();

            Find<Button>("closeButton").PerformClick();

            Assert.Equal(staysInDiagnosticMode, sim.DiagnosticMode);
        }

        #endregion

        #region Wizard

        /// <summary>
        /// Looked up by name on every read, so each use sees the button's current text and state.
        /// </summary>
        private Button NextButton
        {
            get { return Find<Button>("nextButton"); }
        }

        /// <summary>
        /// Opens the wizard and waits until its first status lets it go on.
        /// </summary>
        private void OpenWizard()
        {
            dialog = new CoreQSMLeakTestUpdate(AcquityQSMGlobals.RemoteQSM(sys));
            dialog.Show();
            // An enabled Next alone is not enough; the simulator must also report Idle before the
            // tests go on.
            Assert.True(Wait(() => NextButton.Enabled && PumpStatus("State") == "Idle"));
        }

        private string Page()
        {
            // Pages sit two levels below the wizard control, and exactly one of them may be
            // visible, otherwise Single throws; the visible page's name is returned.
            return dialog.Controls.Find("leakTestWizardControl", true)[0].Controls.Cast<Control>()
                .SelectMany(c => c.Controls.Cast<Control>()).Single(c => c.Visible && c.Name.EndsWith("Page")).Name;
        }

        /// <summary>
        /// Walks to the summary page: the pressure, line D at valve position 2, the end point, no
        /// prime, and the retries (none for 0).
        /// </summary>
        private void SetUpWizard(string pressure, bool column = false, int retries = 0)
        {
            OpenWizard();
            // Three Next clicks: first page to setup, setup to options, options to summary.
            NextButton.PerformClick();
            Find<TextBox>("accTestPressureTextBox").Text = pressure;
            Find<RadioButton>("solventLineDRadioButton").Checked = true;
            Find<ComboBox>("ssvPositionSelectionComboBox").SelectedIndex = 1;
            NextButton.PerformClick();
            Find<RadioButton>(column ? "columnEndPointRadioButton" : "ventValveEndPointRadioButton").Checked = true;
            Find<CheckBox>("primeSelectedLineCheckbox").Checked = false;
            Find<CheckBox>("retryTestCheckBox").Checked = retries > 0;
            // The retry box takes the count as an index from 1: two retries select index 1, and
            // for 0 Math.Max keeps the index at 0 while the check box stays clear.
            Find<ComboBox>("retryTestTimesComboBox").SelectedIndex = Math.Max(0, retries - 1);
            NextButton.PerformClick();
        }

        [Fact]
        public void WizardRunShowsTheStatusThenTheResultsAndPrintsTheReport()
        {
            SetUpWizard("6000", retries: 2);
            Assert.Equal("leakTestTestSetupSummaryPage", Page());
            // The summary joins the line letter and the valve position, with a trailing space, as
            // D2.
            Assert.Equal("D2 ", Find<Label>("solventLineSummaryValueLabel").Text);
            Assert.Equal("2", Find<Label>("retryTestSummaryValueLabel").Text);

            // On the summary page Next starts the run, and its text turns to S&top, the ampersand
            // marking the mnemonic.
            NextButton.PerformClick();

            Assert.Equal("S&top", NextButton.Text);
            Assert.Equal("2", Server.Xml(sim.StatusXml).DocumentElement["SolventSelectionValveDPosition"].InnerText);
            // 3.00 is the accumulator leak rate the simulator reports during the run, shown on the
            // status page before the result page appears.
            Assert.True(Wait(() => Find<TextBox>("accLeakRateStatusTextBox").Text == "3.00"));
            Assert.NotEqual("0", Find<TextBox>("primaryPressureStatusTextBox").Text);
            Assert.True(Wait(() => Find<WizardStatusProgressControl>("leakTestProgresStatus").ProgressValue > 0));
            // 15 s covers the simulator's 6 s attempt before the wizard moves to the result page
            // by itself.
            Assert.True(Wait(() => Page() == "leakTestResultPage", 15));
            Assert.Equal("Passed", Find<Label>("accLeakTestResultTextBox").Text);
            Assert.Equal("Passed", Find<TextBox>("primaryLeakTestResultTextBox").Text);
            Assert.Equal("The test ran 1 time(s).", Find<Label>("leakTestRanTimesLabel").Text);

            Find<Button>("printButton").PerformClick();

            string report = Application.OpenForms.OfType<ReportPrinter>().Single().Controls["reportTextBox"].Text;
            Assert.Contains("Accumulator pressure:     6000 psi\r\n  Primary pressure:         4000 psi\r\n  Solvent line:             D\r\n  Prime:                    no\r\n  End point:                vent valve\r\n  Additional test attempts: 2\r\n", report);
        }

        [Fact]
        public void WizardStartWaitsForTheConfirmBoxWithTheColumnEndPoint()
        {
            SetUpWizard("6000", column: true);
            // A column end point shows the pin and plug panel and keeps Next disabled until the
            // setup is confirmed.
            Assert.True(Find<Panel>("pinPlugSummaryPanel").Visible);
            Assert.False(NextButton.Enabled);

            Find<CheckBox>("confirmSetupCheckBox").Checked = true;

            Assert.True(NextButton.Enabled);
        }

        [Fact]
        public void WizardStopAbortsTheRunAndStartRunsItAgain()
        {
            SetUpWizard("6000");
            NextButton.PerformClick();
            // A non-zero accumulator pressure shows that the run is under way before it is
            // stopped.
            Assert.True(Wait(() => Find<TextBox>("accPressureStatusTextBox").Text != "0"));

            // The same Next button stops the run, and the stop takes effect at once, so Function
            // reads None without waiting.
            NextButton.PerformClick();

            Assert.Equal("None", PumpStatus("Function"));
            Assert.Equal("&Start", NextButton.Text);
            // Next may stay disabled for a moment after the stop, so the restart waits for it.
            Assert.True(Wait(() => NextButton.Enabled));
            NextButton.PerformClick();
            Assert.Equal("Leak Test", PumpStatus("Function"));
            Assert.Equal("S&top", NextButton.Text);
            Assert.Equal("leakTestTestStatusPage", Page());
        }

        /// <summary>
        /// Opposite of the legacy dialog: here the vent valve end point keeps diagnostic mode and
        /// the column end point leaves it.
        /// </summary>
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void WizardCloseExitsDiagnosticModeUnlessTheEndPointWasTheVentValve(bool column, bool staysInDiagnosticMode)
        {
            SetUpWizard("6000", column);
            // Needed for the column end point, where Next stays disabled until the setup is
            // confirmed.
            Find<CheckBox>("confirmSetupCheckBox").Checked = true;
            NextButton.PerformClick();
            Assert.True(sim.DiagnosticMode);
            NextButton.PerformClick();
            // Cancel can be disabled while the stop completes, so the test waits for it before
            // closing.
            Assert.True(Wait(() => Find<Button>("cancelButton").Enabled));

            Find<Button>("cancelButton").PerformClick();

            Assert.Equal(staysInDiagnosticMode, sim.DiagnosticMode);
        }

        /// <summary>
        /// Only the boundaries are tried: 3000 passes, while 2999, 14001 and an empty box keep the
        /// wizard on the setup page.
        /// </summary>
        [Theory]
        [InlineData("2999", "leakTestTestSetupPage")]
        [InlineData("14001", "leakTestTestSetupPage")]
        [InlineData("", "leakTestTestSetupPage")]
        [InlineData("3000", "leakTestTestSetupOptionsPage")]
        public void WizardSetupPageRefusesAnEmptyPressureOrOneOutsideItsRange(string pressure, string page)
        {
            OpenWizard();
            NextButton.PerformClick();
            Find<TextBox>("accTestPressureTextBox").Text = pressure;

            NextButton.PerformClick();

            Assert.Equal(page, Page());
        }

        [Fact]
        public void WizardResetsAPumpInErrorOnceThenRefusesNextWhileItIsInError()
        {
            // Puts the simulator into an error state by writing its private state field through
            // reflection.
            FieldInfo state = typeof(AcquityQSMServerLib.QSMServerClass).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic);
            state.SetValue(sim, "SystemStateError_5");
            List<string> captions = new List<string>();
            // This timer closes both the reset notice and the error box and records their captions
            // in order, so neither modal box holds the test thread.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Resetting the pump" || f.Text == "Leak Test Error").ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                // Opening the wizard on a pump in error makes it reset the pump, which shows the
                // notice; the wait expects exactly one notice and the pump back at Idle.
                dialog = new CoreQSMLeakTestUpdate(AcquityQSMGlobals.RemoteQSM(sys));
                dialog.Show();
                Assert.True(Wait(() => captions.Count == 1 && PumpStatus("State") == "Idle"));
                // The polls during the reset's message box may come in nested; let them settle.
                Wait(() => false, 1);
                Assert.True(Wait(() => NextButton.Enabled));
                NextButton.PerformClick();
                Assert.Equal("leakTestTestSetupPage", Page());
                // Error again, this time after the wizard reached the setup page; the wait allows
                // 2 s for the wizard to show a status and for the simulator to read Error.
                state.SetValue(sim, "SystemStateError_5");
                Assert.True(Wait(() => Find<TextBox>("accPressureStatusTextBox").Text != "" && PumpStatus("State") == "Error", 2));
                Wait(() => false, 1);

                // Next must now be refused with the error box instead of a second reset.
                NextButton.PerformClick();
            }

            // The exact list shows that the reset happened once and the later error produced only
            // the error box.
            Assert.Equal(new[] { "Resetting the pump", "Leak Test Error" }, captions);
            Assert.Equal("leakTestTestSetupPage", Page());
        }

        /// <summary>
        /// The label follows the typed pressure without pressing Next: 6000 gives 4000, 3000 gives
        /// 1000, and 20000 gives 12000.
        /// </summary>
        [Theory]
        [InlineData("6000", "The primary head is tested at 4000 psi.")]
        [InlineData("3000", "The primary head is tested at 1000 psi.")]
        [InlineData("20000", "The primary head is tested at 12000 psi.")]
        public void WizardShowsThePrimaryPressureOfAnInRangeAccumulatorPressure(string pressure, string label)
        {
            OpenWizard();

            // The text box is on a page not yet shown; Find still reaches it, and setting the text
            // alone updates the label.
            Find<TextBox>("accTestPressureTextBox").Text = pressure;

            Assert.Equal(label, Find<Label>("accPrimaryPressureLabel").Text);
        }

        #endregion

        #region Report rules

        /// <summary>
        /// Builds a LeakTestResults document with one element per field and default values for a
        /// passing run. The element names must stay exactly as written, because XmlToText looks
        /// them up by these names; omit drops one element by name to test a missing field.
        /// </summary>
        private static string Results(string accCompress = "Accumulator compressed", string priCompress = "Primary compressed", string solvent = "1", string endPoint = "2", string accPressure = "9000", string omit = null)
        {
            string[][] elements =
            {
                new[] { "AccPresure", accPressure }, new[] { "ParamSolvent", solvent }, new[] { "ParamPrime", "2" },
                new[] { "ParamEndPoint", endPoint }, new[] { "AdditionalTestAtempt", "3" },
                new[] { "AccCompressResult", accCompress }, new[] { "AccMonitorResult", "Acc monitor" },
                new[] { "PriCompressResult", priCompress }, new[] { "PriMonitorResult", "Pri monitor" },
                new[] { "AccLeakRateDuringAccMonitoring", "4.5" }, new[] { "PriLeakRate", "3.5" },
                new[] { "AccPressureMax", "9000" }, new[] { "PriPressureMax", "7000" },
                new[] { "AccPercentOfStrokeForCompress", "25.7" }, new[] { "PriPercentOfStrokeForCompress", "20.0" },
                new[] { "AccVolumeForCompress", "33.4" }, new[] { "PriVolumeForCompress", "26.0" },
                new[] { "AccCompressAttempts", "1" }, new[] { "PriCompressAttempts", "1" }, new[] { "TestAttempts", "1" }
            };
            return "<LeakTestResults>" + string.Concat(elements.Where(e => e[0] != omit).Select(e => "<" + e[0] + ">" + e[1] + "</" + e[0] + ">")) + "</LeakTestResults>";
        }

        /// <summary>
        /// When a compress step ends in its compressed text, the report shows the monitor result;
        /// any other compress result, here Overpressure or Leaking valve, is shown in its place.
        /// </summary>
        [Theory]
        [InlineData("Accumulator compressed", "Primary compressed", "Acc monitor", "Pri monitor")]
        [InlineData("Overpressure", "Leaking valve", "Overpressure", "Leaking valve")]
        public void ReportShowsTheMonitorResultOnlyAfterACompression(string accCompress, string priCompress, string accShown, string priShown)
        {
            string text = CoreQSMLeakTest.XmlToText(Results(accCompress, priCompress));

            Assert.Contains("Accumulator\r\n  Result:                   " + accShown + "\r\n", text);
            Assert.Contains("Primary\r\n  Result:                   " + priShown + "\r\n", text);
            // The default codes read as follows in the report: solvent 1 as line B, prime 2 as
            // yes, and end point 2 as the column including the needle.
            Assert.Contains("  Solvent line:             B\r\n  Prime:                    yes\r\n  End point:                column, including the needle\r\n  Additional test attempts: 3\r\n", text);
        }

        [Fact]
        public void ReportLeavesOutAnUnknownSolventAndEndPoint()
        {
            // Solvent 7 and end point 9 map to no known text, so those two lines are dropped while
            // the rest remain.
            string text = CoreQSMLeakTest.XmlToText(Results(solvent: "7", endPoint: "9"));

            Assert.DoesNotContain("Solvent line", text);
            Assert.DoesNotContain("End point", text);
            Assert.Contains("  Prime:                    yes\r\n  Additional test attempts: 3\r\n", text);
        }

        [Fact]
        public void ReportIsEmptyWhenAnElementIsMissing()
        {
            // One missing element, here PriLeakRate, empties the whole report instead of leaving a
            // gap.
            Assert.Equal("", CoreQSMLeakTest.XmlToText(Results(omit: "PriLeakRate")));
        }

        [Fact]
        public void ReportReadsAnAccumulatorPressureThatIsNoNumberAsZero()
        {
            // The pressure fails to parse and counts as 0; the primary pressure is still derived
            // from that 0, giving -2000.
            string text = CoreQSMLeakTest.XmlToText(Results(accPressure: "9,000.5x"));

            Assert.Contains("Accumulator pressure:     0 psi\r\n  Primary pressure:         -2000 psi\r\n", text);
        }

        #endregion
    }
}
