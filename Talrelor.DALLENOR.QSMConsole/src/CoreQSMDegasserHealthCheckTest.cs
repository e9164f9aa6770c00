/*
 * Runs a degasser health check on a remote pump from a diagnostic dialog, showing progress, a
 * recommendation and a pass or fail result. Start reads the duration and either sends the start
 * command at once or, if the pump is in error, resets it. In that case the realtime status handler
 * sends the start on a later idle poll. Each status poll is parsed into shared fields that drive
 * the labels, the start/stop button and a set of per-run flags. ResetControlFlags clears those
 * flags together at a new start and after a result. A static helper turns a result XML into report
 * text, using an alarm table that the constructor fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

using Microsoft.Samples;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.Controls;

namespace Talrelor.DALLENOR
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CoreQSMDegasserHealthCheckTest : DiagDialogBaseClass
    {
        #region Variables

        private LocalizationFilter localizationFilter1;
        /// <summary>
        /// Help context captured by reference in the Activated handler and handed back in the
        /// Deactivate handler.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private ConsoleLabel healthCheckDetailsLabel;
        private ConsoleLabel healthCheckDurationLabel;
        private ConsoleLabel primeSolventLineLabel;
        private ConsoleCheckBox primeD;
        private ConsoleCheckBox primeC;
        private ConsoleCheckBox primeB;
        private ConsoleLabel primeLabel;
        private ConsoleCheckBox primeA;
        private ConsoleLabel primeUnitsLabel;
        private ConsoleLabel optionsDetailsLabel;
        private ConsoleLabel resultText;
        private ConsoleLabel result;
        private ConsoleLabel optionsLabel;
        private ConsoleLabel recommendationLabel;
        private ConsoleButton startStopButton;
        private ConsoleLabel recommendation;
        private ConsoleLabel pumpStatus;
        private Talrelor.Controls.CounterControl runtimeCounter;
        /// <summary>
        /// Test length in minutes, parsed from the minutes box in Start and sent with the start
        /// command; the box limits it to 0.1 through 60, with 5 as default.
        /// </summary>
        private float duration;
        /// <summary>
        /// UpdateStatusVariabels copies the latest polled state into this whenever the two differ.
        /// </summary>
        private string globalPreviousStatus;
        private string globalStatus;
        private string globalFunctionText;
        private string globalFunctionTextID;
        /// <summary>
        /// Last status XML parsed by UpdateStatusVariabels. Start reads its State, and
        /// SendStartCommand may rewrite its State and Function before the realtime handler forwards
        /// it.
        /// </summary>
        private XmlDocument globalStatusXMLDoc;
        /// <summary>
        /// Text form of globalStatusXMLDoc that the realtime handler hands to the base class in
        /// place of the raw status.
        /// </summary>
        private string globalStatusXMLDocAsString;
        /// <summary>
        /// Localized state strings compared against the polled State and FunctionTextID values; set
        /// once in the constructor.
        /// </summary>
        private string errorStatusString;
        private string idleStatusString;
        private string degasserHealthCheckRunningStatusString;

        /// <summary>
        /// Remote pump. While it is null, every method that talks to the pump skips its remote
        /// work, as happens with the parameterless constructor.
        /// </summary>
        private IRemoteQSM iRemoteQSM = null;
        /// <summary>
        /// Set only when StartDegasserHealthCheck returns true; it guards SendStartCommand so the
        /// command goes out once per run.
        /// </summary>
        private bool hasSentStartDiagnosticCommand = false;
        /// <summary>
        /// Set in InstrumentAbort and cleared in OnDiagStarted; while it is set,
        /// AdditionalStatusUpdateRunning leaves the button text alone.
        /// </summary>
        private bool hasSentStopDiagnosticCommand = false;
        /// <summary>
        /// Becomes true on the first poll where CheckIfTestIsRunning succeeds; HandleError uses it
        /// to tell a failure while priming from a failed test.
        /// </summary>
        private bool hasStartedTheActualTest = false;
        /// <summary>
        /// Marks that a result was written to the result label for the current run.
        /// </summary>
        private bool wasResultDisplayed = false;
        /// <summary>
        /// Set when Start found the pump in error and reset it; the idle branch of the realtime
        /// handler then sends the start command.
        /// </summary>
        private bool wasInstrumentInErrorStateOnStartButtonClicked = false;
        /// <summary>
        /// One entry per position D1 to D6 of the valve on line D, rebuilt by
        /// GetSSVPrimeConfiguration on each start.
        /// </summary>
        private bool[] primeDSSV = new bool[6];
        /// <summary>
        /// Set after a result is displayed and cleared by a start-text press; the idle branch shows
        /// the completed text only while this is set and the function text ID is the success ID.
        /// </summary>
        private bool shouldShowTestCompletedMessage = false;
        /// <summary>
        /// Latch so AdditionalStatusUpdateRunning acts once per run.
        /// </summary>
        private bool testIsRunning = false;
        /// <summary>
        /// True unless the pump config reports one or fewer valve positions on line D.
        /// </summary>
        private bool hasSSVOnLineD = false;
        /// <summary>
        /// Any text from GetAdditionalMessageFromResult that contains this marker is treated as no
        /// message, so XmlToText leaves it out.
        /// </summary>
        private static string additionalMessageNotFoundCheckText = "<not found>";
        private ConsoleButton cancelButton;
        private ConsoleLabel ssvPositionLabel;
        private ComboBox ssvPosition;
        public Talrelor.Controls.ConsoleTextBox minutesEditBox;
        /// <summary>
        /// DegasserHealthCheckStatus value from the latest poll, mapped to a recommendation by
        /// ShowRecommendation.
        /// </summary>
        private string healthCheckStatus;
        private string degasserHealthCheckTestCompletedStatusString;
        // Dictionary of alarms for DegasserHealthCheck test
        // (Key is number of alarm, Value is message for alarm)
        private static Dictionary<string, string> alarms = new Dictionary<string, string>();
        #endregion Variables

        #region Constructor and Dispose
        //******************************************************************
        // CoreQSMDegasserHealthCheckTest() - base constructor
        //******************************************************************   
        public CoreQSMDegasserHealthCheckTest()
        {
            // With this constructor iRemoteQSM stays null, so every remote call in the class is
            // skipped.
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        public CoreQSMDegasserHealthCheckTest(IRemoteQSM iRemote)
        {
            // Order matters here. iRemoteQSM must be set before ConfigureSSVControls reads the
            // pump config, and InitializeComponent must run before any control is touched. An
            // exception is logged and leaves the rest of the setup undone.
            try
            {
                // Remoting objects
                this.iRemoteQSM = iRemote;

                // Initialize designed components
                InitializeComponent();

                // Turn off error when start text is clicked when system state is not idle and turn off error at initialization and perform reset if status is error
                shouldShowErrorOnStartCommandIfStatusIsNotIdle = false;
                // Start deals with an error state itself, by resetting the pump and leaving the
                // start command to the realtime handler.
                shouldShowErrorOnInitializationAndAttemptInstrumentResetIfStatusIsError = false;
                // The button is enabled by the constructor below and by SetStartStopButtonValues
                // on each poll.
                shouldUseStartStopButtonEnableTimer = false;

                // Set function name
                base.FunctionName = Resources.GetICSEnumeration("tFunction", "FunctionPrime_1002");
                // The log uses the dialog title, while FunctionName is the enumeration text
                // compared case-insensitively against FunctionTextID prefixes.
                base.FunctionNameToLog = this.Text;
                // The pump name is passed with the results to LogWriter in HandleError.
                base.InstrIdentifier = iRemoteQSM.PumpName;

                // Set units for runtime counter
                RuntimeCounter.Units = Resources.GetString("DegasserHealthCheck_Min");

                // Configure SSV controls
                hasSSVOnLineD = ConfigureSSVControls();

                // Set control label colors
                BackColor = healthCheckDetailsLabel.BackColor;
                // The status, recommendation and result fields take the dialog background colour
                // instead of their own field colour.
                pumpStatus.BackColor = healthCheckDetailsLabel.BackColor;
                recommendation.BackColor = healthCheckDetailsLabel.BackColor;
                
                result.BackColor = healthCheckDetailsLabel.BackColor;

                recommendationLabel.ForeColor = Color.Navy;
                recommendationLabel.Font = new Font(recommendationLabel.Font, FontStyle.Bold);

                // Set status strings
                errorStatusString = Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                idleStatusString = Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1");
                degasserHealthCheckRunningStatusString = Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDDegasserTestRunning_330");
                // The completed text is a plain string resource, not an enumeration, and only the
                // idle branch of the realtime handler shows it.
                degasserHealthCheckTestCompletedStatusString = Resources.GetString("DegasserHealthCheck_TestCompleted");

                // Create the alarms for DegasserHealthCheck test
                CreateAlarmsList();

                //Set labels text
                SetLabelText(false, false, false, result, Resources.GetString("DegasserHealthCheck_ResultNotAvailable"));

                // Enable the start stop button
                startStopButton.Enabled = true;

                // Subscribe to StartButton_Click event
                StartStopButton.Click += StartStopButton_Click;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        //******************************************************************
        // Dispose(bool disposing)  - Overridden Dispose
        //******************************************************************
        protected override void Dispose(bool disposing)
        {
            // Exceptions from base disposal are logged rather than thrown.
            try
            {
                base.Dispose(disposing);
            }
            catch(Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        #endregion Constructor and Dispose

        #region InitializeComponent
        //******************************************************************
        // InitializeComponent() - Initializes Microsoft Visual Studio .NET designed components
        //******************************************************************
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreQSMDegasserHealthCheckTest));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.cancelButton = new Talrelor.Controls.ConsoleButton();
            this.minutesEditBox = new Talrelor.Controls.ConsoleTextBox();
            this.healthCheckDetailsLabel = new Talrelor.Controls.ConsoleLabel();
            this.healthCheckDurationLabel = new Talrelor.Controls.ConsoleLabel();
            this.primeSolventLineLabel = new Talrelor.Controls.ConsoleLabel();
            this.primeD = new Talrelor.Controls.ConsoleCheckBox();
            this.primeC = new Talrelor.Controls.ConsoleCheckBox();
            this.primeB = new Talrelor.Controls.ConsoleCheckBox();
            this.primeLabel = new Talrelor.Controls.ConsoleLabel();
            this.primeA = new Talrelor.Controls.ConsoleCheckBox();
            this.primeUnitsLabel = new Talrelor.Controls.ConsoleLabel();
            this.optionsDetailsLabel = new Talrelor.Controls.ConsoleLabel();
            this.resultText = new Talrelor.Controls.ConsoleLabel();
            this.result = new Talrelor.Controls.ConsoleLabel();
            this.optionsLabel = new Talrelor.Controls.ConsoleLabel();
            this.recommendationLabel = new Talrelor.Controls.ConsoleLabel();
            this.startStopButton = new Talrelor.Controls.ConsoleButton();
            this.recommendation = new Talrelor.Controls.ConsoleLabel();
            this.pumpStatus = new Talrelor.Controls.ConsoleLabel();
            this.runtimeCounter = new Talrelor.Controls.CounterControl();
            this.ssvPositionLabel = new Talrelor.Controls.ConsoleLabel();
            this.ssvPosition = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesEditBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckDetailsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckDurationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeSolventLineLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsDetailsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.result)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recommendationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recommendation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvPositionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.HighlightedBackground;
            this.cancelButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ControlTitle;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 8;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // minutesEditBox
            // 
            this.minutesEditBox.BackColor = System.Drawing.Color.White;
            this.minutesEditBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minutesEditBox.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.EditableField;
            this.minutesEditBox.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.minutesEditBox.Exclusive = false;
            this.minutesEditBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.minutesEditBox.ForeColor = System.Drawing.Color.Navy;
            this.minutesEditBox.HasError = false;
            this.minutesEditBox.InitializationType = Talrelor.Controls.ConsoleTextBox.InitializationTypeEnum.Setpoint;
            this.minutesEditBox.InvariantText = "5.0";
            resources.ApplyResources(this.minutesEditBox, "minutesEditBox");
            this.minutesEditBox.Maximum = 60F;
            this.minutesEditBox.Minimum = 0.1F;
            this.minutesEditBox.Name = "minutesEditBox";
            this.minutesEditBox.OffIsZero = false;
            this.minutesEditBox.Offline = false;
            this.minutesEditBox.TabIndex = 0;
            this.minutesEditBox.ToolTip = "";
            this.minutesEditBox.ValidationElement = null;
            this.minutesEditBox.ValidationSchema = "";
            this.minutesEditBox.ValidationXPath = "";
            this.minutesEditBox.Value = 5F;
            // 
            // healthCheckDetailsLabel
            // 
            this.healthCheckDetailsLabel.AccessibleDescription = "";
            this.healthCheckDetailsLabel.AccessibleName = "";
            this.healthCheckDetailsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.healthCheckDetailsLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.healthCheckDetailsLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.healthCheckDetailsLabel.DecimalPlaces = -1;
            this.healthCheckDetailsLabel.Exclusive = false;
            this.healthCheckDetailsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.healthCheckDetailsLabel.ForeColor = System.Drawing.Color.Navy;
            this.healthCheckDetailsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.healthCheckDetailsLabel, "healthCheckDetailsLabel");
            this.healthCheckDetailsLabel.Name = "healthCheckDetailsLabel";
            this.healthCheckDetailsLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.healthCheckDetailsLabel.Offline = false;
            this.healthCheckDetailsLabel.TabIndex = 0;
            this.healthCheckDetailsLabel.WordWrap = false;
            // 
            // healthCheckDurationLabel
            // 
            this.healthCheckDurationLabel.AccessibleDescription = "";
            this.healthCheckDurationLabel.AccessibleName = "";
            this.healthCheckDurationLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.healthCheckDurationLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.healthCheckDurationLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.healthCheckDurationLabel.DecimalPlaces = -1;
            this.healthCheckDurationLabel.Exclusive = false;
            this.healthCheckDurationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.healthCheckDurationLabel.ForeColor = System.Drawing.Color.Navy;
            this.healthCheckDurationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.healthCheckDurationLabel, "healthCheckDurationLabel");
            this.healthCheckDurationLabel.Name = "healthCheckDurationLabel";
            this.healthCheckDurationLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.healthCheckDurationLabel.Offline = false;
            this.healthCheckDurationLabel.TabIndex = 252;
            this.healthCheckDurationLabel.WordWrap = false;
            // 
            // primeSolventLineLabel
            // 
            this.primeSolventLineLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeSolventLineLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeSolventLineLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeSolventLineLabel.DecimalPlaces = -1;
            this.primeSolventLineLabel.Exclusive = false;
            this.primeSolventLineLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeSolventLineLabel.ForeColor = System.Drawing.Color.Navy;
            this.primeSolventLineLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeSolventLineLabel, "primeSolventLineLabel");
            this.primeSolventLineLabel.Name = "primeSolventLineLabel";
            this.primeSolventLineLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.primeSolventLineLabel.Offline = false;
            this.primeSolventLineLabel.TabIndex = 261;
            this.primeSolventLineLabel.WordWrap = false;
            // 
            // primeD
            // 
            this.primeD.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeD.Checked = true;
            this.primeD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primeD.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeD.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeD.Exclusive = false;
            this.primeD.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeD.ForeColor = System.Drawing.Color.Navy;
            this.primeD.HasError = false;
            this.primeD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeD, "primeD");
            this.primeD.Name = "primeD";
            this.primeD.Offline = false;
            this.primeD.TabIndex = 4;
            this.primeD.ToolTip = "";
            this.primeD.UseVisualStyleBackColor = false;
            this.primeD.CheckedChanged += new System.EventHandler(this.primeD_CheckedChanged);
            // 
            // primeC
            // 
            this.primeC.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeC.Checked = true;
            this.primeC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primeC.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeC.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeC.Exclusive = false;
            this.primeC.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeC.ForeColor = System.Drawing.Color.Navy;
            this.primeC.HasError = false;
            this.primeC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeC, "primeC");
            this.primeC.Name = "primeC";
            this.primeC.Offline = false;
            this.primeC.TabIndex = 3;
            this.primeC.ToolTip = "";
            this.primeC.UseVisualStyleBackColor = false;
            // 
            // primeB
            // 
            this.primeB.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeB.Checked = true;
            this.primeB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primeB.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeB.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeB.Exclusive = false;
            this.primeB.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeB.ForeColor = System.Drawing.Color.Navy;
            this.primeB.HasError = false;
            this.primeB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeB, "primeB");
            this.primeB.Name = "primeB";
            this.primeB.Offline = false;
            this.primeB.TabIndex = 2;
            this.primeB.ToolTip = "";
            this.primeB.UseVisualStyleBackColor = false;
            // 
            // primeLabel
            // 
            this.primeLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeLabel.DecimalPlaces = -1;
            this.primeLabel.Exclusive = false;
            this.primeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeLabel.ForeColor = System.Drawing.Color.Navy;
            this.primeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeLabel, "primeLabel");
            this.primeLabel.Name = "primeLabel";
            this.primeLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.primeLabel.Offline = false;
            this.primeLabel.TabIndex = 255;
            this.primeLabel.WordWrap = false;
            // 
            // primeA
            // 
            this.primeA.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeA.Checked = true;
            this.primeA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.primeA.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeA.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeA.Exclusive = false;
            this.primeA.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeA.ForeColor = System.Drawing.Color.Navy;
            this.primeA.HasError = false;
            this.primeA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeA, "primeA");
            this.primeA.Name = "primeA";
            this.primeA.Offline = false;
            this.primeA.TabIndex = 1;
            this.primeA.ToolTip = "";
            this.primeA.UseVisualStyleBackColor = false;
            // 
            // primeUnitsLabel
            // 
            this.primeUnitsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.primeUnitsLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.primeUnitsLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.primeUnitsLabel.DecimalPlaces = -1;
            this.primeUnitsLabel.Exclusive = false;
            this.primeUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.primeUnitsLabel.ForeColor = System.Drawing.Color.Navy;
            this.primeUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeUnitsLabel, "primeUnitsLabel");
            this.primeUnitsLabel.Name = "primeUnitsLabel";
            this.primeUnitsLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.primeUnitsLabel.Offline = false;
            this.primeUnitsLabel.TabIndex = 257;
            this.primeUnitsLabel.WordWrap = false;
            // 
            // optionsDetailsLabel
            // 
            this.optionsDetailsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.optionsDetailsLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.optionsDetailsLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.optionsDetailsLabel.DecimalPlaces = -1;
            this.optionsDetailsLabel.Exclusive = false;
            this.optionsDetailsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.optionsDetailsLabel.ForeColor = System.Drawing.Color.Navy;
            this.optionsDetailsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.optionsDetailsLabel, "optionsDetailsLabel");
            this.optionsDetailsLabel.Name = "optionsDetailsLabel";
            this.optionsDetailsLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.optionsDetailsLabel.Offline = false;
            this.optionsDetailsLabel.TabIndex = 253;
            this.optionsDetailsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.optionsDetailsLabel.WordWrap = false;
            // 
            // resultText
            // 
            this.resultText.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.resultText.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.resultText.ConsoleFontStyle = Talrelor.Controls.FontStyleType.BoldValue;
            this.resultText.DecimalPlaces = -1;
            this.resultText.Exclusive = false;
            this.resultText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultText.ForeColor = System.Drawing.Color.Navy;
            this.resultText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resultText, "resultText");
            this.resultText.Name = "resultText";
            this.resultText.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.resultText.Offline = false;
            this.resultText.TabIndex = 262;
            this.resultText.WordWrap = false;
            // 
            // result
            // 
            this.result.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.result.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.BlankableField;
            this.result.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.result.DecimalPlaces = -1;
            this.result.Exclusive = false;
            this.result.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.result.ForeColor = System.Drawing.Color.Navy;
            this.result.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.result, "result");
            this.result.Name = "result";
            this.result.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.result.Offline = false;
            this.result.TabIndex = 265;
            this.result.WordWrap = false;
            // 
            // optionsLabel
            // 
            this.optionsLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.optionsLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.optionsLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.BoldValue;
            this.optionsLabel.DecimalPlaces = -1;
            this.optionsLabel.Exclusive = false;
            this.optionsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.optionsLabel.ForeColor = System.Drawing.Color.Navy;
            this.optionsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.optionsLabel, "optionsLabel");
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.optionsLabel.Offline = false;
            this.optionsLabel.TabIndex = 267;
            this.optionsLabel.WordWrap = false;
            // 
            // recommendationLabel
            // 
            this.recommendationLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.recommendationLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.recommendationLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.recommendationLabel.DecimalPlaces = -1;
            this.recommendationLabel.Exclusive = false;
            this.recommendationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.recommendationLabel.ForeColor = System.Drawing.Color.Navy;
            this.recommendationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.recommendationLabel, "recommendationLabel");
            this.recommendationLabel.Name = "recommendationLabel";
            this.recommendationLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.recommendationLabel.Offline = false;
            this.recommendationLabel.TabIndex = 270;
            this.recommendationLabel.WordWrap = false;
            // 
            // startStopButton
            // 
            this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopButton.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.HighlightedBackground;
            this.startStopButton.ConsoleFontStyle = Talrelor.Controls.FontStyleType.ControlTitle;
            this.startStopButton.Exclusive = false;
            this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopButton.ForeColor = System.Drawing.Color.Black;
            this.startStopButton.HasError = false;
            this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopButton, "startStopButton");
            this.startStopButton.Name = "startStopButton";
            this.startStopButton.Offline = false;
            this.startStopButton.TabIndex = 7;
            this.startStopButton.ToolTip = "";
            this.startStopButton.UseVisualStyleBackColor = false;
            // 
            // recommendation
            // 
            this.recommendation.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.recommendation.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.BlankableField;
            this.recommendation.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.recommendation.DecimalPlaces = -1;
            this.recommendation.Exclusive = false;
            this.recommendation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.recommendation.ForeColor = System.Drawing.Color.Navy;
            this.recommendation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.recommendation, "recommendation");
            this.recommendation.Name = "recommendation";
            this.recommendation.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.recommendation.Offline = false;
            this.recommendation.TabIndex = 274;
            this.recommendation.WordWrap = false;
            // 
            // pumpStatus
            // 
            this.pumpStatus.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.pumpStatus.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.BlankableField;
            this.pumpStatus.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.pumpStatus.DecimalPlaces = -1;
            this.pumpStatus.Exclusive = false;
            this.pumpStatus.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pumpStatus.ForeColor = System.Drawing.Color.Navy;
            this.pumpStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.pumpStatus, "pumpStatus");
            this.pumpStatus.Name = "pumpStatus";
            this.pumpStatus.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.pumpStatus.Offline = false;
            this.pumpStatus.TabIndex = 273;
            this.pumpStatus.WordWrap = false;
            // 
            // runtimeCounter
            // 
            this.runtimeCounter.AboveSetPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.AboveWarningPointFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.runtimeCounter.BackFillColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.runtimeCounter.BelowSetFillColor = System.Drawing.Color.Green;
            this.runtimeCounter.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.runtimeCounter.ConsoleFontStyle = Talrelor.Controls.FontStyleType.CounterValue;
            this.runtimeCounter.CounterHeight = 20;
            this.runtimeCounter.CounterY = 1;
            this.runtimeCounter.DecimalPlaces = 1;
            this.runtimeCounter.EnableThumbDragging = true;
            this.runtimeCounter.EnableWarningPoint = false;
            this.runtimeCounter.Exclusive = false;
            this.runtimeCounter.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.runtimeCounter.ForeColor = System.Drawing.Color.Navy;
            this.runtimeCounter.IsWaste = false;
            resources.ApplyResources(this.runtimeCounter, "runtimeCounter");
            this.runtimeCounter.Maximum = 100D;
            this.runtimeCounter.Minimum = 0D;
            this.runtimeCounter.Name = "runtimeCounter";
            this.runtimeCounter.Offline = false;
            this.runtimeCounter.RoundedShape = false;
            this.runtimeCounter.SetPoint = 100D;
            this.runtimeCounter.SetWarningPointColor = System.Drawing.Color.Green;
            this.runtimeCounter.ShowExtents = true;
            this.runtimeCounter.ShowMaximum = true;
            this.runtimeCounter.ShowMinimum = false;
            this.runtimeCounter.ShowSetPointLine = true;
            this.runtimeCounter.ShowTickMarks = false;
            this.runtimeCounter.ShowWarningPointLine = false;
            this.runtimeCounter.TabIndex = 275;
            this.runtimeCounter.Unbounded = true;
            this.runtimeCounter.Value = 0D;
            this.runtimeCounter.WarningPoint = 90D;
            // 
            // ssvPositionLabel
            // 
            this.ssvPositionLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.ssvPositionLabel.ConsoleBackStyle = Talrelor.Controls.BackgroundStyleType.DimBackground;
            this.ssvPositionLabel.ConsoleFontStyle = Talrelor.Controls.FontStyleType.Value;
            this.ssvPositionLabel.DecimalPlaces = -1;
            this.ssvPositionLabel.Exclusive = false;
            this.ssvPositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ssvPositionLabel.ForeColor = System.Drawing.Color.Navy;
            this.ssvPositionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.ssvPositionLabel, "ssvPositionLabel");
            this.ssvPositionLabel.Name = "ssvPositionLabel";
            this.ssvPositionLabel.NumericFormat = Talrelor.Controls.ConsoleLabel.NumericFormatEnum.Scientific;
            this.ssvPositionLabel.Offline = false;
            this.ssvPositionLabel.TabIndex = 5;
            this.ssvPositionLabel.WordWrap = false;
            // 
            // ssvPosition
            // 
            this.ssvPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ssvPosition.FormattingEnabled = true;
            this.ssvPosition.Items.AddRange(new object[] {
            "D1",
            "D2",
            "D3",
            "D4",
            "D5",
            "D6"});
            resources.ApplyResources(this.ssvPosition, "ssvPosition");
            this.ssvPosition.Name = "ssvPosition";
            this.ssvPosition.TabIndex = 6;
            // 
            // CoreQSMDegasserHealthCheckTest
            // 
            this.AccessibleDescription = "";
            this.AccessibleName = "";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.ClientSize = new System.Drawing.Size(598, 543);
            this.Controls.Add(this.ssvPosition);
            this.Controls.Add(this.ssvPositionLabel);
            this.Controls.Add(this.runtimeCounter);
            this.Controls.Add(this.recommendation);
            this.Controls.Add(this.pumpStatus);
            this.Controls.Add(this.startStopButton);
            this.Controls.Add(this.recommendationLabel);
            this.Controls.Add(this.optionsLabel);
            this.Controls.Add(this.result);
            this.Controls.Add(this.resultText);
            this.Controls.Add(this.primeSolventLineLabel);
            this.Controls.Add(this.primeD);
            this.Controls.Add(this.primeC);
            this.Controls.Add(this.primeB);
            this.Controls.Add(this.primeLabel);
            this.Controls.Add(this.primeA);
            this.Controls.Add(this.primeUnitsLabel);
            this.Controls.Add(this.optionsDetailsLabel);
            this.Controls.Add(this.healthCheckDurationLabel);
            this.Controls.Add(this.minutesEditBox);
            this.Controls.Add(this.healthCheckDetailsLabel);
            this.Controls.Add(this.cancelButton);
            this.Name = "CoreQSMDegasserHealthCheckTest";
            this.RuntimeCounter = this.runtimeCounter;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StartStopButton = this.startStopButton;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.AcquityQSMDegasserHealthCheckForm_Activated);
            this.Deactivate += new System.EventHandler(this.AcquityQSMDegasserHealthCheckForm_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutesEditBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckDetailsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.healthCheckDurationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeSolventLineLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.primeUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsDetailsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.result)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recommendationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recommendation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumpStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runtimeCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvPositionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion InitializeComponent

        #region Events

        //******************************************************************
        // acceptButton_Click
        //******************************************************************
        private void acceptButton_Click(object sender, EventArgs e)
        {
            
        }

        //******************************************************************
        // cancelButton_Click
        //
        // The following method is invoked when the CancelButton_Click event is raised.
        // The method closes the form
        //******************************************************************
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // OnCloseClicked is overridden with an empty body in this class, so closing the form
            // is the only effect.
            OnCloseClicked();
            Close();
        }
        
        //******************************************************************
        // AcquityQSMDegasserHealthCheckForm_Activated
        //
        // The following method is invoked when the form is activated.
        // The method sets the context help
        //******************************************************************
        private void AcquityQSMDegasserHealthCheckForm_Activated(object sender, EventArgs e)
        {
            // The current help IDs are captured by reference before this dialog's help is set, so
            // the Deactivate handler can put them back.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_DegasserHealthCheck");
        }

        //******************************************************************
        // AcquityQSMDegasserHealthCheckForm_Deactivate
        //
        // The following method is invoked when the form is deactivated.
        // The method restores the previous context help
        //******************************************************************
        private void AcquityQSMDegasserHealthCheckForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        //******************************************************************
        // helpButton_Click
        //
        // helpButton_Click - This method invokes a CHM help file
        //******************************************************************
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        //******************************************************************
        // primeD_CheckedChanged
        //******************************************************************
        private void primeD_CheckedChanged(object sender, EventArgs e)
        {
            // The picker is enabled only while a valve exists and line D is checked.
            if (hasSSVOnLineD)
                ssvPosition.Enabled = primeD.Checked;
        }

        //******************************************************************
        // StartStopButton_Click
        //******************************************************************
        private void StartStopButton_Click(object sender, EventArgs e)
        {
            // Only a press while the button shows the start text clears the run flags and hides
            // any old completed message; a press showing other text changes nothing here.
            if (startStopButton.Text == StartText)
            {
                shouldShowTestCompletedMessage = false;
                ResetControlFlags();
            }
        }
        #endregion Events

        #region Realtime Thread Overrides
        /// <summary>
        /// The incoming status object is not used. Status is reread from InstrumentGlobals, parsed
        /// and applied to labels and flags, and the argument is then replaced with a queue holding
        /// globalStatusXMLDocAsString.
        /// </summary>
        protected override void realtimeThread_DisplayStatusDataEvent(object oStatusXml)
        {
            // Handle case where the remoting object is restarting during a long running Get command (Status or Data)
            if (iRemoteQSM != null)
            {
                // Handle remoting exceptions
                try
                {
                    // A remoting or parse failure is caught below and logged, and the base class
                    // then receives the original argument unchanged.
                    UpdateStatusVariabels(InstrumentGlobals<IRemoteQSM>.StatusXml(iRemoteQSM.Name));

                    // There are three branches by state. Error goes to HandleError, idle shows the
                    // ready text and may send a deferred start, and any other state shows the
                    // function text ID.
                    if (string.Equals(globalStatus, errorStatusString))
                    {
                        HandleError();
                    }
                    else if (string.Equals(globalStatus, idleStatusString))
                    {
                        SetLabelText(false, false, false, pumpStatus, Resources.GetString("DegasserHealthCheck_ReadyStatusText"));

                        // If the instrument was in error state and was restarted
                        if (wasInstrumentInErrorStateOnStartButtonClicked)
                            SendStartCommand();

                        // Indicate that test was completed
                        if (globalFunctionTextID.Equals(Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDDegasserTestSuccess_342")) && shouldShowTestCompletedMessage)
                            SetLabelText(false, false, false, pumpStatus, degasserHealthCheckTestCompletedStatusString);
                    }
                    else
                    {
                        // In any state other than error or idle, the raw function text ID is shown
                        // as the pump status.
                        SetLabelText(false, false, false, pumpStatus, globalFunctionTextID);

                        // The result field shows the in-progress text while the ID equals the
                        // running ID, begins with the function name (case ignored), or the pump is
                        // initialising. Otherwise it keeps its previous text.
                        if (globalFunctionTextID.Equals(degasserHealthCheckRunningStatusString) || globalFunctionTextID.ToLower().StartsWith(FunctionName.ToLower()) || iRemoteQSM.IsInitializing)
                            SetLabelText(false, false, false, result, Resources.GetString("DegasserHealthCheck_TestInProgrees"));
                    }

                    // These run after the state branch, so they see the fields just parsed and any
                    // flags the branch changed.
                    ShowRecommendation();
                    SetStartStopButtonValues();

                    // If test was initiated and instrument is sending signals that test has started
                    // set hasStartedTheActualTest to true
                    if (!hasStartedTheActualTest)
                        hasStartedTheActualTest = CheckIfTestIsRunning();

                    // The edited string matters after a restart from error: SendStartCommand may
                    // have set State to running and Function to FunctionName, and the base class
                    // sees that version.
                    Queue oStatusAndData = new Queue();
                    oStatusAndData.Enqueue(globalStatusXMLDocAsString);

                    oStatusXml = oStatusAndData;
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e);
                }
            }

            // Call base class
            base.realtimeThread_DisplayStatusDataEvent(oStatusXml);
        }
        #endregion Realtime Thread Overrides

        #region DiagDialogBase Overrides
        //******************************************************************
        // Start
        //
        // This virtual method is used to send a Start command to Acquity QSM
        // server, initiating the execution of the DiagDialogBaseClass operation.
        //******************************************************************
        protected override bool Start()
        {
            // A new run starts from cleared flags and a zero duration; the counter is blanked and
            // disabled until the start command succeeds.
            ResetControlFlags();
            bool startSuccess = false;
            duration = 0;
            wasInstrumentInErrorStateOnStartButtonClicked = false;

            runtimeCounter.ResetText();
            runtimeCounter.Enabled = false;

            // Check for valid remoting object and input values
            if (iRemoteQSM != null && !minutesEditBox.HasError && !minutesEditBox.IsBlank)
            {
                // Parsing uses the current culture. On failure duration stays 0 and Start returns
                // false without touching the pump.
                if (float.TryParse(minutesEditBox.Text, out duration))
                {
                    try
                    {
                        // The button stays disabled from here; SetStartStopButtonValues enables it
                        // again from later polls.
                        startStopButton.Enabled = false;

                        // Reads the state from the last parsed poll. If none has been parsed yet,
                        // the resulting exception is logged and Start returns false.
                        if (string.Equals(globalStatusXMLDoc.DocumentElement["State"].InnerText, errorStatusString))
                        {
                            // In error the pump is only reset here. Start reports success, and
                            // SendStartCommand runs from the realtime handler once the pump
                            // reports idle.
                            iRemoteQSM.ResetPump();
                            wasInstrumentInErrorStateOnStartButtonClicked = true;
                            startSuccess = true;
                            EnablePrimeControls(false);
                        }
                        else
                        {
                            // Otherwise the command is sent now, and its outcome is Start's
                            // result.
                            startSuccess = SendStartCommand();
                        }

                    }
                    // Handle remoting exceptions
                    catch (Exception e)
                    {
                        TraceLog.WriteException(e);
                    }
                }
            }
            return startSuccess;
        }

        //******************************************************************
        // AdditionalStatusUpdateRunning
        //
        // Performs additional status updates when a diagnostic is running.
        //******************************************************************
        protected override void AdditionalStatusUpdateRunning(XmlNode statusRoot)
        {
            // Runs once per test. testIsRunning is set here and cleared with the other flags of a
            // run in ResetControlFlags.
            if (!testIsRunning)
            {
                // After InstrumentAbort has set hasSentStopDiagnosticCommand, the button text is
                // left alone. The prime controls are still locked and the latch is still set.
                if (!hasSentStopDiagnosticCommand)
                {
                    startStopButton.Text = StopText;
                    startStopButton.Enabled = true;
                }
                    
                EnablePrimeControls(false);
                ssvPosition.Enabled = false;
                testIsRunning = true;
            }
        }

        //******************************************************************
        // OnDiagStarted
        //******************************************************************
        protected override void OnDiagStarted()
        {
            // Clears the stop marker so AdditionalStatusUpdateRunning can switch the button to
            // stop for this run.
            hasSentStopDiagnosticCommand = false;
        }

        //******************************************************************
        // OnDiagStopped
        //******************************************************************
        protected override void OnDiagStopped()
        {
            // EnablePrimeControls enables the valve picker again only when line D is checked and a
            // valve exists.
            EnablePrimeControls(true);
        }

        //******************************************************************
        // GetStatusAndData
        //
        // Obtain the pump Status XML
        //******************************************************************
        protected override Queue GetStatusAndData()
        {
            // Returns a queue with the pump status XML, an empty queue when there is no remote
            // object, and null if reading the status throws.
            try
            {
                Queue oStatusAndData = new Queue();

                if (iRemoteQSM != null)
                    oStatusAndData.Enqueue(iRemoteQSM.PumpStatusXml);

                return oStatusAndData;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return null;
        }

        //******************************************************************
        // InstrumentAbort
        //
        // Abort the instrument.
        //******************************************************************
        protected override void InstrumentAbort()
        {
            if (iRemoteQSM != null)
            {
                // Set before the remote calls, so even if they throw,
                // AdditionalStatusUpdateRunning no longer switches the button back to stop.
                hasSentStopDiagnosticCommand = true;
                // Handle remoting exceptions
                try
                {
                    // The pump is aborted and then reset; if the abort throws, the reset is
                    // skipped.
                    iRemoteQSM.AbortPump();
                    iRemoteQSM.ResetPump();
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e);
                }
            }
        }

        //******************************************************************
        // GetResults
        //
        // Get the test Results XML and whether it actually is XML.
        //******************************************************************
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // Defaults are empty text and not XML, which is what callers get with no remote object
            // or a failed call.
            resultsXml = "";
            xmlResults = false;

            if (iRemoteQSM != null)
            {
                // Handle remoting exceptions
                try
                {
                    iRemoteQSM.GetDegasserHealthCheckResult(out resultsXml);
                    // xmlResults only means the call returned; the text may still be empty, which
                    // HandleError checks.
                    xmlResults = true;
                }
                catch (Exception e)
                {
                    TraceLog.WriteException(e);
                }
            }
        }

        //******************************************************************
        // DisplayResults
        //
        // Display the test Results XML.
        //******************************************************************
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            // Result text "0" is a pass, shown green and bold; any other text, empty included, is
            // a fail in red and bold. A missing Result element throws, and the exception is logged
            // before any flag changes.
            try
            {
                // PASSED: result = value = 0, else result = value and value > 0
                if (resultsRoot["Result"].InnerText == "0")
                {
                    SetLabelText(false, true, true, result, Resources.GetString("DegasserHealthCheck_ResultPassed"));
                }
                else
                {
                    SetLabelText(true, false, true, result, Resources.GetString("DegasserHealthCheck_ResultFailed"));
                }

                // The pump status shows the completed message once the pump is idle after a pass.
                shouldShowTestCompletedMessage = true;
                // wasResultDisplayed is set here and cleared again by ResetControlFlags, which
                // also clears hasSentStartDiagnosticCommand. That cleared flag keeps HandleError
                // from showing the result again on later error polls.
                wasResultDisplayed = true;

                ResetControlFlags();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        
        //******************************************************************
        // ClearResults
        //
        // Clear the Results.
        //******************************************************************
        protected override void ClearResults()
        {
            // SendStartCommand calls this after a successful start, to blank the pump status and
            // restore the result-not-available text.
            try
            {
                SetLabelText(false, false, false, pumpStatus, "");

                SetLabelText(false, false, false, result, Resources.GetString("DegasserHealthCheck_ResultNotAvailable"));

                result.ForeColor = Color.Navy;
                result.Font = new Font(result.Font, FontStyle.Regular);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        #endregion DiagDialogBase Overrides

        #region Local Methods
        /// <summary>
        /// Empty override, so cancelButton_Click only closes the form.
        /// </summary>
        protected override void OnCloseClicked()
        {
        }

        //******************************************************************
        // UpdateStatusVariabels
        //******************************************************************
        private void UpdateStatusVariabels(string statusXml)
        {
            // Each poll replaces the document and every field derived from it. LoadXml throws on
            // malformed XML, and a missing State, FunctionText, FunctionTextID or
            // DegasserHealthCheckStatus element throws too; both reach the realtime handler's
            // catch.
            globalStatusXMLDocAsString = statusXml;
            globalStatusXMLDoc = new XmlDocument();
            globalStatusXMLDoc.LoadXml(statusXml);

            globalStatus = globalStatusXMLDoc.DocumentElement["State"].InnerText;
            globalFunctionText = globalStatusXMLDoc.DocumentElement["FunctionText"].InnerText;
            globalFunctionTextID = globalStatusXMLDoc.DocumentElement["FunctionTextID"].InnerText;

            if(globalPreviousStatus != globalStatus)
                globalPreviousStatus = globalStatus;

            healthCheckStatus = globalStatusXMLDoc.DocumentElement["DegasserHealthCheckStatus"].InnerText;
        }

        //******************************************************************
        // GetSSVPrimeConfiguration
        //******************************************************************
        private bool[] GetSSVPrimeConfiguration()
        {
            // A new array is built on every call and also kept in primeDSSV.
            primeDSSV = new bool[6];

            // With a valve present, only the selected position is primed. Without a valve, every
            // entry copies the D checkbox.
            if (primeD.Checked && hasSSVOnLineD)
            {
                // Example: with D checked, a valve present and D3 selected (index 2), the result
                // is false, false, true, false, false, false. With no position selected (index
                // -1), every entry stays false.
                for (int i = 0; i < primeDSSV.Length; i++)
                {
                    primeDSSV[i] = false;

                    // SSV positions count is from 1 through 6 (and instrument expects positions from 0 through 5)
                    if (i == ssvPosition.SelectedIndex)
                    {
                        primeDSSV[i] = true;
                    }
                }
            }
            else
            {
                // Without a valve, or with D unchecked, D checked gives six trues and D unchecked
                // gives six falses.
                for (int i = 0; i < primeDSSV.Length; i++)
                {
                    primeDSSV[i] = primeD.Checked;
                }
            }

            return primeDSSV;
        }

        //******************************************************************
        // SendStartCommand
        //******************************************************************
        private bool SendStartCommand()
        {
            // Returns true only for the call that sends a successful start; later calls in the
            // same run return false, because hasSentStartDiagnosticCommand is set.
            bool isSuccess = false;

            // This part is crucial for correct calculation of hasStartedTheActualTest variable
            // because if instrument was in error ResetPump will reset the instrument state and function
            // that is used to identify the actual test and after the instrument is restarted its state is idle
            if (wasInstrumentInErrorStateOnStartButtonClicked && !hasStartedTheActualTest)
            {
                globalStatusXMLDoc.DocumentElement["State"].InnerText = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
                globalStatusXMLDoc.DocumentElement["Function"].InnerText = FunctionName;
                // The text form is rebuilt so the realtime handler forwards the edited status to
                // the base class.
                globalStatusXMLDocAsString = globalStatusXMLDoc.DocumentElement.OuterXml;
            }

            if (!hasSentStartDiagnosticCommand)
            {
                // Lines A to C are plain flags. Line D is described by the six-entry valve array
                // plus a flag that is true only when D is checked and a valve exists, followed by
                // the duration in minutes.
                bool isSendStartSuccess = iRemoteQSM.StartDegasserHealthCheck(primeA.Checked,
                                                                              primeB.Checked,
                                                                              primeC.Checked,
                                                                              GetSSVPrimeConfiguration(), 
                                                                              primeD.Checked && hasSSVOnLineD, 
                                                                              duration);
                if (isSendStartSuccess)
                {
                    // On success the counter is shown, the prime controls and valve picker are
                    // locked, and the previous result is cleared.
                    runtimeCounter.Enabled = true;
                    runtimeCounter.Show();
                    EnablePrimeControls(false);
                    ssvPosition.Enabled = false;
                    ClearResults();
                }

                // A failed send leaves the flag false, so while a restart from error is pending
                // the idle branch can try again on a later poll.
                hasSentStartDiagnosticCommand = isSendStartSuccess;
                isSuccess = isSendStartSuccess;
            }

            return isSuccess;
        }

        //******************************************************************
        // HandleError
        //******************************************************************
        private void HandleError()
        {
            // Called on every poll whose state is error.
            string resultsXml = string.Empty;
            bool xmlResults = false;

            // The result is fetched only while no result is shown for the run.
            if (!wasResultDisplayed)
                GetResults(out resultsXml, out xmlResults);

            // First branch: a non-empty XML result for a run this dialog started is displayed and
            // written to the diagnostic log with the dialog title and pump name.
            if (!wasResultDisplayed && xmlResults && resultsXml != null && resultsXml != string.Empty && hasSentStartDiagnosticCommand)
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(resultsXml);

                XmlNode resultsRoot = xmldoc.DocumentElement;
                DisplayResults(resultsRoot);

                LogWriter logWriter = new LogWriter(Globals.Remote.RemoteSystem.GetContext());

                logWriter.Diagnostic(FunctionNameToLog, InstrIdentifier, resultsXml);
            }
            else if (!wasResultDisplayed && hasSentStartDiagnosticCommand && !hasStartedTheActualTest)
            {
                // Second branch: the start was sent but CheckIfTestIsRunning never succeeded. The
                // failure is reported as happening while priming, with the failed text and the
                // priming message joined by a semicolon.
                SetLabelText(true, false, true, result, $"{Resources.GetString("DegasserHealthCheck_ResultFailed")}; {Resources.GetString("DegasserHealthCheck_FailedWhilePrimingMessage")}");
                wasResultDisplayed = true;

                // Clearing the flags ends the run, so later error polls take neither branch.
                ResetControlFlags();
            }

            // Whichever branch ran, the pump status then shows the LED alarm type in red and bold.
            // A status without a LedAlarm element holding Type throws, and the realtime handler's
            // catch takes it.
            XmlNode ledAlarmNode = globalStatusXMLDoc.DocumentElement.SelectSingleNode("LedAlarm");

            string type = ledAlarmNode["Type"].InnerText;

            SetLabelText(true, false, true, pumpStatus, type);
        }

        //******************************************************************
        // CheckIfTestIsRunning
        //******************************************************************
        private bool CheckIfTestIsRunning()
        {
            // True only when a start is pending (sent, or a reset from error), the button is
            // enabled, no result is shown, and the function text ID equals the running ID while
            // not beginning with the function name.
            bool isRunning = false;

            if ((hasSentStartDiagnosticCommand || wasInstrumentInErrorStateOnStartButtonClicked) &&
                startStopButton.Enabled &&
                !wasResultDisplayed &&
                !globalFunctionTextID.ToLower().StartsWith(FunctionName.ToLower()) && 
                string.Equals(globalFunctionTextID, degasserHealthCheckRunningStatusString))
            {
                isRunning = true;
            }

            return isRunning;
        }

        //******************************************************************
        // ResetControlFlags
        //******************************************************************
        private void ResetControlFlags()
        {
            // Clears the per-run flags together. Callers are Start, a start-text button press,
            // DisplayResults and the priming-failure branch of HandleError;
            // hasSentStopDiagnosticCommand and shouldShowTestCompletedMessage are left as they
            // are.
            hasSentStartDiagnosticCommand = false;
            hasStartedTheActualTest = false;
            wasInstrumentInErrorStateOnStartButtonClicked = false;
            wasResultDisplayed = false;
            testIsRunning = false;
        }

        //******************************************************************
        // ShowRecommendation
        //******************************************************************
        private void ShowRecommendation()
        {
            // While running, the busy text is shown; in any other state the
            // DegasserHealthCheckStatus enumeration text itself is shown.
            string stateRunning = Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4");
            

            if (globalStatus == stateRunning)
            {
                SetLabelText(false, false, false, recommendation, Resources.GetString("DegasserHealthCheck_RecommendationIfIntrumentBussy"));
            }
            else
            {
                string DegasserHealthCheckStatePoweringUp = Resources.GetICSEnumeration("tDegasserHealthCheckState", "DegasserHealthCheckStatePoweringUp_0");
                string DegasserHealthCheckStateNotRecommended = Resources.GetICSEnumeration("tDegasserHealthCheckState", "DegasserHealthCheckStateNotRecommended_1");
                string DegasserHealthCheckStateRecommended = Resources.GetICSEnumeration("tDegasserHealthCheckState", "DegasserHealthCheckStateRecommended_2");

                // Example: a status equal to the recommended text shows that text, while an empty
                // or unknown status falls through to the powering-up text.
                if (healthCheckStatus == DegasserHealthCheckStateRecommended)
                    SetLabelText(false, false, false, recommendation, DegasserHealthCheckStateRecommended);
                else if (healthCheckStatus == DegasserHealthCheckStateNotRecommended)
                    SetLabelText(false, false, false, recommendation, DegasserHealthCheckStateNotRecommended);
                else
                    SetLabelText(false, false, false, recommendation, DegasserHealthCheckStatePoweringUp);

                recommendation.Show();
                recommendationLabel.Show();
            }
        }

        //******************************************************************
        // SetStartStopButtonValues
        //******************************************************************
        private void SetStartStopButtonValues()
        {
            // Enable the button if during the test instrument goes to error, so that the user can restart the test
            if (string.Equals(globalStatus, errorStatusString) && 
                !hasSentStartDiagnosticCommand &&
                !startStopButton.Enabled)
                startStopButton.Enabled = true;

            // Enable start stop button as soon as test is initiated
            if (hasSentStartDiagnosticCommand && string.Equals(globalFunctionTextID, degasserHealthCheckRunningStatusString))
                startStopButton.Enabled = true;

            // Enable start stop button as soon as test is restarted and the instrument state is not idle
            if (globalFunctionTextID.ToLower().StartsWith(FunctionName.ToLower()) &&
                (hasSentStartDiagnosticCommand || wasInstrumentInErrorStateOnStartButtonClicked) &&
                !startStopButton.Enabled)
            {
                // The four checks run in order on each poll, so the last can disable what an
                // earlier one enabled. Just after a start is sent, an ID that is neither the
                // running ID nor name-prefixed keeps the button disabled until the running ID
                // arrives.
                startStopButton.Enabled = true;
            }
            

            // While a start is pending, the button is disabled when the function text ID neither
            // starts with the function name nor equals the running ID. This stops a second press
            // before the instrument confirms the test.
            if ((hasSentStartDiagnosticCommand || wasInstrumentInErrorStateOnStartButtonClicked) &&
                startStopButton.Enabled &&
                !wasResultDisplayed &&
                !globalFunctionTextID.ToLower().StartsWith(FunctionName.ToLower()) &&
                !string.Equals(globalFunctionTextID, degasserHealthCheckRunningStatusString))
                startStopButton.Enabled = false;
        }

        //******************************************************************
        // EnablePrimeControls
        //******************************************************************
        private void EnablePrimeControls(bool enable)
        {
            // The minutes box and the line labels are locked together with the checkboxes.
            primeA.Enabled = enable;
            primeB.Enabled = enable;
            primeC.Enabled = enable;
            primeD.Enabled = enable;
            primeSolventLineLabel.Enabled = enable;
            primeLabel.Enabled = enable;
            primeUnitsLabel.Enabled = enable;
            minutesEditBox.Enabled = enable;

            // The picker is enabled with the prime controls, while a valve exists and line D is
            // checked.
            ssvPosition.Enabled = enable && primeD.Checked && hasSSVOnLineD;
        }
        
        //******************************************************************
        // ConfigureSSVControls
        //******************************************************************
        private bool ConfigureSSVControls()
        {
            // Defaults to a valve being present, so if reading the config fails the picker stays
            // visible with D1 selected.
            bool isSSVDefined = true;
            // D1 is selected first, so GetSSVPrimeConfiguration has a position even if the user
            // never opens the list.
            ssvPosition.SelectedIndex = 0;

            try
            {
                string pumpConfig = iRemoteQSM.PumpConfig;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(pumpConfig);

                XmlNode root = xmlDoc.DocumentElement;

                // Example: a count of 6 keeps the picker, while 1 or 0 hides it and its label and
                // makes the method return false. A missing or non-numeric value throws and is
                // logged, keeping the default.
                int ssvDPositions = Convert.ToInt32(root["SolventSelectionValveDPositionCount"].InnerText);

                if (ssvDPositions <= 1)
                {
                    isSSVDefined = false;
                    ssvPosition.Enabled = false;
                    ssvPosition.Hide();
                    ssvPositionLabel.Hide();
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

            return isSSVDefined;
        }

        //******************************************************************
        // SetLabelText
        //******************************************************************
        private void SetLabelText(bool isColorRed, bool isColorGreen, bool isFontBold, Label label, string text)
        {
            // Red takes precedence over green, and with neither the text is navy.
            label.Text = text;

            if (isColorRed)
                label.ForeColor = Color.Red;
            else if (isColorGreen)
                label.ForeColor = Color.Green;
            else
                label.ForeColor = Color.Navy;

            // A new font is made only when the style changes, not on every status poll.
            if (isFontBold && label.Font.Style != FontStyle.Bold)
                label.Font = new Font(label.Font, FontStyle.Bold);
            else if (!isFontBold && label.Font.Style != FontStyle.Regular)
                label.Font = new Font(label.Font, FontStyle.Regular);
        }
        #endregion Local Methods

        #region Static Helpers
        /// <summary>
        /// Because the method is static, it reads the failure reason from the static alarms table,
        /// which is empty until some instance's constructor has run; the reason is then empty.
        /// Returns an empty string if the XML cannot be parsed or lacks an element it reads.
        /// </summary>
        public static string XmlToText(string xml)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);

                XmlNode resultsRoot = xmlDoc.DocumentElement;
                
                // Header line: pump name and test name, separated by two spaces, then CRLF.
                sb.Append(Resources.GetString("AcquityQSMName"));
                sb.Append(string.Format("  {0}", Resources.GetString("DegasserTest_ReportDegasserTest")));
                sb.Append("\r\n");

                // A pass writes only the result line. A fail adds the reason and, when one exists,
                // the additional message.
                if (resultsRoot["Result"].InnerText == "0")
                {
                    sb.Append(Resources.GetString("DegasserHealthCheck_ReportResult"));
                    sb.Append(Resources.GetString("DegasserHealthCheck_ResultPassed"));
                }
                else
                {
                    sb.Append(Resources.GetString("DegasserHealthCheck_ReportResult"));
                    sb.Append(Resources.GetString("DegasserHealthCheck_ResultFailed"));
                    sb.Append("\r\n");

                    sb.Append(Resources.GetString("DegasserHealthCheck_ReportResultReason"));
                    // Example: Result "54" with OffendingValue "7" looks up alarm 54 and replaces
                    // each "{0:D0}" in its text with "7". An unknown code gives an empty reason.
                    string Reason = GetReasonFromResult(resultsRoot["Result"].InnerText);
                    sb.Append(Reason.Replace("{0:D0}", resultsRoot["OffendingValue"].InnerText));
                    sb.Append("\r\n");

                    // The additional message is looked up twice, once for the marker check and
                    // once to append it.
                    if (!GetAdditionalMessageFromResult(resultsRoot["Result"].InnerText, resultsRoot["OffendingValue"].InnerText).Contains(additionalMessageNotFoundCheckText))
                    {
                        sb.Append(Resources.GetString("DegasserHealthCheck_AdditionalMessageReport"));
                        sb.Append(GetAdditionalMessageFromResult(resultsRoot["Result"].InnerText, resultsRoot["OffendingValue"].InnerText));
                    }
                }
                // Every report ends with a CRLF.
                sb.Append("\r\n");

                return sb.ToString();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }

            return "";
        }

        //******************************************************************
        // GetReasonFromResult
        //******************************************************************
        private static string GetReasonFromResult(string result)
        {
            string reason = string.Empty;
            // TryGetValue leaves reason null when the code is not a key, and null is turned into
            // an empty string.
            alarms.TryGetValue(result, out reason);

            if (reason == null)
                return string.Empty;

            return reason;
        }

        //******************************************************************
        // CreateAlarmsList
        //******************************************************************
        private void CreateAlarmsList()
        {
            // The table is static and shared by all instances, and Add throws on a key already
            // present. Clearing first lets each constructed dialog rebuild it; keys are result
            // codes as text.
            alarms.Clear();
            alarms.Add("22", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserVacuumError_22"));
            alarms.Add("23", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserFault_23"));
            alarms.Add("40", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeFuseFailureFan_40"));
            alarms.Add("47", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeFuseFailureDegasser_47"));
            alarms.Add("51", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserRange_51"));
            alarms.Add("52", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserNoVacuum_52"));
            alarms.Add("53", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserFailedSetPoint_53"));
            alarms.Add("54", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserHighPressure_54"));
            alarms.Add("55", Resources.GetICSEnumeration("tLedAlarmType", "LedAlarmTypeDegasserLeak_55"));
        }

        private static string GetAdditionalMessageFromResult(string result, string offendingValue)
        {
            // Example: result "52" with offending value "3" asks for the resource named
            // DegasserHealthCheck_AdditionalMessage_52_3.
            return Resources.GetString($"DegasserHealthCheck_AdditionalMessage_{result}_{offendingValue}");
        }
        #endregion Static Helpers

        #region Recipe Support
        /// <summary>
        /// GetFormControlsValues - Gets the values of the form controls, keyed by control name.
        /// </summary>
        /// <returns>Dictionary of control names and their values</returns>
        public Dictionary<string, object> GetFormControlsValues()
        {
            // Keys are control names, so SetFormControlsValues can find the same controls again.
            // The valve position is stored as the selected item only while the picker is visible.
            Dictionary<string, object> componentsValues = new Dictionary<string, object>();

            componentsValues.Add(minutesEditBox.Name, minutesEditBox.Value);
            componentsValues.Add(primeA.Name, primeA.Checked);
            componentsValues.Add(primeB.Name, primeB.Checked);
            componentsValues.Add(primeC.Name, primeC.Checked);

            componentsValues.Add(primeD.Name, primeD.Checked);

            if(ssvPosition.Visible)
                componentsValues.Add(ssvPosition.Name, ssvPosition.SelectedItem);
            
            return componentsValues;
        }


        /// <summary>
        /// SetFormControlsValues - Imports all the settings values on the form controls
        /// </summary>
        /// <param name="componentsValues">Dictionary of control names and values to be imported</param>
        public void SetFormControlsValues(Dictionary<string, object> componentsValues)
        {
            try
            {
                // Entries whose key matches no direct child control are skipped. The first failing
                // entry stops the loop; earlier entries stay applied and the exception is logged.
                foreach (var item in componentsValues)
                {
                     
                    if (Controls.ContainsKey(item.Key))
                    {
                        Control listeningChildControl = Controls[item.Key];

                        // When setting Checked on primeD changes it, primeD_CheckedChanged runs
                        // and updates the valve picker's enabled state.
                        if (listeningChildControl is ConsoleCheckBox)
                        {
                           ((ConsoleCheckBox)listeningChildControl).Checked = Convert.ToBoolean(item.Value);
                        }

                        // The value must be a boxed float; any other boxed type throws an invalid
                        // cast here.
                        if(listeningChildControl is Talrelor.Controls.ConsoleTextBox)
                        {
                            ((Talrelor.Controls.ConsoleTextBox)listeningChildControl).Value = (float)item.Value;
                        }

                        // The combo box gets the value's text, such as D3, which is matched
                        // against its item strings.
                        if(listeningChildControl is ComboBox)
                        {
                            ((ComboBox)listeningChildControl).SelectedItem = Convert.ToString(item.Value);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        #endregion Recipe Support
    }
}
