using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using Talrelor.DALLENOR.Remote;
using InstrumentIFC;
using qsmExecution;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Built in Quaternary Solvent Manager - Automation enabled.
  /// </summary>
  // 00087118: Save a copy of the "current method" in the QSM for future changes.
  public class RemoteCoreQSMAMT : RemoteCoreQSM, IAutomationBase, IRemoteAMT, IRemoteStartup
  {
    #region Constructors
    public RemoteCoreQSMAMT()
    {
    }
    #endregion

    #region QSM_SOLVENTS
    /// <summary>
    /// Position codes for a solvent selection valve. 0 leaves the valve where it is, 1 to 253 name
    /// a position, 254 moves to the next position, and 255 is what GetCurrentFlow reports when the
    /// status has no position for a solvent.
    /// </summary>
    enum QSM_SOLVENT_SELECTION_VALVE_POSITIONS
    {
      QSM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE = 0,
      QSM_SOLVENT_SELECTION_VALVE_POSITION_FIRST = 1,
      QSM_SOLVENT_SELECTION_VALVE_POSITION_LAST = 253,
      QSM_SOLVENT_SELECTION_VALVE_POSITION_NEXT = 254,
      QSM_SOLVENT_SELECTION_VALVE_POSITION_NOT_INSTALLED = 255
    }
    #endregion

    #region IAutomationBase Members
    private QSMMethod amtCurrentMethod = null;
    private string automationError = null;
    public string AutoError
    {
      get { return automationError; }
      set { automationError = value; }
    }
    private AutomationFunction currentFunction = AutomationFunction.None;
    public AutomationFunction AutoFunction
    {
      get { return currentFunction; }
      set { currentFunction = value; }
    }
    /// <summary>
    /// Reads StatusXml and returns only the inner XML of its root element. As a side effect it
    /// keeps AutoFunction in step with the instrument.
    /// </summary>
    public string AutomationStatusXml
    {
      get
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(StatusXml);
        XmlNode state = doc.DocumentElement;
        string fr = Identity.Info().FilenameRoot;
        // The pump counts as sampling only when the system state is Running and the function is
        // Inject. Both strings come from the ICS enumerations for this instrument's filename root.
        bool sampling = ((state["State"].InnerText == AcquityResources.GetICSEnumeration(fr, "tSystemState", "SystemStateRunning_4")) &&
                         (state["Function"].InnerText == AcquityResources.GetICSEnumeration(fr, "tFunction", "FunctionInject_1001")));
        // This only ever clears Sample. Any other function that was set, such as SetSSV or
        // Equilibrate, is left as it is when the pump is not injecting.
        if (sampling)
          AutoFunction = AutomationFunction.Sample;
        else
          if (AutoFunction == AutomationFunction.Sample)
            AutoFunction = AutomationFunction.None;
        return doc.DocumentElement.InnerXml;
      }
    }
    public AutomationRole AutoRole { get { return AutomationRole.NoRole; } }
    private AutomationSolvent[] _Solvents = null;
    /// <summary>
    /// The four solvent lines A to D are built once, on first use, and the same array is returned
    /// after that. Presence and primed flags set on these objects therefore stay for the life of
    /// this object.
    /// </summary>
    public AutomationSolvent[] Solvents
    {
      get
      {
        if (_Solvents == null)
        {
          _Solvents = new AutomationSolvent[4];
          string label;
          for (int i = 0; i < 4; i++)
          {
            label = string.Format("{0}", (char)('A' + i));
            // Only line D has a solvent selection valve with 6 positions. Lines A, B and C have
            // one selection each.
            _Solvents[i] = new AutomationSolvent(label, AcquityQSMID, (i == 3) ? 6 : 1);
          }
        }
        return _Solvents;
      }
    }
    public AutomationColumn[] Columns
    {
      get
      {
        return null;
      }
      set
      {
        // Do nothing.
      }
    }

    public void SetColumnStored(int index, bool sw)
    {
      // Do nothing.
    }
    public void SetColumnPresent(int index, bool sw)
    {
      // Do nothing.
    }
    /// <summary>
    /// Calls with an out-of-range index or selection are ignored without an error.
    /// </summary>
    public void SetSolventPresent(int index, int sel, bool sw)
    {
      AutomationSolvent[] solvents = Solvents;
      if (solvents != null)
        if ((index >= 0) && (index < Solvents.Length))
          if ((sel >= 0) && (sel < solvents[index].Selections))
            solvents[index].SetPresent(sel, sw);
    }
    public bool GetSolventPresent(int index, int sel)
    {
      return AutomationServer.GetSolventPresent(index, sel);
    }

    /// <summary>
    /// The desired method will be set up on instrument. Before executing the method,
    /// the instrument will try to meet initial conditions given in the method, or at
    /// least try to meet them before sample injection.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <param name="bApplyInitialConditions"></param>
    /// <param name="bDoNotRunEvents"></param>
    /// <param name="xmlMethodParameters"></param>
    public void SetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
    {
      // Nothing is sent, and amtCurrentMethod is left unchanged, when there is no instrument
      // interface.
      if (iInstr != null)
      {
        amtCurrentMethod = new QSMMethod(methodXML, AcquityQSMID);
        XmlDocument doc = amtCurrentMethod.Document;
        // A method that contains SetFlowParameters only applies its initial flow, composition,
        // ramp and pressure limit. Any other method is passed whole to the instrument.
        if (doc.DocumentElement.SelectSingleNode("//SetFlowParameters") != null)
        {
            float flow = amtCurrentMethod.InitialFlowRate;
            float ca = amtCurrentMethod.InitialCompositionA;
            float cb = amtCurrentMethod.InitialCompositionB;
            float cc = amtCurrentMethod.InitialCompositionC;
            float cd = amtCurrentMethod.InitialCompositionD;
            float fr = amtCurrentMethod.FlowRamp;
            int mp = amtCurrentMethod.MaxPressure;
            this.SetFlow(flow, ca, cb, cc, cd, fr, mp);
            
        }
        else
            iInstr.SetupMethod(methodXML, Convert.ToSByte(bApplyInitialConditions), Convert.ToSByte(bDoNotRunEvents), xmlMethodParameters);

        // Both paths wait for the initial flow rate, for up to about 30 seconds.
        RampFlow(amtCurrentMethod.InitialFlowRate);

      }
    }
    /// <summary>
    /// Set the properties from the method.
    /// </summary>
    /// <param name="methodXML"></param>
    public void SetProperties(string methodXML)
    {
      QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
      SetFlow(method.InitialFlowRate, method.InitialCompositionA, method.InitialCompositionB, method.InitialCompositionC, method.InitialCompositionD, method.FlowRamp, method.MaxPressure);
    }

    /// <summary>
    /// Check if the instrument needs equilibration for the startup or current method.
    /// </summary>
    /// <returns></returns>
    public bool EquilNeeded(string methodXML)
    {
      bool equilNeeded = false;
      // While an equilibration is already running, this always reports false so that no second one
      // is requested.
      if (currentFunction != AutomationFunction.Equilibrate)
      {
        float[] comp = new float[4];
        int[] ssv = new int[4];
        float currentFlow = this.GetCurrentFlow(comp, ssv);

        QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
        // A D selection of 254 ("next") always needs a switch. A selection of 1 to 6 needs one
        // only when it differs from the position the valve reports now.
        bool doIDSwitch = (method.SolventSelectionD == (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NEXT) ||
                          ((method.SolventSelectionD >= 1) && (method.SolventSelectionD <= 6) &&
                           (method.SolventSelectionD != ssv[3]));

        // These are exact float comparisons against the status values. Any difference in
        // composition or flow, however small, counts as a change.
        bool doCompChange = (comp[0] != method.InitialCompositionA) ||
                            (comp[1] != method.InitialCompositionB) ||
                            (comp[2] != method.InitialCompositionC) ||
                            (comp[3] != method.InitialCompositionD);

        bool doFlowChange = (currentFlow != method.InitialFlowRate);

        equilNeeded = (doIDSwitch || doCompChange || doFlowChange);
      }
      return equilNeeded;
    }

    /// <summary>
    /// Obtain the necessary information from a SSV function method.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <param name="solventA"></param>
    /// <param name="solventB"></param>
    /// <param name="solventC"></param>
    /// <param name="solventD"></param>
    /// <returns></returns>
    private bool GetSSVFunctionParameters(string methodXML, out int solventA, out int solventB, out int solventC, out int solventD)
    {
      solventA = solventB = solventC = solventD = 0;
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(methodXML);
      XmlNode automationNode = doc.SelectSingleNode("//Automation");
      if (automationNode != null)
      {
        XmlNode functionAttrib = automationNode.Attributes["function"];
        // The "g" format gives the enum member name, so the attribute must be spelled exactly
        // "SetSSV".
        if ((functionAttrib != null) && (functionAttrib.InnerText == AutomationFunction.SetSSV.ToString("g")))
        {
          XmlNode nodeA = doc.SelectSingleNode("//SolventA");
          XmlNode nodeB = doc.SelectSingleNode("//SolventB");
          XmlNode nodeC = doc.SelectSingleNode("//SolventC");
          XmlNode nodeD = doc.SelectSingleNode("//SolventD");
          if (nodeA != null) solventA = Convert.ToInt32(nodeA.InnerText);
          if (nodeB != null) solventB = Convert.ToInt32(nodeB.InnerText);
          if (nodeC != null) solventC = Convert.ToInt32(nodeC.InnerText);
          if (nodeD != null) solventD = Convert.ToInt32(nodeD.InnerText);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Check if a solvent selection valve (SSV) change is needed in order to set up
    /// the startup or current method.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <param name="solventIndex"></param>
    /// <param name="fromSSVIndex"></param>
    /// <param name="toSSVIndex"></param>
    /// <returns></returns>
    public bool SSVChangeNeeded(string methodXML, out int solventIndex, out int fromSSVIndex, out int toSSVIndex)
    {
      bool changeNeeded = false;
      toSSVIndex = fromSSVIndex = solventIndex = -1;
      // A SetSSV that is already in progress always gives false here.
      if (currentFunction != AutomationFunction.SetSSV)
      {
        float[] comp = new float[4];
        int[] ssv = new int[4];
        float currentFlow = GetCurrentFlow(comp, ssv);

        int[] newssv = new int[4];
        bool wasSSVFunction = GetSSVFunctionParameters(methodXML, out newssv[0], out newssv[1], out newssv[2], out newssv[3]);
        if (wasSSVFunction)
        {
          for (int index = 0; index < 4; index++)
          {
            // Only the first line that differs is reported. Later lines that also differ wait for
            // a later call. A line that the method leaves out (0, no change) is skipped.
            if ((newssv[index] != (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE) && (ssv[index] != newssv[index]))
            {
              changeNeeded = true;
              solventIndex = index;
              fromSSVIndex = ssv[index] - 1;
              toSSVIndex = newssv[index] - 1;
              break;
            }
          }
        }
        else
        {
          QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
          // For "next", the index wraps from the sixth position back to the first. Example: the
          // valve at position 6 gives from 5 and to 0. The valve at position 2 gives from 1 and to
          // 2.
          if (method.SolventSelectionD == (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NEXT)
          {
            changeNeeded = true;
            solventIndex = 3;
            fromSSVIndex = ssv[3] - 1;
            toSSVIndex = (fromSSVIndex >= 5) ? 0 : fromSSVIndex + 1;
          }
          else if ((method.SolventSelectionD >= 1) && (method.SolventSelectionD <= 6) && (method.SolventSelectionD != ssv[3]))
          {
            changeNeeded = true;
            solventIndex = 3;
            fromSSVIndex = ssv[3] - 1;
            toSSVIndex = method.SolventSelectionD - 1;
          }
        }
      }
      return changeNeeded;
    }

    /// <summary>
    /// Check if a column selection valve (CSV) change is needed in order to set up
    /// the startup or current method.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <param name="fromCSVIndex"></param>
    /// <param name="toCSVIndex"></param>
    /// <returns></returns>
    public bool CSVChangeNeeded(string methodXML, out int fromCSVIndex, out int toCSVIndex)
    {
      fromCSVIndex = toCSVIndex = -1;
      return false; // no CSV on QSM
    }

    /// <summary>
    /// Check if a daily startup is needed before setting up the startup or current method.
    /// </summary>
    /// <returns></returns>
    public bool DailyStartupNeeded()
    {
      return false; // no need for daily startup
    }

    /// <summary>
    /// Check if a reconditioning is needed before setting up the startup or current method.
    /// </summary>
    /// <returns></returns>
    public bool ReconditionNeeded()
    {
      return false; // no need for recondition
    }


    private DateTime whenSetIdle = DateTime.MinValue;

    /// <summary>
    /// Set the instrument to idle mode.
    /// </summary>
    public void GoIdle()
    {
      whenSetIdle = DateTime.UtcNow;
    }
    /// <summary>
    /// Indicate time since going idle. Max EPOCH if never idle.
    /// </summary>
    public float MinutesSinceIdle
    {
      get
      {
        // If GoIdle has never been called, this returns float.MaxValue, so any "idle for at least
        // N minutes" test passes.
        if (whenSetIdle == DateTime.MinValue)
          return float.MaxValue;
        else
        {
          // UtcNow is used on both sides, so clock changes for daylight saving do not shift the
          // result.
          return (float)(DateTime.UtcNow - whenSetIdle).TotalMinutes;
        }
      }
    }

    /// <summary>
    /// Set any relevant resource information from the method and startup facilities
    /// together with the resource information already available in this remote object.
    /// The resource information must be inserted into "stringList" in the order in
    /// which it is to appear in the Method settings tool tip.
    /// </summary>
    /// <param name="stringList"></param>
    /// <param name="methodXML"></param>
    /// <param name="nextMethodXML"></param>
    public void AppendMethodInfo(ArrayList stringList, string methodXML, string nextMethodXML)
    {
      XmlNode methodSettings = null;
      if (!string.IsNullOrEmpty(methodXML))
      {
        XmlDocument methodDoc = new XmlDocument();
        methodDoc.LoadXml(methodXML);
        methodSettings = methodDoc.DocumentElement.SelectSingleNode("//Settings");
      }

      if (methodSettings != null)
      {
        Assembly asm = Assembly.GetExecutingAssembly();
        AssemblyName an = new AssemblyName(asm.FullName);
        ResourceManager mgr = new ResourceManager(an.Name, asm);

        XmlNode startup = methodSettings["Startup"];
        if (startup != null)
        {
          string primeInfo = "";
          string[] solvents = new string[]{"A","B","C","D1","D2","D3","D4","D5","D6"};
          foreach (string solvent in solvents)
          {
            XmlNode prime = startup["Prime" + solvent];
            // Only a value of exactly "true" counts. The result is one comma-separated line, for
            // example "A, D2" formatted through Startup_Prime.
            if ((prime != null) && (prime.InnerText == "true"))
            {
              if (primeInfo.Length > 0) primeInfo += ", ";
              primeInfo += string.Format(Resources.GetString("Startup_Prime"), solvent);
            }
          }
          // The prime time is listed only when at least one line is primed.
          if (primeInfo.Length > 0)
          {
            stringList.Add(primeInfo);
            XmlNode primetime = startup["PrimeTime"];
            if (primetime != null)
            {
              float minutes = Convert.ToSingle(primetime.InnerText, NumberFormatInfo.InvariantInfo);
              stringList.Add(string.Format(Resources.GetString("Startup_PrimeTime"), minutes, AcquityResources.NumericFormat));
            }
          }
          XmlNode primeseal = startup["PrimeSealWash"];
          if ((primeseal != null) && (primeseal.InnerText == "true"))
            stringList.Add(Resources.GetString("Startup_PrimeSealWash"));

          XmlNode tFlow = startup["FinalFlowRate"];
          XmlNode tCompA = startup["FinalPercentA"];
          XmlNode tCompB = startup["FinalPercentB"];
          XmlNode tCompC = startup["FinalPercentC"];
          XmlNode tCompD = startup["FinalPercentD"];
          XmlNode tCompDdesc = startup["FinalSSVDPosition"];
          XmlNode flowramp = startup["FlowRamp"];
          XmlNode maxpress = startup["MaxPressure"];
          // The flow summary is added only when all eight startup nodes are present. If any one is
          // missing, the whole line is left out.
          if ((tFlow != null) && (tCompA != null) && (tCompB != null) && 
              (tCompC != null) && (tCompD != null) && (tCompDdesc != null) &&
              (flowramp != null) && (maxpress != null))
          {
            float flow = Convert.ToSingle(tFlow.InnerText, NumberFormatInfo.InvariantInfo);
            float compA = Convert.ToSingle(tCompA.InnerText, NumberFormatInfo.InvariantInfo);
            float compB = Convert.ToSingle(tCompB.InnerText, NumberFormatInfo.InvariantInfo);
            float compC = Convert.ToSingle(tCompC.InnerText, NumberFormatInfo.InvariantInfo);
            float compD = Convert.ToSingle(tCompD.InnerText, NumberFormatInfo.InvariantInfo);
            float ramp = Convert.ToSingle(flowramp.InnerText, NumberFormatInfo.InvariantInfo);
            // MaxPressure is stored as an integer in the instrument's unit and converted to
            // display units here.
            float maxp = (float)(Convert.ToInt32(maxpress.InnerText) * Globals.PressureConversionFactor);
            string frmt = "F" + Globals.PressurePrecision.ToString();
            string pstr = maxp.ToString(frmt) + " " + Globals.PressureUnits;

            stringList.Add(string.Format(AcquityResources.GetString("MethodFlow", mgr), flow, compA, compB, compC, tCompDdesc.InnerText, compD, ramp, pstr));
          }
        }
      }
      else
      {
        float flowRate;
        float[] composition = new float[4];
        int[] solvents = new int[4];
        float flowramp;
        float maxpress;
        bool isStartup = false;
        if (string.IsNullOrEmpty(methodXML))
        {
          flowRate = GetCurrentFlow(composition, solvents);
          flowramp = this.FlowRampRate;
          // The live limit is divided by the conversion factor so that the shared multiplication
          // below returns it to display units.
          maxpress = (float)(HighPressureLimit / Globals.PressureConversionFactor);

        }
        else
        {
          QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
          flowRate = method.InitialFlowRate;
          composition[0] = method.InitialCompositionA;
          composition[1] = method.InitialCompositionB;
          composition[2] = method.InitialCompositionC;
          composition[3] = method.InitialCompositionD;
          solvents[0] = method.SolventSelectionA;
          solvents[1] = method.SolventSelectionB;
          solvents[2] = method.SolventSelectionC;
          solvents[3] = method.SolventSelectionD;
          flowramp = method.FlowRamp;
          maxpress = method.MaxPressure;
          isStartup = method.IsStartup;
        }
        maxpress *= (float)Globals.PressureConversionFactor;
        string format = "F" + Globals.PressurePrecision.ToString();
        string pressure = maxpress.ToString(format) + " " + Globals.PressureUnits;
        stringList.Add(string.Format(Resources.GetString("MethodFlow"), flowRate, composition[0], composition[1], composition[2], solvents[3], composition[3], flowramp, pressure));

        // Solvent checks are listed only for a real, non-startup method. With no method or a
        // startup method, only the flow line is added.
        if (!string.IsNullOrEmpty(methodXML) && !isStartup)
        {
          if (DoValidateSolvents)
          {
            SolventCatalog cat = new SolventCatalog();
            for (int i = 0; i < 4; i++)
            {
              string name = null;
              if (SolventNeeded(methodXML, i, cat, out name))
              {
                string pos = "";
                // Only line D shows its valve position in the message. Lines A to C pass an empty
                // position.
                if (i == 3)
                  pos = solvents[3].ToString();
                stringList.Add(string.Format(Resources.GetString("Solvent_Needed"), ((char)('A' + i)).ToString(), pos, name));
              }
            }
          }
          else
            stringList.Add(Resources.GetString("Solvents_NoValidate"));
        }
        // else no record of resource information available.
      }
    }

    /// <summary>
    /// Indicate any control panel status insertion depending on the context in the
    /// control panel, as identified by an MSM resource ID. This will be one of ResID_...
    /// or "other" if not one of these.
    /// </summary>
    /// <param name="resID"></param>
    /// <param name="xml">method or status context</param>
    /// <returns></returns>
    public string GetControlPanelStatusInsertionText(string resID, string xml)
    {
      string insertText = null;
      switch (resID)
      {
        case "CP_FlushSSVBeforeEquil":
        case "CP_FlushSSVBeforeStore":
        case "CP_FlushSSVBeforeWash":
        case "CP_FlushSSVManual":
          float[] comp = new float[4];
          int[] ssv = new int[4];
          float currentFlow = GetCurrentFlow(comp, ssv);
          QSMMethod method = new QSMMethod(xml, AcquityQSMID);
          // A result of 0 means no switch is needed. Otherwise the text names the target, for
          // example "D3".
          int dPos = (ssv[3] == method.SolventSelectionD) ? (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE : method.SolventSelectionD;
          if (dPos != (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE)
            insertText = string.Format("D{0}", dPos);
          break;
      }
      return insertText;
    }

    /// <summary>
    /// Determine whether a solvent is needed for a method.
    /// </summary>
    /// <param name="methodXml"></param>
    /// <param name="index"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    private bool SolventNeeded(string methodXml, int index, SolventCatalog cat, out string name)
    {
      QSMMethod method = new QSMMethod(methodXml, AcquityQSMID);
      XmlDocument doc = method.Document;

      name = string.Empty;
      bool needsSolvent = method.NeedsSolvent(index);
      if (needsSolvent)
      {
        string solventName = string.Empty;
        string nodeName = string.Format("SolventName{0}", ((char)('A' + index)).ToString());
        XmlNode node = doc.DocumentElement[nodeName];
        if (node != null)
          solventName = node.InnerText;
        if (!string.IsNullOrEmpty(solventName))
        {
          SolventType cs = cat.GetSolventByName(solventName, false);
          if (cs != null)
            name = cs.LocalName; // even if not configured, which sends a message ...
          else
            name = solventName;
        }
      }
      return needsSolvent;
    }

    #endregion

    #region FetchSystemStatus
    /// <summary>
    /// Gets the flow and solvent valve information.
    /// </summary>
    /// <param name="comp"></param>
    /// <param name="ssv"></param>
    /// <returns></returns>
    private float GetCurrentFlow(float[] comp, int[] ssv)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(StatusXml);
      XmlNode root = doc.DocumentElement;
      XmlNode nodeFlow = root["Flow"];
      float currentFlow = 0;
      if (nodeFlow != null)
        currentFlow = Convert.ToSingle(nodeFlow.InnerText, NumberFormatInfo.InvariantInfo);
      if (comp != null)
      {
        for (int index = 0; index < 4; index++)
        {
          XmlNode nodeComp = root[string.Format("Composition{0}", (char)('A' + index))];
          // Valve positions are filled only for lines whose Composition node exists. For the other
          // lines, ssv keeps its previous value, which is 0 for a new array.
          if (nodeComp != null)
          {
            comp[index] = Convert.ToSingle(nodeComp.InnerText, NumberFormatInfo.InvariantInfo);
            if (ssv != null)
            {
              XmlNode nodeSSV = root[string.Format("SolventSelectionValve{0}Position", (char)('A' + index))];
              if (nodeSSV != null)
                ssv[index] = Convert.ToInt32(nodeSSV.InnerText, NumberFormatInfo.InvariantInfo);
              else
                ssv[index] = (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NOT_INSTALLED;
            }
          }
        }
      }
      return currentFlow;
    }
    #endregion

    #region Waiting for Committed State
    /// <summary>
    /// Keeps polling, every 2 seconds with no retry limit, while the SetSSV function is active,
    /// worker threads are enabled, and the pump is still priming without error.
    /// </summary>
    private bool WaitForPrimingContinue(object o)
    {
      return ((currentFunction == AutomationFunction.SetSSV) && 
               AutomationServer.IsThreadEnabled &&
               !isPriming && !isError);
    }
    private void WaitForPriming()
    {
      AutomationWorkerThread aw = new AutomationWorkerThread("BSMWaitForPriming", new ContinueWorkingDelegate(WaitForPrimingContinue));
      ((IRemoteAutomation)Globals.Remote).KeepThread(aw.Worker);
      aw.MaxRetries = 0;
      aw.SleepMsec = 2000;
      aw.Start();
    }

    /// <summary>
    /// Keeps polling until the pump is idle or in error, or until the function has been reset to
    /// None or Startup.
    /// </summary>
    private bool WaitForIdleContinue(object o)
    {
      return ((currentFunction != AutomationFunction.None) &&
              (currentFunction != AutomationFunction.Startup) &&
               AutomationServer.IsThreadEnabled &&
               !isIdle && !isError);
    }
    private void WaitForIdle()
    {
      AutomationWorkerThread aw = new AutomationWorkerThread("BSMWaitForIdle", new ContinueWorkingDelegate(WaitForIdleContinue));
      ((IRemoteAutomation)Globals.Remote).KeepThread(aw.Worker);
      aw.MaxRetries = 0;
      aw.SleepMsec = 2000;
      aw.Start();
    }
    private Thread startupThread = null;
    private enum Stage { Null = 0, Priming }
    private Stage startupStage = Stage.Null;
    private bool deferSetupMethod = false;
    private StState startupState = StState.READY;
    #endregion

    #region Command Implementations
    public void WashColumn(string methodXML, bool force)
    {
      // Do nothing.
    }
    public void StoreColumn(string methodXML, bool force)
    {
      // Do nothing.
    }

    /// <summary>
    /// Runs only when no other automation function is active, and it blocks the caller until
    /// priming and idle have both been reached. currentFunction is set to SetSSV first because
    /// WaitForPrimingContinue polls only while it has that value.
    /// </summary>
    public void ChangeSSV(string methodXML, bool force)
    {
      // Do the AMT Prime against the SSV if needed
      if (currentFunction == AutomationFunction.None)
      {
        currentFunction = AutomationFunction.SetSSV;
        float[] comp = new float[4];
        int[] ssv = new int[4];
        float currentFlow = GetCurrentFlow(comp, ssv);


        int dd_SSVA = 0;
        int dd_SSVB = 0;
        int dd_SSVC = 0;
        int dd_NewSSVDValue = 0;
        bool dd_bln_needsSSV = true;
        QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
        // For a SetSSV method, the D value is the fourth output (SolventD). The other outputs are
        // not used.
        bool dd_bln_ssvFriendlyMethod = GetSSVFunctionParameters(methodXML, out dd_SSVA, out dd_SSVB,
                                                                            out dd_SSVC, out dd_NewSSVDValue);
        if (!dd_bln_ssvFriendlyMethod)
        {
          dd_NewSSVDValue = method.SolventSelectionD;
          dd_bln_needsSSV = method.NeedsD;
        }

        if (dd_NewSSVDValue == (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NEXT)
        {
          // "Next" is resolved to a concrete position here, wrapping 6 to 1. Example: a current
          // position of 3 gives 4, and 6 gives 1.
          dd_NewSSVDValue = ssv[3] + 1;
          if (dd_NewSSVDValue > 6) dd_NewSSVDValue = 1;
        }

        //  do the priming and set the method secondary solvent because it's a new one or any changes.
        if (((dd_NewSSVDValue != ssv[3]) || !Solvents[3].Primed) && (force || !AutomationServer.SimulationMode))
        {

          if (dd_bln_needsSSV)
          {
            string sec = "SolventSelect";

            string flow = AutomationSettings.LoadSystemSetting(sec, "SSVFlowRate");
            // These defaults apply when no system setting exists: 4.0 flow, 1.0 minute, 1.0
            // volume.
            if (string.IsNullOrEmpty(flow)) flow = "4.0";
            string time = AutomationSettings.LoadSystemSetting(sec, "SSVTime");
            if (string.IsNullOrEmpty(time)) time = "1.0";
            string volume = AutomationSettings.LoadSystemSetting(sec, "SSVVolume");
            if (string.IsNullOrEmpty(volume)) volume = "1.0";

            float priming_time = (time == null) ? 0.50f : float.Parse(time, NumberFormatInfo.InvariantInfo);

            // Flow is stopped before the valve switch and the prime.
            if (force || !AutomationServer.SimulationMode)
              ChangeFlow(null);


            float newFlow = float.Parse(flow, NumberFormatInfo.InvariantInfo);

            float primeTime = (time == null) ? 0.50f : float.Parse(time, NumberFormatInfo.InvariantInfo);
            float primeVol = float.Parse(volume, NumberFormatInfo.InvariantInfo);



            string[] parms = null;
            bool byVolume = AutomationSettings.LoadSystemSetting(sec, "SSVByVolume") == "true";
            string sVal = "";
            if (byVolume)
            {
              parms = new string[]{string.Format(Resources.GetString("Journal_SSVVolume"), primeVol, newFlow)};
              // When priming by volume, the journal gives the duration as volume divided by flow.
              // Example: 1.0 / 4.0 = 0.25 minutes. The prime command itself still uses
              // priming_time.
              sVal = (primeVol / newFlow).ToString("F2");
            }
            else
            {
              parms = new string[]{string.Format(Resources.GetString("Journal_SSVTime"), primeTime, newFlow)};
              sVal = primeTime.ToString("F2");
            }
            AutomationJournal.JournalAdd(this, "Journal_ChangingSSV", Journal.Group.Method, Journal.Detail(new string[]{"D" + dd_NewSSVDValue.ToString(), sVal}, parms));

            
            // Only switch and prime the pump for the new SSV if we are not in simulation mode(cannot check the pump state otherwise)
            if (force == true || (AutomationServer.SimulationMode == false))
            {
              serverLib.IDiag.SetSolventSelectionValvePosition((int)ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_D, dd_NewSSVDValue);

              sbyte[] a = new sbyte[6];
              sbyte[] b = new sbyte[6];
              sbyte[] c = new sbyte[6];
              sbyte[] d = new sbyte[6];
              // Only one D position is flagged for priming, at a zero-based index. Example:
              // position 3 sets d[2]. Lines A to C are not primed.
              if (dd_NewSSVDValue > 0 && dd_NewSSVDValue <= 6) d[dd_NewSSVDValue - 1] = 1;
            
              serverLib.IDiag.PrimePump(priming_time, a,b,c,d,0);
            }

            // Each wait runs on its own thread and is joined at once, so priming has finished
            // before the idle wait starts.
            Thread primingThread = new Thread(new ThreadStart(WaitForPriming));
            primingThread.Name = "QSMWaitForPriming";
            ((IRemoteAutomation) Globals.Remote).KeepThread(primingThread);
            primingThread.Start();
            primingThread.Join();

            Thread idleThread = new Thread(new ThreadStart(WaitForIdle));
            idleThread.Name = "QSMWaitForIdle";
            ((IRemoteAutomation) Globals.Remote).KeepThread(idleThread);
            idleThread.Start();
            idleThread.Join();

            // The flow measured before the switch is restored only for forced runs that were
            // flowing. The ramp and pressure limit come from the method.
            if (force && currentFlow > 0)
            {
              Thread.Sleep(1000);
              SetFlow(currentFlow, comp[0], comp[1], comp[2], comp[3], method.FlowRamp, method.MaxPressure);
            }



            Solvents[3].Primed = true;
          }
          else
          {
            // When D is not needed but its position changes, the primed flag is cleared so that a
            // later change primes the line again.
            if (dd_NewSSVDValue != ssv[3])
              Solvents[3].Primed = false;
          }
        }

        // This is reached on every path inside the guard, which frees automation for the next
        // function.
        currentFunction = AutomationFunction.None;
      }
    }
    #endregion

    #region Method Utilities
    private bool DoValidateSolvents
    {
      get
      {
        return (AutomationSettings.LoadSystemSetting("Method", "ConfirmSolvents") == "true");
      }
    }

    /// <summary>
    /// Called at the beginning of all automation commands.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <returns>the method settings text for the secondary solvent selection, or an empty string</returns>
    public string MethodAutomationSettings(string methodXML, bool startup)
    {
      string methodSettings = "";
      QSMMethod method = new QSMMethod(methodXML, startup, AcquityQSMID);
      // Text is returned only for a D selection of 1 to 6. "Next" (254) and other codes give an
      // empty string.
      if ((method.SolventSelectionD >= 1) && (method.SolventSelectionD <= 6))
      {
        methodSettings = string.Format(Resources.GetString("MethodSettings"), method.SolventSelectionD);
      }
      return methodSettings;
    }

    public void ResetAutomation()
    {
      currentFunction = AutomationFunction.None;
    }

    /// <summary>
    /// Sets the flow and marks the column as no longer stored while flowing.
    /// </summary>
    public override void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD)
    {
      base.SetFlow(flow, percentA, percentB, percentC, percentD);
      if (flow > 0)
      {
        AutomationServer.SetColumnStored(AutomationServer.ColumnPosition - 1, false);
        if (!AutomationServer.IsShutdownRunning)
          AutomationServer.ResetShutdownTime();
      }
    }

    /// <summary>
    /// Sets the flow with ramp and pressure limit and marks the column as no longer stored while flowing.
    /// </summary>
    public override void SetFlow(float flow, float percentA, float percentB, float percentC, float percentD, float flowRamp, float maxPressure)
    {
      base.SetFlow(flow, percentA, percentB, percentC, percentD, flowRamp, maxPressure);
      if (flow > 0)
      {
        AutomationServer.SetColumnStored(AutomationServer.ColumnPosition - 1, false);
        if (!AutomationServer.IsShutdownRunning)
          AutomationServer.ResetShutdownTime();
      }
    }

    /// <summary>
    /// Stops the flow when no parameters are given, otherwise applies the
    /// solvent positions and flow and waits for the flow to be reached.
    /// </summary>
    /// <param name="flow"></param>
    /// <returns>false if the target flow was not reached in time</returns>
    public bool ChangeFlow(IFlowParameters2 flow)
    {
      bool reached = true;
      if (flow == null)
      {
        float[] comp = new float[4];
        int[] ssv = new int[4];
        GetCurrentFlow(comp, ssv);
        SetFlow(0f, comp[0], comp[1], comp[2], comp[3]);
      }
      else
      {
        SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_A, flow.Solvent[0].Position);
        SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_B, flow.Solvent[1].Position);
        SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_C, flow.Solvent[2].Position);
        SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_D, flow.Solvent[3].Position);
        SetFlow(flow.InitialFlowRate, flow.Solvent[0].Percent, flow.Solvent[1].Percent, flow.Solvent[2].Percent, flow.Solvent[3].Percent, flow.FlowRamp, flow.MaxPressure);
        reached = RampFlow(flow.InitialFlowRate);
      }
      return reached;
    }

    /// <summary>
    /// Waits up to 30 seconds for the current flow to reach the target flow.
    /// </summary>
    /// <param name="targetFlow"></param>
    /// <returns>true if the target flow was reached</returns>
    private bool RampFlow(float targetFlow)
    {
      int attempts = 0;
      float[] comp = new float[4];
      int[] ssv = new int[4];
      int currentFlow = 0;
      // Flows are compared as whole thousandths, truncated. Example: 0.35 becomes 350, so small
      // float noise below 0.001 does not block a match.
      int target = (int)(targetFlow * 1000f);
      // Checks about once a second for up to 30 checks; a match on the last check still counts.
      // The ChangingFlow activity is raised on each pass and cleared once afterwards.
      while (attempts++ < 30)
      {
        IAutomationServer2 server = AutomationServer as IAutomationServer2;
        if (server != null)
          server.SetActivity(AutomationActivity.ChangingFlow, true);
        Thread.Sleep(1000);
        currentFlow = (int)(GetCurrentFlow(comp, ssv) * 1000f);
        if (currentFlow == target)
          break;
      }
      IAutomationServer2 finalServer = AutomationServer as IAutomationServer2;
      if (finalServer != null)
        finalServer.SetActivity(AutomationActivity.ChangingFlow, false);
      return attempts <= 30;
    }

    /// <summary>
    /// Checks that every solvent the method needs matches the configured solvent.
    /// </summary>
    /// <param name="methodXML"></param>
    /// <returns></returns>
    public bool ValidateMethod(string methodXML)
    {
      QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);

      if (DoValidateSolvents)
      {
        SolventCatalog cat = new SolventCatalog();
        cat.Load(false);
        float[] comp = new float[4];
        int[] ssv = new int[4];
        GetCurrentFlow(comp, ssv);
        int count = 0;
        foreach (AutomationSolvent solvent in Solvents)
        {
          if (method.NeedsSolvent(count))
          {
            if (solvent.HasSSV && (solvent.Selections > 1))
            {
              // For a line with a valve, the method's one-based selection is turned into a
              // zero-based index. "No change" (0) checks the position the valve is at, and "next"
              // (254) the one after it, wrapping 6 to 1 as ChangeSSV does. A line without a valve
              // always uses index 0.
              int selection = method.SolventSelection(count);
              if (selection == (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NO_CHANGE) selection = ssv[count];
              else if (selection == (int)QSM_SOLVENT_SELECTION_VALVE_POSITIONS.QSM_SOLVENT_SELECTION_VALVE_POSITION_NEXT) selection = (ssv[count] >= 6) ? 1 : ssv[count] + 1;
              if (!ValidateSolvent(cat, method, count, selection - 1))
                return false;
            }
            else
            {
              if (!ValidateSolvent(cat, method, count, 0))
                return false;
            }
          }
          count++;
        }
      }
      return true;
    }

    /// <summary>
    /// The settings key is the instrument ID, the line label, and then, for a line with a valve,
    /// the one-based position. Example: line D at index 2 gives "&lt;id&gt;_D3".
    /// </summary>
    private string ConfiguredSolventId(int solventIndex, int ssvIndex)
    {
      string key = "";
      if (Solvents[solventIndex].HasSSV)
        key = AcquityQSMID + "_" + Solvents[solventIndex].Label + (ssvIndex + 1).ToString();
      else
        key = AcquityQSMID + "_" + Solvents[solventIndex].Label;
      return AutomationSettings.LoadSystemSetting("Solvents", key);
    }

    /// <summary>
    /// Checks that the method solvent matches the configured solvent at the given position.
    /// </summary>
    /// <param name="cat"></param>
    /// <param name="method"></param>
    /// <param name="solventIndex"></param>
    /// <param name="ssvIndex"></param>
    /// <returns></returns>
    private bool ValidateSolvent(SolventCatalog cat, QSMMethod method, int solventIndex, int ssvIndex)
    {
      bool validated = true;
      XmlDocument doc = method.Document;
      string nodeName = string.Format("SolventName{0}", ((char)('A' + solventIndex)).ToString());
      string methodSolventName = (doc.DocumentElement[nodeName] == null) ? "" : doc.DocumentElement[nodeName].InnerText;
      string desc = "";
      // An empty or missing solvent name in the method always passes.
      if (methodSolventName.Length > 0)
      {
        desc = ((char)('A' + solventIndex)).ToString();
        if (Solvents[solventIndex].HasSSV)
          desc += (ssvIndex + 1).ToString();
        // A position with no configured solvent fails the check.
        SolventType configuredSolvent = cat.GetSolventById(ConfiguredSolventId(solventIndex, ssvIndex));
        if (configuredSolvent == null)
          validated = false;
        else
        {
          SolventType sv = cat.GetSolventByName(methodSolventName, false);
          if (sv != null)
            validated = (configuredSolvent.ID == sv.ID);
          else
          {
            // Not in the catalog at all - should not occur
            validated = false;
          }
        }
      }

      if (!validated)
      {
        SetAutomationError(string.Format(Resources.GetString("Journal_SolventMismatch"), desc, methodSolventName));
        AutomationJournal.JournalAdd(this, "Journal_SolventMismatch", Journal.Group.MethodError, Journal.Detail(new string[]{desc, methodSolventName}, null));
      }
      return validated;
    }
    #endregion

    #region IAutomationBase Members

    public uint SecondsRemaining
    {
      get { return 0; }
    }

    public IAutomationServer AutomationServer
    {
      get
      {
        IBroker2 broker = Globals.Broker as IBroker2;
        if (broker != null)
          return (broker.GetAutomationServerById(Name));
        return null;
      }
    }

    public IAutomationJournal AutomationJournal
    {
      get
      {
        IAutomationServer server = AutomationServer;
        if (server != null)
          return server as IAutomationJournal;
        return null;
      }
    }
    public bool IsAutomationEnabled()
    {
      return ((AutomationServer != null) && AutomationServer.Enabled);
    }
    public bool IsAutomationEnabled(AutomationFunction f)
    {
      return (IsAutomationEnabled() && AutomationServer.GetFunctionEnabled(f.ToString("g")));
    }

    public int GetAutomationState()
    {
      int r;
      // Returns 0 when automation is disabled or inactive, and 1 otherwise.
      if (!AutomationServer.Enabled || !AutomationServer.IsActive)
        r = 0;
      else
        r = 1;
      return r;
    }
    public void JournalAdd(string msgResID, int icon, string xml)
    {
      AutomationJournal.JournalAdd(msgResID, (Journal.Group)icon, xml);
    }

    public void OnSetupMethod(string methodXML, bool bApplyInitialConditions, bool bDoNotRunEvents, string xmlMethodParameters)
    {
      // Needed for UIManaged
    }
    
    public void OnStopMethod()
    {
      // Needed for UIManaged
    }
    
    public void OnRunFunction(AutomationFunction f, bool force, string xml)
    {
      AutomationServer.OnRunFunction(Name, f, force, xml);
    }

    public bool GetColumnPresent(int index)
    {
      return AutomationServer.GetColumnPresent(index);
    }

    public string GetColumnId(int index)
    {
      return AutomationServer.GetColumnId(index);
    }

    public string GetSolvent(int index, int pos)
    {
      return AutomationServer.GetSolvent(Name, index, pos);
    }

    /// Overridden to record an automation error.
    public override void ResetPump()
    {
      base.ResetPump();
      SetAutomationError("__Reset__");
    }
    public string GetAutomationError()
    {
      return AutoError;
    }
    /// <summary>
    /// "__Reset__" is a marker value rather than a message. It resets the automation server and
    /// stores an empty error.
    /// </summary>
    public void SetAutomationError(string s)
    {
      if (s == "__Reset__")
      {
        AutomationServer.Reset();
        s = "";
      }
      AutoError = s;
    }

    public void GetRequiredResources(string methodXML, ref AutomationColumn[] columns, ref AutomationSolvent[] solvents)
    {
      // Always start with en-US culture to obtain the required resource IDs.
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(AcquityResources.NeutralCulture, true);

      ArrayList resources = new ArrayList();
      // Always set up the method solvent resources.
      QSMMethod method = new QSMMethod(methodXML, AcquityQSMID);
      int dName = method.SolventSelectionD;
      if (method.NeedsA) resources.Add("A");
      if (method.NeedsB) resources.Add("B");
      if (method.NeedsC) resources.Add("C");
      // The D label is "D" plus the selection, and the key below uses Name rather than
      // AcquityQSMID.
      if (method.NeedsD) resources.Add("D" + dName.ToString());
      foreach (string sName in resources)
      {
        foreach (AutomationSolvent solv in solvents)
        {
          if (solv.Label == sName)
          {
            string key = Name + "_" + solv.Label;
            string solventId = AutomationSettings.LoadSystemSetting("Solvents", key);
            SolventCatalog catalog = new SolventCatalog();
            SolventType cs = catalog.GetSolventById(solventId);
            if (cs != null)
            {
              solv.Name = cs.LocalName;
              solv.Enabled = true;
            }
            break;
          }
        }
      }
    }

    private void SetState(StState newState)
    {
      if (startupState == newState)
        return;
      startupState = newState;
    }
    /// <summary>
    /// Only a waiting startup in the Priming stage moves on, back to Null and Ready. Everything
    /// else returns false.
    /// </summary>
    public bool AdvanceStartup()
    {
      if (StartupState == StState.WAITING)
      {
        switch (startupStage)
        {
          case Stage.Priming:
            StartupStage = (int)Stage.Null;
            SetState(StState.READY);
            return true;
        }
      }
      return false;
    }

    public string RestoreSettings(bool isAMT, bool isShutdown)
    {
      QSMStartupSettingsBase settings;
      if (isShutdown)
        settings = new QSMRemoteShutdownSettings(Name, isAMT);
      else
        settings = new QSMRemoteStartupSettings(Name, isAMT);
      string sXml = settings.Restore();
      if (isShutdown)
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(sXml);
        XmlNode node = doc.SelectSingleNode(string.Format("//Settings/Setting[@name='{0}']", "ShutdownStopFlow"));
        // When flow is stopped at shutdown, the detail text is replaced by the localized
        // Shutdown_StopFlow text.
        if (node["Value"].InnerText == "true")
          node["Detail"].InnerText = Resources.GetString("Shutdown_StopFlow");
        sXml = doc.OuterXml;
      }
      return sXml;
    }

    public void StoreSettings(bool isAMT, bool isShutdown, string xml)
    {
      QSMStartupSettingsBase settings;
      if (isShutdown)
        settings = new QSMRemoteShutdownSettings(Name, isAMT, xml);
      else
        settings = new QSMRemoteStartupSettings(Name, isAMT, xml);
      settings.Store();
    }

    /// <summary>
    /// Resets the pump, which also clears the automation error through the reset marker. It also
    /// clears the stop-flow flag so that the next startup is not interrupted at once.
    /// </summary>
    public void InterruptStartup()
    {
      ResetPump();
      SetState(StState.READY);
      StartupStage = (int)Stage.Null;
      Globals.stoppedFlow = false;
    }

    public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
    {
      // Do nothing.
      return true;
    }

    public bool RunStartup(bool isAMT, bool _deferSetupMethod)
    {
      deferSetupMethod = _deferSetupMethod;
      // A second call while startup is still running resets the stage to Null and returns false.
      // The running thread then leaves its polling loop.
      if (startupThread != null && startupThread.IsAlive)
      {
        StartupStage = (int)Stage.Null;
        return false;
      }
      try
      {
        startupThread = new Thread(new ParameterizedThreadStart(StartupProc));
        startupThread.Name = string.Format("Startup Thread - {0}", Name);
        startupThread.Start(isAMT);
        return true;
      }
      catch (Exception ex)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteQSM.RunStartup");
      }
      return false;
    }

    public bool RunShutdown(bool isAMT)
    {
      QSMRemoteShutdownSettings shutdownSettings = new QSMRemoteShutdownSettings(Name, isAMT);
      string xml = shutdownSettings.Restore();
      // Only a shutdown configured to stop flow does anything. The return value tells whether flow
      // was stopped.
      if (shutdownSettings.Parameters.shutdownStopFlow)
      {
        StopFlow();
        return true;
      }
      return false;
    }

    public StState StartupState
    {
      get { return startupState; }
    }

    public int StartupStage
    {
      get { return (int)startupStage; }
      set { startupStage = (Stage)value; }
    }

    public void ApplyMethod(bool isAMT)
    {
      QSMRemoteStartupSettings startup = new QSMRemoteStartupSettings(Name, isAMT);
      string xml = startup.Restore();
      // When no startup settings are saved, nothing is applied.
      if (string.IsNullOrEmpty(xml)) return;

      float finalFlowRate = startup.Parameters.finalFlowRate;
      float finalPercentA = startup.Parameters.finalPercentA;
      float finalPercentB = startup.Parameters.finalPercentB;
      float finalPercentC = startup.Parameters.finalPercentC;
      float finalPercentD = startup.Parameters.finalPercentD;
      int ssvAPosition = startup.Parameters.solventSelectionValveAPosition;
      int ssvBPosition = startup.Parameters.solventSelectionValveBPosition;
      int ssvCPosition = startup.Parameters.solventSelectionValveCPosition;
      int ssvDPosition = startup.Parameters.solventSelectionValveDPosition;
      float flowRamp = startup.Parameters.flowRamp;
      int maxPressure = startup.Parameters.maxPressure;

      // Make it so.
      SetFlow(finalFlowRate, finalPercentA, finalPercentB, finalPercentC, finalPercentD, flowRamp, maxPressure);
      SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_A, ssvAPosition);
      SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_B, ssvBPosition);
      SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_C, ssvCPosition);
      SetSolventSelectionValvePosition(ServerLibEnum.QSM_SOLVENTS.QSM_SOLVENT_D, ssvDPosition);
      RampFlow(finalFlowRate);
    }

    /// <summary>
    /// Will be called with a single argument. This implementation only makes
    /// use of a startup process.
    /// </summary>
    /// <param name="_isAMT"></param>
    private void StartupProc(object _isAMT)
    {
      bool isAMT = (bool)_isAMT;
      QSMRemoteStartupSettings settings = new QSMRemoteStartupSettings(Name, isAMT);
      string xml = settings.Restore();

      StartupStage = (int)Stage.Priming;
      SetState(StState.RUNNING);
      try
      {
        if (!string.IsNullOrEmpty(xml))
          DoCommand(xml);

        // The stop-flow button is checked straight after the command and on every pass. Either
        // check ends startup through InterruptStartup.
        if (Globals.stoppedFlow)
        {
          // If at some point during Startup we have the Stop Flow button enabled(clickable) hitting the button now must stop things 
          throw new StartupInterruptedException("Startup interrupted by stop flow button");
        }
        Thread.Sleep(3000);
        while (!IsIdle && !IsError && startupStage != Stage.Null)
        {
          if (Globals.stoppedFlow)
          {
            // If at some point during Startup we have the Stop Flow button enabled(clickable) hitting the button now must stop things
            throw new StartupInterruptedException("Startup interrupted by stop flow button");
          }

          Thread.Sleep(1000);
        }
        if (IsError)
          InterruptStartup();
        // Reaching here still in Priming means the pump went idle normally, so the state returns
        // to Ready.
        if (startupStage == Stage.Priming)
        {
          StartupStage = (int)Stage.Null;
          SetState(StState.READY);
        }
      }
      catch (StartupInterruptedException siex)
      {
        TraceLog.Write(TraceLevel.Info, "Exception :" + siex.Message, "RemoteCoreQSMAMT.StartupProc");
        InterruptStartup();
        return;
      }
      catch (Exception ex)
      {
        TraceLog.Write(TraceLevel.Error, "Exception :" + ex.Message, "RemoteCoreQSMAMT.StartupProc");
        SetState(StState.READY);
      }
      // The stage is cleared after any other exception as well, and the startup returns to Ready.
      StartupStage = (int)Stage.Null;
    }
    #endregion
  }
}
