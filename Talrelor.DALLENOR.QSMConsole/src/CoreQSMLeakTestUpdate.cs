/*
 * Runs a quaternary solvent manager leak test as a six-page wizard: overview, pressure and
 * solvent-line setup, end-point and retry options, a summary, live status, and results. The setup
 * pages only gather choices. Arriving on the status page turns them into one PerformLeakTest call
 * on the remote pump. The periodic status callback then re-reads the pump's status XML and moves
 * four shared flags (aborted, testStarted, testRunning, resultsGenerated) through started, running
 * and finished, or resets them on error or abort. Once a running test is seen to stop cleanly, the
 * results XML is fetched, shown on the last page, logged, and later turned into a printable text
 * report.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.Resources;
using System.Globalization;
using System.Collections.Generic;
using AeroWizard;

using Talrelor.DALLENOR.Remote;
using QSM_LEAK_TEST_END_POINTS = Talrelor.DALLENOR.Remote.ServerLibEnum.QSM_LEAK_TEST_END_POINTS;
using QSM_SOLVENTS = Talrelor.DALLENOR.Remote.ServerLibEnum.QSM_SOLVENTS;
using QSM_SOLVENT_SELECTION_VALVE_POSITIONS = Talrelor.DALLENOR.Remote.ServerLibEnum.QSM_SOLVENT_SELECTION_VALVE_POSITIONS;

namespace Talrelor.DALLENOR
{
    #region CoreQSMLeakTestUpdate Class

    public class CoreQSMLeakTestUpdate : WizardForm
    {
        #region Member Variables

        /// <summary>
        /// Remote pump interface. Every instrument call, status read and result fetch goes through
        /// it, and each such block is skipped when it is null.
        /// </summary>
        private IRemoteQSM iRemoteQSM;

        /// <summary>
        /// Set by InstrumentReset and on the first poll that sees a started test running. It stops
        /// the status callback from resetting the pump again on each later error poll.
        /// </summary>
        private bool alreadyRestarted = false;
        /// <summary>
        /// True from a successful PerformLeakTest call until the results are taken or an error or
        /// abort clears it. It is the precondition for treating a running state as "our" test.
        /// </summary>
        private bool testStarted = false;
        /// <summary>
        /// True only after a poll has seen the pump running while testStarted was set. It gates
        /// both the progress updates and the completion check.
        /// </summary>
        private bool testRunning = false;
        /// <summary>
        /// True only when the pump config reports more than one position on the line D selection
        /// valve. It decides whether line D maps to a valve position.
        /// </summary>
        private bool hasSSV = false;

        /// <summary>
        /// Set when the user stops a running test. It makes the next Next press restart the test
        /// instead of advancing, and it blocks result collection.
        /// </summary>
        private bool aborted = false;
        /// <summary>
        /// Set once results are parsed and shown. Until then the status page refuses to advance.
        /// </summary>
        private bool resultsGenerated;

        /// <summary>
        /// Refreshed on every status poll by UpdateStatus. Between polls, navigation checks act on
        /// the last reported state.
        /// </summary>
        bool reportedStateIsIdle;
        bool reportedStateIsRunning;
        bool reportedStateIsError;

        private string helpFileName;            // For saving the previous help state
        private string helpKeyword;             // so that it can be restored in OnClose
        /// <summary>
        /// Last results XML from the pump. It is kept for printing after the wizard has moved to
        /// the results page.
        /// </summary>
        private string resultsXml;
        private string errorStatus;
        /// <summary>
        /// Localized state names that the pump's "State" element is compared against as exact
        /// strings. They are loaded once in InitializeWizard.
        /// </summary>
        private string idleStatus;
        private string runningStatus;

        /// <summary>
        /// Built in code rather than in the designer. It stays hidden until the status page is
        /// shown and is null if initialization failed before it was created.
        /// </summary>
        private ConsoleToolBar statusPlotToolbar;
        /// <summary>
        /// Chosen end point of the last started test. OnFormClosing uses it to decide whether
        /// diagnostic mode must be exited.
        /// </summary>
        private QSM_LEAK_TEST_END_POINTS paramEndPoint;

        /// <summary>
        /// Primary-head pressure is shown as this much below the accumulator test pressure. It is
        /// scaled by the pressure conversion factor wherever it is applied.
        /// </summary>
        private const float TARGET_PRESSURE_DIFFERENTIAL = 2000; // psi
        /// <summary>
        /// Enumeration group names passed to the resource lookups for localized state and function
        /// names.
        /// </summary>
        private const string tSystemState = "tSystemState";
        private const string tFunction = "tFunction";



        #region Designer Generated Code

        private WizardControl leakTestWizardControl;
        private WizardPage leakTestOverviewPage;
        private Label overviewTextLabel;
        private WizardPage leakTestTestSetupPage;
        private WizardPage leakTestTestSetupOptionsPage;
        private WizardPage leakTestTestSetupSummaryPage;
        private WizardPage leakTestTestStatusPage;
        private Label overviewTextLabel2;
        private Label RecommendationTextLabel1;
        private Label recommendationsTitleLabel;
        private Label accTestPressureTitle;
        private Label testSetupDescriptionLabel;
        private Label accTestPressureUnits;
        private ComboBox ssvPositionSelectionComboBox;
        private Label ssvPositionSelectionLabel;
        private RadioButton solventLineDRadioButton;
        private RadioButton solventLineCRadioButton;
        private RadioButton solventLineBRadioButton;
        private RadioButton solventLineARadioButton;

        private Label solventLineTitleLabel;
        private Label accPrimaryPressureLabel;
        private Label optionsTitleLabel;
        private CheckBox includeNeedleCheckbox;
        private Label columnEndPointLabel;
        private RadioButton columnEndPointRadioButton;
        private Label ventValveEndPointLabel;
        private RadioButton ventValveEndPointRadioButton;
        private Label endPointsTitleLabel;
        private CheckBox retryTestCheckBox;
        private Label primeSelectedLineLabel;
        private CheckBox primeSelectedLineCheckbox;
        private Label retryTestTimesLabel;
        private ComboBox retryTestTimesComboBox;
        private Label retryTestSummaryValueLabel;
        private Label retryTestSummaryTitleLabel;
        private Label endPointSummaryValueLabel;
        private Label endPointSummaryTitleLabel;
        private Label solventLineSummaryValueLabel;
        private Label solventLineSummaryTitleLabel;
        private Label accTestPressureSummaryValueLabel;
        private Label accTestPressureSummaryTitleLabel;
        private Label testSetupSummaryLabel;
        private TextBox primaryPressureStatusTextBox;
        private TextBox accPressureStatusTextBox;
        private Label pressureStatusLabel;
        private TextBox primaryLeakRateStatusTextBox;
        private TextBox accLeakRateStatusTextBox;
        private Label primaryStatusLabel;
        private Label accStatusLabel;
        private Label leakRateStatusLabel;
        private Label accTestPressureSummaryUnitsLabel;
        private WizardPage leakTestResultPage;
        private Label resultsPageDescriptionLabel;
        private Panel leakTestResultsPanel;
        private Label leakTestRanTimesLabel;
        private Label leakTestResultsLabel;
        private Label accResultsColumnLabel;
        private Label primaryResultsColumnLabel;
        private Label accLeakTestResultTextBox;
        private TextBox primaryLeakTestResultTextBox;
        private Panel detailedResultsPanel;
        private TextBox primaryCompressionAttemptsResultTextBox;
        private TextBox accCompressionAttemptsResultTextBox;
        private Label compressionAttemptsResultsLabel;
        private Label compressionAttemptsDescriptionLabel;
        private TextBox primaryCompressedVolResultTextBox;
        private TextBox primaryFinalStrokeTextBox;
        private TextBox accCompressedVolResultTextBox;
        private TextBox accFinalStrokeTextBox;
        private Label compressedVolResultsLabel;
        private Label finalStrokeResultsLabel;
        private TextBox primaryMaxPressureTextBox;
        private TextBox accMaxPressureTextBox;
        private Label maxPressureResultLabel;
        private TextBox primaryLeakRateResultTextBox;
        private TextBox accLeakRateResultTextBox;
        private Label leakRateResultDescriptionLabel;
        private Label leakRateResultsLabel;
        private LinkLabel evaluatingResultsLinkLabel;
        private StatusPlot QSMLeakTestPlot;
        private WizardStatusProgressControl leakTestProgresStatus;
        private ConsoleTextBox accTestPressureTextBox;
        private Panel pinPlugSummaryPanel;
        private Label summaryWarningLabel;
        private PictureBox summaryWarningPictureBox;
        private CheckBox confirmSetupCheckBox;
        private PictureBox helpPictureBox;
        private Button printButton;
        private Label label1;
        private Button moreDetailsButton;
        private System.ComponentModel.IContainer components = null;
    #endregion Designer Generated Code

#endregion Member Variables

        #region Constructor

        /// <summary>
        /// Without a remote pump, InitializeWizard skips the config read, plot setup and toolbar
        /// creation, and the status callback does nothing.
        /// </summary>
        public CoreQSMLeakTestUpdate()
        {
            this.iRemoteQSM = null;
            this.InitializeWizard();
        }

        public CoreQSMLeakTestUpdate(IRemoteQSM iRemoteQSM)
        {
            this.iRemoteQSM = iRemoteQSM;
            this.InitializeWizard();
        }

        /// <summary>
        /// Sets all four test-lifecycle flags together so the status callback can move between
        /// states in one step without leaving a mixed combination.
        /// </summary>
        private void SetFlags(bool abortedVar, bool testStartedVar, bool testRunningVar, bool resultsGeneratedVar)
        {
            this.aborted = abortedVar;
            this.testStarted = testStartedVar;
            this.testRunning = testRunningVar;
            this.resultsGenerated = resultsGeneratedVar;
        }

        #region Initialize Wizard
        /// <summary>
        /// Initializes the Wizard Form.
        /// </summary>
        private void InitializeWizard()
        {
            // Designer controls must exist before anything below touches them.
            this.InitializeComponent();

            this.leakTestWizardControl.TitleIcon = null;

            // Index 0 of the five retry choices. If retry is enabled without another choice,
            // StartLeakTest sends one retry attempt.
            this.retryTestTimesComboBox.SelectedIndex = 0;
            this.hasSSV = false;
            this.alreadyRestarted = false;

            this.SetFlags(false, false, false, false);

            this.leakTestWizardControl.CancelButtonText = Resources.GetString("WizardCancelButtonText");
            this.leakTestWizardControl.FinishButtonText = Resources.GetString("WizardFinishButtonText");
            // These exact localized strings are what UpdateStatus matches the pump's reported
            // state text against.
            this.idleStatus = AcquityResources.GetICSEnumeration(null, CoreQSMLeakTestUpdate.tSystemState, "SystemStateIdle_1");
            this.runningStatus = AcquityResources.GetICSEnumeration(null, CoreQSMLeakTestUpdate.tSystemState, "SystemStateRunning_4");
            this.errorStatus = AcquityResources.GetICSEnumeration(null, CoreQSMLeakTestUpdate.tSystemState, "SystemStateError_5");

            // Save the previous help state...
            F1HelpFilter.GetHelpID(ref this.helpFileName, ref this.helpKeyword);
            // Points F1 help at this wizard's topic. The previous help ID saved just above is put
            // back in OnFormClosing.
            F1HelpFilter.SetHelpID(this, AcquityQSMGlobals.HelpFile,
                                  "/Maintaining_the_Quaternary_Solvent_Manager/testing_the_solvent_manager_for_leaks.htm");

            //Display the correct pressure label
            this.pressureStatusLabel.Text = String.Format(Resources.GetString("LeakTest_pressureStatusLabel"), Globals.PressureUnits);
            this.maxPressureResultLabel.Text = String.Format(Resources.GetString("LeakTest_MaxPressureLabel"), Globals.PressureUnits);

            //Update Primary and Accumulator Pressure
            this.accTestPressureSummaryUnitsLabel.Text = Globals.PressureUnits;
            this.accTestPressureUnits.Text = Globals.PressureUnits;
            // The designer limits of 3000 to 14000 are in base units and are rescaled here to the
            // display unit. With a factor of 1 the box accepts 3000 to 14000 and starts at 14000.
            this.accTestPressureTextBox.Minimum = (float)(3000 * Globals.PressureConversionFactor); 
            this.accTestPressureTextBox.Maximum = (float)(14000 * Globals.PressureConversionFactor);
            this.accTestPressureTextBox.Value = this.accTestPressureTextBox.Maximum;
            // Called directly so the derived primary-pressure label is filled before the user
            // edits anything.
            this.accTestPressureTextBox_TextChanged(this, null);

            //Setup Recommendations Text
            RecommendationTextLabel1.Text = String.Format(RecommendationTextLabel1.Text, (9000.0 * Globals.PressureConversionFactor), Globals.PressureUnits);

            //Setup QSMLeakTestPlot Widget
            if (this.iRemoteQSM != null)
            {
                int numSSVPositions;

                // Any failure here, such as malformed XML or a missing element, is only logged.
                // Everything after the failing step is then skipped, including the plot, the
                // toolbar and the default end point.
                try
                {
                    //PUL-884
                    string pumpConfig = this.iRemoteQSM.PumpConfig;
                    XmlDocument configDoc = new XmlDocument();
                    configDoc.LoadXml(pumpConfig);
                    XmlNode configRoot = configDoc.DocumentElement;

                    //PUL-822
                    string pumpStatusXml = this.iRemoteQSM.PumpStatusXml; //PUL-754
                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.LoadXml(pumpStatusXml);
                    XmlNode statusRoot = statusDoc.DocumentElement;

                    // A count of 0 or 1 leaves hasSSV false and the position list empty, so line D
                    // is treated as a plain line. A count of 3 adds three entries, the prefix
                    // followed by 1, 2 and 3.
                    numSSVPositions = Convert.ToInt32(configRoot["SolventSelectionValveDPositionCount"].InnerText);
                    if (numSSVPositions > 1)
                    {
                        this.hasSSV = true;
                        for (int i = 1; i <= numSSVPositions; i++)
                        {
                            this.ssvPositionSelectionComboBox.Items.Add(Resources.GetString("SolventDPrefix") + i.ToString());
                        }
                        // Selecting the first position guarantees SelectedItem and SelectedIndex
                        // are valid when line D is used with the valve.
                        this.ssvPositionSelectionComboBox.SelectedIndex = 0;
                    }

                    this.QSMLeakTestPlot.XAxisLabel = Resources.GetString("LeakTest_Minutes");
                    string[] channels = new string[] { "PrimaryLeakRate", "AccumulatorLeakRate" };

                    // The toolbar is created before the plot is initialized so it exists before
                    // the ZoomChanged handler attached below can fire.
                    this.CreateStatusPlotToolbar();
                    this.QSMLeakTestPlot.ChannelsToShowOnInit = channels;
                    // Binds the plot to the system interface and this pump by name, drawing
                    // pressures in the display unit.
                    this.QSMLeakTestPlot.Initialize(Globals.s_IRemote, new string[] { this.iRemoteQSM.PumpName }, Globals.PressureUnits, Globals.PressureConversionFactor);
                    this.QSMLeakTestPlot.ZoomChanged += new StatusPlot.ZoomChangedEventHandler(this.QSMLeakTestPlot_ZoomChanged);

                    this.leakTestProgresStatus.StatusTextVisible = true;
                    // Starts the progress control empty with a maximum of 100 and a value of 0.
                    this.UpdateProgressStatus(String.Empty, String.Empty, 100, 0);

                    // Default end point until a test is started, so closing the wizard without
                    // testing does not ask the pump to leave diagnostic mode.
                    this.paramEndPoint = QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE;
                }
                catch (Exception err)
                {
                    TraceLog.WriteException(err.Message);
                }
            }
        }

        /// <summary>
        /// Creates the status plot toolbar and it's look and feel
        /// </summary>
        private void CreateStatusPlotToolbar()
        {
            try
            {
                //Print unavailable --- PUL-659
                ConsoleToolBar.ToolButton[] toolbarButtonIds = new ConsoleToolBar.ToolButton[]
                {
                    ConsoleToolBar.ToolButton.RealTime,
                    ConsoleToolBar.ToolButton.FullView,
                    ConsoleToolBar.ToolButton.UnZoom
                };
                // Only real-time, full-view and unzoom buttons are offered.
                this.statusPlotToolbar = new ConsoleToolBar(this.Size, toolbarButtonIds);
                // Centres the toolbar horizontally in the space right of the plot. For a plot at X
                // 10, 500 wide, in a 700-wide client area with a 40-wide toolbar: the right edge
                // is 510, half the 190 gap is 95, and 510 + 95 − 20 gives 585.
                int xPos = this.QSMLeakTestPlot.Location.X + this.QSMLeakTestPlot.Width + ((this.ClientSize.Width - (this.QSMLeakTestPlot.Location.X + this.QSMLeakTestPlot.Width)) / 2) - (this.statusPlotToolbar.Width / 2);
                this.statusPlotToolbar.Location = new Point(xPos, this.QSMLeakTestPlot.Location.Y + 15);
                this.statusPlotToolbar.Height = 220;
                // Full view and unzoom start disabled because the plot starts unzoomed.
                // QSMLeakTestPlot_ZoomChanged turns them on later.
                this.statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.FullView, false);
                this.statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.UnZoom, false);
                this.statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.RealTime, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarRealtimeButton_Click));
                this.statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.FullView, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarFullViewButton_Click));
                this.statusPlotToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.UnZoom, new ConsoleToolBar.ToolButtonDelegate(this.statusPlotToolbarUnzoomButton_Click));
                // Added to the status page rather than to the form, so it only appears with that
                // page.
                this.leakTestTestStatusPage.Controls.Add(this.statusPlotToolbar);
                this.statusPlotToolbar.BringToFront();
                // Kept hidden until OnNavigatingToWizardPage shows it on arrival at the status
                // page.
                this.statusPlotToolbar.Hide();

            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Realtime button on statusPlotToolbar is clicked
        /// toggle the state of the plot
        /// </summary>
        private void statusPlotToolbarRealtimeButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Freezes or resumes live plotting. The button image is refreshed to match on the
                // next status poll.
                this.QSMLeakTestPlot.EnableUpdates = !this.QSMLeakTestPlot.EnableUpdates;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Full View button on statusPlotToolbar is clicked
        /// Reset the view of the plot (fully zoomed out)
        /// </summary>
        private void statusPlotToolbarFullViewButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.QSMLeakTestPlot.ResetFullView();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Unzoom button on statusPlotToolbar is clicked
        /// unzoom one level
        /// </summary>
        private void statusPlotToolbarUnzoomButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps back one zoom level. The resulting ZoomChanged event disables the buttons
                // again once depth returns to 0.
                this.QSMLeakTestPlot.PopZoom();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void QSMLeakTestPlot_ZoomChanged(object sender, EventArgs e)
        {
            try
            {
                // Both buttons are only useful when at least one zoom level is pushed, meaning
                // ZoomDepth is greater than 0.
                this.statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.FullView, (this.QSMLeakTestPlot.ZoomDepth > 0));
                this.statusPlotToolbar.EnableButton(ConsoleToolBar.ToolButton.UnZoom, (this.QSMLeakTestPlot.ZoomDepth > 0));
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        } 
        #endregion Initialize Wizard


        #region WizardForm Overrides
        /// <summary>
        /// Function called when the form is opening.
        /// </summary>
        protected override void OnFormOpening()
        {
        }
        /// <summary>
        /// Function called when the form is unloading.
        /// </summary>
        protected override void OnFormClosing()
        {
            // Only a column end point, with or without the needle, puts the pump in diagnostic
            // mode that must be left on close. The vent valve end point skips the call.
            if (this.iRemoteQSM != null &&
                this.paramEndPoint != QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE)
            {
                this.iRemoteQSM.TellSMToExitDiagnosticMode();
            }

            //Set Help filter back to what it was before the wizard came up
            F1HelpFilter.SetPreviousHelpID(this.helpFileName, this.helpKeyword);
        }
        /// <summary>
        /// Call when the wizard is finish with the Finish button.
        /// </summary>
        protected override void OnWizardFinishButtonClicked()
        {
        }
        /// <summary>
        /// Called when the wizard is complete with the Cancel button.
        /// </summary>
        protected override void OnWizardCancelButtonClicked()
        {
        }
        #endregion WizardForm Overrides

        /// <summary>
        /// Function called when it is navigating to a new Wizard Page.
        /// </summary>
        /// <param name="wizardPage">WizardPage initialized in the wizard.</param>
        protected override void OnNavigatingToWizardPage(WizardPage wizardPage)
        {
            // The summary page's Next button becomes Start. It is enabled at once only for the
            // vent valve end point. With the column end point, the pin-plug warning panel is shown
            // and Next waits for confirmSetupCheckBox.
            if(wizardPage == this.leakTestTestSetupSummaryPage)
            {
                this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_StartText");
                wizardPage.AllowNext = (!this.columnEndPointRadioButton.Checked);
                LoadTestSetupDataOnSummaryPage();
            }
            else
            {
                this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_NextText");
            }

            // Every arrival on the status page starts a test. The page disallows Back, so it is
            // only reached forward from the summary.
            if (wizardPage == this.leakTestTestStatusPage)
            {
                this.statusPlotToolbar.Show();
                this.StartLeakTest();
            }

        }

        private void LoadTestSetupDataOnSummaryPage()
        {
            // Copies the pressure as typed, in the display unit. StartLeakTest converts it only
            // when the test is sent.
            this.accTestPressureSummaryValueLabel.Text = this.accTestPressureTextBox.Text;

            string primeSummary = this.primeSelectedLineCheckbox.Checked ? String.Format("({0})", Resources.GetString("LeakTest_PrimeSelectedSummary")) : String.Empty;
            // For example, "Line B (prime text)" when priming is checked, or just the line name
            // with a trailing space when it is not.
            this.solventLineSummaryValueLabel.Text = String.Format("{0} {1}",  this.GetCheckedSolventLineToPrime(), primeSummary);

            // The needle note is added only for the column end point, and only while the needle
            // box is both enabled and checked.
            string needleSummary = ( this.includeNeedleCheckbox.Enabled && this.includeNeedleCheckbox.Checked ) ? String.Format("({0})", Resources.GetString("LeakTest_IncludeNeedleSummary")) : String.Empty;
            this.endPointSummaryValueLabel.Text = this.ventValveEndPointRadioButton.Checked ? this.ventValveEndPointRadioButton.Text : String.Format("{0} {1}", this.columnEndPointRadioButton.Text, needleSummary);

            // Shows the chosen retry text, or "0" when retry is off, which matches the zero
            // attempts StartLeakTest sends in that case.
            this.retryTestSummaryValueLabel.Text = this.retryTestTimesComboBox.Enabled ? this.retryTestTimesComboBox.SelectedItem.ToString() : "0";
            
            // Must agree with AllowNext set in OnNavigatingToWizardPage: the confirm box that
            // unlocks Next lives in this panel.
            this.pinPlugSummaryPanel.Visible = this.columnEndPointRadioButton.Checked;

        }

        /// <summary>
        /// Returns the display text of the chosen line for the summary. For line D with a selection
        /// valve it returns the chosen position text instead, and it returns an empty string if no
        /// line is checked.
        /// </summary>
        private string GetCheckedSolventLineToPrime()
        {
            if (this.solventLineARadioButton.Checked)
            {
                return this.solventLineARadioButton.Text;
            }
            else if (this.solventLineBRadioButton.Checked)
            {
                return this.solventLineBRadioButton.Text;
            }
            else if (this.solventLineCRadioButton.Checked)
            {
                return this.solventLineCRadioButton.Text;
            }
            else if (this.solventLineDRadioButton.Checked)
            {
                return this.hasSSV ? this.ssvPositionSelectionComboBox.SelectedItem.ToString() : this.solventLineDRadioButton.Text;
            }
            else
            {
                return String.Empty;
            }
        } 

        /// <summary>
        /// Function called when user is moving away from a Wizard Page.
        /// </summary>
        /// <param name="wizardPage">WizardPage initialized in the wizard.</param>
        protected override void OnNavigatingAwayFromWizardPage(WizardPage wizardPage)
        {
        }

        /// <summary>
        /// Function called when the user is navigating to the next Wizard Page.
        /// </summary>
        /// <param name="wizardPage">Wizard Page being navigated.</param>
        /// <returns>true if it is okay to proceed.</returns>
        protected override bool CanNavigateToNextWizardPage(WizardPage wizardPage)
        {
            // Keeps the user on the setup page while the pressure lies outside the scaled limits.
            if ( wizardPage == this.leakTestTestSetupPage &&
                ( this.accTestPressureTextBox.Value < this.accTestPressureTextBox.Minimum ||
                 this.accTestPressureTextBox.Value > this.accTestPressureTextBox.Maximum ))
            {
                return false;
            }
            else if (this.reportedStateIsError)
            {
                MessageBox.Show(Resources.GetString("LeakTest_InstrumentBusy"), Resources.GetString("LeakTest_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (wizardPage == this.leakTestTestStatusPage && this.reportedStateIsRunning)
            {
                wizardPage.AllowCancel = true;
                this.InstrumentReset();
                this.aborted = true;
                this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_StartText");
                wizardPage.AllowNext = false;
                return false;
            }
            else if (wizardPage == this.leakTestTestStatusPage && this.reportedStateIsIdle && aborted)
            {
                this.StartLeakTest();
                this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_StopText");
                return false;
            }
            else if (wizardPage == this.leakTestTestStatusPage && this.resultsGenerated == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Function called when the user is navigating back to the previous Wizard Page.
        /// </summary>
        /// <param name="wizardPage">Wizard Page being navigated.</param>
        /// <returns>true if it is okay to proceed.</returns>
        protected override bool CanNavigateToPreviousWizardPage(WizardPage wizardPage)
        {
            return true;
        }

        /// <summary>
        /// Function called to return the status information to be passed to the
        /// OnProcessInstrumentStatus function.
        /// </summary>
        /// <param name="statusObject">Object to be set to the instrument status information.</param>
        protected override void OnGetInstrumentStatus(out Object statusObject)
        {
            // Only a placeholder. OnProcessInstrumentStatus fetches the live status from the pump
            // itself.
            statusObject = new object();
        }

        /// <summary>
        /// Function called to update the dialog with the status information.
        /// </summary>
        /// <param name="statusObject">Object that was set using
        /// the OnGetInstrumentStatus function.</param>
        protected override void OnProcessInstrumentStatus(Object statusObject)
        {
            // The steps below run in a fixed order on every poll. Later checks read flags that
            // earlier checks in the same pass may have just changed.
            if (this.iRemoteQSM != null)
            {
                try
                {
                    //PUL-754
                    string pumpStatusXml = this.iRemoteQSM.PumpStatusXml;

                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.LoadXml(pumpStatusXml);
                    XmlNode statusRoot = statusDoc.DocumentElement;

                    // Must run first: every check below uses the state flags it refreshes.
                    UpdateStatus(statusRoot);

                    // Shows the Exclude image while updates are on and Include while they are
                    // frozen, so the button always shows what a click would do.
                    this.statusPlotToolbar.SetButtonImage(ConsoleToolBar.ToolButton.RealTime,
                                                          this.QSMLeakTestPlot.EnableUpdates ?
                                                          ConsoleToolBar.ToolButtonImage.Exclude : ConsoleToolBar.ToolButtonImage.Include);

                    double runTime = 0.0;
                    double totalRunTime = 0.0;

                    // An idle pump unlocks advancing from the overview and status pages and allows
                    // cancel.
                    if (this.reportedStateIsIdle)
                    {
                        this.leakTestOverviewPage.AllowNext = true;
                        this.leakTestTestStatusPage.AllowNext = true;
                        this.leakTestTestStatusPage.AllowCancel = true;
                    }

                    // The first error seen before any test has run, or been reset, triggers one
                    // automatic reset and a notice. InstrumentReset sets alreadyRestarted, so
                    // later error polls do not repeat this.
                    if (!this.alreadyRestarted && this.reportedStateIsError)
                    {
                        this.InstrumentReset();
                        MessageBox.Show(Resources.GetString("LeakTest_Reset_Instrument"), Resources.GetString("LeakTest_Reseting_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.leakTestOverviewPage.AllowNext = false;
                    }

                    // An error during our run clears every flag, shows zero run time with a
                    // full-width bar of 100 out of 100, and re-arms Next as Start.
                    if (this.reportedStateIsError && this.testRunning)
                    {
                        runTime = 0;
                        this.SetFlags(false, false, false, false);
                        this.UpdateProgressStatus(String.Format(Resources.GetString("LeakTest_Progress_Function"), Resources.GetString("LeakTest_Error")),
                                                  String.Format(Resources.GetString("Leak_test_time_progress"), runTime.ToString("N1"), Resources.GetString("LeakTest_Min")),
                                                  100, 0);
                        this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_StartText");
                        this.leakTestTestStatusPage.AllowCancel = true;
                    }

                    // Keeps aborted set but clears the other flags. This makes the completion
                    // check below fail, and on each poll the progress shows the aborted text until
                    // a restart clears it.
                    if (aborted)
                    {
                        this.SetFlags(true, false, false, false);
                        runTime = 0;
                        this.UpdateProgressStatus(String.Format(Resources.GetString("LeakTest_Progress_Function"), Resources.GetString("LeakTest_AbortedText")),
                                                  String.Format(Resources.GetString("Leak_test_time_progress"), runTime.ToString("N1"), Resources.GetString("LeakTest_Min")),
                                                  100, 0);
                    }

                    // The first running poll after a successful start promotes the run to
                    // testRunning and blocks cancel while the pump works.
                    if (this.reportedStateIsRunning && this.testStarted)
                    {
                        this.SetFlags(false, true, true, false);
                        this.alreadyRestarted = true;
                        this.leakTestTestStatusPage.AllowCancel = false;
                    }

                    // Progress values are run minutes times 10, rounded. For RunTime 3.27 of
                    // TotalRunTime 12.5 the bar gets a value of 33 out of 125, and the text shows
                    // 3.3.
                    if (this.testRunning && !this.reportedStateIsError)
                    {
                        // Parsed with invariant culture because the status XML uses '.' as the
                        // decimal separator whatever the console's locale is.
                        runTime = Convert.ToDouble(statusRoot["RunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                        totalRunTime = Convert.ToDouble(statusRoot["TotalRunTime"].InnerText, NumberFormatInfo.InvariantInfo);
                        this.UpdateProgressStatus(String.Format(Resources.GetString("LeakTest_Progress_Function"), statusRoot["FunctionTextID"].InnerText),
                                                  String.Format(Resources.GetString("Leak_test_time_progress"), runTime.ToString("N1"), Resources.GetString("LeakTest_Min")),
                                                  Convert.ToInt32(totalRunTime*10),
                                                  Convert.ToInt32(runTime*10));
                    }

                    // Our run was seen running and is no longer running, without error or abort,
                    // so it is treated as finished and its results are fetched.
                    if (!this.reportedStateIsError && !this.aborted && this.testRunning && !this.reportedStateIsRunning)
                    {
                        this.GetAndDisplayResults();
                    }
                }
                catch (Exception err)
                {
                    // Any parse or remote failure is logged, and that poll's remaining steps are
                    // skipped.
                    TraceLog.WriteException(err.Message);
                }
            }
        }

        
        /// <summary>
        /// Call GetResults , DisplayResults, set flags, create log, and make next page visible
        /// </summary>
        private void GetAndDisplayResults()
        {
            // Results are processed only when GetResults reports success. The flags are then
            // changed so this runs once per test.
            this.resultsXml = String.Empty;
            bool xmlResults;
            this.GetResults(out resultsXml, out xmlResults);
            if ((resultsXml != null || resultsXml != String.Empty) & xmlResults)
            {
                XmlDocument resultsDoc = new XmlDocument();
                resultsDoc.LoadXml(resultsXml);
                XmlNode resultsRoot = resultsDoc.DocumentElement;
                this.DisplayResults(resultsRoot);
                this.resultsGenerated = true;
                this.testStarted = false;
                this.testRunning = false;
                // Marks the run completed and sets the value equal to the current maximum so the
                // bar shows full, while keeping the last time text.
                this.UpdateProgressStatus(Resources.GetString("LeakTest_Completed"),
                                          this.leakTestProgresStatus.StatusText,
                                          this.leakTestProgresStatus.ProgressMax,
                                          this.leakTestProgresStatus.ProgressMax);
                // Records the raw results XML in the diagnostic log under the leak-test function
                // name and this pump's name.
                LogWriter log = new LogWriter(Globals.Remote.RemoteSystem.GetContext());
                log.Diagnostic(Resources.GetICSEnumeration(CoreQSMLeakTestUpdate.tFunction, "FunctionLeakTest_1011"),
                               this.iRemoteQSM.PumpName,
                               this.resultsXml);
                // Moves to the results page directly. This is why the status page's Next is
                // blocked until resultsGenerated is true.
                this.leakTestWizardControl.NextPage();
            }
        }
        /// <summary>
        /// Updates the Diagnostics Status Information
        /// </summary>
        /// <param name="statusRoot"></param>
        private void UpdateStatus(XmlNode statusRoot)
        {
            // The leak rates are shown as sent, and the pressures are localized to the display
            // unit. A missing element throws out to the caller's catch.
            this.accLeakRateStatusTextBox.Text = statusRoot["AccumulatorLeakRate"].InnerText;
            this.primaryLeakRateStatusTextBox.Text = statusRoot["PrimaryLeakRate"].InnerText;
            this.accPressureStatusTextBox.Text = Globals.LocalizePressure(statusRoot["AccumulatorPressure"].InnerText);
            this.primaryPressureStatusTextBox.Text = Globals.LocalizePressure(statusRoot["PrimaryPressure"].InnerText);
            // Exact matches on the localized state names. A state text that matches none of them
            // leaves all three flags false.
            reportedStateIsIdle = (statusRoot["State"].InnerText == idleStatus);
            reportedStateIsRunning = (statusRoot["State"].InnerText == runningStatus);
            reportedStateIsError = (statusRoot["State"].InnerText == errorStatus);
        }

        /// <summary>
        /// Function called to update the interface when there is no instrument status.
        /// </summary>
        protected override void OnUpdateUserInterface()
        {
        }
        #region UI Events
        private void confirmSetupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only relevant when the column end point is chosen. The checkbox lives in the
            // pin-plug panel that is visible only then.
            this.leakTestTestSetupSummaryPage.AllowNext = this.confirmSetupCheckBox.Checked;
        }

        private void columnEndPointRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The needle option only applies to the column end point.
            this.includeNeedleCheckbox.Visible = this.columnEndPointRadioButton.Checked;
        }

        private void retryTestCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // StartLeakTest and the summary both read retry settings through this combo only when
            // retry is checked or enabled.
            this.retryTestTimesComboBox.Enabled = this.retryTestCheckBox.Checked;
        }

        private void solventLineDRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Without a selection valve the position controls stay as the designer left them.
            if (this.hasSSV)
            {
                this.ssvPositionSelectionLabel.Visible = this.solventLineDRadioButton.Checked;
                this.ssvPositionSelectionComboBox.Visible = this.solventLineDRadioButton.Checked;
            }  
        }
        #endregion

        #region Leak Test Operation
        private void evaluatingResultsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // These locals shadow the fields so this temporary help switch does not overwrite the
            // state saved for the wizard itself.
            string helpFileName = String.Empty;     // For saving the previous help state
            string helpKeyword = String.Empty;      // so that it can be restored in OnClose

            // Save the previous help state...
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, AcquityQSMGlobals.HelpFile,
                                         "/troubleshooting_the_quaternary_solvent_manager/troubleshooting_leak_test_failures.htm");
            // Opens the troubleshooting topic now, then restores the wizard's own help topic right
            // after.
            F1HelpFilter.ShowContextHelp();

            // Set Help filter back to what it was before the wizard came up
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }

        private void leakTestTestStatusPage_Initialize(object sender, WizardPageInitEventArgs e)
        {
        }

        private void accTestPressureTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float accTestPressureValue = accTestPressureTextBox.Value;
                
                // Out-of-range entries leave the label at its last valid value. With factor 1 and
                // 14000 typed, the label shows 12000, which is 14000 − 2000.
                if (accTestPressureValue >= accTestPressureTextBox.Minimum && accTestPressureValue <= accTestPressureTextBox.Maximum)
                {
                    double pressureDifferential = CoreQSMLeakTestUpdate.TARGET_PRESSURE_DIFFERENTIAL * Globals.PressureConversionFactor;
                    this.accPrimaryPressureLabel.Text = String.Format(Resources.GetString("LeakTest_PrimarryPressure"), (accTestPressureValue - pressureDifferential).ToString(), Globals.PressureUnits);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Call Start Test using IRemoteQSM.PerformLeakTest()
        /// set flag for resultsGenerated,testRunningandtestStarted 
        /// </summary>
        private void StartLeakTest()
        {
            try
            {
                int numRetryAttempts = 0;
                this.resultsGenerated = false;
                // While the test runs, Next reads Stop and Cancel reads Close.
                // CanNavigateToNextWizardPage gives Next its Stop and Start meaning.
                this.leakTestWizardControl.NextButtonText = Resources.GetString("LeakTest_StopText");
                this.leakTestWizardControl.CancelButtonText = Resources.GetString("PumpMaintenance_CloseButton");
                this.leakTestProgresStatus.FunctionTextVisible = true;
                this.leakTestProgresStatus.ProgressBarVisible = true;

                //Calculate Pressure
                double accPressure = (this.accTestPressureTextBox.Value) / Globals.PressureConversionFactor;

                //Get Solvent and Solvent Selection Info
                QSM_SOLVENTS solvent = QSM_SOLVENTS.QSM_SOLVENT_A;
                // The position stays 0 unless line D is chosen on a pump with a selection valve.
                int ssvPosition = 0;
                this.GetSolventSelection(ref solvent, ref ssvPosition);
                // 0 means no valve position. Otherwise it is the 1-based combo index.
                QSM_SOLVENT_SELECTION_VALVE_POSITIONS position = (QSM_SOLVENT_SELECTION_VALVE_POSITIONS)ssvPosition;

                //Get Prime
                float prime = this.primeSelectedLineCheckbox.Checked ? 2.0f : 0.0f;

                //Setup End Points
                if (this.columnEndPointRadioButton.Checked)
                {
                    // Stored in the field rather than a local because OnFormClosing checks it to
                    // decide whether to leave diagnostic mode.
                    this.paramEndPoint = this.includeNeedleCheckbox.Checked ?  
                        QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_INCLUDING_NEEDLE : 
                        QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_EXCLUDING_NEEDLE;
                }
                else 
                {
                    this.paramEndPoint = QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE;
                }

                //Get Retry Test -- If unchecked, it's a value of 0
                if (this.retryTestCheckBox.Checked)
                {
                    // The combo's five entries map to 1 through 5 retries by index.
                    numRetryAttempts = this.retryTestTimesComboBox.SelectedIndex+1;
                }

                Boolean resultLog = this.iRemoteQSM.PerformLeakTest((float)accPressure, solvent, 
                    position,
                    prime, this.paramEndPoint, numRetryAttempts);
                // Only an accepted start sets testStarted. On refusal the flags stay cleared and
                // the status callback never promotes the run to running.
                if (resultLog)
                {
                    this.SetFlags(false, true, false, false);
                }
            }
            catch (Exception err)
            {
                TraceLog.WriteException(err.Message);
            }
        }

        /// <summary>
        /// Get Solvent and Solvent Selection Info
        /// </summary>
        /// <param name="solvent">Solvent Line A,B,C, or D w/o SSV</param>
        /// <param name="ssvPosition">Solvent line D position through Solvent Selection Valve</param>
        private void GetSolventSelection(ref QSM_SOLVENTS solvent, ref int ssvPosition)
        {
            // The ref values are only overwritten for the checked line. With no line checked the
            // caller's defaults stay, and ssvPosition changes only for line D with a valve.
            if (this.solventLineARadioButton.Checked)
            {
                solvent = QSM_SOLVENTS.QSM_SOLVENT_A;
            }
            else if (this.solventLineBRadioButton.Checked)
            {
                solvent = QSM_SOLVENTS.QSM_SOLVENT_B;
            }
            else if (this.solventLineCRadioButton.Checked)
            {
                solvent = QSM_SOLVENTS.QSM_SOLVENT_C;
            }
            else if (this.solventLineDRadioButton.Checked)
            {
                solvent = QSM_SOLVENTS.QSM_SOLVENT_D;
                if (this.hasSSV)
                    ssvPosition = this.ssvPositionSelectionComboBox.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// When an error has occurred or we are aborting
        /// need to reset the instrument
        /// </summary>
        private void InstrumentReset()
        {
            if (this.iRemoteQSM != null)
            {
                try
                {
                    // Set before the remote calls so that a failing abort or reset still
                    // suppresses the callback's automatic reset.
                    this.alreadyRestarted = true;
                    // Abort comes first, then reset, matching the order used both for the user's
                    // Stop and for the automatic error recovery.
                    this.iRemoteQSM.AbortPump();
                    this.iRemoteQSM.ResetPump();
                }
                catch (Exception err)
                {
                    TraceLog.WriteException(err);
                }
            }
        }
        /// <summary>
        /// Displays results info on Check Results Page
        /// </summary>
        protected void DisplayResults(XmlNode resultsRoot)
        {
            try
            {
                // Each side shows either the compression result or, when that text equals one
                // specific localized result value, the monitoring result. XmlToText applies the
                // same rule, so the screen and the printout agree.
                if (resultsRoot["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
                {
                    //Only display the value if the acc compress passes
                    this.accLeakTestResultTextBox.Text = resultsRoot["AccCompressResult"].InnerText;
                }
                else
                {

                    this.accLeakTestResultTextBox.Text = resultsRoot["AccMonitorResult"].InnerText;
                }

                // The primary side compares against a different result value than the accumulator
                // side.
                if (resultsRoot["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
                {
                    //Only display the value if the pri compress passes
                    this.primaryLeakTestResultTextBox.Text = resultsRoot["PriCompressResult"].InnerText;
                }
                else
                {
                    this.primaryLeakTestResultTextBox.Text = resultsRoot["PriMonitorResult"].InnerText;
                }

                this.accLeakRateResultTextBox.Text = resultsRoot["AccLeakRateDuringAccMonitoring"].InnerText;
                this.primaryLeakRateResultTextBox.Text = resultsRoot["PriLeakRate"].InnerText;
                // The maximum pressures are localized to the display unit. All other detail values
                // are copied from the XML as sent.
                this.accMaxPressureTextBox.Text = Globals.LocalizePressure(resultsRoot["AccPressureMax"].InnerText);
                this.primaryMaxPressureTextBox.Text = Globals.LocalizePressure(resultsRoot["PriPressureMax"].InnerText);
                this.accFinalStrokeTextBox.Text = resultsRoot["AccPercentOfStrokeForCompress"].InnerText;
                this.primaryFinalStrokeTextBox.Text = resultsRoot["PriPercentOfStrokeForCompress"].InnerText;
                this.accCompressedVolResultTextBox.Text = resultsRoot["AccVolumeForCompress"].InnerText;
                this.primaryCompressedVolResultTextBox.Text = resultsRoot["PriVolumeForCompress"].InnerText;
                this.accCompressionAttemptsResultTextBox.Text = resultsRoot["AccCompressAttempts"].InnerText;
                this.primaryCompressionAttemptsResultTextBox.Text = resultsRoot["PriCompressAttempts"].InnerText;

                // Fills the "test ran N times" sentence from TestAttempts.
                this.leakTestRanTimesLabel.Text = String.Format(Resources.GetString("LeakTest_ResultsTestRanTimes"),
                    resultsRoot["TestAttempts"].InnerText);
            }
            catch (Exception err)
            {
                TraceLog.WriteException(err);
            }
        }

        /// <summary>
        /// Get the leak test results
        /// </summary>
        protected void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The outputs default to empty and false, so with no pump or on an exception the
            // caller sees a failed fetch.
            resultsXml = String.Empty;
            xmlResults = false;
            if (this.iRemoteQSM != null)
            {
                try
                {
                    xmlResults = this.iRemoteQSM.GetLeakTestResults(out resultsXml);
                }
                catch (Exception err)
                {
                    TraceLog.WriteException(err);
                }
            }
        }

        private void UpdateProgressStatus(string functionText, string statusText, int maxValue, int currentValue)
        {
            this.leakTestProgresStatus.FunctionText = functionText;

            // A value above the maximum raises the maximum to the value plus 20. For example, 130
            // against 125 gives a maximum of 150, so the bar never overflows.
            if (currentValue <= maxValue)
            {
                this.leakTestProgresStatus.ProgressMax = maxValue;
            }
            else
            {
                this.leakTestProgresStatus.ProgressMax = currentValue + 20;
            }

            this.leakTestProgresStatus.ProgressValue = currentValue;
            this.leakTestProgresStatus.StatusText = statusText;
        }
        #endregion

        #region Print Handling

        private void helpPictureBox_Click(object sender, EventArgs e)
        {
            // Shows whichever help topic is current, which is normally the one set in
            // InitializeWizard.
            F1HelpFilter.ShowContextHelp();
        }

        private static double getPrimaryPressureValue(string accPressure)
        {
            // Parsed with the current culture. The input is the accumulator pressure text from the
            // results XML.
            double pressure = System.Convert.ToDouble(accPressure);
            // used to keep the measurement consistent, always shows the target pressures
            pressure -= (CoreQSMLeakTestUpdate.TARGET_PRESSURE_DIFFERENTIAL * Globals.PressureConversionFactor);
            return pressure;
        }

        public static string XmlToText(string xml)
        {
            try
            {
                // Builds the printable report in a fixed order: title, parameters, accumulator
                // section, primary section, then test attempts. Sections are separated by CRLF
                // lines.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                XmlNode root = xmlDoc.DocumentElement;
                sb.AppendFormat(Resources.GetString("LeakTest_ReportTitle"), Resources.GetString("LeakTest_ReportLeakTest"));
                sb.Append("\r\n");

                sb.Append(Resources.GetString("LeakTest_ReportParameters"));
                // Reads the element spelled "AccPresure", which is the name used in the results
                // XML.
                sb.AppendFormat(Resources.GetString("LeakTest_ReportAccumulatorPressure"), System.Convert.ToDouble(root["AccPresure"].InnerText).ToString(), Globals.PressureUnits);

                // For an accumulator value of 14000 with factor 1, the report's primary pressure
                // reads 12000.
                string primaryPressure = CoreQSMLeakTestUpdate.getPrimaryPressureValue(root["AccPresure"].InnerText).ToString();
                sb.AppendFormat(Resources.GetString("LeakTest_ReportPrimaryPressure"), primaryPressure, Globals.PressureUnits);
                
                // The solvent arrives as numeric text and is parsed as a double before being cast.
                // A value matching no line adds no solvent line to the report.
                int Solvent = (int)Convert.ToDouble(root["ParamSolvent"].InnerText);
                if (Solvent == (int)QSM_SOLVENTS.QSM_SOLVENT_A)
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportSolventA"), String.Empty);
                }
                else if (Solvent == (int)QSM_SOLVENTS.QSM_SOLVENT_B)
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportSolventB"), String.Empty);
                }
                else if (Solvent == (int)QSM_SOLVENTS.QSM_SOLVENT_C)
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportSolventC"), String.Empty);
                }
                else if (Solvent == (int)QSM_SOLVENTS.QSM_SOLVENT_D)
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportSolventD"), String.Empty);
                }

                if (Convert.ToDouble(root["ParamPrime"].InnerText) > 0)
                {
                    sb.Append(Resources.GetString("LeakTest_ReportPrimeEnabled"));
                }
                else
                {
                    sb.Append(Resources.GetString("LeakTest_ReportPrimeDisabled"));
                }

                // End points are matched the same way. An unknown value adds no end-point line.
                int endPoint = (int)Convert.ToDouble(root["ParamEndPoint"].InnerText);
                if (endPoint == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE)
                {
                    sb.Append(Resources.GetString("LeakTest_ReportEndPointVentValve"));
                }
                else if (endPoint == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_EXCLUDING_NEEDLE)
                {
                    sb.Append(Resources.GetString("LeakTest_ReportEndPointColumn"));
                }
                else if (endPoint == (int)QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_INCLUDING_NEEDLE)
                {
                    sb.Append(Resources.GetString("LeakTest_ReportEndPointColumnIncludeNeedle"));
                }

                sb.AppendFormat(Resources.GetString("LeakTest_ReportAdditionalTestAttempts"), System.Convert.ToDouble(root["AdditionalTestAtempt"].InnerText).ToString());
                sb.Append("\r\n");

                sb.Append(Resources.GetString("LeakTest_ReportAccumulator"));
                // Uses the same compression-versus-monitoring choice as DisplayResults.
                if (root["AccCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_12"))
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["AccCompressResult"].InnerText);
                }
                else
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["AccMonitorResult"].InnerText);
                }

                sb.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), root["AccLeakRateDuringAccMonitoring"].InnerText);
                // The maximum pressures are localized with the extra 0 argument and then followed
                // by the unit.
                sb.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(root["AccPressureMax"].InnerText, 0), Globals.PressureUnits);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), root["AccPercentOfStrokeForCompress"].InnerText);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), root["AccVolumeForCompress"].InnerText);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), root["AccCompressAttempts"].InnerText);
                sb.Append("\r\n");

                sb.Append(Resources.GetString("LeakTest_ReportPrimary"));
                if (root["PriCompressResult"].InnerText != Resources.GetICSEnumeration("tResult", "Result_28"))
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["PriCompressResult"].InnerText);
                }
                else
                {
                    sb.AppendFormat(Resources.GetString("LeakTest_ReportResult"), root["PriMonitorResult"].InnerText);
                }

                sb.AppendFormat(Resources.GetString("LeakTest_ReportLeakRate"), root["PriLeakRate"].InnerText);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportMaximumPressure"), Globals.LocalizePressure(root["PriPressureMax"].InnerText, 0), Globals.PressureUnits);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportPercentOfStroke"), root["PriPercentOfStrokeForCompress"].InnerText);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportCompressedVolume"), root["PriVolumeForCompress"].InnerText);
                sb.AppendFormat(Resources.GetString("LeakTest_ReportCompressionAttempts"), root["PriCompressAttempts"].InnerText);
                sb.Append("\r\n");

                sb.AppendFormat(Resources.GetString("LeakTest_ReportTestAttempts"), root["TestAttempts"].InnerText);
                sb.Append("\r\n");

                return sb.ToString();
            }
            catch (Exception err)
            {
                // Any missing element or parse error is logged, and an empty report is returned
                // instead of a partial one.
                TraceLog.WriteException(err);
            }

            return "";
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            try
            {
                // These values are set on the base form before printing, presumably for the print
                // header.
                this.functionName = Resources.GetICSEnumeration(CoreQSMLeakTestUpdate.tFunction, "FunctionLeakTest_1011");
                this.instrumentName = this.iRemoteQSM.PumpName;
                // Uses the results XML kept by GetAndDisplayResults, so this only produces a
                // report after a completed test.
                string report = XmlToText(resultsXml);

                Bitmap qsmPlot = this.QSMLeakTestPlot.GetImage();

                // The plot image is attached when one can be captured. Otherwise only the text is
                // printed.
                if (qsmPlot != null)
                {
                    this.Print(report, qsmPlot);
                }
                else
                {
                    this.Print(report);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        #endregion

        #region More Button Handling
        private void moreDetailsButton_Click(object sender, EventArgs e)
        {
            // Toggles the detail panel and relabels the button to show the action the next click
            // will take.
            this.detailedResultsPanel.Visible = ! this.detailedResultsPanel.Visible;
            this.moreDetailsButton.Text = this.detailedResultsPanel.Visible ? Resources.GetString("LeakTest_CollapseResults") : Resources.GetString("LeakTest_ExpandResults");
        }
        #endregion
        #endregion

        #region Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer's component container is disposed here. The base form disposes
            // everything else.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreQSMLeakTestUpdate));
            this.leakTestWizardControl = new AeroWizard.WizardControl();
            this.leakTestOverviewPage = new AeroWizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.helpPictureBox = new System.Windows.Forms.PictureBox();
            this.RecommendationTextLabel1 = new System.Windows.Forms.Label();
            this.recommendationsTitleLabel = new System.Windows.Forms.Label();
            this.overviewTextLabel2 = new System.Windows.Forms.Label();
            this.overviewTextLabel = new System.Windows.Forms.Label();
            this.leakTestTestSetupPage = new AeroWizard.WizardPage();
            this.accTestPressureTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
            this.ssvPositionSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.ssvPositionSelectionLabel = new System.Windows.Forms.Label();
            this.solventLineDRadioButton = new System.Windows.Forms.RadioButton();
            this.solventLineCRadioButton = new System.Windows.Forms.RadioButton();
            this.solventLineBRadioButton = new System.Windows.Forms.RadioButton();
            this.solventLineARadioButton = new System.Windows.Forms.RadioButton();
            this.solventLineTitleLabel = new System.Windows.Forms.Label();
            this.accPrimaryPressureLabel = new System.Windows.Forms.Label();
            this.accTestPressureUnits = new System.Windows.Forms.Label();
            this.accTestPressureTitle = new System.Windows.Forms.Label();
            this.testSetupDescriptionLabel = new System.Windows.Forms.Label();
            this.leakTestTestSetupOptionsPage = new AeroWizard.WizardPage();
            this.retryTestTimesLabel = new System.Windows.Forms.Label();
            this.retryTestTimesComboBox = new System.Windows.Forms.ComboBox();
            this.retryTestCheckBox = new System.Windows.Forms.CheckBox();
            this.primeSelectedLineLabel = new System.Windows.Forms.Label();
            this.primeSelectedLineCheckbox = new System.Windows.Forms.CheckBox();
            this.optionsTitleLabel = new System.Windows.Forms.Label();
            this.includeNeedleCheckbox = new System.Windows.Forms.CheckBox();
            this.columnEndPointLabel = new System.Windows.Forms.Label();
            this.columnEndPointRadioButton = new System.Windows.Forms.RadioButton();
            this.ventValveEndPointLabel = new System.Windows.Forms.Label();
            this.ventValveEndPointRadioButton = new System.Windows.Forms.RadioButton();
            this.endPointsTitleLabel = new System.Windows.Forms.Label();
            this.leakTestTestSetupSummaryPage = new AeroWizard.WizardPage();
            this.pinPlugSummaryPanel = new System.Windows.Forms.Panel();
            this.summaryWarningLabel = new System.Windows.Forms.Label();
            this.summaryWarningPictureBox = new System.Windows.Forms.PictureBox();
            this.confirmSetupCheckBox = new System.Windows.Forms.CheckBox();
            this.accTestPressureSummaryUnitsLabel = new System.Windows.Forms.Label();
            this.retryTestSummaryValueLabel = new System.Windows.Forms.Label();
            this.retryTestSummaryTitleLabel = new System.Windows.Forms.Label();
            this.endPointSummaryValueLabel = new System.Windows.Forms.Label();
            this.endPointSummaryTitleLabel = new System.Windows.Forms.Label();
            this.solventLineSummaryValueLabel = new System.Windows.Forms.Label();
            this.solventLineSummaryTitleLabel = new System.Windows.Forms.Label();
            this.accTestPressureSummaryValueLabel = new System.Windows.Forms.Label();
            this.accTestPressureSummaryTitleLabel = new System.Windows.Forms.Label();
            this.testSetupSummaryLabel = new System.Windows.Forms.Label();
            this.leakTestTestStatusPage = new AeroWizard.WizardPage();
            this.leakTestProgresStatus = new Talrelor.DALLENOR.WizardStatusProgressControl();
            this.QSMLeakTestPlot = new Talrelor.DALLENOR.StatusPlot();
            this.primaryPressureStatusTextBox = new System.Windows.Forms.TextBox();
            this.accPressureStatusTextBox = new System.Windows.Forms.TextBox();
            this.pressureStatusLabel = new System.Windows.Forms.Label();
            this.primaryLeakRateStatusTextBox = new System.Windows.Forms.TextBox();
            this.accLeakRateStatusTextBox = new System.Windows.Forms.TextBox();
            this.primaryStatusLabel = new System.Windows.Forms.Label();
            this.accStatusLabel = new System.Windows.Forms.Label();
            this.leakRateStatusLabel = new System.Windows.Forms.Label();
            this.leakTestResultPage = new AeroWizard.WizardPage();
            this.printButton = new System.Windows.Forms.Button();
            this.evaluatingResultsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.resultsPageDescriptionLabel = new System.Windows.Forms.Label();
            this.leakTestResultsPanel = new System.Windows.Forms.Panel();
            this.moreDetailsButton = new System.Windows.Forms.Button();
            this.primaryResultsColumnLabel = new System.Windows.Forms.Label();
            this.accLeakTestResultTextBox = new System.Windows.Forms.Label();
            this.primaryLeakTestResultTextBox = new System.Windows.Forms.TextBox();
            this.accResultsColumnLabel = new System.Windows.Forms.Label();
            this.leakTestResultsLabel = new System.Windows.Forms.Label();
            this.leakTestRanTimesLabel = new System.Windows.Forms.Label();
            this.detailedResultsPanel = new System.Windows.Forms.Panel();
            this.primaryCompressionAttemptsResultTextBox = new System.Windows.Forms.TextBox();
            this.accCompressionAttemptsResultTextBox = new System.Windows.Forms.TextBox();
            this.compressionAttemptsResultsLabel = new System.Windows.Forms.Label();
            this.compressionAttemptsDescriptionLabel = new System.Windows.Forms.Label();
            this.primaryCompressedVolResultTextBox = new System.Windows.Forms.TextBox();
            this.primaryFinalStrokeTextBox = new System.Windows.Forms.TextBox();
            this.accCompressedVolResultTextBox = new System.Windows.Forms.TextBox();
            this.accFinalStrokeTextBox = new System.Windows.Forms.TextBox();
            this.compressedVolResultsLabel = new System.Windows.Forms.Label();
            this.finalStrokeResultsLabel = new System.Windows.Forms.Label();
            this.primaryMaxPressureTextBox = new System.Windows.Forms.TextBox();
            this.accMaxPressureTextBox = new System.Windows.Forms.TextBox();
            this.maxPressureResultLabel = new System.Windows.Forms.Label();
            this.primaryLeakRateResultTextBox = new System.Windows.Forms.TextBox();
            this.accLeakRateResultTextBox = new System.Windows.Forms.TextBox();
            this.leakRateResultDescriptionLabel = new System.Windows.Forms.Label();
            this.leakRateResultsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.leakTestWizardControl)).BeginInit();
            this.leakTestOverviewPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
            this.leakTestTestSetupPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accTestPressureTextBox)).BeginInit();
            this.leakTestTestSetupOptionsPage.SuspendLayout();
            this.leakTestTestSetupSummaryPage.SuspendLayout();
            this.pinPlugSummaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryWarningPictureBox)).BeginInit();
            this.leakTestTestStatusPage.SuspendLayout();
            this.leakTestResultPage.SuspendLayout();
            this.leakTestResultsPanel.SuspendLayout();
            this.detailedResultsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leakTestWizardControl
            // 
            this.leakTestWizardControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.leakTestWizardControl, "leakTestWizardControl");
            this.leakTestWizardControl.Name = "leakTestWizardControl";
            this.leakTestWizardControl.Pages.Add(this.leakTestOverviewPage);
            this.leakTestWizardControl.Pages.Add(this.leakTestTestSetupPage);
            this.leakTestWizardControl.Pages.Add(this.leakTestTestSetupOptionsPage);
            this.leakTestWizardControl.Pages.Add(this.leakTestTestSetupSummaryPage);
            this.leakTestWizardControl.Pages.Add(this.leakTestTestStatusPage);
            this.leakTestWizardControl.Pages.Add(this.leakTestResultPage);

            // 
            // leakTestOverviewPage
            // 
            this.leakTestOverviewPage.Controls.Add(this.label1);
            this.leakTestOverviewPage.Controls.Add(this.helpPictureBox);
            this.leakTestOverviewPage.Controls.Add(this.RecommendationTextLabel1);
            this.leakTestOverviewPage.Controls.Add(this.recommendationsTitleLabel);
            this.leakTestOverviewPage.Controls.Add(this.overviewTextLabel2);
            this.leakTestOverviewPage.Controls.Add(this.overviewTextLabel);
            this.leakTestOverviewPage.Name = "leakTestOverviewPage";
            resources.ApplyResources(this.leakTestOverviewPage, "leakTestOverviewPage");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.label1.Name = "label1";
            this.helpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpPictureBox, "helpPictureBox");
            this.helpPictureBox.Name = "helpPictureBox";
            this.helpPictureBox.TabStop = false;
            this.helpPictureBox.Click += new System.EventHandler(this.helpPictureBox_Click);
            // 
            // RecommendationTextLabel1
            // 
            resources.ApplyResources(this.RecommendationTextLabel1, "RecommendationTextLabel1");
            this.RecommendationTextLabel1.Name = "RecommendationTextLabel1";
            // 
            // recommendationsTitleLabel
            // 
            resources.ApplyResources(this.recommendationsTitleLabel, "recommendationsTitleLabel");
            this.recommendationsTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.recommendationsTitleLabel.Name = "recommendationsTitleLabel";
            // 
            // overviewTextLabel2
            // 
            resources.ApplyResources(this.overviewTextLabel2, "overviewTextLabel2");
            this.overviewTextLabel2.Name = "overviewTextLabel2";
            // 
            // overviewTextLabel
            // 
            resources.ApplyResources(this.overviewTextLabel, "overviewTextLabel");
            this.overviewTextLabel.Name = "overviewTextLabel";
            // 
            // leakTestTestSetupPage
            // 
            this.leakTestTestSetupPage.Controls.Add(this.accTestPressureTextBox);
            this.leakTestTestSetupPage.Controls.Add(this.ssvPositionSelectionComboBox);
            this.leakTestTestSetupPage.Controls.Add(this.ssvPositionSelectionLabel);
            this.leakTestTestSetupPage.Controls.Add(this.solventLineDRadioButton);
            this.leakTestTestSetupPage.Controls.Add(this.solventLineCRadioButton);
            this.leakTestTestSetupPage.Controls.Add(this.solventLineBRadioButton);
            this.leakTestTestSetupPage.Controls.Add(this.solventLineARadioButton);
            this.leakTestTestSetupPage.Controls.Add(this.solventLineTitleLabel);
            this.leakTestTestSetupPage.Controls.Add(this.accPrimaryPressureLabel);
            this.leakTestTestSetupPage.Controls.Add(this.accTestPressureUnits);
            this.leakTestTestSetupPage.Controls.Add(this.accTestPressureTitle);
            this.leakTestTestSetupPage.Controls.Add(this.testSetupDescriptionLabel);
            this.leakTestTestSetupPage.Name = "leakTestTestSetupPage";
            resources.ApplyResources(this.leakTestTestSetupPage, "leakTestTestSetupPage");
            // 
            // accTestPressureTextBox
            // 
            this.accTestPressureTextBox.BackColor = System.Drawing.Color.White;
            this.accTestPressureTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.accTestPressureTextBox.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.EditableField;
            this.accTestPressureTextBox.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.accTestPressureTextBox.DecimalPlaces = 0;
            this.accTestPressureTextBox.Exclusive = false;
            resources.ApplyResources(this.accTestPressureTextBox, "accTestPressureTextBox");
            this.accTestPressureTextBox.ForeColor = System.Drawing.Color.Black;
            this.accTestPressureTextBox.HasError = false;
            this.accTestPressureTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.TextBoxInitialzeDefault;
            this.accTestPressureTextBox.InvariantText = "14000";
            this.accTestPressureTextBox.Maximum = 14000F;
            this.accTestPressureTextBox.Minimum = 3000F;
            this.accTestPressureTextBox.Name = "accTestPressureTextBox";
            this.accTestPressureTextBox.OffIsZero = false;
            this.accTestPressureTextBox.Offline = false;
            this.accTestPressureTextBox.ToolTip = "";
            this.accTestPressureTextBox.ValidationXPath = null;
            this.accTestPressureTextBox.ValidationSchema = null;
            this.accTestPressureTextBox.ValidationElement = null;
            this.accTestPressureTextBox.Value = 14000F;
            this.accTestPressureTextBox.TextChanged += new System.EventHandler(this.accTestPressureTextBox_TextChanged);
            // 
            // ssvPositionSelectionComboBox
            // 
            this.ssvPositionSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ssvPositionSelectionComboBox, "ssvPositionSelectionComboBox");
            this.ssvPositionSelectionComboBox.FormattingEnabled = true;
            this.ssvPositionSelectionComboBox.Name = "ssvPositionSelectionComboBox";
            // 
            // ssvPositionSelectionLabel
            // 
            resources.ApplyResources(this.ssvPositionSelectionLabel, "ssvPositionSelectionLabel");
            this.ssvPositionSelectionLabel.Name = "ssvPositionSelectionLabel";
            // 
            // solventLineDRadioButton
            // 
            resources.ApplyResources(this.solventLineDRadioButton, "solventLineDRadioButton");
            this.solventLineDRadioButton.Name = "solventLineDRadioButton";
            this.solventLineDRadioButton.UseVisualStyleBackColor = true;
            this.solventLineDRadioButton.CheckedChanged += new System.EventHandler(this.solventLineDRadioButton_CheckedChanged);
            // 
            // solventLineCRadioButton
            // 
            resources.ApplyResources(this.solventLineCRadioButton, "solventLineCRadioButton");
            this.solventLineCRadioButton.Name = "solventLineCRadioButton";
            this.solventLineCRadioButton.UseVisualStyleBackColor = true;
            // 
            // solventLineBRadioButton
            // 
            resources.ApplyResources(this.solventLineBRadioButton, "solventLineBRadioButton");
            this.solventLineBRadioButton.Name = "solventLineBRadioButton";
            this.solventLineBRadioButton.UseVisualStyleBackColor = true;
            // 
            // solventLineARadioButton
            // 
            resources.ApplyResources(this.solventLineARadioButton, "solventLineARadioButton");
            this.solventLineARadioButton.Checked = true;
            this.solventLineARadioButton.Name = "solventLineARadioButton";
            this.solventLineARadioButton.TabStop = true;
            this.solventLineARadioButton.UseVisualStyleBackColor = true;
            // 
            // solventLineTitleLabel
            // 
            resources.ApplyResources(this.solventLineTitleLabel, "solventLineTitleLabel");
            this.solventLineTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.solventLineTitleLabel.Name = "solventLineTitleLabel";
            // 
            // accPrimaryPressureLabel
            // 
            resources.ApplyResources(this.accPrimaryPressureLabel, "accPrimaryPressureLabel");
            this.accPrimaryPressureLabel.Name = "accPrimaryPressureLabel";
            // 
            // accTestPressureUnits
            // 
            resources.ApplyResources(this.accTestPressureUnits, "accTestPressureUnits");
            this.accTestPressureUnits.Name = "accTestPressureUnits";
            // 
            // accTestPressureTitle
            // 
            resources.ApplyResources(this.accTestPressureTitle, "accTestPressureTitle");
            this.accTestPressureTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.accTestPressureTitle.Name = "accTestPressureTitle";
            // 
            // testSetupDescriptionLabel
            // 
            resources.ApplyResources(this.testSetupDescriptionLabel, "testSetupDescriptionLabel");
            this.testSetupDescriptionLabel.Name = "testSetupDescriptionLabel";
            // 
            // leakTestTestSetupOptionsPage
            // 
            this.leakTestTestSetupOptionsPage.Controls.Add(this.retryTestTimesLabel);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.retryTestTimesComboBox);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.retryTestCheckBox);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.primeSelectedLineLabel);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.primeSelectedLineCheckbox);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.optionsTitleLabel);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.includeNeedleCheckbox);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.columnEndPointLabel);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.columnEndPointRadioButton);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.ventValveEndPointLabel);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.ventValveEndPointRadioButton);
            this.leakTestTestSetupOptionsPage.Controls.Add(this.endPointsTitleLabel);
            this.leakTestTestSetupOptionsPage.Name = "leakTestTestSetupOptionsPage";
            resources.ApplyResources(this.leakTestTestSetupOptionsPage, "leakTestTestSetupOptionsPage");
            // 
            // retryTestTimesLabel
            // 
            resources.ApplyResources(this.retryTestTimesLabel, "retryTestTimesLabel");
            this.retryTestTimesLabel.Name = "retryTestTimesLabel";
            // 
            // retryTestTimesComboBox
            // 
            this.retryTestTimesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.retryTestTimesComboBox, "retryTestTimesComboBox");
            this.retryTestTimesComboBox.FormattingEnabled = true;
            this.retryTestTimesComboBox.Items.AddRange(new object[] {
            resources.GetString("retryTestTimesComboBox.Items"),
            resources.GetString("retryTestTimesComboBox.Items1"),
            resources.GetString("retryTestTimesComboBox.Items2"),
            resources.GetString("retryTestTimesComboBox.Items3"),
            resources.GetString("retryTestTimesComboBox.Items4")});
            this.retryTestTimesComboBox.Name = "retryTestTimesComboBox";
            // 
            // retryTestCheckBox
            // 
            resources.ApplyResources(this.retryTestCheckBox, "retryTestCheckBox");
            this.retryTestCheckBox.Name = "retryTestCheckBox";
            this.retryTestCheckBox.UseVisualStyleBackColor = true;
            this.retryTestCheckBox.CheckedChanged += new System.EventHandler(this.retryTestCheckBox_CheckedChanged);
            // 
            // primeSelectedLineLabel
            // 
            this.primeSelectedLineLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.primeSelectedLineLabel, "primeSelectedLineLabel");
            this.primeSelectedLineLabel.Name = "primeSelectedLineLabel";
            // 
            // primeSelectedLineCheckbox
            // 
            resources.ApplyResources(this.primeSelectedLineCheckbox, "primeSelectedLineCheckbox");
            this.primeSelectedLineCheckbox.Checked = true;
            this.primeSelectedLineCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primeSelectedLineCheckbox.Name = "primeSelectedLineCheckbox";
            this.primeSelectedLineCheckbox.UseVisualStyleBackColor = true;
            // 
            // optionsTitleLabel
            // 
            resources.ApplyResources(this.optionsTitleLabel, "optionsTitleLabel");
            this.optionsTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.optionsTitleLabel.Name = "optionsTitleLabel";
            // 
            // includeNeedleCheckbox
            // 
            resources.ApplyResources(this.includeNeedleCheckbox, "includeNeedleCheckbox");
            this.includeNeedleCheckbox.Checked = true;
            this.includeNeedleCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeNeedleCheckbox.Name = "includeNeedleCheckbox";
            this.includeNeedleCheckbox.UseVisualStyleBackColor = true;
            // 
            // columnEndPointLabel
            // 
            resources.ApplyResources(this.columnEndPointLabel, "columnEndPointLabel");
            this.columnEndPointLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.columnEndPointLabel.Name = "columnEndPointLabel";
            // 
            // columnEndPointRadioButton
            // 
            resources.ApplyResources(this.columnEndPointRadioButton, "columnEndPointRadioButton");
            this.columnEndPointRadioButton.Name = "columnEndPointRadioButton";
            this.columnEndPointRadioButton.UseVisualStyleBackColor = true;
            this.columnEndPointRadioButton.CheckedChanged += new System.EventHandler(this.columnEndPointRadioButton_CheckedChanged);
            // 
            // ventValveEndPointLabel
            // 
            resources.ApplyResources(this.ventValveEndPointLabel, "ventValveEndPointLabel");
            this.ventValveEndPointLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ventValveEndPointLabel.Name = "ventValveEndPointLabel";
            // 
            // ventValveEndPointRadioButton
            // 
            resources.ApplyResources(this.ventValveEndPointRadioButton, "ventValveEndPointRadioButton");
            this.ventValveEndPointRadioButton.Checked = true;
            this.ventValveEndPointRadioButton.Name = "ventValveEndPointRadioButton";
            this.ventValveEndPointRadioButton.TabStop = true;
            this.ventValveEndPointRadioButton.UseVisualStyleBackColor = true;
            // 
            // endPointsTitleLabel
            // 
            resources.ApplyResources(this.endPointsTitleLabel, "endPointsTitleLabel");
            this.endPointsTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.endPointsTitleLabel.Name = "endPointsTitleLabel";
            // 
            // leakTestTestSetupSummaryPage
            // 
            this.leakTestTestSetupSummaryPage.AllowNext = false;
            this.leakTestTestSetupSummaryPage.Controls.Add(this.pinPlugSummaryPanel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.accTestPressureSummaryUnitsLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.retryTestSummaryValueLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.retryTestSummaryTitleLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.endPointSummaryValueLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.endPointSummaryTitleLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.solventLineSummaryValueLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.solventLineSummaryTitleLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.accTestPressureSummaryValueLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.accTestPressureSummaryTitleLabel);
            this.leakTestTestSetupSummaryPage.Controls.Add(this.testSetupSummaryLabel);
            this.leakTestTestSetupSummaryPage.Name = "leakTestTestSetupSummaryPage";
            resources.ApplyResources(this.leakTestTestSetupSummaryPage, "leakTestTestSetupSummaryPage");
            // 
            // pinPlugSummaryPanel
            // 
            this.pinPlugSummaryPanel.Controls.Add(this.summaryWarningLabel);
            this.pinPlugSummaryPanel.Controls.Add(this.summaryWarningPictureBox);
            this.pinPlugSummaryPanel.Controls.Add(this.confirmSetupCheckBox);
            resources.ApplyResources(this.pinPlugSummaryPanel, "pinPlugSummaryPanel");
            this.pinPlugSummaryPanel.Name = "pinPlugSummaryPanel";
            // 
            // summaryWarningLabel
            // 
            resources.ApplyResources(this.summaryWarningLabel, "summaryWarningLabel");
            this.summaryWarningLabel.Name = "summaryWarningLabel";
            // 
            // summaryWarningPictureBox
            // 
            resources.ApplyResources(this.summaryWarningPictureBox, "summaryWarningPictureBox");
            this.summaryWarningPictureBox.Name = "summaryWarningPictureBox";
            this.summaryWarningPictureBox.TabStop = false;
            // 
            // confirmSetupCheckBox
            // 
            resources.ApplyResources(this.confirmSetupCheckBox, "confirmSetupCheckBox");
            this.confirmSetupCheckBox.Name = "confirmSetupCheckBox";
            this.confirmSetupCheckBox.UseVisualStyleBackColor = true;
            this.confirmSetupCheckBox.CheckedChanged += new System.EventHandler(this.confirmSetupCheckBox_CheckedChanged);
            // 
            // accTestPressureSummaryUnitsLabel
            // 
            resources.ApplyResources(this.accTestPressureSummaryUnitsLabel, "accTestPressureSummaryUnitsLabel");
            this.accTestPressureSummaryUnitsLabel.Name = "accTestPressureSummaryUnitsLabel";
            // 
            // retryTestSummaryValueLabel
            // 
            resources.ApplyResources(this.retryTestSummaryValueLabel, "retryTestSummaryValueLabel");
            this.retryTestSummaryValueLabel.Name = "retryTestSummaryValueLabel";
            // 
            // retryTestSummaryTitleLabel
            // 
            resources.ApplyResources(this.retryTestSummaryTitleLabel, "retryTestSummaryTitleLabel");
            this.retryTestSummaryTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.retryTestSummaryTitleLabel.Name = "retryTestSummaryTitleLabel";
            // 
            // endPointSummaryValueLabel
            // 
            resources.ApplyResources(this.endPointSummaryValueLabel, "endPointSummaryValueLabel");
            this.endPointSummaryValueLabel.Name = "endPointSummaryValueLabel";
            // 
            // endPointSummaryTitleLabel
            // 
            resources.ApplyResources(this.endPointSummaryTitleLabel, "endPointSummaryTitleLabel");
            this.endPointSummaryTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.endPointSummaryTitleLabel.Name = "endPointSummaryTitleLabel";
            // 
            // solventLineSummaryValueLabel
            // 
            resources.ApplyResources(this.solventLineSummaryValueLabel, "solventLineSummaryValueLabel");
            this.solventLineSummaryValueLabel.Name = "solventLineSummaryValueLabel";
            // 
            // solventLineSummaryTitleLabel
            // 
            resources.ApplyResources(this.solventLineSummaryTitleLabel, "solventLineSummaryTitleLabel");
            this.solventLineSummaryTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.solventLineSummaryTitleLabel.Name = "solventLineSummaryTitleLabel";
            // 
            // accTestPressureSummaryValueLabel
            // 
            resources.ApplyResources(this.accTestPressureSummaryValueLabel, "accTestPressureSummaryValueLabel");
            this.accTestPressureSummaryValueLabel.Name = "accTestPressureSummaryValueLabel";
            // 
            // accTestPressureSummaryTitleLabel
            // 
            resources.ApplyResources(this.accTestPressureSummaryTitleLabel, "accTestPressureSummaryTitleLabel");
            this.accTestPressureSummaryTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.accTestPressureSummaryTitleLabel.Name = "accTestPressureSummaryTitleLabel";
            // 
            // testSetupSummaryLabel
            // 
            resources.ApplyResources(this.testSetupSummaryLabel, "testSetupSummaryLabel");
            this.testSetupSummaryLabel.Name = "testSetupSummaryLabel";
            // 
            // leakTestTestStatusPage
            // 
            this.leakTestTestStatusPage.AllowBack = false;
            this.leakTestTestStatusPage.Controls.Add(this.leakTestProgresStatus);
            this.leakTestTestStatusPage.Controls.Add(this.QSMLeakTestPlot);
            this.leakTestTestStatusPage.Controls.Add(this.primaryPressureStatusTextBox);
            this.leakTestTestStatusPage.Controls.Add(this.accPressureStatusTextBox);
            this.leakTestTestStatusPage.Controls.Add(this.pressureStatusLabel);
            this.leakTestTestStatusPage.Controls.Add(this.primaryLeakRateStatusTextBox);
            this.leakTestTestStatusPage.Controls.Add(this.accLeakRateStatusTextBox);
            this.leakTestTestStatusPage.Controls.Add(this.primaryStatusLabel);
            this.leakTestTestStatusPage.Controls.Add(this.accStatusLabel);
            this.leakTestTestStatusPage.Controls.Add(this.leakRateStatusLabel);
            this.leakTestTestStatusPage.Name = "leakTestTestStatusPage";
            resources.ApplyResources(this.leakTestTestStatusPage, "leakTestTestStatusPage");
            this.leakTestTestStatusPage.Initialize += new System.EventHandler<AeroWizard.WizardPageInitEventArgs>(this.leakTestTestStatusPage_Initialize);

            // 
            // leakTestProgresStatus
            // 
            resources.ApplyResources(this.leakTestProgresStatus, "leakTestProgresStatus");
            this.leakTestProgresStatus.BackColor = System.Drawing.SystemColors.Window;
            this.leakTestProgresStatus.Name = "leakTestProgresStatus";
            // 
            // QSMLeakTestPlot
            // 
            this.QSMLeakTestPlot.BackColor = System.Drawing.Color.White;
            this.QSMLeakTestPlot.ChannelsToShowOnInit = null;
            this.QSMLeakTestPlot.Cursor = System.Windows.Forms.Cursors.Default;
            this.QSMLeakTestPlot.EnableUpdates = true;
            resources.ApplyResources(this.QSMLeakTestPlot, "QSMLeakTestPlot");
            this.QSMLeakTestPlot.FullMenu = false;
            this.QSMLeakTestPlot.GridLinesPerMinorTick = false;
            this.QSMLeakTestPlot.GridLineStyle = "NONE";
            this.QSMLeakTestPlot.HoverTimePause = 5000;
            this.QSMLeakTestPlot.HoverTimeStart = 1500;
            this.QSMLeakTestPlot.InitialXml = null;
            this.QSMLeakTestPlot.InWindowForm = false;
            this.QSMLeakTestPlot.MaxPoints = 2000;
            this.QSMLeakTestPlot.Name = "QSMLeakTestPlot";
            this.QSMLeakTestPlot.PenDataLine1 = System.Drawing.Color.MediumBlue;
            this.QSMLeakTestPlot.PenDataLine10 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine2 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine3 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine4 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine5 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine6 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine7 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine8 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PenDataLine9 = System.Drawing.Color.Blue;
            this.QSMLeakTestPlot.PlotId = null;
            this.QSMLeakTestPlot.PlotImagePath = null;
            this.QSMLeakTestPlot.PlotLabel = "";
            this.QSMLeakTestPlot.PropPage = null;
            this.QSMLeakTestPlot.SampleInterval = 0.001666667F;
            this.QSMLeakTestPlot.SampleIntervalMs = 100;
            this.QSMLeakTestPlot.SelectedGrobId = "";
            this.QSMLeakTestPlot.SessionId = null;
            this.QSMLeakTestPlot.StartTime = 0F;
            this.QSMLeakTestPlot.StoreDrawDefInIso = true;
            this.QSMLeakTestPlot.SystemName = null;
            this.QSMLeakTestPlot.TabStop = false;
            this.QSMLeakTestPlot.UseScrollBars = false;
            this.QSMLeakTestPlot.VisibleChromatogramsXml = "";
            this.QSMLeakTestPlot.WindowMinutes = 10;
            // 
            // primaryPressureStatusTextBox
            // 
            resources.ApplyResources(this.primaryPressureStatusTextBox, "primaryPressureStatusTextBox");
            this.primaryPressureStatusTextBox.Name = "primaryPressureStatusTextBox";
            // 
            // accPressureStatusTextBox
            // 
            resources.ApplyResources(this.accPressureStatusTextBox, "accPressureStatusTextBox");
            this.accPressureStatusTextBox.Name = "accPressureStatusTextBox";
            // 
            // pressureStatusLabel
            // 
            resources.ApplyResources(this.pressureStatusLabel, "pressureStatusLabel");
            this.pressureStatusLabel.Name = "pressureStatusLabel";
            // 
            // primaryLeakRateStatusTextBox
            // 
            resources.ApplyResources(this.primaryLeakRateStatusTextBox, "primaryLeakRateStatusTextBox");
            this.primaryLeakRateStatusTextBox.Name = "primaryLeakRateStatusTextBox";
            // 
            // accLeakRateStatusTextBox
            // 
            resources.ApplyResources(this.accLeakRateStatusTextBox, "accLeakRateStatusTextBox");
            this.accLeakRateStatusTextBox.Name = "accLeakRateStatusTextBox";
            // 
            // primaryStatusLabel
            // 
            resources.ApplyResources(this.primaryStatusLabel, "primaryStatusLabel");
            this.primaryStatusLabel.Name = "primaryStatusLabel";
            // 
            // accStatusLabel
            // 
            resources.ApplyResources(this.accStatusLabel, "accStatusLabel");
            this.accStatusLabel.Name = "accStatusLabel";
            // 
            // leakRateStatusLabel
            // 
            resources.ApplyResources(this.leakRateStatusLabel, "leakRateStatusLabel");
            this.leakRateStatusLabel.Name = "leakRateStatusLabel";
            // 
            // leakTestResultPage
            // 
            this.leakTestResultPage.AllowBack = false;
            this.leakTestResultPage.AllowCancel = false;
            this.leakTestResultPage.Controls.Add(this.printButton);
            this.leakTestResultPage.Controls.Add(this.evaluatingResultsLinkLabel);
            this.leakTestResultPage.Controls.Add(this.resultsPageDescriptionLabel);
            this.leakTestResultPage.Controls.Add(this.leakTestResultsPanel);
            this.leakTestResultPage.Controls.Add(this.detailedResultsPanel);
            this.leakTestResultPage.IsFinishPage = true;
            this.leakTestResultPage.Name = "leakTestResultPage";
            this.leakTestResultPage.ShowCancel = false;
            resources.ApplyResources(this.leakTestResultPage, "leakTestResultPage");
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // evaluatingResultsLinkLabel
            // 
            resources.ApplyResources(this.evaluatingResultsLinkLabel, "evaluatingResultsLinkLabel");
            this.evaluatingResultsLinkLabel.Name = "evaluatingResultsLinkLabel";
            this.evaluatingResultsLinkLabel.TabStop = true;
            this.evaluatingResultsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.evaluatingResultsLinkLabel_LinkClicked);
            // 
            // resultsPageDescriptionLabel
            // 
            resources.ApplyResources(this.resultsPageDescriptionLabel, "resultsPageDescriptionLabel");
            this.resultsPageDescriptionLabel.Name = "resultsPageDescriptionLabel";
            // 
            // leakTestResultsPanel
            // 
            this.leakTestResultsPanel.Controls.Add(this.moreDetailsButton);
            this.leakTestResultsPanel.Controls.Add(this.primaryResultsColumnLabel);
            this.leakTestResultsPanel.Controls.Add(this.accLeakTestResultTextBox);
            this.leakTestResultsPanel.Controls.Add(this.primaryLeakTestResultTextBox);
            this.leakTestResultsPanel.Controls.Add(this.accResultsColumnLabel);
            this.leakTestResultsPanel.Controls.Add(this.leakTestResultsLabel);
            this.leakTestResultsPanel.Controls.Add(this.leakTestRanTimesLabel);
            resources.ApplyResources(this.leakTestResultsPanel, "leakTestResultsPanel");
            this.leakTestResultsPanel.Name = "leakTestResultsPanel";
            // 
            // moreDetailsButton
            // 
            resources.ApplyResources(this.moreDetailsButton, "moreDetailsButton");
            this.moreDetailsButton.Name = "moreDetailsButton";
            this.moreDetailsButton.UseVisualStyleBackColor = true;
            this.moreDetailsButton.Click += new System.EventHandler(this.moreDetailsButton_Click);
            // 
            // primaryResultsColumnLabel
            // 
            resources.ApplyResources(this.primaryResultsColumnLabel, "primaryResultsColumnLabel");
            this.primaryResultsColumnLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.primaryResultsColumnLabel.Name = "primaryResultsColumnLabel";
            // 
            // accLeakTestResultTextBox
            // 
            this.accLeakTestResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.accLeakTestResultTextBox, "accLeakTestResultTextBox");
            this.accLeakTestResultTextBox.Name = "accLeakTestResultTextBox";
            // 
            // primaryLeakTestResultTextBox
            // 
            this.primaryLeakTestResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryLeakTestResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryLeakTestResultTextBox, "primaryLeakTestResultTextBox");
            this.primaryLeakTestResultTextBox.Name = "primaryLeakTestResultTextBox";
            this.primaryLeakTestResultTextBox.ReadOnly = true;
            // 
            // accResultsColumnLabel
            // 
            resources.ApplyResources(this.accResultsColumnLabel, "accResultsColumnLabel");
            this.accResultsColumnLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.accResultsColumnLabel.Name = "accResultsColumnLabel";
            // 
            // leakTestResultsLabel
            // 
            resources.ApplyResources(this.leakTestResultsLabel, "leakTestResultsLabel");
            this.leakTestResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.leakTestResultsLabel.Name = "leakTestResultsLabel";
            // 
            // leakTestRanTimesLabel
            // 
            resources.ApplyResources(this.leakTestRanTimesLabel, "leakTestRanTimesLabel");
            this.leakTestRanTimesLabel.Name = "leakTestRanTimesLabel";
            // 
            // detailedResultsPanel
            // 
            this.detailedResultsPanel.Controls.Add(this.primaryCompressionAttemptsResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.accCompressionAttemptsResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.compressionAttemptsResultsLabel);
            this.detailedResultsPanel.Controls.Add(this.compressionAttemptsDescriptionLabel);
            this.detailedResultsPanel.Controls.Add(this.primaryCompressedVolResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.primaryFinalStrokeTextBox);
            this.detailedResultsPanel.Controls.Add(this.accCompressedVolResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.accFinalStrokeTextBox);
            this.detailedResultsPanel.Controls.Add(this.compressedVolResultsLabel);
            this.detailedResultsPanel.Controls.Add(this.finalStrokeResultsLabel);
            this.detailedResultsPanel.Controls.Add(this.primaryMaxPressureTextBox);
            this.detailedResultsPanel.Controls.Add(this.accMaxPressureTextBox);
            this.detailedResultsPanel.Controls.Add(this.maxPressureResultLabel);
            this.detailedResultsPanel.Controls.Add(this.primaryLeakRateResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.accLeakRateResultTextBox);
            this.detailedResultsPanel.Controls.Add(this.leakRateResultDescriptionLabel);
            this.detailedResultsPanel.Controls.Add(this.leakRateResultsLabel);
            resources.ApplyResources(this.detailedResultsPanel, "detailedResultsPanel");
            this.detailedResultsPanel.Name = "detailedResultsPanel";
            // 
            // primaryCompressionAttemptsResultTextBox
            // 
            this.primaryCompressionAttemptsResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryCompressionAttemptsResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryCompressionAttemptsResultTextBox, "primaryCompressionAttemptsResultTextBox");
            this.primaryCompressionAttemptsResultTextBox.Name = "primaryCompressionAttemptsResultTextBox";
            this.primaryCompressionAttemptsResultTextBox.ReadOnly = true;
            // 
            // accCompressionAttemptsResultTextBox
            // 
            this.accCompressionAttemptsResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.accCompressionAttemptsResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.accCompressionAttemptsResultTextBox, "accCompressionAttemptsResultTextBox");
            this.accCompressionAttemptsResultTextBox.Name = "accCompressionAttemptsResultTextBox";
            this.accCompressionAttemptsResultTextBox.ReadOnly = true;
            // 
            // compressionAttemptsResultsLabel
            // 
            resources.ApplyResources(this.compressionAttemptsResultsLabel, "compressionAttemptsResultsLabel");
            this.compressionAttemptsResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.compressionAttemptsResultsLabel.Name = "compressionAttemptsResultsLabel";
            // 
            // compressionAttemptsDescriptionLabel
            // 
            resources.ApplyResources(this.compressionAttemptsDescriptionLabel, "compressionAttemptsDescriptionLabel");
            this.compressionAttemptsDescriptionLabel.Name = "compressionAttemptsDescriptionLabel";
            // 
            // primaryCompressedVolResultTextBox
            // 
            this.primaryCompressedVolResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryCompressedVolResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryCompressedVolResultTextBox, "primaryCompressedVolResultTextBox");
            this.primaryCompressedVolResultTextBox.Name = "primaryCompressedVolResultTextBox";
            this.primaryCompressedVolResultTextBox.ReadOnly = true;
            // 
            // primaryFinalStrokeTextBox
            // 
            this.primaryFinalStrokeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryFinalStrokeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryFinalStrokeTextBox, "primaryFinalStrokeTextBox");
            this.primaryFinalStrokeTextBox.Name = "primaryFinalStrokeTextBox";
            this.primaryFinalStrokeTextBox.ReadOnly = true;
            // 
            // accCompressedVolResultTextBox
            // 
            this.accCompressedVolResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.accCompressedVolResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.accCompressedVolResultTextBox, "accCompressedVolResultTextBox");
            this.accCompressedVolResultTextBox.Name = "accCompressedVolResultTextBox";
            this.accCompressedVolResultTextBox.ReadOnly = true;
            // 
            // accFinalStrokeTextBox
            // 
            this.accFinalStrokeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.accFinalStrokeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.accFinalStrokeTextBox, "accFinalStrokeTextBox");
            this.accFinalStrokeTextBox.Name = "accFinalStrokeTextBox";
            this.accFinalStrokeTextBox.ReadOnly = true;
            // 
            // compressedVolResultsLabel
            // 
            resources.ApplyResources(this.compressedVolResultsLabel, "compressedVolResultsLabel");
            this.compressedVolResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.compressedVolResultsLabel.Name = "compressedVolResultsLabel";
            // 
            // finalStrokeResultsLabel
            // 
            resources.ApplyResources(this.finalStrokeResultsLabel, "finalStrokeResultsLabel");
            this.finalStrokeResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.finalStrokeResultsLabel.Name = "finalStrokeResultsLabel";
            // 
            // primaryMaxPressureTextBox
            // 
            this.primaryMaxPressureTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryMaxPressureTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryMaxPressureTextBox, "primaryMaxPressureTextBox");
            this.primaryMaxPressureTextBox.Name = "primaryMaxPressureTextBox";
            this.primaryMaxPressureTextBox.ReadOnly = true;
            // 
            // accMaxPressureTextBox
            // 
            this.accMaxPressureTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.accMaxPressureTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.accMaxPressureTextBox, "accMaxPressureTextBox");
            this.accMaxPressureTextBox.Name = "accMaxPressureTextBox";
            this.accMaxPressureTextBox.ReadOnly = true;
            // 
            // maxPressureResultLabel
            // 
            resources.ApplyResources(this.maxPressureResultLabel, "maxPressureResultLabel");
            this.maxPressureResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.maxPressureResultLabel.Name = "maxPressureResultLabel";
            // 
            // primaryLeakRateResultTextBox
            // 
            this.primaryLeakRateResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.primaryLeakRateResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.primaryLeakRateResultTextBox, "primaryLeakRateResultTextBox");
            this.primaryLeakRateResultTextBox.Name = "primaryLeakRateResultTextBox";
            this.primaryLeakRateResultTextBox.ReadOnly = true;
            // 
            // accLeakRateResultTextBox
            // 
            this.accLeakRateResultTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.accLeakRateResultTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.accLeakRateResultTextBox, "accLeakRateResultTextBox");
            this.accLeakRateResultTextBox.Name = "accLeakRateResultTextBox";
            this.accLeakRateResultTextBox.ReadOnly = true;
            // 
            // leakRateResultDescriptionLabel
            // 
            resources.ApplyResources(this.leakRateResultDescriptionLabel, "leakRateResultDescriptionLabel");
            this.leakRateResultDescriptionLabel.Name = "leakRateResultDescriptionLabel";
            // 
            // leakRateResultsLabel
            // 
            resources.ApplyResources(this.leakRateResultsLabel, "leakRateResultsLabel");
            this.leakRateResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.leakRateResultsLabel.Name = "leakRateResultsLabel";
            // 
            // CoreQSMLeakTestUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.leakTestWizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoreQSMLeakTestUpdate";
            ((System.ComponentModel.ISupportInitialize)(this.leakTestWizardControl)).EndInit();
            this.leakTestOverviewPage.ResumeLayout(false);
            this.leakTestOverviewPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
            this.leakTestTestSetupPage.ResumeLayout(false);
            this.leakTestTestSetupPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accTestPressureTextBox)).EndInit();
            this.leakTestTestSetupOptionsPage.ResumeLayout(false);
            this.leakTestTestSetupOptionsPage.PerformLayout();
            this.leakTestTestSetupSummaryPage.ResumeLayout(false);
            this.leakTestTestSetupSummaryPage.PerformLayout();
            this.pinPlugSummaryPanel.ResumeLayout(false);
            this.pinPlugSummaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.summaryWarningPictureBox)).EndInit();
            this.leakTestTestStatusPage.ResumeLayout(false);
            this.leakTestTestStatusPage.PerformLayout();
            this.leakTestResultPage.ResumeLayout(false);
            this.leakTestResultPage.PerformLayout();
            this.leakTestResultsPanel.ResumeLayout(false);
            this.leakTestResultsPanel.PerformLayout();
            this.detailedResultsPanel.ResumeLayout(false);
            this.detailedResultsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Generated Code
    }

    #endregion CoreQSMLeakTestUpdate Class
}
