/*
 * Exercises the front panel's QSM pages, menu items, system component and startup setting pages
 * against a fresh pump, reaching it through QSMService and checking both the controls' text and
 * the pump's own status XML. The constructor sets the static system name before it builds the
 * interface, then takes the interface's page control. Tests open pages and dialogs through the
 * main menu as a user would. Question boxes are answered by a timer that ticks while the action
 * waits. Startup settings are edited in an XML document loaded from the front panel's settings
 * file. One shared table checks composition balancing on three kinds of control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.CompactUtilities;
using Xunit;

namespace Talrelor.DALLENOR.Tests
{
    /// <summary>
    /// The front panel's jobs: the pages of QSMPages as QSMInterface joins them, through the in-process
    /// QSMService and remoting to the instrument server's pump.
    /// </summary>
    public class FrontPanelTests
    {
        private readonly RemoteCoreQSM pump;
        private readonly string sys;
        private readonly QSMInterface qsm;
        private readonly CoreQSMControl page;

        public FrontPanelTests()
        {
            // Each test instance gets its own pump and system name, because xUnit builds a new
            // instance for every test.
            pump = Server.NewPump(out sys);
            // Static, so it is set before the interface below is built.
            UpdatingPageControl.SystemName = sys;
            qsm = new QSMInterface("127.0.0.1");
            page = (CoreQSMControl)qsm.PageControlInstance;
            page.InitializeDefaults();
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls; a name with no match throws, and when several match
            // the first is taken.
            return (T)root.Controls.Find(name, true)[0];
        }

        private BaseMenuItem Item(string text)
        {
            // The main item is clicked before its sub-items are searched by text; First throws if
            // no item has that text.
            qsm.MainMenuItem.PerformClick();
            return qsm.MainMenuItem.MenuItems.Cast<BaseMenuItem>().First(i => i.Text == text);
        }

        private string Pump(string element)
        {
            return Server.Xml(pump.StatusXml).DocumentElement[element].InnerText;
        }

        /// <summary>
        /// Runs the action, answering a question box that it shows; true if one was shown.
        /// </summary>
        private static bool Answering(DialogResult answer, Action action)
        {
            bool asked = false;
            // A Windows Forms timer ticks only while a message loop runs on this thread, so it
            // answers boxes shown modally inside action; a box shown after action returns is never
            // seen.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because answering a box closes it, and closing
                    // changes OpenForms.
                    foreach (Form box in Application.OpenForms.OfType<ControllerMessageBox>().ToList())
                    {
                        asked = true;
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // True if any tick found a box, whatever the answer given.
            return asked;
        }

        private static XmlDocument StartupSettings()
        {
            XmlDocument doc = new XmlDocument();
            // A new document is loaded on each call, so edits made in one test never reach
            // another; the path climbs two folders above the test output folder.
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "FrontPanel", "StartupSettings.xml"));
            return doc;
        }

        [Fact]
        public void PageShowsThePumpStatusAndFollowsAFlowSetThroughTheWebService()
        {
            // The flow is set through the web service rather than the page, and UpdateStatus then
            // pulls the pump's status into the page.
            new QSMService().SetFlowParameters(sys, 1.5f, 60, 40, 0, 0);
            page.UpdateStatus();

            // Each expected text pairs with the control name at the same position; a fresh pump
            // shows its valve as D1.
            Assert.Equal(new[] { "Ready", "3000", "psi", "1.500", "mL/min", "60.0", "40.0", "0.0", "0.0", "D1" },
                new[] { "crl_State", "crl_PressureStatus", "cl_PressureUnits", "cwl_FlowStatus", "cl_FlowUnits", "cwl_CompA", "cwl_CompB", "cwl_CompC", "cwl_CompD", "csl_D" }
                .Select(n => Find<Control>(page, n).Text));
            Assert.Equal(LEDState.Running, Find<LEDStatusControl>(page, "lsc_Flow").CurrentLEDState);
            // Six entries on the D selector, one per valve position.
            Assert.Equal(6, Find<ControllerSelectorLabel>(page, "csl_D").Items.Count);
        }

        [Fact]
        public void ParameterEntryAcceptSendsFlowCompositionAndValveAndCancelSendsNothing()
        {
            BaseMenuItem edit = Item("Parameter entry");
            edit.PerformClick();
            Assert.True(page.Editing);
            Assert.True(edit.MenuDisplay.Visible);

            Find<ControllerWritableLabel>(page, "cwl_FlowStatus").EnterValue("0.5");
            Find<ControllerWritableLabel>(page, "cwl_CompA").EnterValue("30");
            // Entering 30 for A leaves B at 70.0, so the composition adds up to 100.
            Assert.Equal("70.0", Find<Control>(page, "cwl_CompB").Text);
            // Choice index 3 reaches the pump as position 4.
            Find<ControllerSelectorLabel>(page, "csl_D").Choose(3);
            edit.MenuDisplay.AcceptButton.PerformClick();

            // Accept ends editing and sends flow, composition and valve together.
            Assert.False(page.Editing);
            Assert.Equal(new[] { "0.500", "30.0", "70.0", "4" }, new[] { "Flow", "CompositionA", "CompositionB", "SolventSelectionValveDPosition" }.Select(Pump));

            edit.PerformClick();
            Find<ControllerWritableLabel>(page, "cwl_FlowStatus").EnterValue("1.2");
            edit.MenuDisplay.CancelButton.PerformClick();
            // Cancel discards the 1.2, so the pump keeps 0.500.
            Assert.Equal("0.500", Pump("Flow"));
        }

        [Fact]
        public void PrimeStartsWithTheTickedLinesAndTheMenuShowsPriming()
        {
            BaseMenuItem prime = Item("Prime A/B solvents");
            prime.PerformClick();
            CoreQSMPrimePumpControl control = Assert.IsType<CoreQSMPrimePumpControl>(qsm.ActiveControl);
            // Position 1 of line D starts unticked.
            Assert.False(Find<CheckBox>(control, "ccb_D1").Checked);

            Find<CheckBox>(control, "ccb_D2").Checked = true;
            Find<ControllerWritableLabel>(control, "cwl_Time").EnterValue("0.1");
            prime.MenuDisplay.AcceptButton.PerformClick();

            // Accept returns the interface to the status page and starts the prime on the pump.
            Assert.Same(page, qsm.ActiveControl);
            Assert.Equal("Prime", Pump("Function"));
            page.UpdateStatus();
            // After the page reads the priming status, the same menu item carries the text Priming
            // and is disabled.
            Assert.Same(prime, Item("Priming"));
            Assert.False(prime.Enabled);
        }

        [Fact]
        public void EditingItemChosenWhileAnotherIsEditedShowsOnlyItsButtonsAndActsOnItsControl()
        {
            // The window gets a temporary copy of the settings file, not the file that
            // StartupSettings loads.
            string settings = Path.GetTempFileName();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "FrontPanel", "StartupSettings.xml"), settings, true);
            using (FrontPanelForm window = new FrontPanelForm(qsm, settings))
            {
                window.Show();
                BaseMenuItem edit = Item("Parameter entry");
                BaseMenuItem prime = Item("Prime A/B solvents");

                // Prime is chosen before edit, so edit replaces prime's buttons; the second half
                // does the reverse.
                prime.PerformClick();
                edit.PerformClick();
                // Only the item chosen last shows its buttons, and its accept acts on its own
                // control.
                Assert.True(page.Visible && edit.MenuDisplay.Visible && !prime.MenuDisplay.Visible);
                Find<ControllerWritableLabel>(page, "cwl_FlowStatus").EnterValue("0.5");
                edit.MenuDisplay.AcceptButton.PerformClick();
                Assert.Equal("0.500", Pump("Flow"));

                edit.PerformClick();
                prime.PerformClick();
                Assert.True(prime.MainControl.Visible && prime.MenuDisplay.Visible && !edit.MenuDisplay.Visible);
                Find<CheckBox>(prime.MainControl, "ccb_D2").Checked = true;
                Find<ControllerWritableLabel>(prime.MainControl, "cwl_Time").EnterValue("0.1");
                prime.MenuDisplay.AcceptButton.PerformClick();
                Assert.Equal("Prime", Pump("Function"));
            }
        }

        /// <summary>
        /// A page interface whose service counts the calls that go through it.
        /// </summary>
        private class CountingInterface : QSMInterface
        {
            public CountingInterface() : base("127.0.0.1")
            {
            }

            /// <summary>
            /// Reads the count from the service held by the base class; the cast works only while
            /// GenericInstrumentControl is the object that CreateInstrumentControl returned.
            /// </summary>
            public int Calls { get { return ((CountingService)GenericInstrumentControl).Calls; } set { ((CountingService)GenericInstrumentControl).Calls = value; } }

            /// <summary>
            /// Overridden so that each interface owns a CountingService rather than a plain
            /// QSMService.
            /// </summary>
            protected override object CreateInstrumentControl()
            {
                return new CountingService();
            }

            private class CountingService : QSMService
            {
                public int Calls;

                protected override InstrCom BaseInstrCom
                {
                    // Each read of the base's instrument connection adds one to Calls.
                    get { Calls++; return base.BaseInstrCom; }
                }
            }
        }

        [Fact]
        public void MenuCommandsOfTwoInterfacesGoThroughTheirOwnServices()
        {
            CountingInterface first = new CountingInterface();
            CountingInterface second = new CountingInterface();
            // Cleared after construction, so only the Stop flow command is counted.
            first.Calls = second.Calls = 0;

            first.MainMenuItem.PerformClick();
            first.MainMenuItem.MenuItems.Cast<BaseMenuItem>().First(i => i.Text == "Stop flow").PerformClick();

            // Stop flow on the first interface goes through its own service once and never through
            // the second's.
            Assert.Equal(new[] { 1, 0 }, new[] { first.Calls, second.Calls });
        }

        [Fact]
        public void SealWashPrimeAsksBeforeStartingAndStopsWithoutAsking()
        {
            // Cancel to the question leaves the seal wash off; Yes starts it priming.
            Assert.True(Answering(DialogResult.Cancel, () => Item("Prime seal wash").PerformClick()));
            Assert.Equal("Off", Pump("SealWashPumpState"));

            Assert.True(Answering(DialogResult.Yes, () => Item("Prime seal wash").PerformClick()));
            Assert.Equal("Priming", Pump("SealWashPumpState"));

            page.UpdateStatus();
            // After the page reads the priming state, the stop item turns the seal wash off and no
            // question box appears.
            Assert.False(Answering(DialogResult.Cancel, () => Item("Stop seal wash prime").PerformClick()));
            Assert.Equal("Off", Pump("SealWashPumpState"));
        }

        [Fact]
        public void StopFlowStopsThePumpAndResetReturnsAPrimingPumpToIdle()
        {
            new QSMService().SetFlowParameters(sys, 1.0f, 100, 0, 0, 0);
            Item("Stop flow").PerformClick();
            Assert.Equal("0.000", Pump("Flow"));

            // A prime with no lines ticked still leaves a state that Reset instrument returns to
            // Idle.
            pump.PrimePump(1f, new bool[6], new bool[6], new bool[6], new bool[6], false);
            Item("Reset instrument").PerformClick();
            Assert.Equal("Idle", Pump("State"));
        }

        [Fact]
        public void SystemComponentFollowsThePumpAsksBeforeSendingAndStops()
        {
            CoreQSMSystemControl component = new CoreQSMSystemControl();
            component.InitializeDefaults();
            new QSMService().SetFlowParameters(sys, 1.5f, 60, 40, 0, 0);
            component.UpdateStatus();
            Assert.Equal("1.500", Find<Control>(component, "cwl_FlowStatus").Text);

            Find<ControllerWritableLabel>(component, "cwl_FlowStatus").EnterValue("0.8");
            // ApplyChanges(true) asks first: No sends nothing and the pump keeps 1.500, while Yes
            // sends the 0.800.
            Assert.True(Answering(DialogResult.No, () => component.ApplyChanges(true)));
            Assert.Equal("1.500", Pump("Flow"));
            Assert.True(Answering(DialogResult.Yes, () => component.ApplyChanges(true)));
            Assert.Equal("0.800", Pump("Flow"));

            component.StopFlow();
            Assert.Equal("0.000", Pump("Flow"));
        }

        [Fact]
        public void FinalConditionsAreWrittenToTheSettingsAndShownAgain()
        {
            XmlDocument settings = StartupSettings();
            QSMSysStartupEqu equ = new QSMSysStartupEqu();
            // Setting SettingXml fills the controls from the document, and each entry after that
            // is written back into it.
            equ.SettingXml = settings;
            Find<ControllerWritableLabel>(equ, "cwl_FlowStatus").EnterValue("0.5");
            Find<ControllerWritableLabel>(equ, "cwl_CompA").EnterValue("30");
            Find<ControllerSelectorLabel>(equ, "csl_D").Choose(2);

            XmlNode startup = settings.SelectSingleNode("StartupSettings/QSM/Startup");
            // Choice index 2 is stored as 3, and B is balanced to 70.0 as on the page.
            Assert.Equal(new[] { "0.500", "30.0", "70.0", "3" }, new[] { "FinalFlowRate", "FinalPercentA", "FinalPercentB", "FinalSSVDPosition" }.Select(n => startup[n].InnerText));

            QSMSysStartupEqu reopened = new QSMSysStartupEqu();
            reopened.SettingXml = settings;
            // A new control given the same document shows the stored values, with position 3 shown
            // as D3.
            Assert.Equal(new[] { "0.500", "30.0", "70.0", "D3" }, new[] { "cwl_FlowStatus", "cwl_CompA", "cwl_CompB", "csl_D" }.Select(n => Find<Control>(reopened, n).Text));
        }

        [Fact]
        public void PrimeSettingsAreWrittenAndShownAgainAndALineWithoutValveHasOneBox()
        {
            XmlDocument settings = StartupSettings();
            QSMSysStartupPrime prime = new QSMSysStartupPrime();
            prime.SettingXml = settings;
            // Line A has one box, labelled A, so its second box is disabled, while line D has all
            // six.
            Assert.Equal("A", Find<Control>(prime, "ccb_A1").Text);
            Assert.False(Find<Control>(prime, "ccb_A2").Enabled);
            Assert.True(Find<Control>(prime, "ccb_D6").Enabled);

            Find<CheckBox>(prime, "ccb_D2").Checked = true;
            Find<ControllerWritableLabel>(prime, "cwl_Time").EnterValue("0.5");
            XmlNode startup = settings.SelectSingleNode("StartupSettings/QSM/Startup");
            // The tick and the time are written as the texts true and 0.5.
            Assert.Equal(new[] { "true", "0.5" }, new[] { startup["PrimeD2"].InnerText, startup["PrimeTime"].InnerText });

            QSMSysStartupPrime reopened = new QSMSysStartupPrime();
            reopened.SettingXml = settings;
            Assert.True(Find<CheckBox>(reopened, "ccb_D2").Checked);
            Assert.False(Find<CheckBox>(reopened, "ccb_D3").Checked);
            Assert.Equal("0.5", Find<Control>(reopened, "cwl_Time").Text);
        }

        public static IEnumerable<object[]> Balancing()
        {
            // Each row holds the edited line, A to D before, the value entered, then A to D
            // expected after; e.g. setting C to 10 from 50/20/0/30 lowers D to 20, and setting D
            // to 40 from 80/20/0/0 lowers B to 0 and A to 60.
            string[][] cases =
            {
                // edited, A, B, C, D before, new value, A, B, C, D after
                new[] { "A", "50", "50", "0", "0", "30", "30.0", "70.0", "0.0", "0.0" },
                new[] { "B", "30", "70", "0", "0", "50", "30.0", "50.0", "20.0", "0.0" },
                new[] { "B", "60", "40", "0", "0", "50", "50.0", "50.0", "0.0", "0.0" },
                new[] { "C", "50", "20", "0", "30", "10", "50.0", "20.0", "10.0", "20.0" },
                new[] { "C", "50", "40", "0", "10", "20", "50.0", "20.0", "20.0", "10.0" },
                new[] { "C", "80", "10", "0", "10", "50", "50.0", "0.0", "50.0", "0.0" },
                new[] { "D", "50", "20", "30", "0", "20", "50.0", "20.0", "10.0", "20.0" },
                new[] { "D", "50", "40", "10", "0", "30", "50.0", "20.0", "0.0", "30.0" },
                new[] { "D", "80", "20", "0", "0", "40", "60.0", "0.0", "0.0", "40.0" },
                new[] { "D", "50", "30", "5", "0", "10", "50.0", "30.0", "10.0", "10.0" },
            };
            // Every case runs on each of the three controls, 30 rows in all.
            return from p in new[] { "page", "system", "startup" } from c in cases select new object[] { p, c };
        }

        [Theory]
        [MemberData(nameof(Balancing))]
        public void CompositionIsBalancedToOneHundred(string where, string[] c)
        {
            // The page is the one built by the constructor; the other two controls are built fresh
            // for each case.
            Control control = where == "page" ? page : where == "system" ? new CoreQSMSystemControl() : (Control)new QSMSysStartupEqu();
            ControllerWritableLabel[] comp = "ABCD".Select(l => Find<ControllerWritableLabel>(control, "cwl_Comp" + l)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                // The before values are set first, and then only the edited line gets an entered
                // value.
                comp[i].ForceText(c[1 + i]);
            }
            comp["ABCD".IndexOf(c[0])].EnterValue(c[5]);

            Assert.Equal(c.Skip(6), comp.Select(l => l.Text));
        }

        [Theory]
        [InlineData(1, 0)]
        [InlineData(6, 6)]
        public void AValveCountOfOneIsStoredAsNoValve(int count, int stored)
        {
            // Line A gets the given valve count and line D six; the interface built next reads
            // these counts when it is constructed.
            typeof(AcquityQSMServerLib.QSMServerClass).GetField("valveCount", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(Server.Sim(pump), new[] { count, 0, 0, 6 });
            new QSMInterface("127.0.0.1");

            // A count of 1 is stored as 0, the same as no valve, while 6 is kept.
            Assert.Equal(stored, CoreQSMInterface.valveCountA);
        }

        [Fact]
        public void PrimePageShowsOneBoxForALineWithoutValveAndSixForSixPositions()
        {
            CoreQSMPrimePumpControl prime = new CoreQSMPrimePumpControl();

            Assert.Equal(new[] { "A", "D1" }, new[] { "ccb_A1", "ccb_D1" }.Select(n => Find<Control>(prime, n).Text));
            // Line A shows only its first box, line D shows positions 2 to 6, and the hidden A2 is
            // unticked.
            Assert.Equal(new[] { false, false, true, true }, new[] { "ccb_A2", "ccb_A6", "ccb_D2", "ccb_D6" }.Select(n => Find<Control>(prime, n).Visible));
            Assert.False(Find<CheckBox>(prime, "ccb_A2").Checked);
        }

        [Fact]
        public void StatusWithoutIsPrimingKeepsTheLastPrimingState()
        {
            // The prime is started and read by the page so that the page holds a priming state;
            // seal wash is then turned on for the status fetched next.
            pump.PrimePump(1f, new bool[6], new bool[6], new bool[6], new bool[6], false);
            page.UpdateStatus();
            pump.SetSealWash(true);
            XmlDocument status = Server.Xml(new QSMService().GetControlStatusXml(sys));
            XmlNode general = status.SelectSingleNode("/*/Page/GeneralStatus");
            // The IsPriming element is removed from the general status before the page reads it.
            general.RemoveChild(general["IsPriming"]);

            page.UpdateControls(status);

            // Without IsPriming, the page keeps the priming state it read last, while the seal
            // wash state is still taken from this status.
            Assert.True(page.IsPriming);
            Assert.True(page.IsSealWashActive);
            Assert.Equal("4.000", Find<Control>(page, "cwl_FlowStatus").Text);
        }

        [Fact]
        public void ApplyChangesWithAcknowledgeSendsNothing()
        {
            // Editing is switched on directly, without going through the menu.
            page.Editing = true;
            Find<ControllerWritableLabel>(page, "cwl_FlowStatus").EnterValue("1.0");
            Find<ControllerSelectorLabel>(page, "csl_D").Choose(4);

            page.ApplyChanges(true);

            // With acknowledge set, the pump keeps a fresh pump's flow of 0.000 and valve position
            // 1.
            Assert.Equal(new[] { "0.000", "1" }, new[] { "Flow", "SolventSelectionValveDPosition" }.Select(Pump));
        }
    }
}
