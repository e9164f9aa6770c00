using System.Collections;
using System.Threading;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// An instrument as the automation server drives it: status, resources (solvents, columns),
    /// method set-up and the decisions before a method runs.
    /// </summary>
    public interface IAutomationBase
    {
        string AutoError { get; set; }
        AutomationFunction AutoFunction { get; set; }
        string AutomationStatusXml { get; }
        AutomationRole AutoRole { get; }
        AutomationSolvent[] Solvents { get; }
        AutomationColumn[] Columns { get; set; }
        void SetColumnStored(int index, bool sw);
        void SetColumnPresent(int index, bool sw);
        void SetSolventPresent(int index, int sel, bool sw);
        bool GetSolventPresent(int index, int sel);
        void SetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters);
        void SetProperties(string methodXML);
        bool EquilNeeded(string methodXML);
        bool SSVChangeNeeded(string methodXML, out int solventIndex, out int fromSSVIndex, out int toSSVIndex);
        bool CSVChangeNeeded(string methodXML, out int fromCSVIndex, out int toCSVIndex);
        bool DailyStartupNeeded();
        bool ReconditionNeeded();
        void GoIdle();
        float MinutesSinceIdle { get; }
        void AppendMethodInfo(ArrayList stringList, string methodXML, string nextMethodXML);

        string GetControlPanelStatusInsertionText(string resID, string xml);
        uint SecondsRemaining { get; }
        IAutomationServer AutomationServer { get; }
        IAutomationJournal AutomationJournal { get; }
        bool IsAutomationEnabled();
        bool IsAutomationEnabled(AutomationFunction f);
        int GetAutomationState();
        void JournalAdd(string msgResID, int icon, string xml);
        void OnSetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters);
        void OnStopMethod();
        void OnRunFunction(AutomationFunction f, bool force, string xml);
        bool GetColumnPresent(int index);
        string GetColumnId(int index);
        string GetSolvent(int index, int pos);
        string GetAutomationError();
        void SetAutomationError(string s);
        void GetRequiredResources(string methodXML, ref AutomationColumn[] columns, ref AutomationSolvent[] solvents);
    }

    /// <summary>
    /// The automation functions of an instrument: solvent valve change, flow change, method checks.
    /// </summary>
    public interface IRemoteAMT
    {
        void WashColumn(string methodXML, bool force);
        void StoreColumn(string methodXML, bool force);
        void ChangeSSV(string methodXML, bool force);
        string MethodAutomationSettings(string methodXML, bool startup);
        void ResetAutomation();
        bool ChangeFlow(IFlowParameters2 flow);
        bool ValidateMethod(string methodXML);
    }

    /// <summary>
    /// Startup and shutdown of an instrument, with their stored settings.
    /// </summary>
    public interface IRemoteStartup
    {
        bool AdvanceStartup();
        string RestoreSettings(bool isAMT, bool isShutdown);
        void StoreSettings(bool isAMT, bool isShutdown, string xml);
        void InterruptStartup();
        bool LogResult(bool isAMT, string functionName, string instrumentName, string context);
        bool RunStartup(bool isAMT, bool _deferSetupMethod);
        bool RunShutdown(bool isAMT);
        StState StartupState { get; }
        int StartupStage { get; set; }
        void ApplyMethod(bool isAMT);
    }

    /// <summary>
    /// A system that runs automation: it keeps the automation's worker threads, and the console
    /// resets its automation server when the flow is stopped.
    /// </summary>
    public interface IRemoteAutomation
    {
        void KeepThread(Thread thread);

        IAutomationServer AutomationServer { get; }
    }

    /// <summary>
    /// The automation server of one instrument.
    /// </summary>
    public interface IAutomationServer
    {
        bool GetSolventPresent(int index, int sel);
        bool IsThreadEnabled { get; }
        bool SimulationMode { get; }
        void SetColumnStored(int index, bool stored);
        int ColumnPosition { get; }
        bool IsShutdownRunning { get; }
        void ResetShutdownTime();
        bool Enabled { get; }
        bool GetFunctionEnabled(string function);
        bool IsActive { get; }
        void OnRunFunction(string instrumentName, AutomationFunction f, bool force, string xml);
        bool GetColumnPresent(int index);
        string GetColumnId(int index);
        string GetSolvent(string instrumentName, int index, int pos);
        void Reset();
    }

    public interface IAutomationServer2
    {
        void SetActivity(AutomationActivity activity, bool on);
    }

    /// <summary>
    /// The automation journal: entries by resource ID, group and detail XML (Journal.Detail).
    /// </summary>
    public interface IAutomationJournal
    {
        void JournalAdd(IAutomationBase source, string resId, Journal.Group group, string detail);
        void JournalAdd(string resId, Journal.Group group, string xml);
    }

    /// <summary>
    /// The broker of the system: it finds the automation server of an instrument.
    /// </summary>
    public interface IBroker2
    {
        IAutomationServer GetAutomationServerById(string id);
    }

    /// <summary>
    /// The target of a flow change: a solvent line per index 0 (A) to 3 (D), flow, ramp (minutes)
    /// and pressure limit (psi).
    /// </summary>
    public interface IFlowParameters2
    {
        FlowSolvent[] Solvent { get; }
        float InitialFlowRate { get; }
        float FlowRamp { get; }
        int MaxPressure { get; }
    }
}
