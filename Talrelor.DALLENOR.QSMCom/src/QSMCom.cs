/*
 * Sends commands to a remote QSM instrument and builds the XML for its control panel. CoreQSMCom
 * holds the command building blocks. Each one looks up an IRemoteQSM by system name through
 * GetInstrumentInterface, logs the call, checks the instrument's IsExclusive flag (and some also
 * check configuration or status XML), and then forwards the command. Every exception is logged and
 * not thrown. QSMCom adds the control page: XmlInitialization creates the page elements under
 * PageGeneralStatus and PageControlsState, and GetControlStatusXml fills those same elements from
 * the instrument's StatusXml and returns the whole XD document as text. The elements must exist
 * before GetControlStatusXml writes to them, or its indexers return null and the update fails.
 */
using System;
using System.Text;

using System.Xml;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Resources;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Command building blocks for the pump. Each takes the system name, so the instrument is
    /// resolved again on every call, and no instrument reference is kept between calls.
    /// </summary>
    public class CoreQSMCom : InstrCom
    {
        /// <summary>
        /// Name of the configuration page file, taken from the assembly name.
        /// </summary>
        protected sealed override string PageConfigFilename
        {
            // Force the use of the name of the assembly
            get { return this.GetType().Assembly.GetName().Name; }
        }

        // Building block Reset Command on Instrument
        public void ResetInstrument(string systemname)
        {
            // Any failure is caught and logged below, including a failed lookup or cast, so the
            // caller gets no error signal and cannot tell whether the command was sent.
            try
            {
                // Each building block logs its call and arguments under the same "QSMCom" category
                // before it does anything else.
                LCCLogging.LogMessage(string.Format("ResetInstrument(systemname={0})", systemname), "QSMCom");
                IRemoteQSM instrument;
                // A cast to IRemoteQSM throws if the interface is of another type. If the lookup
                // returns null, the cast gives null and the IsExclusive read below throws, which
                // the catch logs.
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                // Verify that the DALLENOR Control Software Framework doesn't have an exclusive
                // connection to the instrument
                if (instrument.IsExclusive == false)
                {
                    // Sent only while the framework holds no exclusive connection. Otherwise only
                    // a log line records the refusal.
                    instrument.ResetInstrument();
                }
                else
                    LCCLogging.LogMessage("Failed to ResetInstrument because IsExclusive=true", "QSMCom");

            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }
        }

        // Building block Set Flow Command to Pump
        public void SetFlowParameters(string systemname, float flowRate, float percentA, float percentB, float percentC, float percentD)
        {
            try
            {
                LCCLogging.LogMessage(string.Format("SetFlowParameters(systemname={0}, flowRate={1}, pA={2}, pB={3}, pC={4}, pD={5})", systemname, flowRate, percentA, percentB, percentC, percentD), "QSMCom");
                IRemoteQSM instrument;
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                // Same deal so we dont make changes from remote when local are possible.
                if (instrument.IsExclusive == false)
                {
                    // Rate and the four percentages go to the instrument unchanged. This method
                    // checks neither their range nor their sum.
                    instrument.SetFlow(flowRate, percentA, percentB, percentC, percentD);
                }
                else
                    LCCLogging.LogMessage("Failed to SetFlowParameters because IsExclusive=true", "QSMCom");
            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }
        }

        // Building block Set Solvent Valve Position Command to Pump
        public void SetSolventSelectionValvePosition(string systemname, int valve, int selection)
        {
            try
            {
                // The log line and the lookup come before the configuration is read, so a bad
                // configuration still leaves a record of the attempted call.
                LCCLogging.LogMessage(string.Format("SetSolventSelectionValvePosition(systemname={0}, valve={1}, selection={2})", systemname, valve, selection), "QSMCom");
                IRemoteQSM instrument;
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);
                // The instrument configuration is parsed again on every call to read the position
                // count for the chosen valve.
                XmlDocument configDoc = new XmlDocument();
                configDoc.LoadXml(instrument.ConfigurationXml);
                bool configurationSupportsValve = false;
                // Placeholder solvent value. It is only used when valve is 0 to 3, because any
                // other index leaves configurationSupportsValve false and the method returns
                // first.
                ServerLibEnum.QSM_SOLVENTS solvent = (ServerLibEnum.QSM_SOLVENTS)(-1);

                // Valve A
                if (valve == 0)
                {
                    solvent = ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_A;
                    // A valve counts as present when its position count is not zero. For example,
                    // a count of "0" rejects the call and "6" accepts it. A missing element or
                    // non-numeric text throws and is logged by the catch.
                    configurationSupportsValve = !(int.Parse(configDoc.DocumentElement["SolventSelectionValveAPositionCount"].InnerText) == 0);
                }
                // Valve B
                else if (valve == 1)
                {
                    solvent = ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_B;
                    configurationSupportsValve = !(int.Parse(configDoc.DocumentElement["SolventSelectionValveBPositionCount"].InnerText) == 0);
                }
                // Valve C
                else if (valve == 2)
                {
                    solvent = ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_C;
                    configurationSupportsValve = !(int.Parse(configDoc.DocumentElement["SolventSelectionValveCPositionCount"].InnerText) == 0);
                }
                // Valve D
                else if (valve == 3)
                {
                    solvent = ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_D;
                    configurationSupportsValve = !(int.Parse(configDoc.DocumentElement["SolventSelectionValveDPositionCount"].InnerText) == 0);
                }

                // Rejects both a valve index outside 0 to 3 and a valve whose count is zero. This
                // check comes before the exclusivity check, so an unsupported valve is reported
                // even when the instrument is exclusive.
                if (configurationSupportsValve == false)
                {
                    LCCLogging.LogMessage("Failed to SetSolventSelectionValvePosition because specified solvent line not supported", "QSMCom");
                    return;
                }

                // Same deal so we dont make changes from remote when local are possible.
                if (instrument.IsExclusive == false)
                {
                    // The selection is passed as given. This method does not compare it with the
                    // configured position count.
                    instrument.SetSolventSelectionValvePosition(solvent, selection);
                }
                else
                    LCCLogging.LogMessage("Failed to SetSolventSelectionValvePosition because IsExclusive=true", "QSMCom");
            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }
        }

        // Building block Prime Pump Command to Pump
        public void PrimePump(string systemname, float duration, bool[] SolventA, bool[] SolventB, bool[] SolventC, bool[] SolventD)
        {
            try
            {
                // Only the system name, duration and the A and B arrays go into the log line. The
                // C and D arrays are forwarded but not logged.
                LCCLogging.LogMessage(string.Format("PrimePump(systemname={0}, duration={1}, SolventA={2}, SolventB={3})", systemname, duration, SolventA, SolventB), "QSMCom");
                IRemoteQSM instrument;
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                // Verify that the DALLENOR Control Software Framework doesn't have an exclusive
                // connection to the instrument
                if (instrument.IsExclusive == false)
                {
                    // Query instrument status to check whether instrument already performs a PRIME function
                    XmlDocument statusDoc = new XmlDocument();
                    // Status is read only when the instrument is not exclusive, so an exclusive
                    // instrument is never queried here.
                    statusDoc.LoadXml(instrument.StatusXml);

                    XmlNode el = statusDoc.DocumentElement;

                    // Compares the status Function text with the resource string for the prime
                    // function. If a prime is already running, the call does nothing and logs
                    // nothing.
                    if (el["Function"].InnerText != base.Resources.GetICSEnumeration("tFunction", "FunctionPrime_1002"))
                    {
                        // Don't prime if already started
                        instrument.PrimePump(duration, SolventA, SolventB, SolventC, SolventD, false);
                    }
                }
                else
                    LCCLogging.LogMessage("Failed to PrimePump because IsExclusive=true", "QSMCom");
            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }

        }

        // Building block Prime Seal Wash Command to Pump
        public void PrimeSealWash(string systemname)
        {
            try
            {
                // Unlike the other commands, this one also requires IsOnLine before it touches the
                // instrument.
                LCCLogging.LogMessage(string.Format("PrimeSealWash(systemname={0})", systemname), "QSMCom");
                IRemoteQSM instrument;
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                // Verify that the instrument is correctly connected
                if (instrument.IsOnLine == true && instrument.IsExclusive == false)
                {
                    XmlDocument statusDoc = new XmlDocument();
                    // Reads PumpStatusXml rather than StatusXml, because SealWashPumpState is
                    // taken from the pump status document.
                    statusDoc.LoadXml(instrument.PumpStatusXml);

                    XmlNode el = statusDoc.DocumentElement;

                    string pumpState = el["SealWashPumpState"].InnerText;
                    string priming = base.Resources.GetICSEnumeration("tSealWashPumpState", "SealWashPumpStatePriming_2");
                    // The pump state must equal the localized "priming" enumeration text exactly
                    // for the seal wash to count as running.
                    bool isPriming = (pumpState == priming);

                    // Works as a toggle. If the seal wash is not priming it is started, and if it
                    // is priming it is stopped, so two calls in a row start it and then stop it.
                    if (isPriming == false)
                        instrument.SetSealWash(true);
                    else
                        instrument.SetSealWash(false);
                }
                else
                {
                    // The two checks are separate, so an instrument that is both exclusive and
                    // offline logs both reasons.
                    if (instrument.IsExclusive == true)
                        LCCLogging.LogMessage("Failed to PrimeSealWash because IsExclusive=true", "QSMCom");
                    if (instrument.IsOnLine != true)
                        LCCLogging.LogMessage("Failed to PrimeSealWash because IsOnline=false", "QSMCom");
                }
            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }
        }

        /// <summary>
        /// Stops the pump without the IsExclusive or IsOnLine checks that guard the other commands,
        /// so the stop is sent in every connection state.
        /// </summary>
        public void StopPump(string systemname)
        {
            try
            {
                LCCLogging.LogMessage(string.Format("StopPump(systemname={0})", systemname), "QSMCom");
                IRemoteQSM instrument;
                instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                // Any failure here, including a null interface, is only logged like the other
                // commands.
                instrument.StopPump();
            }
            catch (Exception x) { LCCLogging.LogException(x, "QSMCom"); }
        }   
    }


    /// <summary>
    /// Control panel side of the QSM component. It defines the page element layout and fills it
    /// from instrument status.
    /// </summary>
    public class QSMCom : CoreQSMCom
    {
        /// <summary>
        /// No setup here. The page elements are created in XmlInitialization.
        /// </summary>
        public QSMCom()
        {
        }

        /// <summary>
        /// Creates the element tree that GetControlStatusXml later writes to by name. A name added
        /// here must match the name used there exactly, or the indexer there returns null.
        /// </summary>
        protected override void XmlInitialization()
        {
            // Overridden XmlInitialization for setting up the xml ID's from the framework
            PageRoot["Name"].InnerText = "QSMControl";

            // These two flags are added to the general status section next to the Offline,
            // Exclusive, Error and StatusMessage elements that GetControlStatusXml also writes.
            PageGeneralStatus.AppendChild(XD.CreateElement("IsPriming"));
            PageGeneralStatus.AppendChild(XD.CreateElement("IsSealWashActive"));

            // One element per panel control. The crl, cl and cwl controls get a Text child,
            // lsc_Flow and the four csl valve controls get a Selection child, and crl_State also
            // gets an Error child.
            PageControlsState.AppendChild(XD.CreateElement("crl_State"));
            PageControlsState.AppendChild(XD.CreateElement("lsc_Flow"));
            PageControlsState.AppendChild(XD.CreateElement("crl_PressureStatus"));
            PageControlsState.AppendChild(XD.CreateElement("cl_PressureUnits"));
            PageControlsState.AppendChild(XD.CreateElement("cwl_FlowStatus"));
            PageControlsState.AppendChild(XD.CreateElement("cl_FlowUnits"));
            PageControlsState.AppendChild(XD.CreateElement("cwl_CompA"));
            PageControlsState.AppendChild(XD.CreateElement("cwl_CompB"));
            PageControlsState.AppendChild(XD.CreateElement("cwl_CompC"));
            PageControlsState.AppendChild(XD.CreateElement("cwl_CompD"));
            PageControlsState.AppendChild(XD.CreateElement("csl_A"));
            PageControlsState.AppendChild(XD.CreateElement("csl_B"));
            PageControlsState.AppendChild(XD.CreateElement("csl_C"));
            PageControlsState.AppendChild(XD.CreateElement("csl_D"));

            // Children are added after all their parents exist, because each line finds its parent
            // by name under PageControlsState.
            PageControlsState["crl_State"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["crl_State"].AppendChild(XD.CreateElement("Error"));
            PageControlsState["lsc_Flow"].AppendChild(XD.CreateElement("Selection"));
            PageControlsState["crl_PressureStatus"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cl_PressureUnits"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cwl_FlowStatus"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cl_FlowUnits"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cwl_CompA"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cwl_CompB"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cwl_CompC"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["cwl_CompD"].AppendChild(XD.CreateElement("Text"));
            PageControlsState["csl_A"].AppendChild(XD.CreateElement("Selection"));
            PageControlsState["csl_B"].AppendChild(XD.CreateElement("Selection"));
            PageControlsState["csl_C"].AppendChild(XD.CreateElement("Selection"));
            PageControlsState["csl_D"].AppendChild(XD.CreateElement("Selection"));

            // Call the base function to verify that all XmlNodes have been properly initialized
            base.XmlInitialization();
        }

        // Builds the control panel status xml from the instrument status
        public string GetControlStatusXml(string systemname)
        {
            // Console trace on every poll, separate from the TraceLog used on failure.
            System.Console.WriteLine("QSM GetControlStatusXml()");
            try
            {
                // default values
                bool offline = true;
                // These defaults stay in force only as far as the branches below change them. The
                // null-instrument branch forces offline and error.
                bool exclusive = false;
                bool error = false;
                string message = "";
                string errorMessage = "";
                bool isSealWashActive = false;

                // Unlike the command methods, this method checks for a null interface and reports
                // it as "not connected" instead of throwing.
                IRemoteQSM instrument = (IRemoteQSM)GetInstrumentInterface(systemname);

                if (instrument != null)
                {
                    string instrumentXml = instrument.StatusXml;

                    // parse the xml  
                    XmlDocument statusDoc = new XmlDocument();
                    statusDoc.LoadXml(instrumentXml);

                    // get root element
                    XmlNode parentElement = statusDoc.DocumentElement;
                    // The LedAlarm element is only read when the state is the error state. Its
                    // Text child then becomes the error message.
                    XmlNode errorElement = parentElement["LedAlarm"];

                    // Offline comes from the IsOnLine property, but exclusivity comes from the
                    // status XML text. bool.Parse accepts only "true" or "false" in any letter
                    // case and throws otherwise.
                    offline = !instrument.IsOnLine;
                    exclusive = bool.Parse(parentElement["IsExclusive"].InnerText);
                    // The seal wash shows as active only while its pump state equals the localized
                    // priming value. This is the same test PrimeSealWash uses to decide whether to
                    // stop it.
                    isSealWashActive = (parentElement["SealWashPumpState"].InnerText == base.Resources.GetICSEnumeration("tSealWashPumpState", "SealWashPumpStatePriming_2"));

                    if (parentElement["Function"].InnerText == base.Resources.GetICSEnumeration("tFunction", "FunctionPrime_1002"))
                    {
                        PageGeneralStatus["IsPriming"].InnerText = "true";
                    }
                    else
                    {
                        PageGeneralStatus["IsPriming"].InnerText = "false";
                    }

                    // The flow unit is a fixed text and not a resource lookup.
                    PageControlsState["cl_FlowUnits"]["Text"].InnerText = "mL/min";// <- not localized.
                    // Flow and the four composition values are copied as raw status text, with no
                    // parsing or reformatting.
                    PageControlsState["cwl_FlowStatus"]["Text"].InnerText = parentElement["Flow"].InnerText;
                    PageControlsState["cwl_CompA"]["Text"].InnerText = parentElement["CompositionA"].InnerText;
                    PageControlsState["cwl_CompB"]["Text"].InnerText = parentElement["CompositionB"].InnerText;
                    PageControlsState["cwl_CompC"]["Text"].InnerText = parentElement["CompositionC"].InnerText;
                    PageControlsState["cwl_CompD"]["Text"].InnerText = parentElement["CompositionD"].InnerText;


                    // Solvent A
                    try
                    {
                        // All four selections are reset to "0" first. A valve whose position is
                        // missing, non-numeric or out of range then shows position 0 and not a
                        // value left over from an earlier poll.
                        PageControlsState["csl_A"]["Selection"].InnerText = "0";
                        PageControlsState["csl_B"]["Selection"].InnerText = "0";
                        PageControlsState["csl_C"]["Selection"].InnerText = "0";
                        PageControlsState["csl_D"]["Selection"].InnerText = "0";

                        // The instrument position is 1-based and the panel selection is 0-based.
                        // For example, "3" becomes 2. "0" gives -1 and "7" gives 6, and both are
                        // rejected, so only positions 1 to 6 are shown.
                        int selectedPosition = int.Parse(parentElement["SolventSelectionValveAPosition"].InnerText) - 1;
                        if (selectedPosition <= 5 && selectedPosition >= 0)
                        {
                            PageControlsState["csl_A"]["Selection"].InnerText = selectedPosition.ToString();
                        }

                        // Solvent B
                        selectedPosition = int.Parse(parentElement["SolventSelectionValveBPosition"].InnerText) - 1;
                        // All four valves share one try, so a parse failure on B also leaves C and
                        // D at "0", even if their positions are readable.
                        if (selectedPosition <= 5 && selectedPosition >= 0)
                        {
                            PageControlsState["csl_B"]["Selection"].InnerText = selectedPosition.ToString();
                        }

                        // Solvent C
                        selectedPosition = int.Parse(parentElement["SolventSelectionValveCPosition"].InnerText) - 1;
                        if (selectedPosition <= 5 && selectedPosition >= 0)
                        {
                            PageControlsState["csl_C"]["Selection"].InnerText = selectedPosition.ToString();
                        }

                        // Solvent D
                        selectedPosition = int.Parse(parentElement["SolventSelectionValveDPosition"].InnerText) - 1;
                        if (selectedPosition <= 5 && selectedPosition >= 0)
                        {
                            PageControlsState["csl_D"]["Selection"].InnerText = selectedPosition.ToString();
                        }
                    }
                    catch { 
                        // A missing or unreadable valve position leaves the default selection.
                    }

                    // Sets the calling thread's culture before the pressure is formatted. The
                    // neutral names zh-CHS and zh-CHT are mapped to the specific cultures zh-CN
                    // and zh-TW. The culture change stays on the thread after this method returns.
                    if (DallenorResources.Culture == "zh-CHS")
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-CN");
                    }
                    else if (DallenorResources.Culture == "zh-CHT")
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("zh-TW");
                    }
                    else
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(DallenorResources.Culture);
                    }
                    // The UI culture uses the neutral culture name, while the formatting culture
                    // above uses a specific one.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(DallenorResources.NeutralCulture);

                    // Runs after the culture is set, so these calls run under the selected
                    // culture. The units text is read after the pressure is localized.
                    Globals.ResetPressureUnits();
                    PageControlsState["crl_PressureStatus"]["Text"].InnerText = Globals.LocalizePressure(parentElement["Pressure"].InnerText);
                    PageControlsState["cl_PressureUnits"]["Text"].InnerText = Globals.PressureUnits;
                    
                    
                    // The LED selection is derived from the status LedState text. In the
                    // no-instrument branch it comes from LED.Mode.Safe instead.
                    PageControlsState["lsc_Flow"]["Selection"].InnerText = LEDHelper(parentElement["LedState"].InnerText);

                    // The message depends on the state, which is compared with localized
                    // enumeration strings. In the error state the alarm text is used when it is
                    // not empty, and otherwise the generic error text is used. Only errorMessage
                    // reaches the page, because error is set.
                    if (parentElement["State"].InnerText == base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                    {
                        error = true;
                        if (errorElement["Text"].InnerText != "")
                        {
                            message = base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            errorMessage = errorElement["Text"].InnerText;
                        }
                        else
                        {
                            message = base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                            errorMessage = base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                        }
                    }
                    else if (parentElement["State"].InnerText == base.Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"))
                    {
                        // While running, any function other than inject shows as "Function:
                        // FunctionTextID". For example, Function "X" with FunctionTextID "Y" gives
                        // "X: Y". The inject function shows only the state text.
                        if (parentElement["Function"].InnerText != base.Resources.GetICSEnumeration("tFunction", "FunctionInject_1001"))
                            message = parentElement["Function"].InnerText + ": " + parentElement["FunctionTextID"].InnerText;
                        else
                            message = parentElement["State"].InnerText;
                    }
                    else if (parentElement["State"].InnerText == base.Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0"))
                    {
                        // While initializing, only the function text ID is shown.
                        message = parentElement["FunctionTextID"].InnerText;
                    }
                    else if (parentElement["State"].InnerText == base.Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"))
                    {
                        // When idle, only equilibration and automatic prime show their function
                        // text. Every other function leaves the state text blank.
                        if ((parentElement["Function"].InnerText == base.Resources.GetICSEnumeration("tFunction", "FunctionEquilibration_1009")) ||
                            (parentElement["Function"].InnerText == base.Resources.GetICSEnumeration("tFunction", "FunctionAutomaticPrime_1010")))
                        {
                            message = parentElement["FunctionTextID"].InnerText;
                        }
                        else
                        {
                            message = "";
                        }
                    }
                    else if (parentElement["State"].InnerText == base.Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2"))
                    {
                        // Getting ready shows the function text for equilibration and automatic
                        // prime, and also for the synchronizing-start-of-run text ID. Any other
                        // case shows blank.
                        if ((parentElement["Function"].InnerText == base.Resources.GetICSEnumeration("tFunction", "FunctionEquilibration_1009")) ||
                            (parentElement["Function"].InnerText == base.Resources.GetICSEnumeration("tFunction", "FunctionAutomaticPrime_1010")))
                        {
                            message = parentElement["FunctionTextID"].InnerText;
                        }
                        else if (parentElement["FunctionTextID"].InnerText == base.Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDSynchronizingStartOfRun_300"))
                        {
                            message = parentElement["FunctionTextID"].InnerText;
                        }
                        else
                        {
                            message = "";
                        }
                    }
                    else
                    {
                        // Any state not matched above is shown as its raw state text.
                        message = parentElement["State"].InnerText;
                    }
                }
                else
                {
                    // With no instrument interface, the LED shows safe mode and the not-connected
                    // message is shown as the state text, marked as an error.
                    PageControlsState["lsc_Flow"]["Selection"].InnerText = LEDHelper(LED.Mode.Safe);

                    // Marking an error here sends the not-connected text to crl_State through the
                    // error branch below.
                    offline = true;
                    error = true;
                    message = base.Resources.GetICSEnumeration("tSystemState", "SystemStateError_5");
                    errorMessage = base.Resources.GetString("QSMControlPanel_NotConnected");
                }
                // Error selects errorMessage and otherwise message, and the Error child is set to
                // match.
                if (error == true)
                {
                    PageControlsState["crl_State"]["Text"].InnerText = errorMessage;
                    PageControlsState["crl_State"]["Error"].InnerText = "true";
                }
                else
                {
                    PageControlsState["crl_State"]["Text"].InnerText = message;
                    PageControlsState["crl_State"]["Error"].InnerText = "false";
                }

                // Flags are written as lowercase "true" or "false" text.
                PageGeneralStatus["Offline"].InnerText = (offline) ? "true" : "false";
                PageGeneralStatus["Exclusive"].InnerText = (exclusive) ? "true" : "false";
                PageGeneralStatus["Error"].InnerText = (error) ? "true" : "false";
                PageGeneralStatus["IsSealWashActive"].InnerText = (isSealWashActive) ? "true" : "false";
                // StatusMessage mirrors the crl_State text, so in an error it holds the error
                // message and not the state message.
                PageGeneralStatus["StatusMessage"].InnerText = PageControlsState["crl_State"]["Text"].InnerText;

                // Returns the whole page document, including the nodes set up in
                // XmlInitialization.
                return XD.OuterXml;
            }

            catch (Exception x)
            {
                // Any exception gives a null result. Page elements written before the failure keep
                // their new values, because updates are made in place.
                System.Console.WriteLine("EXCEPTION QSM GetControlStatusXml(): " + x.Message);
                TraceLog.WriteException(x);
            }
            // Reached only after an exception has been logged.
            return null;
        }
    }
}
