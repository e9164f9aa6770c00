/*
 * Runs a wizard for two pump maintenance procedures on a remote QSM: washing the plungers, and
 * moving the primary and accumulator plungers so the pump heads can be removed. Button handlers
 * send commands through iRemoteQSM, and OnProcessInstrumentStatus parses the pump status XML into
 * boolean flags and control states. Navigation rules, command link enabling and click handlers all
 * read those same flags, which keeps a wash and a head move from running together. Head removal
 * must go in order: close the GPV on page 1, then move the plungers on page 2. The moves are
 * queued primary first and sent one at a time as status reports each move finishing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using AeroWizard;
using Microsoft.WindowsAPICodePack.Controls.WindowsForms;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Remote.ServerLibEnum;


namespace Talrelor.DALLENOR
{
	/// <summary>Consumer Remote QSM maintenance form, far more basic it's CE counterpart.</summary>
	public partial class CoreQSMPumpMaintenance : WizardForm
	{
		#region Fields

		/// <summary>
		/// Every command and status read goes through this object, so handlers that dereference it
		/// assume a constructor stored a non-null value.
		/// </summary>
		protected IRemoteQSM iRemoteQSM = null;			// remote object (set in constructors)

        /// <summary>
        /// Holds the root of the most recent status document; it is reassigned on each status
        /// update and read only within that update.
        /// </summary>
        private XmlNode pumpRoot;
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// Holds the help file and keyword that were active before this form opened, so
        /// OnFormClosing can restore them.
        /// </summary>
        private string filename;
        private string keyword;

        /// <summary>
        /// isOldRunning keeps the previous update's isRunning, so a change from running to not
        /// running can be detected as the moment a run ended.
        /// </summary>
        private bool isIdle = false, isReady = false, isRunning = false, isOldRunning = false, isError = false;
        /// <summary>
        /// Set only by a successful SetGPV call; together with movingPumpHeads and
        /// washPlungersStarted it decides whether page 1 allows Next.
        /// </summary>
        private bool closedGPVPosition = false;
        /// <summary>
        /// Becomes true only when a whole queued move sequence has finished; it unlocks Next on
        /// page 2 and makes Cancel reset the pump.
        /// </summary>
        private bool movedPumpHeads = false;
        private bool movingPumpHeads = false;
        /// <summary>
        /// These two flags record which plunger the status last reported as moving, so the stop
        /// handling knows whether to send the next queued move or end the sequence.
        /// </summary>
        private bool movingPrimaryPump = false;
        private bool movingAccuPump = false;
        private bool washPlungersStarted = false;
        /// <summary>
        /// Pending plunger moves in the order they will be sent; the primary entry is always queued
        /// ahead of the accumulator entry.
        /// </summary>
        private Queue<KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS>> plungerPositions = new Queue<KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS>>();

        /// <summary>
        /// Maps each wizard page to its help topic. OnNavigatingToWizardPage indexes this map
        /// without a check, so every page must have an entry.
        /// </summary>
        private Dictionary<WizardPage, string> helpLinkDictionary;


        #endregion Fields
		#region Construction and Destruction

		/// <summary>Constructor.</summary>
		public CoreQSMPumpMaintenance(IRemoteQSM iRemote)
		{
            // Any exception here, including the deliberate null check below, is caught and logged,
            // so the form is still created, but iRemoteQSM may stay null.
            try
            {
                InitializeComponent();
                QSMPumpMaintenanceWizard.TitleIcon = null;

                if (iRemote == null)
                    throw new System.NullReferenceException("iRemoteQSM object is null in CoreQSMPumpMaintenance(iRemote) constructor!");
    			iRemoteQSM = iRemote;

                // All five pages share three help topics; the three head-removal pages use the
                // same one.
                this.helpLinkDictionary = new Dictionary<WizardPage, string>()
                {
                    {selectWizardPage,"HelpID_Heads"},
                    {washPlungersPage, "HelpID_WashPlungers"},
                    {pumpHeadPage1, "HelpID_RemovePumpHeads"},
                    {pumpHeadPage2, "HelpID_RemovePumpHeads"},
                    {pumpHeadPage3, "HelpID_RemovePumpHeads"}
                };
            } catch (Exception ex) { TraceLog.WriteException(ex); }
		}

        /// <summary>Constructor.</summary>
        public CoreQSMPumpMaintenance(IRemoteQSM iRemote, pumpHeadMaintenancePages directPage)
        {
            // Same setup as the first constructor, plus an optional jump to a chosen starting
            // page.
            try
            {
                InitializeComponent();
                QSMPumpMaintenanceWizard.TitleIcon = null;
                if (iRemote == null)
                    throw new System.NullReferenceException("iRemoteQSM object is null in CoreQSMPumpMaintenance(iRemote, directPage) constructor!");
                iRemoteQSM = iRemote;

                this.helpLinkDictionary = new Dictionary<WizardPage, string>()
                {
                    {selectWizardPage,"HelpID_Heads"},
                    {washPlungersPage, "HelpID_WashPlungers"},
                    {pumpHeadPage1, "HelpID_RemovePumpHeads"},
                    {pumpHeadPage2, "HelpID_RemovePumpHeads"},
                    {pumpHeadPage3, "HelpID_RemovePumpHeads"}
                };

                // Only the wash page value changes the start; any other directPage leaves the
                // wizard on the selection page. RestartPages comes first so the jump starts from a
                // fresh page history.
                if (directPage == pumpHeadMaintenancePages.washPlungersPage)
                {
                    QSMPumpMaintenanceWizard.RestartPages();
                    QSMPumpMaintenanceWizard.NextPage(this.washPlungersPage, false);
                }
            }
            catch (Exception ex) { TraceLog.WriteException(ex); }
        }

        /// <summary>Dispose.</summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components is only disposed on an explicit Dispose, not from a finalizer,
                // following the usual Windows Forms pattern.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex) { TraceLog.WriteException(ex); }
        }

        #endregion Construction and Destruction
        #region Event Handlers

        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called before this form is opened.
        //
        protected override void OnFormOpening()
        {
            // remember the previous help link and add the help link for this form
            F1HelpFilter.GetHelpID(ref this.filename, ref this.keyword);
            // The form opens on the selection page, so its help topic is set first; each later
            // page sets its own topic on arrival.
            F1HelpFilter.SetHelpID(this, AcquityQSMGlobals.HelpFile, identityInfo.HelpKeyword(this.helpLinkDictionary[this.selectWizardPage]));

            // [SCR00037398] Method Ramp - The button on the right hand side is wrong colour when Primary Pump Heads are in Received State
            pumpHeadPage2MovePumpHeadsButton.Enabled = false;

            // set text
            washPlungersCmdLink.NoteText = Resources.GetString("PumpMaintenance_WashPlungersCmdLinkNoteText");
            removePumpHeadCmdLink.NoteText = Resources.GetString("PumpMaintenance_RemovePumpHeadCmdLinkNoteTest");
            // Button text comes from the string resources at open time and overrides the designer
            // text.
            QSMPumpMaintenanceWizard.NextButtonText = Resources.GetString("PumpMaintenance_NextButton");
            QSMPumpMaintenanceWizard.CancelButtonText = Resources.GetString("WizardCancelButtonText");
        }

        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called before this form is closed.
        //
        protected override void OnFormClosing()
        {
            // Restores the help file and keyword saved in OnFormOpening.
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when the Finish button is clicked on the last page of wizard.
        //
        protected override void OnWizardFinishButtonClicked()
        {
            // don't set positions here because the wizard may finish without
            // the diagnostic completing.  Set positions at diagnostic finish.
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when the Cancel Form button is clicked.
        //
        protected override void OnWizardCancelButtonClicked()
        {
            // The pump is only reset if a plunger move sequence has completed; cancelling before
            // any move sends nothing.
            if (movedPumpHeads)
            {
                iRemoteQSM.ResetPump();	// send to Standby state
            }
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when navigating to wizard page.
        //
        protected override void OnNavigatingToWizardPage(WizardPage wizardPage)
        {
            // Returning early when the target is already mostRecentWizardPage stops the state
            // updates below from being applied twice for the same page.
            if (wizardPage == mostRecentWizardPage)
                return;

            // add help link
            F1HelpFilter.SetHelpID(this, AcquityQSMGlobals.HelpFile, identityInfo.HelpKeyword(this.helpLinkDictionary[wizardPage]));

            // update wizard page states
            if (wizardPage == selectWizardPage)
            {
                // Each procedure locks out the other. The wash link is disabled while heads are
                // moving, and the head link is disabled once a wash has started. The click
                // handlers repeat the same checks.
                washPlungersCmdLink.Enabled = !movingPumpHeads;
                removePumpHeadCmdLink.Enabled = !washPlungersStarted;
            }

            if (wizardPage == washPlungersPage)
            {
                QSMPumpMaintenanceWizard.FinishButtonText = Resources.GetString("PumpMaintenance_CloseButton");

                // isRunning is true for any running function. Arriving during a run shows the same
                // Next-without-Cancel layout that a successful wash start sets up.
                if (isRunning)
                {
                    washPlungersPage.ShowCancel = false;
                    washPlungersPage.ShowNext = true;
                }
            }

            if (wizardPage == pumpHeadPage1)
            {
                // Once a move has started or finished, closing the GPV again is blocked.
                if (movingPumpHeads || movedPumpHeads)
                {
                    pumpHeadPage1CloseGPVPositionButton.Enabled = false;
                }
            }

            if (wizardPage == pumpHeadPage3)
            {
                QSMPumpMaintenanceWizard.FinishButtonText = Resources.GetString("PumpMaintenance_FinishButton");
            }

            // force update allowable properties on current wizard page
            wizardPage.AllowNext = this.CanNavigateToNextWizardPage(wizardPage);
            wizardPage.AllowBack = this.CanNavigateToPreviousWizardPage(wizardPage);
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when navigating away from wizard page.
        //
        protected override void OnNavigatingAwayFromWizardPage(WizardPage wizardPage)
        {
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when determining if user can navigate to next wizard page.
        //
        protected override bool CanNavigateToNextWizardPage(WizardPage wizardPage)
        {
            // Only pages 1 and 2 can block Next; every other page allows it.
            bool response = true;

            if (wizardPage == pumpHeadPage1)
            {
                // Because && binds tighter than ||, this reads (GPV not closed and no move
                // running) or wash started. For example, with the GPV closed and no wash, Next is
                // allowed; once a wash starts, Next is blocked regardless of the GPV.
                if (!closedGPVPosition && !movingPumpHeads || washPlungersStarted)
                    response = false;
            }
            if (wizardPage == pumpHeadPage2)
            {
                // Page 2 holds the user until DequeueMovePrimary or DequeueMoveCommand sets
                // movedPumpHeads at the end of a move sequence.
                if (!movedPumpHeads)
                    response = false;
            }
            return response;
        }

        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called when determining if user can navigate to previous wizard page.
        //
        protected override bool CanNavigateToPreviousWizardPage(WizardPage wizardPage)
        {
            // Back is always allowed by this rule. During a move,
            // ChangeMovePumpHeadsUIControls(false) turns off page 2's AllowBack directly instead.
            return true;
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called to get instrument status.
        //
        protected override void OnGetInstrumentStatus(out object statusObject)
        {
            // Without a remote object the status stays null, and OnProcessInstrumentStatus skips
            // null.
            statusObject = null;
            if (iRemoteQSM != null)
                statusObject = iRemoteQSM.PumpStatusXml;
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called to process instrument status.
        //
        protected override void OnProcessInstrumentStatus(object statusObject)
        {
            // A missing State, Function or FunctionTextID element makes InnerText throw on a null
            // node. The catch below logs it, and the rest of that update is skipped.
            try
            {
                if (statusObject != null)
                {
                    // System state 
                    string pumpXmlString = (string)statusObject;

                    // The status object is expected to be the XML string from PumpStatusXml; a
                    // different type would fail the cast and be logged.
                    XmlDocument pumpXmlDoc = new XmlDocument();
                    pumpXmlDoc.LoadXml(pumpXmlString);
                    pumpRoot = pumpXmlDoc.DocumentElement;

                    string systemState = pumpRoot["State"].InnerText;
                    string function = pumpRoot["Function"].InnerText;
                    string functionID = pumpRoot["FunctionTextID"].InnerText;

                    // Saved before the flags are recomputed, so it holds the previous update's
                    // running state.
                    isOldRunning = isRunning;
                    this.isError = this.isRunning = this.isReady = this.isIdle = false;

                    // Each state is matched against the resource text for its enumeration value.
                    // At most one flag is true, and an unmatched state leaves all four false.
                    this.isIdle = (systemState == Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1"));
                    this.isReady = (systemState == Resources.GetICSEnumeration("tSystemState", "SystemStateReady_3"));
                    this.isRunning = (systemState == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"));
                    this.isError = (systemState == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"));

                    // The start button is re-enabled only while the system is idle and no wash is
                    // in progress.
                    if (this.isIdle && !this.washPlungersStarted)
                    {
                        washPlungersStartButton.Enabled = true;
                    }

                    if (this.isRunning)
                    {
                        // A running wash marks the procedure as started whenever the status
                        // reports it, even if it was not started by this form's button. The label
                        // shows the function and its text ID joined by the resource delimiter.
                        if (function == Resources.GetICSEnumeration("tFunction", "FunctionWashPlungers_1008"))
                        {
                            washPlungersPageStatusLabel.Text = function + Resources.GetString("StateDelimiter") + functionID;
                            washPlungersStartButton.Enabled = false;
                            washPlungersStarted = true;
                        }

                        if (function == Resources.GetICSEnumeration("tFunction", "FunctionHeadMaintenanceDiagnostic_1005"))
                        {
                            // Set on every update while the head maintenance diagnostic runs,
                            // which keeps the wash link and the wash page's entry blocked.
                            movingPumpHeads = true;

                            // Any of the four primary text IDs (moving forward, forward, moving
                            // back, back) marks the primary plunger as the one in motion.
                            if (functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenancePrimaryAMovingForward_102") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenancePrimaryAForward_103") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenancePrimaryAMovingBack_104") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenancePrimaryABack_105"))
                            {
                                movingPrimaryPump = true;
                                pumpHeadPage2MovePumpHeadsButton.Enabled = false;
                            }
                            // The four accumulator text IDs mark the accumulator in the same way;
                            // the move button stays disabled while either plunger is reported.
                            if (functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenanceAccumulatorAMovingForward_106") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenanceAccumulatorAForward_107") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenanceAccumulatorAMovingBack_108") ||
                                functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDHeadMaintenanceAccumulatorABack_109"))
                            {
                                movingAccuPump = true;
                                pumpHeadPage2MovePumpHeadsButton.Enabled = false;
                            }
                            // The stopped text ID is the signal to move to the next step: it sends
                            // the next queued move, or ends the sequence.
                            if (functionID == Resources.GetICSEnumeration("tFunctionTextID", "FunctionTextIDInjectStopped_82")) //This is really Stopped!  It's a known bug.
                            {
                                DequeueMoveCommand();
                            }
                        }
                    }
                    else
                    {
                        // If we were running and now we are not running
                        if (isOldRunning)
                        {
                            // Detects the end of a wash run: it shows the completion text and
                            // allows another wash to be started.
                            if (washPlungersStarted)
                            {
                                washPlungersPageStatusLabel.Text = Resources.GetString("WashPlungers_StatusCompleted");
                                washPlungersStartButton.Enabled = true;
                                washPlungersStarted = false;
                            }

                            // A head move whose run ends without reporting the stopped ID is
                            // advanced the same way.
                            if (movingPumpHeads)
                            {
                                DequeueMoveCommand();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { TraceLog.WriteException(ex); }
        }

        /// <summary>
        /// The primary is handled first so that the accumulator move queued behind it can be sent.
        /// Example with both plungers selected: the click sends the primary move; its stop sends
        /// the accumulator move; the accumulator's stop reaches the branch below and finishes the
        /// sequence.
        /// </summary>
        private void DequeueMoveCommand()
        {
            DequeueMovePrimary();
            // The accumulator is always last in the queue, so its stop always ends the sequence.
            if (movingAccuPump)
            {
                movingAccuPump = false;
                movingPumpHeads = false;
                movedPumpHeads = true;
                ChangeMovePumpHeadsUIControls(true);
            }
        }

        /// <summary>
        /// The flag is cleared before acting, so a repeated stopped report for the same move sends
        /// nothing more.
        /// </summary>
        private void DequeueMovePrimary()
        {
            if (movingPrimaryPump)
            {
                movingPrimaryPump = false;
                // With only the primary selected, the queue is already empty here, so the
                // primary's stop finishes the sequence directly.
                if (plungerPositions.Count != 0)
                {
                    KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS> pumpHeadDirection = plungerPositions.Dequeue();
                    iRemoteQSM.MovePlunger(pumpHeadDirection.Key, pumpHeadDirection.Value);
                }
                else
                {
                    movingPumpHeads = false;
                    movedPumpHeads = true;
                    ChangeMovePumpHeadsUIControls(true);
                }
            }
        }

        /// <summary>
        /// true means idle and false means moving. While false, page 2's navigation, plunger
        /// choices and move button are all locked, so nothing on the page can change while a move
        /// runs.
        /// </summary>
        private void ChangeMovePumpHeadsUIControls(bool change)
        {
            pumpHeadPage2.AllowNext = change;
            pumpHeadPage2.AllowBack = change;
            pumpHeadPage2.AllowCancel = change;

            primaryPanel.Enabled = change;
            accumulatorPanel.Enabled = change;

            pumpHeadPage2MovePumpHeadsButton.Enabled = change;

            if (change)
            {
                pumpHeadPage2StatusLabel.Text = Resources.GetString("PumpMaintenance_StatusInPositionPumpHeads");
            }
            else
            {
                pumpHeadPage2StatusLabel.Text = Resources.GetString("PumpMaintenance_StatusMovePumpHeads");
            }
        }
        

        /////////////////////////////////////////////////////////////////////////////////
        //	This event is called to update user interface.
        //
        protected override void OnUpdateUserInterface()
        {
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	Remove Pump Head.
        //
        private void removePumpHeadCmdLink_Click(object sender, EventArgs e)
        {
            // Matches the link disabling in OnNavigatingToWizardPage; the check stops a click from
            // reaching a stale enabled link.
            if (!washPlungersStarted)
            {
                QSMPumpMaintenanceWizard.NextPage(this.pumpHeadPage1, false);
            }
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	Wash Plungers.
        //
        private void washPlungersCmdLink_Click(object sender, EventArgs e)
        {
            // Blocks the wash page while a head move is in progress.
            if (!movingPumpHeads)
            {
                QSMPumpMaintenanceWizard.NextPage(this.washPlungersPage, false);
            }
        }
        

        /////////////////////////////////////////////////////////////////////////////////
        //	Close the GPV position.
        //
        private void pumpHeadPage1CloseGPVPositionButton_Click(object sender, EventArgs e)
        {
            // All solvents are passed, in the method it checks to see which is in the
            // A position and uses that one to signal QSM_SET_GPV.
            closedGPVPosition = iRemoteQSM.SetGPV(unchecked((QSM_SOLVENTS)(-1)));
            // Nothing changes unless SetGPV reports success, so on failure the button stays
            // enabled for another try.
            if (closedGPVPosition)
            {
                // All five flow arguments are set to zero before the plungers are moved.
                iRemoteQSM.SetFlow(0.0f, 0.0f, 0.0f, 0.0f, 0.0f);

                // A wash that has started keeps page 1's Next locked, matching
                // CanNavigateToNextWizardPage.
                if (!washPlungersStarted)
                {
                    pumpHeadPage1.AllowNext = true;
                }
                pumpHeadPage1CloseGPVPositionButton.Enabled = false;
                pumpHeadPage1GPVStateLabel.Text = Resources.GetString("PumpMaintenance_GPVStateClosed");
                pumpHeadPage1StatusLabel.Text = Resources.GetString("PumpMaintenance_StatusNext");
            }
        }


        /////////////////////////////////////////////////////////////////////////////////
        //	Move Pump Heads.
        //
        private void pumpHeadPage2MovePumpHeadsButton_Click(object sender, EventArgs e)
        {
            // Clearing first drops any entries left from an earlier move, so the queue holds only
            // this click's selection.
            plungerPositions.Clear();

            // The primary entry is enqueued before the accumulator entry, which fixes the send
            // order. Back wins if both radio buttons in a panel were somehow checked.
            if (primaryBackRadioButton.Checked || primaryForwardRadioButton.Checked)
            {
                QSM_PLUNGER_DIRECTIONS primaryDirection = primaryBackRadioButton.Checked ? QSM_PLUNGER_DIRECTIONS.QSM_PLUNGER_DIRECTION_BACK : QSM_PLUNGER_DIRECTIONS.QSM_PLUNGER_DIRECTION_FORWARD;
                KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS> pumpHeadDirection = new KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS>(QSM_PLUNGERS.QSM_PLUNGERS_PRIMARY, primaryDirection);
                plungerPositions.Enqueue(pumpHeadDirection);
            }

            if (accumulatorBackRadioButton.Checked || accumulatorForwardRadioButton.Checked)
            {
                QSM_PLUNGER_DIRECTIONS accuDirection = accumulatorBackRadioButton.Checked ? QSM_PLUNGER_DIRECTIONS.QSM_PLUNGER_DIRECTION_BACK : QSM_PLUNGER_DIRECTIONS.QSM_PLUNGER_DIRECTION_FORWARD;
                KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS> pumpHeadDirection = new KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS>(QSM_PLUNGERS.QSM_PLUNGERS_ACCUMULATOR, accuDirection);
                plungerPositions.Enqueue(pumpHeadDirection);
            }

            // Move the pump heads
            KeyValuePair<QSM_PLUNGERS, QSM_PLUNGER_DIRECTIONS> kvp = plungerPositions.Dequeue();
            // Only the first queued move is sent now; the one after it is sent by
            // DequeueMovePrimary when status reports the primary has stopped.
            iRemoteQSM.MovePlunger(kvp.Key, kvp.Value);

            //WARNING
            //Leave all UI controls disabled after this.
            //Once the remove QSM has run the diagnostic, DequeueMoveCommand will re-enable all
            //pumphead UI controls.  This will isolate the software from hardware controlling
            //the UI based off the status of the pump heads.
            movingPumpHeads = true;
            ChangeMovePumpHeadsUIControls(false);
        }
        /// <summary>
        /// The page only changes if the remote call reports that the wash started; on false, the
        /// start button stays enabled.
        /// </summary>
        private void washPlungersStartButton_Click(object sender, EventArgs e)
        {
            washPlungersStarted = iRemoteQSM.RunWashPlungersDiagnostic();
            if (washPlungersStarted)
            {
                // Cancel is hidden and Next is shown once a wash is running.
                washPlungersPage.ShowCancel = false;
                washPlungersPage.ShowNext = true;
                washPlungersPage.AllowNext = true;
                washPlungersStartButton.Enabled = false;
            }
        }

        /// <summary>
        /// Any plunger choice enables the move button, which OnFormOpening disabled. Radio buttons
        /// in a panel only uncheck when another is checked, so at least one is checked and the
        /// queue cannot be empty when the button is clicked.
        /// </summary>
        private void primaryBackRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pumpHeadPage2MovePumpHeadsButton.Enabled = true;
        }

        /// <summary>
        /// Same as the handler above, for the primary forward choice.
        /// </summary>
        private void primaryForwardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pumpHeadPage2MovePumpHeadsButton.Enabled = true;
        }

        /// <summary>
        /// The accumulator choices enable the move button in the same way.
        /// </summary>
        private void accumulatorBackRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pumpHeadPage2MovePumpHeadsButton.Enabled = true;
        }

        /// <summary>
        /// Same as the handler above, for the accumulator forward choice.
        /// </summary>
        private void accumulatorForwardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            pumpHeadPage2MovePumpHeadsButton.Enabled = true;
        }

        #endregion Event Handlers
    }
}
