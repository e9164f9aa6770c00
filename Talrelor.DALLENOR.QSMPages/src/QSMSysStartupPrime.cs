/*
 * Edits the startup prime settings of the current instrument type on a wizard page: a grid of
 * channel checkboxes (banks A to D, channels 1 to 6), a seal wash checkbox and a time value, each
 * stored as a child element of a Startup node in the settings XML. The first time SettingXml is
 * assigned, the page shows or hides channels from the CoreQSMInterface valve counts and forces the
 * XML flags of disabled channels to false. It then loads every control from the XML. After that,
 * each checkbox or time change is written straight back into the same XML through the path built
 * in the constructor, and every XML access swallows its exceptions, so missing nodes leave
 * controls or elements unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Designer-built page whose checkboxes are tied to XML elements by name: checkbox ccb_X maps
    /// to element PrimeX under the Startup node, so renaming a control or element breaks the link.
    /// </summary>
    public class QSMSysStartupPrime : WizardPageControl
    {
        /// <summary>
        /// Becomes true only when initializeFormControls completes without an exception, so the
        /// layout and XML normalisation run once; after a failure they are retried on the next
        /// SettingXml assignment.
        /// </summary>
        bool formInitialized = false;
        bool firstTimeActivated = true;
        /// <summary>
        /// Relative XPath evaluated against SettingXml by SelectSingleNode; it is fixed at
        /// construction from the InstrumentType value at that moment.
        /// </summary>
        string startupNodePath = string.Empty;

        /// <summary>
        /// Owns the label and checkbox components created with it in InitializeComponent and is
        /// disposed with the page.
        /// </summary>
        private IContainer components;
        private ControllerLabel cl_Title;
        private ControllerCheckBox ccb_D1;
        private ControllerCheckBox ccb_C1;
        private ControllerCheckBox ccb_B1;
        private ControllerCheckBox ccb_A1;
        private ControllerWritableLabel cwl_Time;
        /// <summary>
        /// Added to cwl_Time's own Controls rather than the page's, so the page-level control loop
        /// in setSettingsPrimeValve never sees it.
        /// </summary>
        private ControllerReadbackLabel DefaultLabel;
        private ControllerLabel cl_TimeUnits;
        private ControllerLabel cl_Time;
        private ControllerCheckBox ccb_D2;
        private ControllerCheckBox ccb_C2;
        private ControllerCheckBox ccb_B2;
        private ControllerCheckBox ccb_A2;
        private ControllerCheckBox ccb_D3;
        private ControllerCheckBox ccb_C3;
        private ControllerCheckBox ccb_B3;
        private ControllerCheckBox ccb_A3;
        private ControllerCheckBox ccb_D4;
        private ControllerCheckBox ccb_C4;
        private ControllerCheckBox ccb_B4;
        private ControllerCheckBox ccb_A4;
        private ControllerCheckBox ccb_D6;
        private ControllerCheckBox ccb_C6;
        private ControllerCheckBox ccb_B6;
        private ControllerCheckBox ccb_A6;
        private ControllerCheckBox ccb_D5;
        private ControllerCheckBox ccb_C5;
        private ControllerCheckBox ccb_B5;
        private ControllerCheckBox ccb_A5;
        private ControllerCheckBox ccb_SealWash;

        public QSMSysStartupPrime()
        {
            this.startupNodePath = string.Format("StartupSettings/{0}/Startup", this.InstrumentType);
            InitializeComponent();
            Initialize();
        }

        protected override void OnPageActivated(EventArgs e)
        {
            if (this.firstTimeActivated)
            {
                this.firstTimeActivated = false;
            }

            base.OnPageActivated(e);
        }

        public override XmlNode SettingXml
        {
            get
            {
                return base.SettingXml;
            }

            set
            {
                base.SettingXml = value;

                // Runs before the values are read so that disabled channels have already been
                // written as false and load back unchecked.
                if (!this.formInitialized)
                {
                    initializeFormControls();
                }

                try
                {
                    // The XmlNode indexer returns the first child element with that name; if
                    // StartupSettings is absent the null reference is caught and nothing loads. If
                    // several children carry the instrument type name, each is loaded in turn and
                    // the last one's values remain.
                    foreach (XmlNode node in base.SettingXml["StartupSettings"].ChildNodes)
                    {
                        if (node.Name == this.InstrumentType)
                        {
                            XmlNode startupNode = node["Startup"];

                            // bool.Parse ignores case and surrounding whitespace, so both "true"
                            // and "True" load; any other text or a missing element throws, ending
                            // the load here and leaving the later controls, including the time, at
                            // their previous values.
                            this.ccb_A1.Checked = bool.Parse(startupNode["PrimeA1"].InnerText);
                            this.ccb_A2.Checked = bool.Parse(startupNode["PrimeA2"].InnerText);
                            this.ccb_A3.Checked = bool.Parse(startupNode["PrimeA3"].InnerText);
                            this.ccb_A4.Checked = bool.Parse(startupNode["PrimeA4"].InnerText);
                            this.ccb_A5.Checked = bool.Parse(startupNode["PrimeA5"].InnerText);
                            this.ccb_A6.Checked = bool.Parse(startupNode["PrimeA6"].InnerText);

                            this.ccb_B1.Checked = bool.Parse(startupNode["PrimeB1"].InnerText);
                            this.ccb_B2.Checked = bool.Parse(startupNode["PrimeB2"].InnerText);
                            this.ccb_B3.Checked = bool.Parse(startupNode["PrimeB3"].InnerText);
                            this.ccb_B4.Checked = bool.Parse(startupNode["PrimeB4"].InnerText);
                            this.ccb_B5.Checked = bool.Parse(startupNode["PrimeB5"].InnerText);
                            this.ccb_B6.Checked = bool.Parse(startupNode["PrimeB6"].InnerText);

                            this.ccb_C1.Checked = bool.Parse(startupNode["PrimeC1"].InnerText);
                            this.ccb_C2.Checked = bool.Parse(startupNode["PrimeC2"].InnerText);
                            this.ccb_C3.Checked = bool.Parse(startupNode["PrimeC3"].InnerText);
                            this.ccb_C4.Checked = bool.Parse(startupNode["PrimeC4"].InnerText);
                            this.ccb_C5.Checked = bool.Parse(startupNode["PrimeC5"].InnerText);
                            this.ccb_C6.Checked = bool.Parse(startupNode["PrimeC6"].InnerText);

                            this.ccb_D1.Checked = bool.Parse(startupNode["PrimeD1"].InnerText);
                            this.ccb_D2.Checked = bool.Parse(startupNode["PrimeD2"].InnerText);
                            this.ccb_D3.Checked = bool.Parse(startupNode["PrimeD3"].InnerText);
                            this.ccb_D4.Checked = bool.Parse(startupNode["PrimeD4"].InnerText);
                            this.ccb_D5.Checked = bool.Parse(startupNode["PrimeD5"].InnerText);
                            this.ccb_D6.Checked = bool.Parse(startupNode["PrimeD6"].InnerText);

                            this.ccb_SealWash.Checked = bool.Parse(startupNode["PrimeSealWash"].InnerText);
                            // Loaded last, so a failure in any checkbox element above leaves the
                            // time unloaded.
                            this.cwl_Time.Value = startupNode["PrimeTime"].InnerText;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void initializeFormControls()
        {
            try
            {
                //valve A
                this.ccb_A1.Visible = true;
                // A single-valve bank is labelled by its letter alone: a count of 1 gives "A", a
                // count of 2 or more gives "A1".
                this.ccb_A1.Text = CoreQSMInterface.valveCountA > 1 ? "A1" : "A";
                // Checkbox n is shown and enabled only when the bank count is at least n; for
                // example valveCountA = 3 shows A1 to A3 and hides and disables A4 to A6. A1 is
                // shown even for a count of 0, and its Enabled state is left as the designer set
                // it.
                this.ccb_A2.Visible = CoreQSMInterface.valveCountA > 1;
                this.ccb_A2.Enabled = CoreQSMInterface.valveCountA > 1;
                this.ccb_A3.Visible = CoreQSMInterface.valveCountA > 2;
                this.ccb_A3.Enabled = CoreQSMInterface.valveCountA > 2;
                this.ccb_A4.Visible = CoreQSMInterface.valveCountA > 3;
                this.ccb_A4.Enabled = CoreQSMInterface.valveCountA > 3;
                this.ccb_A5.Visible = CoreQSMInterface.valveCountA > 4;
                this.ccb_A5.Enabled = CoreQSMInterface.valveCountA > 4;
                this.ccb_A6.Visible = CoreQSMInterface.valveCountA > 5;
                this.ccb_A6.Enabled = CoreQSMInterface.valveCountA > 5;

                //valve B
                this.ccb_B1.Visible = true;
                // Banks B, C and D follow the same rule as bank A, each with its own count.
                this.ccb_B1.Text = CoreQSMInterface.valveCountB > 1 ? "B1" : "B";
                this.ccb_B2.Visible = CoreQSMInterface.valveCountB > 1;
                this.ccb_B2.Enabled = CoreQSMInterface.valveCountB > 1;
                this.ccb_B3.Visible = CoreQSMInterface.valveCountB > 2;
                this.ccb_B3.Enabled = CoreQSMInterface.valveCountB > 2;
                this.ccb_B4.Visible = CoreQSMInterface.valveCountB > 3;
                this.ccb_B4.Enabled = CoreQSMInterface.valveCountB > 3;
                this.ccb_B5.Visible = CoreQSMInterface.valveCountB > 4;
                this.ccb_B5.Enabled = CoreQSMInterface.valveCountB > 4;
                this.ccb_B6.Visible = CoreQSMInterface.valveCountB > 5;
                this.ccb_B6.Enabled = CoreQSMInterface.valveCountB > 5;

                //valve C
                this.ccb_C1.Visible = true;
                this.ccb_C1.Text = CoreQSMInterface.valveCountC > 1 ? "C1" : "C";
                this.ccb_C2.Visible = CoreQSMInterface.valveCountC > 1;
                this.ccb_C2.Enabled = CoreQSMInterface.valveCountC > 1;
                this.ccb_C3.Visible = CoreQSMInterface.valveCountC > 2;
                this.ccb_C3.Enabled = CoreQSMInterface.valveCountC > 2;
                this.ccb_C4.Visible = CoreQSMInterface.valveCountC > 3;
                this.ccb_C4.Enabled = CoreQSMInterface.valveCountC > 3;
                this.ccb_C5.Visible = CoreQSMInterface.valveCountC > 4;
                this.ccb_C5.Enabled = CoreQSMInterface.valveCountC > 4;
                this.ccb_C6.Visible = CoreQSMInterface.valveCountC > 5;
                this.ccb_C6.Enabled = CoreQSMInterface.valveCountC > 5;

                //valve D
                this.ccb_D1.Visible = true;
                this.ccb_D1.Text = CoreQSMInterface.valveCountD > 1 ? "D1" : "D";
                this.ccb_D2.Visible = CoreQSMInterface.valveCountD > 1;
                this.ccb_D2.Enabled = CoreQSMInterface.valveCountD > 1;
                this.ccb_D3.Visible = CoreQSMInterface.valveCountD > 2;
                this.ccb_D3.Enabled = CoreQSMInterface.valveCountD > 2;
                this.ccb_D4.Visible = CoreQSMInterface.valveCountD > 3;
                this.ccb_D4.Enabled = CoreQSMInterface.valveCountD > 3;
                this.ccb_D5.Visible = CoreQSMInterface.valveCountD > 4;
                this.ccb_D5.Enabled = CoreQSMInterface.valveCountD > 4;
                this.ccb_D6.Visible = CoreQSMInterface.valveCountD > 5;
                this.ccb_D6.Enabled = CoreQSMInterface.valveCountD > 5;

                //sync enabled state with setting node and checked values
                this.setSettingsPrimeValve();

                // Reached only if every assignment above succeeded.
                this.formInitialized = true;
            }
            catch
            {
            }
        }

        private void setSettingsPrimeValve()
        {
            // Matches control names of the form ccb_ followed by a letter A to D and a digit 1 to
            // 6, capturing the channel such as "C4"; ccb_SealWash does not match, so its element
            // is never normalised here.
            Regex reg = new Regex(@"\b(?:ccb_){1}([A-D]{1}[1-6]{1})\b");
            foreach (Control ctrl in this.Controls)
            {
                Match match = reg.Match(ctrl.Name);

                // A successful match always has two groups: the whole match and the captured
                // channel.
                if (match.Success && match.Groups.Count == 2)
                {
                    try
                    {
                        string valveChannel = match.Groups[1].Value; //eg. A1
                        // Throws if the Startup node is missing; the outer catch then skips this
                        // control. A missing Prime element gives null, which the inner catch turns
                        // into false before the write below fails and is skipped.
                        XmlNode settingsPrimeValveNode = this.SettingXml.SelectSingleNode(this.startupNodePath)[string.Format("Prime{0}", valveChannel)];

                        bool ctrlValue = false;
                        try
                        {
                            ctrlValue = bool.Parse(settingsPrimeValveNode.InnerText);
                        }
                        catch
                        {
                            ctrlValue = false;
                        }
                        // Rewrites the flag in lowercase and forces it false for disabled
                        // controls; for example, with valveCountA = 3, "True" on PrimeA4 becomes
                        // "false", while "True" on an enabled A2 becomes "true".
                        settingsPrimeValveNode.InnerText = (ctrl.Enabled ? (ctrlValue) : false).ToString().ToLower();

                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Shared by every checkbox on the page, including the seal wash one.
        /// </summary>
        private void ccb_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ControllerCheckBox ccb = (ControllerCheckBox)sender;
                // "ccb_SealWash" yields "SealWash", so the element written is PrimeSealWash, the
                // same one the SettingXml setter reads.
                string valveChannel = ccb.Name.Replace("ccb_", string.Empty); //eg. A1
                // A hidden checkbox always writes "false" whatever its Checked state; before
                // SettingXml is set the lookup throws and nothing is written.
                this.SettingXml.SelectSingleNode(this.startupNodePath)[string.Format("Prime{0}", valveChannel)].InnerText = (ccb.Checked && ccb.Visible).ToString().ToLower();
            }
            catch
            {
            }
        }

        private void cwl_Time_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            try
            {
                // Writes the value in the same text form that the SettingXml setter assigns back
                // into cwl_Time.Value.
                this.SettingXml.SelectSingleNode(this.startupNodePath)["PrimeTime"].InnerText = this.cwl_Time.Value.ToString();
            }
            catch
            {
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent; the check also skips it when called
            // with disposing false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Every checkbox starts checked with Value "true". Each event handler is attached after
        /// its control's properties are set, so the designer defaults raise no XML writes.
        /// ControlTabIndex follows the pattern (channel number minus 1, bank index) with A as 0
        /// through D as 3. Calling SetChildIndex with 0 in sequence leaves the last one called,
        /// ccb_SealWash, at index 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QSMSysStartupPrime));
            this.cl_Title = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.ccb_D1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.cwl_Time = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.DefaultLabel = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(this.components);
            this.cl_TimeUnits = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.cl_Time = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.ccb_D2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_SealWash = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.cwl_Time.SuspendLayout();
            this.SuspendLayout();
            // 
            // cl_Title
            // 
            this.cl_Title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_Title.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_Title, "cl_Title");
            this.cl_Title.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_Title.Name = "cl_Title";
            // 
            // ccb_D1
            // 
            this.ccb_D1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D1.Checked = true;
            this.ccb_D1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D1.ControlTabIndex = new System.Drawing.Point(0, 3);
            this.ccb_D1.Editing = false;
            resources.ApplyResources(this.ccb_D1, "ccb_D1");
            this.ccb_D1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D1.Name = "ccb_D1";
            this.ccb_D1.Value = "true";
            this.ccb_D1.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C1
            // 
            this.ccb_C1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C1.Checked = true;
            this.ccb_C1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C1.ControlTabIndex = new System.Drawing.Point(0, 2);
            this.ccb_C1.Editing = false;
            resources.ApplyResources(this.ccb_C1, "ccb_C1");
            this.ccb_C1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C1.Name = "ccb_C1";
            this.ccb_C1.Value = "true";
            this.ccb_C1.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B1
            // 
            this.ccb_B1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B1.Checked = true;
            this.ccb_B1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B1.ControlTabIndex = new System.Drawing.Point(0, 1);
            this.ccb_B1.Editing = false;
            resources.ApplyResources(this.ccb_B1, "ccb_B1");
            this.ccb_B1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B1.Name = "ccb_B1";
            this.ccb_B1.Value = "true";
            this.ccb_B1.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A1
            // 
            this.ccb_A1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A1.Checked = true;
            this.ccb_A1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A1.ControlTabIndex = new System.Drawing.Point(0, 0);
            this.ccb_A1.Editing = false;
            resources.ApplyResources(this.ccb_A1, "ccb_A1");
            this.ccb_A1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A1.Name = "ccb_A1";
            this.ccb_A1.Value = "true";
            this.ccb_A1.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // cwl_Time
            // 
            this.cwl_Time.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_Time.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_Time.Controls.Add(this.DefaultLabel);
            this.cwl_Time.ControlTabIndex = new System.Drawing.Point(4, 4);
            resources.ApplyResources(this.cwl_Time, "cwl_Time");
            this.cwl_Time.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Heavy;
            this.cwl_Time.Maximum = 60;
            this.cwl_Time.Minimum = 0.1;
            this.cwl_Time.Name = "cwl_Time";
            this.cwl_Time.Precision = 1;
            this.cwl_Time.RangeExceptionValue = double.NaN;
            this.cwl_Time.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cwl_Time.UpdateText = true;
            this.cwl_Time.ZeroIsOff = false;
            this.cwl_Time.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.cwl_Time_ValueChanged);
            // 
            // DefaultLabel
            // 
            this.DefaultLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.DefaultLabel.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.DefaultLabel, "DefaultLabel");
            this.DefaultLabel.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Heavy;
            this.DefaultLabel.ForeColor = System.Drawing.Color.Blue;
            this.DefaultLabel.Name = "DefaultLabel";
            this.DefaultLabel.UpdateText = true;
            // 
            // cl_TimeUnits
            // 
            this.cl_TimeUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_TimeUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_TimeUnits, "cl_TimeUnits");
            this.cl_TimeUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_TimeUnits.Name = "cl_TimeUnits";
            // 
            // cl_Time
            // 
            this.cl_Time.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_Time.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_Time, "cl_Time");
            this.cl_Time.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Medium;
            this.cl_Time.Name = "cl_Time";
            // 
            // ccb_D2
            // 
            this.ccb_D2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D2.Checked = true;
            this.ccb_D2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D2.ControlTabIndex = new System.Drawing.Point(1, 3);
            this.ccb_D2.Editing = false;
            resources.ApplyResources(this.ccb_D2, "ccb_D2");
            this.ccb_D2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D2.Name = "ccb_D2";
            this.ccb_D2.Value = "true";
            this.ccb_D2.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C2
            // 
            this.ccb_C2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C2.Checked = true;
            this.ccb_C2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C2.ControlTabIndex = new System.Drawing.Point(1, 2);
            this.ccb_C2.Editing = false;
            resources.ApplyResources(this.ccb_C2, "ccb_C2");
            this.ccb_C2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C2.Name = "ccb_C2";
            this.ccb_C2.Value = "true";
            this.ccb_C2.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B2
            // 
            this.ccb_B2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B2.Checked = true;
            this.ccb_B2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B2.ControlTabIndex = new System.Drawing.Point(1, 1);
            this.ccb_B2.Editing = false;
            resources.ApplyResources(this.ccb_B2, "ccb_B2");
            this.ccb_B2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B2.Name = "ccb_B2";
            this.ccb_B2.Value = "true";
            this.ccb_B2.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A2
            // 
            this.ccb_A2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A2.Checked = true;
            this.ccb_A2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A2.ControlTabIndex = new System.Drawing.Point(1, 0);
            this.ccb_A2.Editing = false;
            resources.ApplyResources(this.ccb_A2, "ccb_A2");
            this.ccb_A2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A2.Name = "ccb_A2";
            this.ccb_A2.Value = "true";
            this.ccb_A2.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_D3
            // 
            this.ccb_D3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D3.Checked = true;
            this.ccb_D3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D3.ControlTabIndex = new System.Drawing.Point(2, 3);
            this.ccb_D3.Editing = false;
            resources.ApplyResources(this.ccb_D3, "ccb_D3");
            this.ccb_D3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D3.Name = "ccb_D3";
            this.ccb_D3.Value = "true";
            this.ccb_D3.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C3
            // 
            this.ccb_C3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C3.Checked = true;
            this.ccb_C3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C3.ControlTabIndex = new System.Drawing.Point(2, 2);
            this.ccb_C3.Editing = false;
            resources.ApplyResources(this.ccb_C3, "ccb_C3");
            this.ccb_C3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C3.Name = "ccb_C3";
            this.ccb_C3.Value = "true";
            this.ccb_C3.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B3
            // 
            this.ccb_B3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B3.Checked = true;
            this.ccb_B3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B3.ControlTabIndex = new System.Drawing.Point(2, 1);
            this.ccb_B3.Editing = false;
            resources.ApplyResources(this.ccb_B3, "ccb_B3");
            this.ccb_B3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B3.Name = "ccb_B3";
            this.ccb_B3.Value = "true";
            this.ccb_B3.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A3
            // 
            this.ccb_A3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A3.Checked = true;
            this.ccb_A3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A3.ControlTabIndex = new System.Drawing.Point(2, 0);
            this.ccb_A3.Editing = false;
            resources.ApplyResources(this.ccb_A3, "ccb_A3");
            this.ccb_A3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A3.Name = "ccb_A3";
            this.ccb_A3.Value = "true";
            this.ccb_A3.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_D4
            // 
            this.ccb_D4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D4.Checked = true;
            this.ccb_D4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D4.ControlTabIndex = new System.Drawing.Point(3, 3);
            this.ccb_D4.Editing = false;
            resources.ApplyResources(this.ccb_D4, "ccb_D4");
            this.ccb_D4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D4.Name = "ccb_D4";
            this.ccb_D4.Value = "true";
            this.ccb_D4.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C4
            // 
            this.ccb_C4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C4.Checked = true;
            this.ccb_C4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C4.ControlTabIndex = new System.Drawing.Point(3, 2);
            this.ccb_C4.Editing = false;
            resources.ApplyResources(this.ccb_C4, "ccb_C4");
            this.ccb_C4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C4.Name = "ccb_C4";
            this.ccb_C4.Value = "true";
            this.ccb_C4.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B4
            // 
            this.ccb_B4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B4.Checked = true;
            this.ccb_B4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B4.ControlTabIndex = new System.Drawing.Point(3, 1);
            this.ccb_B4.Editing = false;
            resources.ApplyResources(this.ccb_B4, "ccb_B4");
            this.ccb_B4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B4.Name = "ccb_B4";
            this.ccb_B4.Value = "true";
            this.ccb_B4.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A4
            // 
            this.ccb_A4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A4.Checked = true;
            this.ccb_A4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A4.ControlTabIndex = new System.Drawing.Point(3, 0);
            this.ccb_A4.Editing = false;
            resources.ApplyResources(this.ccb_A4, "ccb_A4");
            this.ccb_A4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A4.Name = "ccb_A4";
            this.ccb_A4.Value = "true";
            this.ccb_A4.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_D6
            // 
            this.ccb_D6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D6.Checked = true;
            this.ccb_D6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D6.ControlTabIndex = new System.Drawing.Point(5, 3);
            this.ccb_D6.Editing = false;
            resources.ApplyResources(this.ccb_D6, "ccb_D6");
            this.ccb_D6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D6.Name = "ccb_D6";
            this.ccb_D6.Value = "true";
            this.ccb_D6.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C6
            // 
            this.ccb_C6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C6.Checked = true;
            this.ccb_C6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C6.ControlTabIndex = new System.Drawing.Point(5, 2);
            this.ccb_C6.Editing = false;
            resources.ApplyResources(this.ccb_C6, "ccb_C6");
            this.ccb_C6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C6.Name = "ccb_C6";
            this.ccb_C6.Value = "true";
            this.ccb_C6.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B6
            // 
            this.ccb_B6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B6.Checked = true;
            this.ccb_B6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B6.ControlTabIndex = new System.Drawing.Point(5, 1);
            this.ccb_B6.Editing = false;
            resources.ApplyResources(this.ccb_B6, "ccb_B6");
            this.ccb_B6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B6.Name = "ccb_B6";
            this.ccb_B6.Value = "true";
            this.ccb_B6.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A6
            // 
            this.ccb_A6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A6.Checked = true;
            this.ccb_A6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A6.ControlTabIndex = new System.Drawing.Point(5, 0);
            this.ccb_A6.Editing = false;
            resources.ApplyResources(this.ccb_A6, "ccb_A6");
            this.ccb_A6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A6.Name = "ccb_A6";
            this.ccb_A6.Value = "true";
            this.ccb_A6.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_D5
            // 
            this.ccb_D5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_D5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D5.Checked = true;
            this.ccb_D5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D5.ControlTabIndex = new System.Drawing.Point(4, 3);
            this.ccb_D5.Editing = false;
            resources.ApplyResources(this.ccb_D5, "ccb_D5");
            this.ccb_D5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_D5.Name = "ccb_D5";
            this.ccb_D5.Value = "true";
            this.ccb_D5.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_C5
            // 
            this.ccb_C5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_C5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C5.Checked = true;
            this.ccb_C5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C5.ControlTabIndex = new System.Drawing.Point(4, 2);
            this.ccb_C5.Editing = false;
            resources.ApplyResources(this.ccb_C5, "ccb_C5");
            this.ccb_C5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_C5.Name = "ccb_C5";
            this.ccb_C5.Value = "true";
            this.ccb_C5.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_B5
            // 
            this.ccb_B5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_B5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B5.Checked = true;
            this.ccb_B5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B5.ControlTabIndex = new System.Drawing.Point(4, 1);
            this.ccb_B5.Editing = false;
            resources.ApplyResources(this.ccb_B5, "ccb_B5");
            this.ccb_B5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_B5.Name = "ccb_B5";
            this.ccb_B5.Value = "true";
            this.ccb_B5.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_A5
            // 
            this.ccb_A5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_A5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A5.Checked = true;
            this.ccb_A5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A5.ControlTabIndex = new System.Drawing.Point(4, 0);
            this.ccb_A5.Editing = false;
            resources.ApplyResources(this.ccb_A5, "ccb_A5");
            this.ccb_A5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_A5.Name = "ccb_A5";
            this.ccb_A5.Value = "true";
            this.ccb_A5.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // ccb_SealWash
            // 
            this.ccb_SealWash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.ccb_SealWash.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_SealWash.Checked = true;
            this.ccb_SealWash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_SealWash.ControlTabIndex = new System.Drawing.Point(0, 4);
            this.ccb_SealWash.Editing = false;
            resources.ApplyResources(this.ccb_SealWash, "ccb_SealWash");
            this.ccb_SealWash.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Book;
            this.ccb_SealWash.ForeColor = System.Drawing.Color.Navy;
            this.ccb_SealWash.Name = "ccb_SealWash";
            this.ccb_SealWash.Value = "true";
            this.ccb_SealWash.CheckStateChanged += new System.EventHandler(this.ccb_CheckStateChanged);
            // 
            // QSMSysStartupPrime
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ccb_SealWash);
            this.Controls.Add(this.ccb_D6);
            this.Controls.Add(this.ccb_C6);
            this.Controls.Add(this.ccb_B6);
            this.Controls.Add(this.ccb_A6);
            this.Controls.Add(this.ccb_D5);
            this.Controls.Add(this.ccb_C5);
            this.Controls.Add(this.ccb_B5);
            this.Controls.Add(this.ccb_A5);
            this.Controls.Add(this.ccb_D4);
            this.Controls.Add(this.ccb_C4);
            this.Controls.Add(this.ccb_B4);
            this.Controls.Add(this.ccb_A4);
            this.Controls.Add(this.ccb_D3);
            this.Controls.Add(this.ccb_C3);
            this.Controls.Add(this.ccb_B3);
            this.Controls.Add(this.ccb_A3);
            this.Controls.Add(this.ccb_D2);
            this.Controls.Add(this.ccb_C2);
            this.Controls.Add(this.ccb_B2);
            this.Controls.Add(this.ccb_A2);
            this.Controls.Add(this.ccb_D1);
            this.Controls.Add(this.ccb_C1);
            this.Controls.Add(this.ccb_B1);
            this.Controls.Add(this.ccb_A1);
            this.Controls.Add(this.cwl_Time);
            this.Controls.Add(this.cl_TimeUnits);
            this.Controls.Add(this.cl_Time);
            this.Controls.Add(this.cl_Title);
            this.Name = "QSMSysStartupPrime";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.cl_Title, 0);
            this.Controls.SetChildIndex(this.cl_Time, 0);
            this.Controls.SetChildIndex(this.cl_TimeUnits, 0);
            this.Controls.SetChildIndex(this.cwl_Time, 0);
            this.Controls.SetChildIndex(this.ccb_A1, 0);
            this.Controls.SetChildIndex(this.ccb_B1, 0);
            this.Controls.SetChildIndex(this.ccb_C1, 0);
            this.Controls.SetChildIndex(this.ccb_D1, 0);
            this.Controls.SetChildIndex(this.ccb_A2, 0);
            this.Controls.SetChildIndex(this.ccb_B2, 0);
            this.Controls.SetChildIndex(this.ccb_C2, 0);
            this.Controls.SetChildIndex(this.ccb_D2, 0);
            this.Controls.SetChildIndex(this.ccb_A3, 0);
            this.Controls.SetChildIndex(this.ccb_B3, 0);
            this.Controls.SetChildIndex(this.ccb_C3, 0);
            this.Controls.SetChildIndex(this.ccb_D3, 0);
            this.Controls.SetChildIndex(this.ccb_A4, 0);
            this.Controls.SetChildIndex(this.ccb_B4, 0);
            this.Controls.SetChildIndex(this.ccb_C4, 0);
            this.Controls.SetChildIndex(this.ccb_D4, 0);
            this.Controls.SetChildIndex(this.ccb_A5, 0);
            this.Controls.SetChildIndex(this.ccb_B5, 0);
            this.Controls.SetChildIndex(this.ccb_C5, 0);
            this.Controls.SetChildIndex(this.ccb_D5, 0);
            this.Controls.SetChildIndex(this.ccb_A6, 0);
            this.Controls.SetChildIndex(this.ccb_B6, 0);
            this.Controls.SetChildIndex(this.ccb_C6, 0);
            this.Controls.SetChildIndex(this.ccb_D6, 0);
            this.Controls.SetChildIndex(this.ccb_SealWash, 0);
            this.cwl_Time.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
