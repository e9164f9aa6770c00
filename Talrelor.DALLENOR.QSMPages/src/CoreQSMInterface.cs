/*
 * Builds the instrument page menu for a quaternary solvent manager and links its items to the
 * instrument service. The constructor adds edit, prime pump, prime seal wash, stop flow and reset
 * items under the main menu and wires their handlers. It also reads the instrument configuration
 * XML into static per-valve position counts and loads defaults into the prime pump control.
 * Opening the main menu refreshes the prime pump and seal wash labels from the page control's
 * state. The static InstrumentControl must be assigned before the constructor's configuration
 * calls, because those calls go through it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
    public class CoreQSMInterface : InstrumentPageInterface
    {
        /// <summary>
        /// Static, so every instance shares these counts and the most recent constructor that
        /// parses them wins. Zero stands for a valve whose configured count is 1, or one whose
        /// count was never read.
        /// </summary>
        static int _valveCountA = 0;
        static int _valveCountB = 0;
        static int _valveCountC = 0;
        static int _valveCountD = 0;

        // CoreQuaternaryFluidics Interface
        // Provides Components onto SolventManagementPage.
        // Provides Access to Controls from SolventManagementPage: <CoreQSMControl>
        public CoreQSMInterface()
            : this("192.168.0.1")
        {
        }

        /// <summary>
        /// Read-only view of the counts, which only the constructor sets.
        /// </summary>
        public static int valveCountA
        {
            get { return _valveCountA; }
        }

        public static int valveCountB
        {
            get { return _valveCountB; }
        }

        public static int valveCountC
        {
            get { return _valveCountC; }
        }

        public static int valveCountD
        {
            get { return _valveCountD; }
        }

        // Declare MenuItems:

        BaseMenuItem mi_Edit;
        BaseMenuItem mi_ResetInstrument;
        BaseMenuItem mi_PrimePump;
        BaseMenuItem mi_PrimeSealWash;
        BaseMenuItem mi_StopFlow;
        /// <summary>
        /// Static as well: every instance reassigns it in the constructor, so the page controls use
        /// the service of the most recently built interface. This interface's own menu items use
        /// its own service (GenericInstrumentControl).
        /// </summary>
        public static CoreQSMService InstrumentControl;

        /// <summary>
        /// Step order matters: InstrumentControl is set before GetConfigXml and
        /// GetPageControlDefaultsXml, which are both called through it.
        /// </summary>
        public CoreQSMInterface(string ipaddress)
            : base(ipaddress)
        {
            // Declare Control Linkage, use IPAddress to reference specific Instrument.
            this.StatusPriority = Talrelor.DALLENOR.MessageHelper.StatusInformationType.Busy;
            // The cast throws InvalidCastException if the base class built a service that is not a
            // CoreQSMService.
            CoreQSMInterface.InstrumentControl = (CoreQSMService)this.GenericInstrumentControl;

            // This must be wired before the menu opens, because the handler sets the item labels
            // that the user sees.
            this.MainMenuItem.Click += new BaseMenuItem.ClickEventHandler(MainMenuItem_Click);

            #region mi_Edit

            // Declare Edit MenuItem
            mi_Edit = new BaseMenuItem();
            mi_Edit.Text = StandardResources.GetString(StandardResources.ResourceKey.MenuItem_ParamEntry);
            mi_Edit.ReferenceText = "Edit";
            mi_Edit.IsBaseMenu = true;
            mi_Edit.Select += new BaseMenuItem.SelectEventHandler(this.mi_Edit_Click);
            mi_Edit.MenuDisplay = new AcknowledgeMenuPanel(
                StandardResources.GetString(StandardResources.ResourceKey.AckMenu_Accept),
                StandardResources.GetString(StandardResources.ResourceKey.AckMenu_Cancel));
            // Unlike the prime item, Edit works on the page's own control instead of one built for
            // it.
            mi_Edit.MainControl = this.PageControlInstance;
            mi_Edit.Editing = true;
            mi_Edit.SetupMenuDisplay();
            this.MainMenuItem.MenuItems.Add(mi_Edit);
            #endregion

            #region mi_PrimePump

            // Declare PrimePump MenuItem
            mi_PrimePump = new BaseMenuItem();
            mi_PrimePump.Text = Resources.GetString(Resources.ResourceKey.MenuItem_PrimeABSolvents);
            mi_PrimePump.IsBaseMenu = true;
            mi_PrimePump.Select += new BaseMenuItem.SelectEventHandler(mi_PrimePump_Select);
            this.mi_PrimePump.MenuDisplay = new AcknowledgeMenuPanel(
                 StandardResources.GetString(StandardResources.ResourceKey.AckMenu_Start),
                 StandardResources.GetString(StandardResources.ResourceKey.AckMenu_Cancel));
            // A separate control is tagged with this interface's InstrumentID, so priming settings
            // are tied to this instrument rather than to the shared page control.
            CoreQSMPrimePumpControl primePumpControl = new CoreQSMPrimePumpControl();
            primePumpControl.InstrumentID = InstrumentID;
            mi_PrimePump.MainControl = primePumpControl;
            mi_PrimePump.Editing = true;
            mi_PrimePump.SetupMenuDisplay();
            this.MainMenuItem.MenuItems.Add(mi_PrimePump);
            #endregion


            #region mi_PrimeSealWash

            // Declare MenuItem
            mi_PrimeSealWash = new BaseMenuItem();
            mi_PrimeSealWash.Text = Resources.GetString(Resources.ResourceKey.MenuItem_PrimeSealWash);
            mi_PrimeSealWash.Select += new BaseMenuItem.SelectEventHandler(mi_PrimeSealWash_Select);
            this.MainMenuItem.MenuItems.Add(mi_PrimeSealWash);
            #endregion

            #region mi_StopFlow

            // Declare MenuItem
            mi_StopFlow = new BaseMenuItem();
            mi_StopFlow.ExclusiveEnabled = true;
            mi_StopFlow.Text = Resources.GetString(Resources.ResourceKey.MenuItem_StopFlow);
            mi_StopFlow.Select += new BaseMenuItem.SelectEventHandler(mi_StopFlow_Select);
            this.MainMenuItem.MenuItems.Add(mi_StopFlow);

            #endregion

            #region mi_ResetInstrument

            // Declare ResetInstrument MenuItem
            mi_ResetInstrument = new BaseMenuItem();
            mi_ResetInstrument.OfflineEnabled = true;
            mi_ResetInstrument.Text = StandardResources.GetString(StandardResources.ResourceKey.MenuItem_ResetInstrument);
            mi_ResetInstrument.Select += new BaseMenuItem.SelectEventHandler(mi_ResetInstrument_Click);
            this.MainMenuItem.MenuItems.Add(mi_ResetInstrument);

            #endregion

            // Get a list of Valves and assign them their position settings.  
            // If Valve not installed, position setting = 0;
            try
            {
                // Any failure in this block is swallowed. Counts parsed before the failure keep
                // their new values, and later ones keep whatever an earlier instance stored. A
                // missing element makes the indexer return null, and the InnerText access then
                // throws.
                string configXml = InstrumentControl.GetConfigXml(UpdatingPageControl.SystemName);
                XmlDocument config = new XmlDocument();
                config.LoadXml(configXml);
                _valveCountA = int.Parse(config.DocumentElement["SolventSelectionValveAPositionCount"].InnerText);
                // A count of 1 becomes 0, so a one-position valve is handled as not installed. For
                // example, 1 is stored as 0, while 6 is stored as 6.
                _valveCountA = _valveCountA == 1? 0: _valveCountA;
                _valveCountB = int.Parse(config.DocumentElement["SolventSelectionValveBPositionCount"].InnerText);
                _valveCountB = _valveCountB == 1? 0: _valveCountB;
                _valveCountC = int.Parse(config.DocumentElement["SolventSelectionValveCPositionCount"].InnerText);
                _valveCountC = _valveCountC == 1? 0: _valveCountC;
                _valveCountD = int.Parse(config.DocumentElement["SolventSelectionValveDPositionCount"].InnerText);
                _valveCountD = _valveCountD == 1? 0: _valveCountD;
            }
            catch { }

            // Reassign Valve values
            string primeControlDefaultsXml = InstrumentControl.GetPageControlDefaultsXml(UpdatingPageControl.SystemName, "PrimePumpControl");
            // This call and the defaults fetch above it sit outside the try. An exception here
            // therefore leaves the constructor, unlike a failed configuration read.
            mi_PrimePump.MainControl.UpdateUserControls(primeControlDefaultsXml);
        }

        /// <summary>
        /// Runs when the main menu opens, so each label reflects the page control's state at that
        /// moment. The cast requires PageControlInstance to be a CoreQSMControl.
        /// </summary>
        private void MainMenuItem_Click(object sender, EventArgs e)
        {
            CoreQSMControl pageControl = (CoreQSMControl)this.PageControlInstance;
            if (pageControl.IsSealWashActive == true) // Check status of seal wash
            {
                // While seal wash is active, the same item is labelled as a stop action.
                this.mi_PrimeSealWash.Text = Resources.GetString(Resources.ResourceKey.MenuItem_PrimeSealWashStop);
            }
            else
            {
                this.mi_PrimeSealWash.Text = Resources.GetString(Resources.ResourceKey.MenuItem_PrimeSealWash);
            }
            if (pageControl.IsPriming)
            {
                this.mi_PrimePump.Text = Resources.GetString(Resources.ResourceKey.MenuItem_Priming);
                // Force-disabled while priming, so the prime item cannot be selected again until
                // IsPriming is false at a later menu open.
                this.mi_PrimePump.ForceDisabled = true;
            }
            else
            {
                this.mi_PrimePump.Text = Resources.GetString(Resources.ResourceKey.MenuItem_PrimeABSolvents);
                this.mi_PrimePump.ForceDisabled = false;
            }
        }

        /// <summary>
        /// Uses this instance's service, not the static InstrumentControl, so the command reaches
        /// this interface's instrument.
        /// </summary>
        private void mi_StopFlow_Select(object sender, EventArgs e)
        {
            ((CoreQSMService)GenericInstrumentControl).StopPump(UpdatingPageControl.SystemName);
        }

        private void mi_PrimeSealWash_Select(object sender, EventArgs e)
        {
            // Starting seal wash needs a Yes confirmation. When it is already active, the same
            // PrimeSealWash call is sent without a prompt.
            if (((CoreQSMControl)this.PageControlInstance).IsSealWashActive == false)
            {
                if (ControllerMessageBox.Show(Resources.GetString(Resources.ResourceKey.MsgBox_StartPrimeSeal), ControllerMessageBoxButtons.YesCancel) == DialogResult.Yes)
                {
                    ((CoreQSMService)GenericInstrumentControl).PrimeSealWash(UpdatingPageControl.SystemName);
                }
            }
            else
            {
                ((CoreQSMService)GenericInstrumentControl).PrimeSealWash(UpdatingPageControl.SystemName);
            }
        }

        private void mi_PrimePump_Select(object sender, EventArgs e)
        {
            // Swaps the displayed control to the prime pump control before setting it to editing
            // and giving it focus.
            OnControlChange(this, mi_PrimePump.MainControl);
            mi_PrimePump.MainControl.Editing = true;
            // Selection -1 clears the menu's highlighted entry once the control takes over input.
            mi_PrimePump.Selection = -1;
            mi_PrimePump.MainControl.Focused = true;

        }

        /// <summary>
        /// Same steps as the prime item, but no control swap is needed because the page control is
        /// already displayed.
        /// </summary>
        private void mi_Edit_Click(object sender, EventArgs e)
        {
            this.PageControlInstance.Editing = true;
            mi_Edit.Selection = -1;
            this.PageControlInstance.Focused = true;
        }

        /// <summary>
        /// Sends the reset through this instance's service for the page's SystemName.
        /// </summary>
        private void mi_ResetInstrument_Click(object sender, EventArgs e)
        {
            ((CoreQSMService)GenericInstrumentControl).ResetInstrument(UpdatingPageControl.SystemName);
        }
    }

}
