/*
 * Static helpers for the console to query and drive a QSM pump, open its flow form and set the
 * Prime and Flow toolbar buttons. Pump state reaches callers by two routes. Some values are cached
 * per instance by updateAdditionalRemotingCalls and read back through GetInstance by the static
 * accessors. Others are queried live from the IRemoteQSM that RemoteQSM returns. The stop and flow
 * handlers branch on Globals.HowManyPumps: multi-pump systems go to Globals, and single-pump
 * systems act on the pump configured for the current instrument type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Security.Permissions;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// One instance per configuration ID is reached through GetInstance. Its four private cached
    /// fields are written only by updateAdditionalRemotingCalls.
    /// </summary>
    public class AcquityQSMGlobals : InstrumentGlobals<IRemoteQSM>
    {
        public const int MaxAuxPumps = 2;
        public const float MaxFlowRate = 500;

        bool cachedIsInterruptableFunction = false;
        bool cachedHasSystemFlow = false;
        bool cachedIsAvailable = false;
        string cachedRoleName = "";

        /// <summary>
        /// The remote interface is handed to the base class, which keeps it for RemoteInterface
        /// lookups.
        /// </summary>
        public AcquityQSMGlobals(IRemoteQSM iremote) : base(iremote)
        {
        }

        /// <summary>
        /// Copies four values into the cached fields so the static accessors can answer without
        /// another remote call. HasSystemFlow is taken from Globals, not from the pump. If no
        /// remote is found for configID, the previous cached values stay as they are.
        /// </summary>
        protected override void updateAdditionalRemotingCalls(string configID)
        {
            IRemoteQSM remote = RemoteInterface(configID);
            if (remote != null)
            {
                // All four values are read into locals before any field is assigned.
                bool isInterruptable = remote.IsInterruptableFunction;
                bool sf = Globals.HasSystemFlow;
                string rolename = remote.RoleName;
                bool isAvailable = remote.IsAvailable;
                cachedIsInterruptableFunction = isInterruptable;
                cachedHasSystemFlow = sf;
                cachedRoleName = rolename;
                cachedIsAvailable = isAvailable;
            }
        }
        /// <summary>
        /// Returns false for a null or empty configID, or when the instance for it is not an
        /// AcquityQSMGlobals. Otherwise it returns the last cached value.
        /// </summary>
        public static bool IsInterruptableFunction(string configID)
        {
            if (string.IsNullOrEmpty(configID))
                return false; 
            AcquityQSMGlobals g = GetInstance(configID) as AcquityQSMGlobals; //also updates other additional remoting stuff
            return (g != null) ? g.cachedIsInterruptableFunction : false;
        }
        /// <summary>
        /// Same pattern as IsInterruptableFunction, reading the cached system-flow flag.
        /// </summary>
        public static bool HasSystemFlow(string configID)
        {
            if (string.IsNullOrEmpty(configID))
                return false;
            AcquityQSMGlobals g = GetInstance(configID) as AcquityQSMGlobals; //also updates other additional remoting stuff
            return (g != null) ? g.cachedHasSystemFlow : false;
        }
        /// <summary>
        /// Returns the cached availability, or false when there is no configID or matching
        /// instance. IsPumpAvailable asks the pump directly instead.
        /// </summary>
        public static bool IsAvailable(string configID)
        {
            if (string.IsNullOrEmpty(configID))
                return false;
            AcquityQSMGlobals g = GetInstance(configID) as AcquityQSMGlobals;
            return (g != null) ? g.cachedIsAvailable : false;
        }
        /// <summary>
        /// Falls back to an empty string rather than null when no configID or instance is
        /// available.
        /// </summary>
        public static string RoleName(string configID)
        {
            if (string.IsNullOrEmpty(configID))
                return "";
            AcquityQSMGlobals g = GetInstance(configID) as AcquityQSMGlobals;
            return (g != null) ? g.cachedRoleName : "";
        }

        /// <summary>
        /// Returns null when there is no identity information; otherwise it returns the form
        /// manager for the current instrument type.
        /// </summary>
        public static IFormManager FormManager
        {
            get
            {
                if (Identity.Info() != null)
                    return Globals.GetFormManager(Identity.Info().InstrumentType);
                else
                    return null;
            }
        }
        /// <summary>
        /// Keys join the bool's text form with the configID. For example, orLater true and "QSM1"
        /// give "TrueQSM1", so each flag and configuration pair is cached separately.
        /// </summary>
        static Dictionary<string, bool> isServer170 = new Dictionary<string, bool>();
        public static bool IsServer170(bool orLater, string configID)
        {
            // Each answer is cached for the whole process, one for each orLater value and
            // configuration.
            string key = orLater + configID;
            if (!isServer170.ContainsKey(key))
                isServer170[key] = Compat(configID).IsServer170(orLater);
            return isServer170[key];
        }
        static Dictionary<string, bool> isServer171 = new Dictionary<string, bool>();
        public static bool IsServer171(bool orLater, string configID)
        {
            // Cached as IsServer170 is.
            string key = orLater + configID;
            if (!isServer171.ContainsKey(key))
                isServer171[key] = Compat(configID).IsServer171(orLater);
            return isServer171[key];
        }
        /// <summary>
        /// Returns null through the as cast when the configuration's form manager does not
        /// implement IQSMFormManagerCompatibility.
        /// </summary>
        public static IQSMFormManagerCompatibility Compat(string configID)
        {
            return Globals.GetFormManager(configID) as IQSMFormManagerCompatibility;
        }
        /// <summary>
        /// Returns null for a null or empty configID and never asks Globals in that case. Otherwise
        /// it returns a CachedRemoteQSMAdapter fetched from Globals.
        /// </summary>
        static public IRemoteQSM RemoteQSM (string configID)
        {
            IRemoteQSM qsm = null;
            if (!string.IsNullOrEmpty(configID))
                qsm = Globals.GetRemoteInstrument<CachedRemoteQSMAdapter>(configID);
            return qsm;
        }

        static public bool isPumpExclusive = false;
        static public bool isPriming = false;
        static string flowRateText = null;
        /// <summary>
        /// Plain pass-through to the static flowRateText field, shared by every caller in the
        /// process.
        /// </summary>
        public static string FlowRateText
        {
            get
            {
                return flowRateText;
            }
            set
            {
                flowRateText = value;
            }
        }
        /// <summary>
        /// One text slot per auxiliary pump. Its length is fixed at MaxAuxPumps, which is 2, and
        /// both slots start as null.
        /// </summary>
        static string[] auxFlowRateText = new string[MaxAuxPumps] {null,null};

        /// <summary>
        /// Clears the system-wide exclusive operation before stopping the pump. A null iRemote
        /// therefore still clears exclusivity. Any exception is logged and swallowed.
        /// </summary>
        static public void StopFlow(IRemoteQSM iRemote)
        {
            try
            {
                Globals.s_IRemote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;
                if (iRemote != null)
                    iRemote.StopPump();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The flow form opens only when the pump reports itself available. A null iRemote throws
        /// here, because nothing is caught.
        /// </summary>
        public static void SetFlow(IRemoteQSM iRemote, AcquityQSMFlowForm.Input input)
        {
            if (iRemote.IsAvailable)
            {
                AcquityQSMFlowForm F = new AcquityQSMFlowForm(iRemote);
                F.ShowSetFlow(input);
            }
        }

        /// <summary>
        /// With more than one pump, stopping is handed to Globals.StopFlow_click. With one pump,
        /// exclusivity is cleared and only the current instrument type's pump is stopped.
        /// Globals.stoppedFlow is set after either path, but not when an exception is caught first.
        /// </summary>
        static public void StopFlow_Click(Object sender, ToolButtonEventArgs e)
        {
            try
            {
                // Any automation server is reset before the pumps are stopped.
                if (Globals.s_IRemote is IRemoteAutomation)
                    ((IRemoteAutomation)Globals.s_IRemote).AutomationServer.Reset();
                if (Globals.HowManyPumps > 1)
                    Globals.StopFlow_click(sender,e);
                else
                {
                    Globals.s_IRemote.RemoteSystem.ExclusiveOperation = ExclusiveOperationState.None;
                    IdentityInfo info = Identity.Info();
                    IRemoteQSM qsm = RemoteQSM(Globals.GetInstrumentConfigName(info.InstrumentType));
                    if (qsm != null)
                        qsm.StopPump();
                }
                Globals.stoppedFlow = true;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The null arguments resolve to the ToolButtonEventArgs overload, because that is the only
        /// other candidate the call can compile against.
        /// </summary>
        public static void StopFlow_Click(Object sender, EventArgs e)
        {
            StopFlow_Click(null, null);
        }

        public static bool IsPumpAvailable(string configID)
        {
            IRemoteQSM pump = RemoteQSM(configID);
            if (pump != null)
                return pump.IsAvailable;
            return false;
        }

        public static bool IsPumpOnline(string configID)
        {
            IRemoteQSM pump = RemoteQSM(configID);
            if (pump != null)
                return pump.IsOnLine;
            return false;
        }
        public static bool IsPumpExclusive(string configID)
        {
            IRemoteQSM pump = RemoteQSM(configID);
            if (pump != null)
                return pump.IsExclusive;
            return false;
        }

        /// <summary>
        /// Uses the cached accessors. Prime follows availability, and its image index is 1 with
        /// system flow and 0 without. Flow is enabled when the pump is exclusive and available, or
        /// when it is online and either has system flow or is interruptable. For example, online
        /// and interruptable but not exclusive gives true.
        /// </summary>
        public static void SetPumpButtons(string configID, ConsoleToolBar toolbar)
        {
            bool isAvail = IsAvailable(configID);
            bool hsf = HasSystemFlow(configID);

            toolbar.EnableButton(ConsoleToolBar.ToolButton.Prime, isAvail);
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Prime, hsf ? 1 : 0);
            bool condition = ((InstrumentGlobals<IRemoteQSM>.IsExclusive(configID) && IsAvailable(configID)) || 
                ((hsf || IsInterruptableFunction(configID)) && InstrumentGlobals<IRemoteQSM>.IsOnline(configID)));
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Flow, condition);
        }

        /// <summary>
        /// Same button rules as the configID overload, but every value except system flow is read
        /// live from iRemote on each call.
        /// </summary>
        public static void SetPumpButtons(IRemoteQSM iRemote, ConsoleToolBar toolbar)
        {
            bool isAvail = iRemote.IsAvailable;
            bool hsf = Globals.HasSystemFlow;

            toolbar.EnableButton(ConsoleToolBar.ToolButton.Prime, isAvail);
            toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Prime, hsf ? 1 : 0);

            bool condition = ((iRemote.IsExclusive && iRemote.IsAvailable) ||
                ((hsf || iRemote.IsInterruptableFunction) && iRemote.IsOnLine));
            toolbar.EnableButton(ConsoleToolBar.ToolButton.Flow, condition);
        }
        //Polls explicitly all the time, ugh.
        public static bool IsSealWashActive(string configID)
        {
            try
            {
                if (IsPumpOnline(configID))
                {
                    IRemoteQSM R = RemoteQSM(configID);
                    if (R == null)
                        return false;
                    XmlDocument pumpXml = new XmlDocument();
                    pumpXml.LoadXml(R.PumpStatusXml);
                    XmlNode root = pumpXml.DocumentElement;
                    string sealwashstate = root["SealWashPumpState"].InnerText;
                    IdentityInfo info = Identity.Info();
                    string swnone = AcquityResources.GetICSEnumeration(info.InstrumentType, "tSealWashPumpState", "SealWashPumpStateOff_0");
                    return sealwashstate != swnone;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return false;
        }

        /// <summary>
        /// The form opens only when the pump is online, its compatibility object is not
        /// initializing, and either the pump is not exclusive or the remote system is interactive.
        /// Nothing is caught here, so callers that wrap this in try see its exceptions.
        /// </summary>
        public static void SetFlow_Click(AcquityQSMFlowForm.Input input, string configID)
        {
            IRemoteQSM r = RemoteQSM(configID);
            if (r != null)
            {
                bool conditions =
                    r.IsOnLine && !Compat(r.Name).IsInitializing &&          // all instruments!!!
                    (!r.IsExclusive || Globals.s_IRemote.RemoteSystem.IsInteractive);   // could also exist on manual
                if (conditions)
                {
                    // The remote is looked up again by configID for the form, rather than reusing
                    // r.
                    IRemoteQSM newR = RemoteQSM(configID);
                    AcquityQSMFlowForm F = new AcquityQSMFlowForm(newR);
                    F.ShowSetFlow(input);
                }
            }
        }

        /// <summary>
        /// Single-pump systems open the form on the Flow input for the current instrument type's
        /// configuration. Failures are logged, not rethrown.
        /// </summary>
        public static void SetFlow_Click(Object sender, ToolButtonEventArgs e)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                    Globals.SetFlow_click(sender, e);
                else
                {
                    IdentityInfo info = Identity.Info();
                    SetFlow_Click(AcquityQSMFlowForm.Input.Flow, Globals.GetInstrumentConfigName(info.InstrumentType));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// With several pumps the input argument is not passed on, and Globals.SetFlow_click
        /// receives null sender and args.
        /// </summary>
        public static void SetFlow_Click(AcquityQSMFlowForm.Input input)
        {
            try
            {
                if (Globals.HowManyPumps > 1)
                    Globals.SetFlow_click(null, null);
                else
                {
                    IdentityInfo info = Identity.Info();
                    SetFlow_Click(input, Globals.GetInstrumentConfigName(info.InstrumentType));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Menu-style entry point that always opens on the Flow input.
        /// </summary>
        public static void SetFlow_Click(Object sender, EventArgs e)
        {
            SetFlow_Click(AcquityQSMFlowForm.Input.Flow);
        }

        static public int pumptype = 0;

        /// <summary>
        /// Appends ".chm::" to the identity's help sub-file name. For example, "QSM" becomes
        /// "QSM.chm::", ready for a topic path after the separator.
        /// </summary>
        public static string HelpFile
        {
            get
            {
                IdentityInfo info = Identity.Info();
                return ((info.HelpSubFile) + ".chm::");
            }
        }
    }
}
