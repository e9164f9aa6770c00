/*
 * Holds the state of a diagnostic dialog for a QSM leak test, which runs against a remote
 * instrument and reports per-pump leak results. It has one fixed pressure-differential constant
 * and a set of static test parameters, such as the pump target pressures, the solvent, the valve
 * position, the prime time and the retry limit. Because these parameters are static, the values a
 * user enters outlive one dialog instance and are shown again when the dialog reopens. Each
 * instance also keeps a results string and the controls for its parameters, status and results
 * tabs.
 */
using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;

using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.Remote;
namespace Talrelor.DALLENOR
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CoreQSMLeakTest : DiagDialogBaseClass
    {
        //
        // test fixed value constants
        //
        const float TARGET_PRESSURE_DIFFERENTIAL = 2000f;

        //
        // test parameters (static across reentries so preserved for user)
        //
        //
        // remote test wants target pressure for each pump
        static string paramAccTargetPressure = "5890.08"; //85 PSI
        /// <summary>
        /// Both target pressures are stored as text rather than as numbers, so they must be parsed
        /// before any numeric use. Being static, a value changed here stays in place for every
        /// later instance of the dialog.
        /// </summary>
        static string paramPriTargetPressure = "6781.32"; //98 PSI

        //
        // remote test wants position for SSV
        // using static for results and so parameters can be recalled
        static ServerLibEnum.QSM_SOLVENTS paramSolvent = ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_A;
        /// <summary>
        /// The solvent and the selection-valve position are kept as two separate static values that
        /// both start at their A members. Changing one without the other would leave the chosen
        /// solvent and the valve setting out of step.
        /// </summary>
        static ServerLibEnum.QSM_SOLVENT_SELECTION_VALVE_POSITIONS paramSSVPosition =
            ServerLibEnum.QSM_SOLVENT_SELECTION_VALVE_POSITIONS.eValveA;

        //
        // solvent prime time
        static float paramPrimeMinutes = 1.5f;

        //
        // number of QSM retries that would allow the UI to STOP using them
        static int paramTestRetriesMax = 1;

        //
        // string with all the test results logged
        string resultsXML;
        /// <summary>
        /// The three tab pages below split the dialog into parameter entry, live status during the
        /// test and the final results.
        /// </summary>
        private ConsoleTabControl tabControl;
        private Crownwood.DotNetMagic.Controls.TabPage parametersTab;
        private Crownwood.DotNetMagic.Controls.TabPage statusTab;
        private Crownwood.DotNetMagic.Controls.TabPage resultsTab;
        private ConsoleGroupBox paramPressureGroupBox;
        private ConsoleLabel paramPressureAccLabel;
        /// <summary>
        /// Only the accumulator pressure has an editable text box; the primary pressure is shown
        /// through a value label.
        /// </summary>
        private ConsoleTextBox paramPressureAccTextBox;
        private ConsoleLabel paramPressureAccPsiLabel;
        private ConsoleLabel paramPressurePriLabel;
        private ConsoleLabel paramPressurePriValueLabel;
        private ConsoleLabel paramPressurePriPsiLabel;
        private ConsoleGroupBox paramSolventGroupBox;
        /// <summary>
        /// Solvents A to D each have a radio button paired with its own dropdown.
        /// </summary>
        private ConsoleRadioButton paramSolventARadioButton;
        private ConsoleDropdown paramSolventADropDown;
        private ConsoleRadioButton paramSolventBRadioButton;
        private ConsoleDropdown paramSolventBDropDown;
        private ConsoleRadioButton paramSolventCRadioButton;
        private ConsoleDropdown paramSolventCDropDown;
        private ConsoleRadioButton paramSolventDRadioButton;
        private ConsoleDropdown paramSolventDDropDown;
        private ConsoleCheckBox paramSolventPrimeCheckBox;
        private ConsoleGroupBox paramEndPointGroupBox;
        /// <summary>
        /// The end point is either the vent valve or the column, with a separate check box for
        /// including the needle.
        /// </summary>
        private ConsoleRadioButton paramEndPointVentValveRadioButton;
        private ConsoleRadioButton paramEndPointColumnRadioButton;
        private ConsoleCheckBox paramEndPointIncludeNeedleCheckBox;
        /// <summary>
        /// The retry text box sits between a leading label and a trailing label, the latter
        /// declared further down.
        /// </summary>
        private ConsoleLabel paramRetriesBeginLabel;
        private ConsoleTextBox paramRetriesTextBox;
        private ConsoleLabel statusAccLabel;
        private ConsoleLabel statusPriLabel;
        /// <summary>
        /// The status tab shows the live leak rate and pressure for each pump, the current attempt
        /// and the previous result.
        /// </summary>
        private ConsoleLabel statusLeakRateLabel;
        private ConsoleLabel statusAccLeakRateLabel;
        private ConsoleLabel statusPriLeakRateLabel;
        private ConsoleLabel statusPressureLabel;
        private ConsoleLabel statusAccPressureLabel;
        private ConsoleLabel statusPriPressureLabel;
        private ConsoleLabel statusTestAttemptLabel;
        private ConsoleLabel statusTestAttemptValueLabel;
        private ConsoleLabel statusPreviousResultLabel;
        private ConsoleLabel statusPreviousResultValueLabel;
        private StatusPlot QSMLeakTestPlot;
        private ConsoleLabel resultsAccLabel;
        private ConsoleLabel resultsPriLabel;
        private ConsoleLabel resultsResultLabel;
        private ConsoleLabel resultsAccExplanationLabel;
        private ConsoleLabel resultsPriExplanationLabel;
        private ConsoleLabel resultsLeakRateLabel;
        /// <summary>
        /// On the results tab, each measurement has an accumulator value and a primary value, each
        /// followed by a unit label.
        /// </summary>
        private ConsoleLabel resultsAccLeakRateLabel;
        private ConsoleLabel resultsAccLeakRateNlMinLabel;
        private ConsoleLabel resultsPriLeakRateLabel;
        private ConsoleLabel resultsPriLeakRateNlMinLabel;
        private ConsoleLabel resultsMaximumPressureLabel;
        private ConsoleLabel resultsAccMaximumPressureLabel;
        private ConsoleLabel resultsAccMaximumPressurePsiLabel;
        private ConsoleLabel resultsPriMaximumPressureLabel;
        private ConsoleLabel resultsPriMaximumPressurePsiLabel;
        private ConsoleLabel resultsPercentOfStrokeLabel;
        private ConsoleLabel resultsAccPercentOfStrokeLabel;
        private ConsoleLabel resultsAccPercentOfStrokePercentLabel;
        private ConsoleLabel resultsPriPercentOfStrokeLabel;
        private ConsoleLabel resultsPriPercentOfStrokePercentLabel;
        private ConsoleLabel resultsCompressedVolumeLabel;
        private ConsoleLabel resultsAccCompressedVolumeLabel;
        private ConsoleLabel resultsAccCompressedVolumeUlLabel;
        private ConsoleLabel resultsPriCompressedVolumeLabel;
        private ConsoleLabel resultsPriCompressedVolumeUlLabel;
        private ConsoleLabel resultsCompressionAttemptsLabel;
        private ConsoleLabel resultsAccCompressionAttemptsLabel;
        private ConsoleLabel resultsPriCompressionAttemptsLabel;
        private ConsoleLabel resultsTestAttemptsLabel;
        private ConsoleLabel resultsTestAttemptsValueLabel;
        private ConsoleButton resultsPrintButton;
        private ConsoleLabel runTimeLabel;
        /// <summary>
        /// A counter control shows the elapsed run time next to its label.
        /// </summary>
        private Talrelor.Controls.CounterControl runTimeCounter;
        private ConsoleLabel functionStateLabel;
        private ConsoleButton startStopButton;
        private ConsoleButton closeButton;
        private ConsoleLabel paramRetriesEndLabel;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// The help file name and keyword are verbatim strings: a compiled HTML help file and a
        /// topic path inside it.
        /// </summary>
        private string helpFileName = @"consoleqsmhelp.chm";
        private string helpKeyword = @"html/ConsoleQSMLeak.htm";

    }
}
