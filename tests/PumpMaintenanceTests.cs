/*
 * Drives the CoreQSMPumpMaintenance wizard in two ways. The first group opens it through Open on
 * the console's remote pump, backed by a simulated pump with short plunger moves and a short wash.
 * These tests click through the remove-heads and wash-plungers procedures and poll both the
 * wizard's labels and the simulator's pump status with Wait. The second group builds the wizard
 * unshown on a RecordingPump proxy and calls its private handlers by reflection: ClickMove stands
 * in for the Move button and Feed hands over status XML as the status poll would. This checks head
 * sequencing and the Next rules step by step with no timing.
 */
extern alias qsmconsole;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using AeroWizard;
using qsmconsole::Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The pump maintenance wizard as the console's two menu entries open it, on a fresh pump of
    /// the in-process instrument server whose plunger moves and wash are short; its rules on a pump
    /// that records the moves and whose status the tests feed.
    /// </summary>
    public class PumpMaintenanceTests : IDisposable
    {
        /// <summary>
        /// Status label text the move page shows once every chosen head has finished; MoveHeads and
        /// the rule tests wait on it or compare against it.
        /// </summary>
        private const string InPosition = "The pump heads are in position.";

        private readonly AcquityQSMServerLib.QSMServerClass sim;
        private readonly string sys;
        /// <summary>
        /// Set by Open or OpenOnRecordingPump; Get and Page read its controls.
        /// </summary>
        private CoreQSMPumpMaintenance wizard;

        public PumpMaintenanceTests()
        {
            sim = Server.Sim(Server.NewPump(out sys));
            // Short move and wash times keep each procedure well inside Wait's 10 s limit; one
            // test raises the move time again so it can catch a move in progress.
            sim.MoveSeconds = 0.8;
            sim.WashSeconds = 1.2;
        }

        public void Dispose()
        {
            // Finish, Cancel and Close dispose the wizard themselves, so it is closed here only if
            // a test left it open.
            if (wizard != null && !wizard.IsDisposed)
            {
                wizard.Close();
                wizard.Dispose();
            }
        }

        private void Open(bool washPage = false)
        {
            // The remote instrument is registered in Open, not in the constructor, so the
            // recording pump tests never touch it.
            Globals.GetRemoteInstrument<CachedRemoteQSMAdapter>("localhost:8584", sys);
            IRemoteQSM pump = AcquityQSMGlobals.RemoteQSM(sys);
            // With washPage the wizard opens straight on the wash plungers page instead of the
            // selection page.
            wizard = washPage ? new CoreQSMPumpMaintenance(pump, pumpHeadMaintenancePages.washPlungersPage) : new CoreQSMPumpMaintenance(pump);
            wizard.Show();
        }

        private T Get<T>(string name) where T : Control
        {
            return (T)wizard.Controls.Find(name, true)[0];
        }

        private string Page
        {
            get { return Get<WizardControl>("QSMPumpMaintenanceWizard").SelectedPage.Name; }
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
            // DoEvents after the click lets messages posted by the click be handled before the
            // test asserts.
            Application.DoEvents();
        }

        private static bool Wait(Func<bool> condition)
        {
            // Polls for up to 10 s, pumping messages before each check so the wizard's status
            // handling keeps running.
            return Server.WaitFor(() => { Application.DoEvents(); return condition(); }, 10);
        }

        private string PumpStatus(string element)
        {
            return Server.Xml(sim.PumpStatusXml).DocumentElement[element].InnerText;
        }

        /// <summary>
        /// Selects the radio buttons, clicks Move and waits until the page reads in position; gives
        /// the pump's function texts in the order they came.
        /// </summary>
        private List<string> MoveHeads(params string[] radios)
        {
            foreach (string radio in radios)
            {
                Get<RadioButton>(radio).Checked = true;
            }
            Click("pumpHeadPage2MovePumpHeadsButton");
            // The label changes on the click itself, before any status arrives.
            Assert.Equal("Moving the pump heads...", Get<Label>("pumpHeadPage2StatusLabel").Text);
            List<string> seen = new List<string>();
            Assert.True(Wait(() =>
            {
                // Many polls read the same id, so each id is kept once per run of equal values,
                // and empty ids are skipped; a back-and-back move therefore yields four entries.
                string id = PumpStatus("FunctionTextID");
                if (id != "" && (seen.Count == 0 || seen[seen.Count - 1] != id))
                {
                    seen.Add(id);
                }
                return Get<Label>("pumpHeadPage2StatusLabel").Text == InPosition;
            }));
            return seen;
        }

        /// <summary>
        /// Shared path to the move page: pick remove heads, close the valve, then go on.
        /// </summary>
        private void ToMovePage()
        {
            Click("removePumpHeadCmdLink");
            Click("pumpHeadPage1CloseGPVPositionButton");
            Click("nextButton");
            Assert.Equal("pumpHeadPage2", Page);
        }

        [Fact]
        public void RemovePumpHeadsClosesTheValveMovesBothHeadsBackThenForwardAndFinishes()
        {
            // A flow is set first so that closing the valve can be seen to stop it, with Flow
            // reading 0.000.
            sim.SetFlow(1.5f, 100, 0, 0, 0);
            Open();
            Click("removePumpHeadCmdLink");
            Assert.Equal("pumpHeadPage1", Page);
            // Next stays disabled on the first page until the valve is closed.
            Assert.False(Get<Button>("nextButton").Enabled);

            Click("pumpHeadPage1CloseGPVPositionButton");

            Assert.Equal("Closed", Get<Label>("pumpHeadPage1GPVStateLabel").Text);
            Assert.Equal("0.000", Server.Xml(sim.StatusXml).DocumentElement["Flow"].InnerText);
            Click("nextButton");
            Assert.Equal("pumpHeadPage2", Page);
            // On the move page Next waits for a completed move.
            Assert.False(Get<Button>("nextButton").Enabled);

            // With both heads chosen, the primary moves first and the accumulator follows, each
            // going through its moving text and then its arrived text.
            Assert.Equal(new[] { "Primary head moving back", "Primary head back", "Accumulator head moving back", "Accumulator head back" },
                MoveHeads("primaryBackRadioButton", "accumulatorBackRadioButton"));
            Assert.Equal(new[] { "Primary head moving forward", "Primary head forward", "Accumulator head moving forward", "Accumulator head forward" },
                MoveHeads("primaryForwardRadioButton", "accumulatorForwardRadioButton"));

            // The pump is idle again once both moves have ended.
            Assert.Equal("Idle", PumpStatus("State"));
            Click("nextButton");
            Assert.Equal("pumpHeadPage3", Page);
            Assert.Equal("&Finish", Get<Button>("nextButton").Text);
            Click("nextButton");
            // Finish on the last page closes and disposes the wizard.
            Assert.True(wizard.IsDisposed);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CancelResetsThePumpOnlyAfterAMove(bool moved)
        {
            Open();
            ToMovePage();
            if (moved)
            {
                MoveHeads("primaryBackRadioButton");
            }
            // Seal wash is switched on after any move, so only a reset by Cancel can turn it off
            // again.
            sim.SetSealWash(true);

            Click("cancelButton");

            Assert.True(wizard.IsDisposed);
            // Cancel resets the pump only when a head move was made; without one the seal wash
            // stays on.
            Assert.Equal(moved, PumpStatus("SealWashPumpState") == "Off");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WashPlungersRunsTheWashShowsItsStatusAndCloses(bool openedOnItsPage)
        {
            // Both ways in must land on the wash page with Back visible.
            Open(openedOnItsPage);
            if (!openedOnItsPage)
            {
                Click("washPlungersCmdLink");
            }
            Assert.Equal("washPlungersPage", Page);
            Assert.True(Get<Button>("backButton").Visible);

            Click("washPlungersStartButton");

            // Starting the wash sets the pump running at once; meanwhile Next reads &Close and
            // Cancel is hidden.
            Assert.Equal("Running", PumpStatus("State"));
            Assert.Equal("&Close", Get<Button>("nextButton").Text);
            Assert.False(Get<Button>("cancelButton").Visible);
            // The status label shows the wash under way and then its completion, after which the
            // pump is idle and Start is enabled for another wash.
            Assert.True(Wait(() => Get<Label>("washPlungersPageStatusLabel").Text == "Wash Plungers: Washing plungers"));
            Assert.True(Wait(() => Get<Label>("washPlungersPageStatusLabel").Text == "Plunger wash completed."));
            Assert.Equal("Idle", PumpStatus("State"));
            Assert.True(Get<Button>("washPlungersStartButton").Enabled);
            Click("nextButton");
            Assert.True(wizard.IsDisposed);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void HeadMovesAndThePlungerWashExcludeEachOther(bool headsMove)
        {
            // Three seconds keeps the move running while the wizard's links are checked.
            sim.MoveSeconds = 3;
            Open();
            if (headsMove)
            {
                // The move is started on the simulator directly, not through the wizard; the wait
                // reads the wizard's private movingPumpHeads flag to know that the wizard has seen
                // the move.
                sim.MovePlunger(0, 0);
                Assert.True(Wait(() => (bool)typeof(CoreQSMPumpMaintenance).GetField("movingPumpHeads", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard)));
                Click("washPlungersCmdLink");
                // Wash plungers will not open while heads move, leaving the wizard on the
                // selection page.
                Assert.Equal("selectWizardPage", Page);
                Click("removePumpHeadCmdLink");
            }
            else
            {
                Click("washPlungersCmdLink");
                Click("washPlungersStartButton");
            }

            // Back from either procedure page returns to the selection page, where a move in
            // progress enables only remove heads and a running wash enables only wash plungers.
            Click("backButton");

            Assert.Equal("selectWizardPage", Page);
            Assert.NotEqual(headsMove, Get<Button>("washPlungersCmdLink").Enabled);
            Assert.Equal(headsMove, Get<Button>("removePumpHeadCmdLink").Enabled);
        }

        #region Rules, on a pump that records the moves

        /// <summary>
        /// An IRemoteQSM that accepts every command and records the plunger moves.
        /// </summary>
        private class RecordingPump : RealProxy
        {
            /// <summary>
            /// Each move is recorded in call order as plunger and direction with their enum
            /// prefixes stripped, such as PRIMARY BACK.
            /// </summary>
            public readonly List<string> Moves = new List<string>();

            public RecordingPump() : base(typeof(IRemoteQSM))
            {
            }

            /// <summary>
            /// Handles every call made through the transparent proxy. Methods returning bool get
            /// true, so the wizard takes each command as accepted; all other methods get null.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                if (call.MethodName == "MovePlunger")
                {
                    Moves.Add(call.Args[0].ToString().Replace("QSM_PLUNGERS_", "") + " " + call.Args[1].ToString().Replace("QSM_PLUNGER_DIRECTION_", ""));
                }
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                object value = type == typeof(bool) ? (object)true : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The wizard is built on the proxy but never shown, and no remote instrument is
        /// registered; Get still finds its controls by name.
        /// </summary>
        private RecordingPump OpenOnRecordingPump()
        {
            RecordingPump pump = new RecordingPump();
            wizard = new CoreQSMPumpMaintenance((IRemoteQSM)pump.GetTransparentProxy());
            return pump;
        }

        private object Call(string method, params object[] args)
        {
            // Invokes a private instance method by name; any exception it throws arrives wrapped
            // in TargetInvocationException.
            return typeof(CoreQSMPumpMaintenance).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, args);
        }

        private void ClickMove(params string[] radios)
        {
            foreach (string radio in radios)
            {
                Get<RadioButton>(radio).Checked = true;
            }
            // Calls the Move button's Click handler directly with a null sender.
            Call("pumpHeadPage2MovePumpHeadsButton_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Hands the wizard a pump status, as its status poll does.
        /// </summary>
        private void Feed(string state, string function = null, string textId = null)
        {
            // Each named value is converted through AcquityResources.GetICSEnumeration; a missing
            // function or text id leaves its element empty.
            Call("OnProcessInstrumentStatus", "<QSMPumpStatus><State>" + AcquityResources.GetICSEnumeration("tSystemState", state) +
                "</State><Function>" + (function == null ? "" : AcquityResources.GetICSEnumeration("tFunction", function)) +
                "</Function><FunctionTextID>" + (textId == null ? "" : AcquityResources.GetICSEnumeration("tFunctionTextID", textId)) +
                "</FunctionTextID></QSMPumpStatus>");
        }

        private void FeedHead(string textId)
        {
            // A running pump in head maintenance carrying one head's text id, as during a move.
            Feed("SystemStateRunning_4", "FunctionHeadMaintenanceDiagnostic_1005", textId);
        }

        /// <summary>
        /// The steps build each case: gpv closes the valve, wash reports a running wash, moving
        /// reports a head move under way, and moved runs a whole primary move to idle. Page 1
        /// allows Next once the valve is closed or a head move is reported, but not while a wash
        /// runs; page 2 needs a finished move.
        /// </summary>
        [Theory]
        [InlineData("selectWizardPage", "", true)]
        [InlineData("pumpHeadPage1", "", false)]
        [InlineData("pumpHeadPage1", "gpv", true)]
        [InlineData("pumpHeadPage1", "moving", true)]
        [InlineData("pumpHeadPage1", "gpv wash", false)]
        [InlineData("pumpHeadPage2", "gpv", false)]
        [InlineData("pumpHeadPage2", "gpv moving", false)]
        [InlineData("pumpHeadPage2", "gpv moved", true)]
        [InlineData("pumpHeadPage3", "", true)]
        [InlineData("washPlungersPage", "wash", true)]
        public void NextIsAllowedOnEachPageAsTheProceduresStand(string page, string steps, bool allowed)
        {
            OpenOnRecordingPump();
            foreach (string step in steps.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                switch (step)
                {
                    case "gpv": Call("pumpHeadPage1CloseGPVPositionButton_Click", null, EventArgs.Empty); break;
                    case "wash": Feed("SystemStateRunning_4", "FunctionWashPlungers_1008", "FunctionTextIDWashingPlungers_110"); break;
                    case "moving": FeedHead("FunctionTextIDHeadMaintenancePrimaryAMovingBack_104"); break;
                    // A move is sent, its moving status follows, then idle: the full cycle the
                    // move page needs before it allows Next.
                    case "moved":
                        ClickMove("primaryBackRadioButton");
                        FeedHead("FunctionTextIDHeadMaintenancePrimaryAMovingBack_104");
                        Feed("SystemStateIdle_1");
                        break;
                }
            }

            Assert.Equal(allowed, (bool)Call("CanNavigateToNextWizardPage", Get<WizardPage>(page)));
        }

        /// <summary>
        /// Radio order does not matter: the primary always moves first, and each head moves in its
        /// chosen direction.
        /// </summary>
        [Theory]
        [InlineData(new[] { "accumulatorForwardRadioButton", "primaryBackRadioButton" }, "PRIMARY BACK,ACCUMULATOR FORWARD")]
        [InlineData(new[] { "primaryForwardRadioButton" }, "PRIMARY FORWARD")]
        [InlineData(new[] { "accumulatorBackRadioButton" }, "ACCUMULATOR BACK")]
        public void TheSelectedHeadsMoveOneAfterTheOtherPrimaryFirst(string[] radios, string moves)
        {
            RecordingPump pump = OpenOnRecordingPump();
            ClickMove(radios);

            // Three rounds in which the last commanded head reports moving and then goes idle; a
            // round after the sequence has ended adds no move.
            for (int i = 0; i < 3; i++)
            {
                // The reporting head is taken from the last recorded move, so each round answers
                // the move just sent.
                bool primary = pump.Moves[pump.Moves.Count - 1].StartsWith("PRIMARY");
                FeedHead(primary ? "FunctionTextIDHeadMaintenancePrimaryAMovingBack_104" : "FunctionTextIDHeadMaintenanceAccumulatorAMovingBack_108");
                Feed("SystemStateIdle_1");
            }

            Assert.Equal(moves, string.Join(",", pump.Moves));
            Assert.Equal(InPosition, Get<Label>("pumpHeadPage2StatusLabel").Text);
            Assert.True(Get<WizardPage>("pumpHeadPage2").AllowNext);
        }

        /// <summary>
        /// With both heads chosen and the primary's move sent, a primary text id ends with the
        /// accumulator's move sent; an accumulator text id ends the sequence. A stopped move (text
        /// id 82 while running) ends the step without the pump going idle.
        /// </summary>
        [Theory]
        [InlineData("FunctionTextIDHeadMaintenancePrimaryAMovingForward_102", true, true)]
        [InlineData("FunctionTextIDHeadMaintenancePrimaryAForward_103", true, true)]
        [InlineData("FunctionTextIDHeadMaintenancePrimaryAMovingBack_104", true, true)]
        [InlineData("FunctionTextIDHeadMaintenancePrimaryABack_105", true, true)]
        [InlineData("FunctionTextIDHeadMaintenanceAccumulatorAMovingForward_106", false, true)]
        [InlineData("FunctionTextIDHeadMaintenanceAccumulatorAForward_107", false, true)]
        [InlineData("FunctionTextIDHeadMaintenanceAccumulatorAMovingBack_108", false, true)]
        [InlineData("FunctionTextIDHeadMaintenanceAccumulatorABack_109", false, true)]
        [InlineData("FunctionTextIDHeadMaintenancePrimaryAMovingBack_104", true, false)]
        public void HeadMaintenanceTextIdsMapToTheirPlunger(string textId, bool primary, bool thenIdle)
        {
            RecordingPump pump = OpenOnRecordingPump();
            ClickMove("primaryBackRadioButton", "accumulatorBackRadioButton");

            FeedHead(textId);
            // The Move button stays disabled while a head reports moving.
            Assert.False(Get<Button>("pumpHeadPage2MovePumpHeadsButton").Enabled);
            if (thenIdle)
            {
                Feed("SystemStateIdle_1");
            }
            else
            {
                // Text id 82 while running stands for a stopped move, in place of going idle.
                FeedHead("FunctionTextIDInjectStopped_82");
            }

            // Only the head matters here: even with a stop in place of idle, a primary id still
            // sends the accumulator's move and the page keeps reading moving.
            Assert.Equal(primary ? "PRIMARY BACK,ACCUMULATOR BACK" : "PRIMARY BACK", string.Join(",", pump.Moves));
            Assert.Equal(primary ? "Moving the pump heads..." : InPosition, Get<Label>("pumpHeadPage2StatusLabel").Text);
        }

        #endregion
    }
}
