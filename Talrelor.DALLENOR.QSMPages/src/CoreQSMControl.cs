using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;


namespace Talrelor.DALLENOR
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// The view for the Quaternary Solvent Manager module in the Instrument Control
    /// Subsystem.
    /// </summary>
    /// -----------------------------------------------------------------------------
	public partial class CoreQSMControl : Talrelor.DALLENOR.CompactUtilities.UpdatingPageControl
    {
        // controls that are made visible by qsmControl
		// the controls that are shown/hiddedn changes depending on the number of valves
        private ControllerLabel cl_PumpD;
        private ControllerLabel cl_PumpC;
        private ControllerLabel cl_PumpB;
        private ControllerLabel cl_PumpA;
        private ControllerSelectorLabel csl_A;
        private ControllerSelectorLabel csl_D;
        private ControllerSelectorLabel csl_C;
        private ControllerSelectorLabel csl_B;

        /// <summary>
        /// Both flags stay false until UpdateControls parses a status document.
        /// </summary>
        private bool isPriming;	// readback of solvent priming status
        private bool isSealWashActive;	// readback of seal wash status

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// -----------------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This is used to marshal initializeSelectValveControls onto the UI thread.
		/// </summary>
		private delegate void voidDelegate();

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// -----------------------------------------------------------------------------
        public CoreQSMControl()
        {           
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        #region Private Implementation

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// A method to adjust the solvent composition for a 
        /// change in the percentage of solvent A within the mixture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -----------------------------------------------------------------------------
        private void lbl_CompA_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            //set the second solvent to the change in the first solvent
            //force the changes - this bypasses whatever pump code is currently running
            cwl_CompB.ForceText((100 - double.Parse(cwl_CompA.Value)).ToString("0.0"));
            // B already takes the whole remainder, so C and D must be zero. With A=30, B becomes
            // 70.0.
            cwl_CompC.ForceText("0.0");
            cwl_CompD.ForceText("0.0");
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// A method to adjust the solvent composition for a 
        /// change in the percentage of solvent B within the mixture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -----------------------------------------------------------------------------
        private void lbl_CompB_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            //if more than one valve is active we need to adjust the parameters for all of the valves.
           
            //if more than 100 adjust first solvent
            double currentTotal = double.Parse(cwl_CompA.Value) + double.Parse(cwl_CompB.Value);
            // A total of exactly 100 falls through to the branch below, where A is set to 100 - B.
            // That leaves A unchanged.
            if (currentTotal < 100)
            {
                // With A=30 and B set to 50, C becomes 20.0. The "0.0" format rounds to one
                // decimal, matching the labels' Precision of 1.
                cwl_CompC.ForceText((100 - currentTotal).ToString("0.0"));
                //set D = 0
                cwl_CompD.ForceText("0.0");
                return;
            }
            //this will result in a zero concentration of first solvent
            cwl_CompA.ForceText((100 - double.Parse(cwl_CompB.Value)).ToString("0.0"));
            // With A=60 and B set to 50, A becomes 50.0 above, and C and D are cleared so the four
            // still total 100.
            cwl_CompC.ForceText("0.0");
            //set D = 0
            cwl_CompD.ForceText("0.0");
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// A method to adjust the solvent composition for a 
        /// change in the percentage of solvent C within the mixture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -----------------------------------------------------------------------------
        private void cwl_CompC_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            //solvent C has been changed by the user
            //as this is a gradient system making a change to C means that D is no longer zero
            //total has to = 100

            //set up some doubles to make calculations easier
            double p_percentA = double.Parse(cwl_CompA.Value);
            double p_percentB = double.Parse(cwl_CompB.Value);
            double p_percentC = double.Parse(cwl_CompC.Value);
            double p_percentD = double.Parse(cwl_CompD.Value);
            // This holds 100 minus A, B and D, the share C had room for before this edit. With
            // A=50, B=30, D=0 it is 20.
            double p_roomForC = 100 - p_percentA - p_percentB - p_percentD;

            // If A, B and C leave room, D takes it. With A=50, B=20 and C set to 10, D becomes
            // 20.0.
            if (p_percentA + p_percentB + p_percentC < 100)
            {
                //A and B would still have to be 100
                cwl_CompD.ForceText((100 - p_percentA - p_percentB - p_percentC).ToString("0.0"));
                return;
            }

            //if B >= C - remaining amount
            if (p_percentB >= p_percentC - p_roomForC)
            {
                // Only the part of C beyond its old room is taken from B. With A=50, B=30, D=0 and
                // C raised to 40, the room is 20, so B becomes 30-40+20 = 10.0 and the total is
                // 50+10+40 = 100.
                cwl_CompB.ForceText((p_percentB - p_percentC + p_roomForC).ToString("0.0"));
                return;
            }

            //we specified B and C with A currently 0
            //set B = 0
            cwl_CompB.ForceText("0.0");
            // This is reached when B is too small to absorb the excess. With A=80, B=10, D=0 and C
            // set to 50, 10 < 50-10, so B becomes 0.0 and A becomes 50.0.
            cwl_CompA.ForceText((100-p_percentC).ToString("0.0"));
            //set D = 0
            cwl_CompD.ForceText("0.0");
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// A method to adjust the solvent composition for a 
        /// change in the percentage of solvent D within the mixture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// -----------------------------------------------------------------------------
        private void cwl_CompD_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            //solvent D has been changed by the user
            //as this is a gradient system making a change to D means that C is no longer zero
            //total has to = 100

            double p_percentA = double.Parse(cwl_CompA.Value);
            double p_percentB = double.Parse(cwl_CompB.Value);
            double p_percentC = double.Parse(cwl_CompC.Value);
            double p_percentD = double.Parse(cwl_CompD.Value);

            // A total at or under 100 skips this block, and C is set to whatever A, B and D leave,
            // so C can rise as well as fall.
            if (p_percentA + p_percentB + p_percentC + p_percentD > 100)
            {
                //if A, B and D still fit within 100 then set C to the remainder
                if (p_percentA + p_percentB + p_percentD <= 100)
                {
                    // With A=50, B=20, C=20 and D set to 20, the total is 110 and A+B+D is 90, so
                    // C becomes 10.0.
                    cwl_CompC.ForceText((100 - p_percentA - p_percentB - p_percentD).ToString("0.0"));
                    return;
                }

                //if only A and D fit within 100 then set C to 0 & set B to the remainder
                if (p_percentA + p_percentD <= 100)
                {
                    // With A=50, B=40 and D set to 30, A+B+D is 120 but A+D is 80, so C becomes
                    // 0.0 and B becomes 20.0.
                    cwl_CompC.ForceText("0.0");
                    cwl_CompB.ForceText((100 - p_percentA - p_percentD).ToString("0.0"));
                    return;
                }
                
                //if we only have D (the last one that the user changed) then we just
                //set all the other concentrations to zero and A to whatever we can
                cwl_CompC.ForceText("0.0");
                // Here A+D alone exceeds 100, so A gives way to D. With A=80 and D set to 40, A
                // becomes 60.0.
                cwl_CompB.ForceText("0.0");
                cwl_CompA.ForceText((100 - p_percentD).ToString("0.0"));
                return;
            }
            //we have specified A, B and D - so it really doesn't matter what C is
            cwl_CompC.ForceText((100 - p_percentA - p_percentB - p_percentD).ToString("0.0"));
        }

        /// <summary>
        /// This returns the value from the last status that parsed, or false before any status has
        /// arrived.
        /// </summary>
        public bool IsSealWashActive
        {
            get { return this.isSealWashActive; }
        }

        public bool IsPriming
        {
            get { return this.isPriming; }
        }
        #endregion Private Implementation

        #region Base Class Overrides
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Initializes the default property values for the page control.
        /// </summary>
        /// <returns></returns>
        /// -----------------------------------------------------------------------------
        public override bool InitializeDefaults()
        {
            // Any exception, including one from the valve setup or the defaults query, makes this
            // return false instead of propagating.
            try 
            {
				//get the preferred channel configuration for QSM
                this.initializeSelectValveControls();
			 
                //get the default state from the instrument for these controls
                string strXML = CoreQSMInterface.InstrumentControl.GetPageControlDefaultsXml(Talrelor.DALLENOR.CompactUtilities.UpdatingPageControl.SystemName, base.Identity.LCCMainControlName);
                
                //update the display controls with the XML that we just gt from the instrument
                if (this.InvokeRequired)
                { 
                    // 	we are NOT on the UI thread, so we need to use the UI thread to update the display
                    UpdateUserControlsDelegate uucd = new UpdateUserControlsDelegate(base.UpdateUserControls);
                    // The string is wrapped in an object array so that Invoke passes it as the
                    // single argument of UpdateUserControls.
                    Object[] args = { strXML };
                    // Invoke blocks until the UI thread has applied the defaults, so true is
                    // returned only after the display is updated.
                    Invoke(uucd, args);
                } 
                else 
                {
                    // we ARE on the UI thread, so just update the display
                    base.UpdateUserControls(strXML);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Performs the instrument specific status update
        /// </summary>
        /// <param name="xn">The XML node (XML string) containing status
        /// for the controls on this page.
        /// </param>
        /// -----------------------------------------------------------------------------
        public override void instrumentSpecificUpdate(ref XmlNode xn)
        {
            //Get the current status of this page from the instrument
            string statusXml = CoreQSMInterface.InstrumentControl.GetControlStatusXml(UpdatingPageControl.SystemName);
            // A null status leaves xn as the caller passed it. LoadXml throws on malformed text,
            // and that is not caught here.
            if (statusXml != null)
            {
                XmlDocument statusDoc = new XmlDocument();
                statusDoc.LoadXml(statusXml);                
                xn = statusDoc;
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Update the controls on the panel
        /// </summary>
        /// <param name="statusXMLNode">Either an XML node (as a string) 
        /// containing status for the controls on this page, or a Hashtable of objects.
        /// </param>
        /// -----------------------------------------------------------------------------
        public override void UpdateControls(Object statusXMLNode)
        {
            try
            {
                // Only an XmlDocument carries the readback parsed here. Any other object, or null,
                // skips the parsing, but the finally block still passes it to the base class.
                if(statusXMLNode == null || !(statusXMLNode is XmlDocument))
                {
                    return;
                }

                XmlDocument doc = (XmlDocument)statusXMLNode;
                // The status element is expected at DocumentElement, then its first child, then
                // GeneralStatus. If an element is missing or the text is not "True"/"False", the
                // exception is swallowed and the flag keeps its previous value. A failure here
                // also leaves isPriming unread.
                this.isSealWashActive = Boolean.Parse(doc.DocumentElement.FirstChild["GeneralStatus"]["IsSealWashActive"].InnerText);
                this.isPriming = Boolean.Parse(doc.DocumentElement.FirstChild["GeneralStatus"]["IsPriming"].InnerText);
            }
            catch {}
            finally
            {
                // This runs on every path, including the early return and a swallowed parse
                // failure, so the base update is never skipped.
                base.UpdateControls(statusXMLNode);
            }
        }

        public override void ApplyChanges(Boolean acknowledge)
        {
            // Commands go to the instrument only when acknowledge is false. A call with true does
            // nothing here. Nothing is caught, so an exception from one command stops every
            // command after it.
            if (acknowledge == false)
            {
                CoreQSMInterface.InstrumentControl.SetFlowParameters(UpdatingPageControl.SystemName, System.Convert.ToSingle(this.cwl_FlowStatus.Text), System.Convert.ToSingle(this.cwl_CompA.Text), System.Convert.ToSingle(this.cwl_CompB.Text), System.Convert.ToSingle(this.cwl_CompC.Text), System.Convert.ToSingle(this.cwl_CompD.Text));

                //if the user has specified that they want a solvent selection valve as part of their system
                //send a command for each of them to tell the instrument to switch channels
                if (CoreQSMInterface.valveCountA != 0)
                {
					// Valve index 0 addresses channel A. The position sent is Selection + 1, so
					// Selection 0 goes out as position 1.
					if (csl_A.Selection <= CoreQSMInterface.valveCountA)
					{
						//send a command to the instrument to switch the valve
						CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 0, csl_A.Selection + 1);
					}
				}
                // This uses the same pattern as channel A, with B on valve index 1, C on 2 and D
                // on 3.
                if (CoreQSMInterface.valveCountB != 0)
                {
					if (csl_B.Selection <= CoreQSMInterface.valveCountB)
					{
						//send a command to the instrument to switch the valve
						CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 1, csl_B.Selection + 1);
					}
                }
                if (CoreQSMInterface.valveCountC != 0)
                {
					if (csl_C.Selection <= CoreQSMInterface.valveCountC)
					{
	                    //send a command to the instrument to switch the valve
		                CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 2, csl_C.Selection + 1);
					}
                }
                if (CoreQSMInterface.valveCountD != 0)
                {
					if (csl_D.Selection <= CoreQSMInterface.valveCountD)
					{
	                    //send a command to the instrument to switch the valve
		                CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 3, csl_D.Selection + 1);
					}
                }
            }
        }

        #endregion Base Class Overrides

		/// -----------------------------------------------------------------------------
        /// <summary>
        /// Sets up the controls for the A,B,C, and D pumps to set the
		/// appropriate selection valves, depending on currently available
		/// selection valves.
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void initializeSelectValveControls()
        {
            // Visible and Items belong to UI-thread controls, so a call from another thread
            // re-enters this method on the UI thread through a blocking Invoke.
            if (this.InvokeRequired)
            { 
                base.Invoke(new voidDelegate(this.initializeSelectValveControls));
            } 
            else 
            {
                //show the default pump controls or the select valve controls 
                //depending on whether a select valve is being used
                if (CoreQSMInterface.valveCountA == 0)
                {
                    // Without a valve on this channel, the plain pump label replaces the channel
                    // selector.
                    this.cl_PumpA.Visible = true;
                    this.csl_A.Visible = false;
                }
                else
                {
                    this.cl_PumpA.Visible = false;
                    this.csl_A.Visible = true;
                    // Clearing first drops the items set in the designer and stops repeated calls
                    // from adding the same entries again.
                    this.csl_A.Items.Clear();
                    //fill the items using the count from INSAPI to get the
                    //number of channels that the select valve has
                    for(int i=1;i<=CoreQSMInterface.valveCountA;++i)
                    {
                        // A count of 3 gives the items A1, A2, A3.
                        this.csl_A.Items.Add(String.Format("A{0}",i));
                    }
                }
                if (CoreQSMInterface.valveCountB == 0)
                {
                    this.cl_PumpB.Visible = true;
                    this.csl_B.Visible = false;
                }
                else
                {
                    this.cl_PumpB.Visible = false;
                    this.csl_B.Visible = true;
                    this.csl_B.Items.Clear();
                    //fill the items using the count from INSAPI to get the
                    //number of channels that the select valve has
                    for(int i=1;i<=CoreQSMInterface.valveCountB;++i)
                    {
                        this.csl_B.Items.Add(String.Format("B{0}",i));
                    }
                }
                if (CoreQSMInterface.valveCountC == 0)
                {
                    this.cl_PumpC.Visible = true;
                    this.csl_C.Visible = false;
                }
                else
                {
                    this.cl_PumpC.Visible = false;
                    this.csl_C.Visible = true;
                    this.csl_C.Items.Clear();
                    //fill the items using the count from INSAPI to get the
                    //number of channels that the select valve has
                    for(int i=1;i<=CoreQSMInterface.valveCountC;++i)
                    {
                        this.csl_C.Items.Add(String.Format("C{0}",i));
                    }
                }
                if (CoreQSMInterface.valveCountD == 0)
                {
                    this.cl_PumpD.Visible = true;
                    this.csl_D.Visible = false;
                }
                else
                {
                    this.cl_PumpD.Visible = false;
                    this.csl_D.Visible = true;
                    this.csl_D.Items.Clear();
                    //fill the items using the count from INSAPI to get the
                    //number of channels that the select valve has
                    for(int i=1;i<=CoreQSMInterface.valveCountD;++i)
                    {
                        this.csl_D.Items.Add(String.Format("D{0}",i));
                    }
                }
            }
        }

        private void cp_EntryPanel_GotFocus(object sender, System.EventArgs e)
        {
        
        }

    }
}
