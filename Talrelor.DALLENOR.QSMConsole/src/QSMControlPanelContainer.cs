/*
 * Hosts a QSM control panel inside a COM-visible Windows Forms user control. Console arguments are
 * stored by SetConsoleArgs or ConnectToServer. ShowAcquityQSM then builds a fresh QSMControlPanel
 * for a configuration ID, connects it to a remote instrument when stored arguments exist, and
 * places it as the only child control. Connection lookups are serialized through
 * ControlPanelContext's named mutex, so arguments must be set before ShowAcquityQSM for the panel
 * to be connected.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Samples;
using System.Diagnostics;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Microsoft.Win32;
using CommonUtilities;
using System.Drawing;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Container that wraps the QSM control panel user control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch), Guid("B898C295-E997-4f69-85A5-A1A4864F9DD3")]
    public class QSMControlPanelContainer : System.Windows.Forms.UserControl
    {
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        
        /// <summary>
        /// COM registration and unregistration pass the registered type to ComHelper.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        private UserControl controlPanel = null;
        private IRemoteQSM iRemoteQSM = null;

        private System.ComponentModel.Container components = null;
        private string theConsoleArgs = "";

        /// <summary>
        /// Any exception from these setup steps is swallowed, so construction never throws, and the
        /// steps after a failing one are skipped.
        /// </summary>
        public QSMControlPanelContainer()
        {
            try
            {
                AcquityResources.SetCulture();
                Utilities.DemandLoad();
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                InitializeComponent();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// This function sets the console arguments for this instance
        /// </summary>
        public void SetConsoleArgs(string consoleArgs)
        {
            theConsoleArgs = consoleArgs;
        }
        /// <summary>
        /// This function connects to server
        /// </summary>
        public bool ConnectToServer(string consoleArgs, string configID)
        {
            bool bRet = false;
            // Waits on the shared named mutex, which is released when the using block ends. If it
            // cannot be taken, the method returns false and leaves the stored arguments unchanged.
            using (ControlPanelContext context = new ControlPanelContext())
            {
                if (context.IsLocked)
                {
                    // The arguments are stored before the lookup, so they are kept even when the
                    // connection fails.
                    theConsoleArgs = consoleArgs;
                    try
                    {
                        // A null result is reported as a failed connection.
                        iRemoteQSM = Globals.GetRemoteInstrument<CachedRemoteQSMAdapter>(consoleArgs, configID);
                        bRet = iRemoteQSM != null;
                        TraceLog.Write(TraceLevel.Info, "ConnectToServer : " + bRet.ToString(), "nAcquityQSM Control Panel");
                    }
                    catch (Exception ex) { TraceLog.WriteException(ex); bRet = false; }
                }
            }
            return bRet;
        }
        public void ShowAcquityQSM(string configID)
        {
            // A panel shown earlier is disposed before the new one replaces it.
            if (controlPanel != null)
                controlPanel.Dispose();
            controlPanel = new QSMControlPanel(configID);
            // With empty arguments no connection is tried and the panel is shown unconnected.
            if (theConsoleArgs.Length > 0)
            {
                if (ConnectToServer(theConsoleArgs, configID))
                {
                    // The cast cannot yield null, because controlPanel was just assigned a
                    // QSMControlPanel.
                    QSMControlPanel acqQSM = controlPanel as QSMControlPanel;
                    acqQSM.ConnectToServer(iRemoteQSM, theConsoleArgs);
                }
            }
            DisplayControlPanel();
        }

        private void DisplayControlPanel()
        {
            SuspendLayout();
            // Clearing first leaves the new panel as the only child.
            Controls.Clear();
            controlPanel.Location = new System.Drawing.Point(0, 0);
            controlPanel.Name = "controlPanel";
            controlPanel.TabIndex = 0;
            Controls.Add(controlPanel);
            this.Name = "QSMControlPanelContainer";
            ResumeLayout(false);
        }

        private void InitializeComponent()
        {
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.SuspendLayout();
            // 
            // QSMControlPanelContainer
            // 
            this.Name = "QSMControlPanelContainer";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Exceptions during disposal are swallowed. base.Dispose also disposes the child panel
        /// held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception) { }
        }
    }
}
