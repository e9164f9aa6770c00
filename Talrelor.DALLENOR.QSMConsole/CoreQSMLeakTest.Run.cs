/*
 * Builds the leak test dialog around one pump connection and keeps its parameters in the class's
 * static fields. The constructor stores the connection, sets up labels and the plot, and calls
 * LoadParameters, which reads those fields and the pump configuration into the controls. Start
 * reads the controls back into the same fields before sending them to PerformLeakTest. While the
 * test runs, the base polls GetStatusAndData and hands the pump status XML to
 * AdditionalStatusUpdateRunning. GetResults then fetches the results XML.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Remote.ServerLibEnum;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The leak test dialog's constructors and the members that its base needs: Start sends the
    /// parameters entered (kept in the static fields for the next time) to PerformLeakTest, the
    /// status tab follows the pump status while the test runs, and the results come from
    /// GetLeakTestResults.
    /// </summary>
    public partial class CoreQSMLeakTest
    {
        /// <summary>
        /// Null after the parameterless constructor. Start, GetStatusAndData and GetResults check
        /// for null before they use it.
        /// </summary>
        private IRemoteQSM iRemoteQSM;
        /// <summary>
        /// The help file and keyword that were set before this dialog was activated, restored when
        /// it is deactivated.
        /// </summary>
        private string previousHelpFileName = "";
        private string previousHelpKeyword = "";

        #region Constructors

        public CoreQSMLeakTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this() runs InitializeComponent first, so every control used below exists.
        /// </summary>
        public CoreQSMLeakTest(IRemoteQSM iRemoteQSM) : this()
        {
            try
            {
                // Assigned before LoadParameters, which reads PumpConfig through this field.
                this.iRemoteQSM = iRemoteQSM;
                FunctionName = Resources.GetICSEnumeration("tFunction", "FunctionLeakTest_1011");
                // Text is the caption set by InitializeComponent. It also heads the printed report
                // in resultsPrintButton_Click.
                FunctionNameToLog = Text;
                InstrIdentifier = iRemoteQSM.PumpName;
                RuntimeCounter.Units = Resources.GetString("LeakTest_Min");
                resultsAccMaximumPressurePsiLabel.Text = Globals.PressureUnits;
                resultsPriMaximumPressurePsiLabel.Text = Globals.PressureUnits;
                ClearResults();
                LoadParameters();
                QSMLeakTestPlot.XAxisLabel = Resources.GetString("LeakTest_Minutes");
                QSMLeakTestPlot.ChannelsToShowOnInit = new string[] { "PrimaryLeakRate", "AccumulatorLeakRate" };
                QSMLeakTestPlot.Initialize(Globals.s_IRemote, new string[] { iRemoteQSM.PumpName }, Globals.PressureUnits, Globals.PressureConversionFactor);
            }
            catch (Exception e)
            {
                // A failure at any step skips the steps after it, but the dialog is still created.
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Shows the parameters of the last test, and lists the valve positions of each line that has
        /// a selection valve.
        /// </summary>
        private void LoadParameters()
        {
            paramPressureAccTextBox.InvariantText = paramAccTargetPressure;
            paramRetriesTextBox.Value = paramTestRetriesMax;
            XmlDocument config = new XmlDocument();
            config.LoadXml(iRemoteQSM.PumpConfig);
            for (int line = 0; line < 4; line++)
            {
                string letter = "ABCD".Substring(line, 1);
                int positions = Convert.ToInt32(config.DocumentElement["SolventSelectionValve" + letter + "PositionCount"].InnerText);
                // The cast takes the enum members for A to D as the values 0 to 3, which is the
                // order that SolventDropdown indexes by.
                ConsoleDropdown dropdown = SolventDropdown((QSM_SOLVENTS)line);
                // A count of 3 on line C adds C1, C2 and C3; a count of 0 or 1 adds no items.
                for (int i = 1; positions > 1 && i <= positions; i++)
                {
                    dropdown.Items.Add(letter + i);
                }
                // A disabled dropdown makes Start send position 0 for that line.
                dropdown.Enabled = positions > 1;
                if (positions > 1)
                {
                    int position = (int)paramSSVPosition;
                    // The saved position is 1-based. Solvent C at position 2 with 3 positions
                    // selects index 1 (C2); any other line, or a position outside 1 to the count,
                    // selects the first item.
                    dropdown.SelectedIndex = (line == (int)paramSolvent && position >= 1 && position <= positions) ? position - 1 : 0;
                }
            }
            // Only B, C and D are set here. Start takes solvent A when none of them is checked.
            paramSolventBRadioButton.Checked = paramSolvent == QSM_SOLVENTS.QSM_SOLVENT_B;
            paramSolventCRadioButton.Checked = paramSolvent == QSM_SOLVENTS.QSM_SOLVENT_C;
            paramSolventDRadioButton.Checked = paramSolvent == QSM_SOLVENTS.QSM_SOLVENT_D;
            // Both column end points, with or without the needle, check the column option.
            paramEndPointColumnRadioButton.Checked = paramEndPoint != QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE;
            paramEndPointIncludeNeedleCheckBox.Checked = paramEndPoint == QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_INCLUDING_NEEDLE;
        }

        private ConsoleDropdown SolventDropdown(QSM_SOLVENTS solvent)
        {
            // The solvent's value must lie between 0 and 3, or the array index throws.
            return new ConsoleDropdown[] { paramSolventADropDown, paramSolventBDropDown, paramSolventCDropDown, paramSolventDDropDown }[(int)solvent];
        }

        #endregion Constructors

        #region DiagDialogBase Overrides

        /// <summary>
        /// Sends the parameters entered, when they are valid, to the pump.
        /// </summary>
        protected override bool Start()
        {
            // Returns without changing the saved parameters when the test cannot start.
            if (iRemoteQSM == null || !AreParametersValid())
            {
                return false;
            }
            try
            {
                // The fields are written before the pump call, so they are kept for the next
                // opening even when the call fails.
                paramTestRetriesMax = (int)paramRetriesTextBox.Value;
                paramSolvent = paramSolventBRadioButton.Checked ? QSM_SOLVENTS.QSM_SOLVENT_B
                             : paramSolventCRadioButton.Checked ? QSM_SOLVENTS.QSM_SOLVENT_C
                             : paramSolventDRadioButton.Checked ? QSM_SOLVENTS.QSM_SOLVENT_D : QSM_SOLVENTS.QSM_SOLVENT_A;
                ConsoleDropdown dropdown = SolventDropdown(paramSolvent);
                // Turns the 0-based index back into a 1-based position, so index 1 gives position
                // 2; a disabled dropdown gives 0.
                paramSSVPosition = (QSM_SOLVENT_SELECTION_VALVE_POSITIONS)(dropdown.Enabled ? dropdown.SelectedIndex + 1 : 0);
                // The vent valve option takes precedence; otherwise the needle check box chooses
                // between the two column end points.
                paramEndPoint = paramEndPointVentValveRadioButton.Checked ? QSM_LEAK_TEST_END_POINTS.QLT_EP_VENT_VALVE
                              : paramEndPointIncludeNeedleCheckBox.Checked ? QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_INCLUDING_NEEDLE : QSM_LEAK_TEST_END_POINTS.QLT_EP_COL_EXCLUDING_NEEDLE;
                // Clears the previous results, lets the plot update and shows the status tab
                // before the test is sent.
                ClearResults();
                QSMLeakTestPlot.EnableUpdates = true;
                tabControl.SelectedTab = statusTab;
                // Prime minutes are sent as 0 when priming is not checked.
                return iRemoteQSM.PerformLeakTest(paramPressureAccTextBox.Value, paramSolvent, paramSSVPosition,
                    paramSolventPrimeCheckBox.Checked ? paramPrimeMinutes : 0f, paramEndPoint, paramTestRetriesMax);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                // An exception counts as a failed start.
                return false;
            }
        }

        /// <summary>
        /// Puts one item, the pump status XML, in the queue on each poll; the queue is empty when
        /// there is no pump.
        /// </summary>
        protected override Queue GetStatusAndData()
        {
            Queue statusAndData = new Queue();
            if (iRemoteQSM != null)
            {
                statusAndData.Enqueue(iRemoteQSM.PumpStatusXml);
            }
            return statusAndData;
        }

        /// <summary>
        /// Shows the running test's pressures, leak rates, attempt and the previous attempt's result.
        /// </summary>
        protected override void AdditionalStatusUpdateRunning(XmlNode statusRoot)
        {
            // Pressures come through LocalizePressure and get the units appended. Leak rates,
            // attempt and previous result are shown as the raw element text.
            statusAccPressureLabel.Text = Globals.LocalizePressure(statusRoot["AccumulatorPressure"].InnerText) + " " + Globals.PressureUnits;
            statusPriPressureLabel.Text = Globals.LocalizePressure(statusRoot["PrimaryPressure"].InnerText) + " " + Globals.PressureUnits;
            statusAccLeakRateLabel.Text = statusRoot["AccumulatorLeakRate"].InnerText;
            statusPriLeakRateLabel.Text = statusRoot["PrimaryLeakRate"].InnerText;
            statusTestAttemptValueLabel.Text = statusRoot["TestAttempt"].InnerText;
            statusPreviousResultValueLabel.Text = statusRoot["PreviousTestResult"].InnerText;
            functionStateLabel.Text = statusRoot["FunctionTextID"].InnerText;
        }

        protected override void OnDiagStarted()
        {
            // Locks the parameters while the test runs; OnDiagStopped unlocks them again.
            parametersTab.Enabled = false;
        }

        protected override void OnDiagStopped()
        {
            parametersTab.Enabled = true;
            functionStateLabel.Text = "";
        }

        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // Both outputs get values first, so they hold defined values after an exception or
            // with no pump.
            resultsXml = null;
            xmlResults = false;
            try
            {
                // With no pump the && stops before the call. xmlResults is true only when
                // GetLeakTestResults returns true.
                xmlResults = iRemoteQSM != null && iRemoteQSM.GetLeakTestResults(out resultsXml);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion DiagDialogBase Overrides

        #region Events

        /// <summary>
        /// Keeps a valid accumulator pressure and shows the primary pressure that goes with it.
        /// </summary>
        private void paramPressureAccTextBox_TextChanged(object sender, EventArgs e)
        {
            // Cleared first, so the label stays empty while the entry has an error.
            paramPressurePriValueLabel.Text = "";
            if (!paramPressureAccTextBox.HasError)
            {
                // The field keeps invariant text for the next LoadParameters, while the label
                // shows the same difference formatted in the current culture.
                paramAccTargetPressure = paramPressureAccTextBox.InvariantText;
                paramPriTargetPressure = (paramPressureAccTextBox.Value - TARGET_PRESSURE_DIFFERENTIAL).ToString(CultureInfo.InvariantCulture);
                paramPressurePriValueLabel.Text = (paramPressureAccTextBox.Value - TARGET_PRESSURE_DIFFERENTIAL).ToString();
            }
        }

        private void paramEndPointColumnRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The needle option only applies to a column end point.
            paramEndPointIncludeNeedleCheckBox.Enabled = paramEndPointColumnRadioButton.Checked;
        }

        private void resultsPrintButton_Click(object sender, EventArgs e)
        {
            // Prints the results XML as text together with an image of the plot.
            ReportPrinter.Print(this, FunctionNameToLog + " - " + InstrIdentifier, XmlToText(resultsXML), QSMLeakTestPlot.GetImage());
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Lets the base handle the close before the form closes.
            OnCloseClicked();
            Close();
        }

        /// <summary>
        /// The dialog's help topic while it is active.
        /// </summary>
        private void CoreQSMLeakTest_Activated(object sender, EventArgs e)
        {
            // Saves whatever help ID is current, so Deactivate can put it back.
            F1HelpFilter.GetHelpID(ref previousHelpFileName, ref previousHelpKeyword);
            F1HelpFilter.SetHelpID(this, helpFileName, helpKeyword);
        }

        private void CoreQSMLeakTest_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(previousHelpFileName, previousHelpKeyword);
        }

        #endregion Events
    }
}
