/*
 * Drives the console's control panel, menu handlers, toolbar, instrument image, degasser indicator
 * and version checks against a fresh simulated pump, and checks what each shows or sends. The
 * constructor makes the pump and connects the container to it before any test body runs. Tests
 * that need other pump conditions change the simulator first, through its public members or by
 * writing its private fields with reflection. Updates that arrive later are awaited by polling
 * with Server.WaitFor while Application.DoEvents lets the window's timers and callbacks run.
 */
extern alias qsmconsole;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using qsmconsole::Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The console's jobs, its parts joined as the console program joins them: the control panel
    /// container connected to a pump of the in-process instrument server.
    /// </summary>
    public class ConsoleTests
    {
        /// <summary>
        /// The simulator behind the pump named sys; tests change it directly and then look at how
        /// the console reacts.
        /// </summary>
        private readonly AcquityQSMServerLib.QSMServerClass sim;
        private readonly string sys;
        /// <summary>
        /// A fresh container per test, since xUnit builds a new ConsoleTests for each test case, so
        /// no panel state carries over between tests.
        /// </summary>
        private readonly QSMControlPanelContainer container = new QSMControlPanelContainer();

        public ConsoleTests()
        {
            // NewPump hands back the pump's system name through sys, and Sim gives the simulator
            // object behind that pump.
            sim = Server.Sim(Server.NewPump(out sys));
            // The console arguments are set before ShowAcquityQSM, which connects with them; a bad
            // address is covered by WrongConsoleArgumentsLeaveThePanelUnconnected.
            container.SetConsoleArgs("localhost:8584");
            container.ShowAcquityQSM(sys);
        }

        /// <summary>
        /// Reads a status row from the panel's first child control, where row names the label
        /// without its Value suffix, e.g. "flow" reads flowValue; an unknown name gives null from
        /// the indexer and so a NullReferenceException.
        /// </summary>
        private static string Shown(QSMControlPanelContainer panel, string row)
        {
            return panel.Controls[0].Controls[row + "Value"].Text;
        }

        /// <summary>
        /// Writes the simulator's private state field by reflection, to put the pump in a state its
        /// public members don't reach, such as initializing or error.
        /// </summary>
        private void SetState(string member)
        {
            typeof(AcquityQSMServerLib.QSMServerClass).GetField("state", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sim, member);
        }

        /// <summary>
        /// Opens the flow dialog through the Set Flow menu entry, enters the values and accepts
        /// them (a dialog that refuses them is then cancelled); false when no dialog opens.
        /// </summary>
        private static bool SetFlowThroughDialog(params string[] values)
        {
            // Set only inside the tick handler, so it stays false when the click handler returns
            // without a dialog having been found.
            bool opened = false;
            // A Windows Forms timer ticks on this thread only while a message loop runs, so the
            // handler can only find the form while SetFlow_Click is still running and messages are
            // being pumped.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                AcquityQSMFlowForm form = Application.OpenForms.OfType<AcquityQSMFlowForm>().FirstOrDefault();
                // The Visible check waits until the form is actually shown, not merely created.
                if (form != null && form.Visible)
                {
                    // Stopped first so that no second tick fires while the values are entered and
                    // OK is clicked.
                    timer.Stop();
                    opened = true;
                    // The boxes take the values in this order, flow then percent A to D, so values
                    // needs at least five entries or the tick throws.
                    string[] boxes = { "flowTextBox", "percentATextBox", "percentBTextBox", "percentCTextBox", "percentDTextBox" };
                    for (int i = 0; i < boxes.Length; i++)
                    {
                        form.Controls[boxes[i]].Text = values[i];
                    }
                    ((Button)form.Controls["okButton"]).PerformClick();
                    // A result other than OK means the dialog stayed open after refusing the
                    // values; closing it lets SetFlow_Click return.
                    if (form.DialogResult != DialogResult.OK)
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            // Returns once the dialog is gone; with no dialog it returns at once and the timer
            // never ticks.
            AcquityQSMGlobals.SetFlow_Click(null, EventArgs.Empty);
            timer.Dispose();
            return opened;
        }

        [Fact]
        public void ControlPanelShowsLivePumpStatus()
        {
            sim.SetFlow(0.8f, 50, 50, 0, 0);

            // Expected strings are built with ToString so they follow the current culture's
            // decimal separator, e.g. 0.8 becomes 0.800 with F3.
            Assert.True(Server.WaitFor(() => { Application.DoEvents(); return Shown(container, "flow").StartsWith(0.8f.ToString("F3")); }, 5));
            Assert.Equal("Ready", Shown(container, "state"));
            Assert.StartsWith("A " + 50f.ToString("F1") + " %   B " + 50f.ToString("F1"), Shown(container, "composition"));
            Assert.Equal("1600 psi", Shown(container, "pressure"));
        }

        [Fact]
        public void WrongConsoleArgumentsLeaveThePanelUnconnected()
        {
            QSMControlPanelContainer wrong = new QSMControlPanelContainer();
            // Port 1 refuses the connection, so ConnectToServer reports false; this container is
            // separate from the test's own.
            Assert.False(wrong.ConnectToServer("localhost:1", sys));

            wrong.SetConsoleArgs("localhost:1");
            wrong.ShowAcquityQSM(sys);
            // With the bad address set, the panel still opens, but its state row reads Not
            // connected.
            Assert.Equal("Not connected", Shown(wrong, "state"));
        }

        [Theory]
        [InlineData(true, false, true)]
        [InlineData(false, false, false)]
        [InlineData(true, true, false)]
        public void SetFlowOpensTheDialogOnlyOnlineAndNotInitializing(bool online, bool initializing, bool opens)
        {
            // The rows cover online and ready, offline, and online while initializing; only the
            // first opens the dialog.
            sim.IsOnline = online;
            if (initializing)
            {
                SetState("SystemStateInitializing_0");
            }

            Assert.Equal(opens, SetFlowThroughDialog("0.8", "50", "50", "0", "0"));
            string status = AcquityQSMGlobals.RemoteQSM(sys).StatusXml;
            // The pump's status only carries the entered flow and composition when the dialog
            // opened and accepted them.
            Assert.Equal(opens, status.Contains("<Flow>0.800</Flow>") && status.Contains("<CompositionB>50.0</CompositionB>"));
        }

        [Theory]
        [InlineData("600", "0.000")]
        [InlineData("500", "500.000")]
        public void SetFlowRefusesAFlowAboveMaxFlowRate(string flow, string sent)
        {
            // 100 % A keeps the composition valid, so only the flow decides; the dialog opens in
            // both rows, the refused 600 leaves the pump's flow at 0.000, and 500 is sent as
            // 500.000.
            Assert.True(SetFlowThroughDialog(flow, "100", "0", "0", "0"));

            Assert.Equal(sent, Server.Xml(AcquityQSMGlobals.RemoteQSM(sys).StatusXml).DocumentElement["Flow"].InnerText);
        }

        [Fact]
        public void StopFlowStopsThePumpAndSetsStoppedFlow()
        {
            sim.SetFlow(1f, 100, 0, 0, 0);
            // stoppedFlow is static and outlives each test instance, so it is cleared first to
            // show that this click is what sets it.
            Globals.stoppedFlow = false;

            AcquityQSMGlobals.StopFlow_Click(null, EventArgs.Empty);

            Assert.Equal(0f, sim.Pressure);
            Assert.True(Globals.stoppedFlow);
        }

        [Theory]
        [InlineData(false, true, false, true, false)]
        [InlineData(true, true, false, true, true)]
        [InlineData(true, false, false, false, false)]
        [InlineData(false, true, true, false, true)]
        [InlineData(false, false, true, false, false)]
        public void PumpButtonsFollowAvailabilityExclusivityAndOnline(bool exclusive, bool online, bool priming, bool prime, bool flow)
        {
            // Per the rows: offline disables both buttons, priming disables Prime, and Flow is
            // enabled when the pump is exclusive or priming but disabled for a non-exclusive pump
            // that is not priming.
            sim.IsExclusive = exclusive;
            sim.IsOnline = online;
            if (priming)
            {
                sim.PrimePump(1, null, null, null, null, 0);
            }
            // A fresh toolbar whose Prime and Flow items are set only by SetPumpButtons for sys.
            ConsoleToolBar toolBar = new ConsoleToolBar();

            AcquityQSMGlobals.SetPumpButtons(sys, toolBar);

            Assert.Equal(prime, toolBar.Items["Prime"].Enabled);
            Assert.Equal(flow, toolBar.Items["Flow"].Enabled);
        }

        [Theory]
        [InlineData(true, true, true)]
        [InlineData(false, true, false)]
        [InlineData(true, false, false)]
        public void SealWashPollSeesTheRunningSealWash(bool sealWash, bool online, bool active)
        {
            sim.SetSealWash(sealWash);
            sim.IsOnline = online;

            // Active only when the seal wash runs and the pump is online; an offline pump counts
            // as inactive even with the seal wash on.
            Assert.Equal(active, AcquityQSMGlobals.IsSealWashActive(sys));
        }

        [Fact]
        public void InstrumentImageShowsWithItsTwoLeds()
        {
            QSMInstrumentImage image = new QSMInstrumentImage(sys);

            Assert.NotNull(((PictureBox)image.Controls["qsmPictureBox"]).Image);
            // The two LEDs sit 14 pixels apart on one row, and the second is lime green for a
            // fresh ready pump.
            Assert.Equal(new Point(12, 12), image.Controls["ledPictureBox1"].Location);
            Assert.Equal(new Point(26, 12), image.Controls["ledPictureBox2"].Location);
            Assert.Equal(Color.LimeGreen, image.Controls["ledPictureBox2"].BackColor);
        }

        [Fact]
        public void InstrumentImageLedsInTheConsoleWindowFollowThePump()
        {
            using (ConsoleForm window = new ConsoleForm("localhost:8584", sys))
            {
                window.Show();
                Control image = window.Controls.OfType<QSMInstrumentImage>().Single();
                // Waits until both LEDs show the given colours, pumping messages so the window's
                // poll can recolour them.
                Func<Color, Color, bool> shows = (first, second) => Server.WaitFor(() =>
                {
                    Application.DoEvents();
                    return image.Controls["ledPictureBox1"].BackColor == first && image.Controls["ledPictureBox2"].BackColor == second;
                }, 5);

                // Idle shows both green; a running flow turns the second blue, an error state
                // turns it red, and going offline turns the first gray and the second gold.
                Assert.True(shows(Color.LimeGreen, Color.LimeGreen));
                sim.SetFlow(1f, 100, 0, 0, 0);
                Assert.True(shows(Color.LimeGreen, Color.DodgerBlue));
                SetState("SystemStateError_5");
                Assert.True(shows(Color.LimeGreen, Color.Red));
                sim.IsOnline = false;
                Assert.True(shows(Color.DimGray, Color.Gold));
                // The window's poll goes on after it is disposed; the program closes with it.
                ((Timer)typeof(ConsoleForm).GetField("timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).Dispose();
            }
        }

        [Theory]
        [InlineData("DegasserHealthCheckStateRecommended_2", true, "Warning", true)]
        [InlineData("DegasserHealthCheckStatePoweringUp_0", true, "Running", false)]
        [InlineData("DegasserHealthCheckStateNotRecommended_1", false, null, false)]
        public void DegasserIndicatorFollowsTheStatus(string state, bool visible, string image, bool blinking)
        {
            // Recommended shows the warning image and blinks, powering up shows the running image
            // without blinking, and not recommended hides the picture with no image.
            sim.DegasserHealthCheckState = state;
            IndicateDegasserState indicator = new IndicateDegasserState(new PictureBox());

            // The text passed is the pump's DegasserHealthCheckStatus element, taken from the
            // status XML the console reads.
            indicator.DisplayDegasserState(Server.Xml(AcquityQSMGlobals.RemoteQSM(sys).StatusXml).DocumentElement["DegasserHealthCheckStatus"].InnerText);

            Assert.Equal(visible, indicator.DegasserStatePictureBox.Visible);
            // Picks the expected bitmap from the image name; null expects no image at all.
            Assert.Same(image == "Warning" ? indicator.DegasserWarningBmp : image == "Running" ? indicator.DegasserRunningBmp : null, indicator.DegasserStatePictureBox.Image);
            Assert.NotNull(indicator.DegasserWarningBmp);
            Assert.Equal(blinking, indicator.DegasserImageTimer.Enabled);
            // Stopped so that a blink timer left enabled does not tick on after the test.
            indicator.DegasserImageTimer.Stop();
        }

        [Fact]
        public void DegasserWarningBlinksOnTheThreadOfItsWindow()
        {
            using (Form window = new Form())
            {
                PictureBox picture = new PictureBox();
                window.Controls.Add(picture);
                window.Show();
                IndicateDegasserState indicator = new IndicateDegasserState(picture);
                int toggles = 0;
                bool otherThread = false;
                // Each visibility flip is counted, and InvokeRequired records whether any flip
                // came from a thread other than the window's.
                picture.VisibleChanged += (s, e) => { toggles++; otherThread |= window.InvokeRequired; };

                indicator.DisplayDegasserState(indicator.DegasserStateWarningResource);

                // Two flips mean the picture was hidden and shown again at least once, i.e. one
                // full blink.
                Assert.True(Server.WaitFor(() => { Application.DoEvents(); return toggles >= 2; }, 5));
                indicator.DegasserImageTimer.Stop();
                Assert.False(otherThread);
            }
        }

        [Theory]
        [InlineData("1.70", false, true, false)]
        [InlineData("1.71", false, false, true)]
        [InlineData("1.71", true, true, true)]
        [InlineData("1.60", true, false, false)]
        public void FormManagerAnswersFromTheServerVersion(string version, bool orLater, bool is170, bool is171)
        {
            // 1.70 answers only IsServer170; 1.71 answers IsServer170 only when orLater is set;
            // 1.60 answers neither, even with orLater.
            sim.ServerVersion = version;

            IQSMFormManagerCompatibility formManager = AcquityQSMGlobals.Compat(sys);

            Assert.Equal(is170, formManager.IsServer170(orLater));
            Assert.Equal(is171, formManager.IsServer171(orLater));
        }
    }
}
