/*
 * Edits a startup composition for four channels A to D, a flow value and four valve selectors, all
 * stored as elements under a "Startup" node of the settings XML. Assigning SettingXml fills the
 * selector lists from the valve counts in CoreQSMInterface (once), then loads every control from
 * that node. Editing one percentage adjusts the other three so the four add up to 100, then writes
 * all four back to the XML. Flow and selector edits write only their own element. Every XML access
 * swallows exceptions, so a missing node or element leaves the controls or the XML unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
    public class QSMSysStartupEqu : WizardPageControl
    {
        private System.ComponentModel.IContainer components = null;
        private ControllerLabel cl_Title;
        private ControllerLabel cl_PumpD;
        private ControllerLabel cl_PumpC;
        private ControllerLabel cl_PumpB;
        private ControllerLabel cl_PumpA;
        private ControllerLabel cl_PercentSymD;
        private ControllerWritableLabel cwl_CompD;
        private ControllerReadbackLabel rbl_CompDValue;
        private ControllerReadbackLabel rbl_CompDInfo;
        private ControllerReadbackLabel controllerReadbackLabel1;
        private ControllerLabel cl_PercentSymC;
        private ControllerWritableLabel cwl_CompC;
        private ControllerReadbackLabel rbl_CompCValue;
        private ControllerReadbackLabel controllerReadbackLabel2;
        private ControllerLabel cl_PercentSymB;
        private ControllerLabel cl_PercentSymA;
        private ControllerWritableLabel cwl_FlowStatus;
        private ControllerReadbackLabel rbl_FlowValue;
        private ControllerWritableLabel cwl_CompB;
        private ControllerReadbackLabel rbl_CompBValue;
        private ControllerWritableLabel cwl_CompA;
        private ControllerReadbackLabel rbl_CompAValue;
        private ControllerLabel controllerLabel4;
        private ControllerSelectorLabel csl_A;
        private ControllerSelectorLabel csl_B;
        private ControllerSelectorLabel csl_C;
        private ControllerSelectorLabel csl_D;
        /// <summary>
        /// Set once the selector item lists have been rebuilt from the valve counts, so later
        /// SettingXml loads do not rebuild them again.
        /// </summary>
        private bool valvesInitialized;

        private bool firstTimeActivated = true;
        private String startupNodePath = String.Empty;

        public QSMSysStartupEqu()
        {
            // Relative path to the element that holds the Startup values, built from the base
            // class's InstrumentType; every read and write below resolves it against SettingXml.
            startupNodePath = String.Format("StartupSettings/{0}/Startup", InstrumentType);
            InitializeComponent();

            base.Initialize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Each percentage box accepts 0 to 100 with one decimal, and the flow box accepts 0 to 2
        /// with three decimals. Each selector starts with six items from resources and Selection 1
        /// until initializeSelectValveControls replaces its items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QSMSysStartupEqu));
            this.cl_Title = new ControllerLabel(this.components);
            this.cl_PumpD = new ControllerLabel(this.components);
            this.cl_PumpC = new ControllerLabel(this.components);
            this.cl_PumpB = new ControllerLabel(this.components);
            this.cl_PumpA = new ControllerLabel(this.components);
            this.cl_PercentSymD = new ControllerLabel(this.components);
            this.cwl_CompD = new ControllerWritableLabel();
            this.rbl_CompDValue = new ControllerReadbackLabel(this.components);
            this.rbl_CompDInfo = new ControllerReadbackLabel(this.components);
            this.controllerReadbackLabel1 = new ControllerReadbackLabel(this.components);
            this.cl_PercentSymC = new ControllerLabel(this.components);
            this.cwl_CompC = new ControllerWritableLabel();
            this.rbl_CompCValue = new ControllerReadbackLabel(this.components);
            this.controllerReadbackLabel2 = new ControllerReadbackLabel(this.components);
            this.cl_PercentSymB = new ControllerLabel(this.components);
            this.cl_PercentSymA = new ControllerLabel(this.components);
            this.cwl_FlowStatus = new ControllerWritableLabel();
            this.rbl_FlowValue = new ControllerReadbackLabel(this.components);
            this.cwl_CompB = new ControllerWritableLabel();
            this.rbl_CompBValue = new ControllerReadbackLabel(this.components);
            this.cwl_CompA = new ControllerWritableLabel();
            this.rbl_CompAValue = new ControllerReadbackLabel(this.components);
            this.controllerLabel4 = new ControllerLabel(this.components);
            this.csl_A = new ControllerSelectorLabel(this.components);
            this.csl_B = new ControllerSelectorLabel(this.components);
            this.csl_C = new ControllerSelectorLabel(this.components);
            this.csl_D = new ControllerSelectorLabel(this.components);
            this.cwl_CompD.SuspendLayout();
            this.cwl_CompC.SuspendLayout();
            this.cwl_FlowStatus.SuspendLayout();
            this.cwl_CompB.SuspendLayout();
            this.cwl_CompA.SuspendLayout();
            this.SuspendLayout();
            // 
            // cl_Title
            // 
            this.cl_Title.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_Title.BackStyle = BackgroundStyleType.Framed;
            resources.ApplyResources(this.cl_Title, "cl_Title");
            this.cl_Title.FontStyle = FontStyleType.Title;
            this.cl_Title.Name = "cl_Title";
            // 
            // cl_PumpD
            // 
            this.cl_PumpD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpD.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpD, "cl_PumpD");
            this.cl_PumpD.FontStyle = FontStyleType.Label;
            this.cl_PumpD.Name = "cl_PumpD";
            // 
            // cl_PumpC
            // 
            this.cl_PumpC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpC.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpC, "cl_PumpC");
            this.cl_PumpC.FontStyle = FontStyleType.Label;
            this.cl_PumpC.Name = "cl_PumpC";
            // 
            // cl_PumpB
            // 
            this.cl_PumpB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpB.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpB, "cl_PumpB");
            this.cl_PumpB.FontStyle = FontStyleType.Label;
            this.cl_PumpB.Name = "cl_PumpB";
            // 
            // cl_PumpA
            // 
            this.cl_PumpA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpA.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpA, "cl_PumpA");
            this.cl_PumpA.FontStyle = FontStyleType.Label;
            this.cl_PumpA.Name = "cl_PumpA";
            // 
            // cl_PercentSymD
            // 
            this.cl_PercentSymD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymD.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymD, "cl_PercentSymD");
            this.cl_PercentSymD.FontStyle = FontStyleType.Label;
            this.cl_PercentSymD.Name = "cl_PercentSymD";
            // 
            // cwl_CompD
            // 
            this.cwl_CompD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompD.BackStyle = BackgroundStyleType.Framed;
            this.cwl_CompD.Controls.Add(this.rbl_CompDValue);
            this.cwl_CompD.Controls.Add(this.rbl_CompDInfo);
            this.cwl_CompD.Controls.Add(this.controllerReadbackLabel1);
            this.cwl_CompD.ControlTabIndex = new System.Drawing.Point(2, 3);
            resources.ApplyResources(this.cwl_CompD, "cwl_CompD");
            this.cwl_CompD.FontStyle = FontStyleType.Value;
            this.cwl_CompD.Maximum = 100D;
            this.cwl_CompD.Minimum = 0D;
            this.cwl_CompD.Name = "cwl_CompD";
            this.cwl_CompD.Precision = 1;
            this.cwl_CompD.RangeExceptionValue = double.NaN;
            this.cwl_CompD.TabStop = false;
            this.cwl_CompD.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompD.UpdateText = true;
            this.cwl_CompD.ZeroIsOff = false;
            this.cwl_CompD.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompD_ValueChanged);
            // 
            // rbl_CompDValue
            // 
            this.rbl_CompDValue.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_CompDValue.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompDValue, "rbl_CompDValue");
            this.rbl_CompDValue.FontStyle = FontStyleType.Value;
            this.rbl_CompDValue.ForeColor = System.Drawing.Color.Blue;
            this.rbl_CompDValue.Name = "rbl_CompDValue";
            this.rbl_CompDValue.UpdateText = true;
            // 
            // rbl_CompDInfo
            // 
            this.rbl_CompDInfo.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_CompDInfo.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompDInfo, "rbl_CompDInfo");
            this.rbl_CompDInfo.FontStyle = FontStyleType.Normal;
            this.rbl_CompDInfo.ForeColor = System.Drawing.Color.SlateGray;
            this.rbl_CompDInfo.Name = "rbl_CompDInfo";
            this.rbl_CompDInfo.UpdateText = true;
            // 
            // controllerReadbackLabel1
            // 
            this.controllerReadbackLabel1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.controllerReadbackLabel1.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.controllerReadbackLabel1, "controllerReadbackLabel1");
            this.controllerReadbackLabel1.FontStyle = FontStyleType.Normal;
            this.controllerReadbackLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.controllerReadbackLabel1.Name = "controllerReadbackLabel1";
            this.controllerReadbackLabel1.UpdateText = true;
            // 
            // cl_PercentSymC
            // 
            this.cl_PercentSymC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymC.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymC, "cl_PercentSymC");
            this.cl_PercentSymC.FontStyle = FontStyleType.Label;
            this.cl_PercentSymC.Name = "cl_PercentSymC";
            // 
            // cwl_CompC
            // 
            this.cwl_CompC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompC.BackStyle = BackgroundStyleType.Framed;
            this.cwl_CompC.Controls.Add(this.rbl_CompCValue);
            this.cwl_CompC.Controls.Add(this.controllerReadbackLabel2);
            this.cwl_CompC.ControlTabIndex = new System.Drawing.Point(2, 2);
            resources.ApplyResources(this.cwl_CompC, "cwl_CompC");
            this.cwl_CompC.FontStyle = FontStyleType.Value;
            this.cwl_CompC.Maximum = 100D;
            this.cwl_CompC.Minimum = 0D;
            this.cwl_CompC.Name = "cwl_CompC";
            this.cwl_CompC.Precision = 1;
            this.cwl_CompC.RangeExceptionValue = double.NaN;
            this.cwl_CompC.TabStop = false;
            this.cwl_CompC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompC.UpdateText = true;
            this.cwl_CompC.ZeroIsOff = false;
            this.cwl_CompC.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompC_ValueChanged);
            // 
            // rbl_CompCValue
            // 
            this.rbl_CompCValue.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_CompCValue.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompCValue, "rbl_CompCValue");
            this.rbl_CompCValue.FontStyle = FontStyleType.Value;
            this.rbl_CompCValue.ForeColor = System.Drawing.Color.Blue;
            this.rbl_CompCValue.Name = "rbl_CompCValue";
            this.rbl_CompCValue.UpdateText = true;
            // 
            // controllerReadbackLabel2
            // 
            this.controllerReadbackLabel2.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.controllerReadbackLabel2.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.controllerReadbackLabel2, "controllerReadbackLabel2");
            this.controllerReadbackLabel2.FontStyle = FontStyleType.Normal;
            this.controllerReadbackLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.controllerReadbackLabel2.Name = "controllerReadbackLabel2";
            this.controllerReadbackLabel2.UpdateText = true;
            // 
            // cl_PercentSymB
            // 
            this.cl_PercentSymB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymB.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymB, "cl_PercentSymB");
            this.cl_PercentSymB.FontStyle = FontStyleType.Label;
            this.cl_PercentSymB.Name = "cl_PercentSymB";
            // 
            // cl_PercentSymA
            // 
            this.cl_PercentSymA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymA.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymA, "cl_PercentSymA");
            this.cl_PercentSymA.FontStyle = FontStyleType.Label;
            this.cl_PercentSymA.Name = "cl_PercentSymA";
            // 
            // cwl_FlowStatus
            // 
            this.cwl_FlowStatus.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_FlowStatus.BackStyle = BackgroundStyleType.Framed;
            this.cwl_FlowStatus.Controls.Add(this.rbl_FlowValue);
            this.cwl_FlowStatus.ControlTabIndex = new System.Drawing.Point(0, 2);
            resources.ApplyResources(this.cwl_FlowStatus, "cwl_FlowStatus");
            this.cwl_FlowStatus.FontStyle = FontStyleType.Value;
            this.cwl_FlowStatus.Maximum = 2D;
            this.cwl_FlowStatus.Minimum = 0D;
            this.cwl_FlowStatus.Name = "cwl_FlowStatus";
            this.cwl_FlowStatus.Precision = 3;
            this.cwl_FlowStatus.RangeExceptionValue = double.NaN;
            this.cwl_FlowStatus.TabStop = false;
            this.cwl_FlowStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_FlowStatus.UpdateText = true;
            this.cwl_FlowStatus.ZeroIsOff = false;
            this.cwl_FlowStatus.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_FlowStatus_ValueChanged);
            // 
            // rbl_FlowValue
            // 
            this.rbl_FlowValue.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_FlowValue.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_FlowValue, "rbl_FlowValue");
            this.rbl_FlowValue.FontStyle = FontStyleType.Value;
            this.rbl_FlowValue.ForeColor = System.Drawing.Color.Blue;
            this.rbl_FlowValue.Name = "rbl_FlowValue";
            this.rbl_FlowValue.UpdateText = true;
            // 
            // cwl_CompB
            // 
            this.cwl_CompB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompB.BackStyle = BackgroundStyleType.Framed;
            this.cwl_CompB.Controls.Add(this.rbl_CompBValue);
            this.cwl_CompB.ControlTabIndex = new System.Drawing.Point(2, 1);
            resources.ApplyResources(this.cwl_CompB, "cwl_CompB");
            this.cwl_CompB.FontStyle = FontStyleType.Value;
            this.cwl_CompB.Maximum = 100D;
            this.cwl_CompB.Minimum = 0D;
            this.cwl_CompB.Name = "cwl_CompB";
            this.cwl_CompB.Precision = 1;
            this.cwl_CompB.RangeExceptionValue = double.NaN;
            this.cwl_CompB.TabStop = false;
            this.cwl_CompB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompB.UpdateText = true;
            this.cwl_CompB.ZeroIsOff = false;
            this.cwl_CompB.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompB_ValueChanged);
            // 
            // rbl_CompBValue
            // 
            this.rbl_CompBValue.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_CompBValue.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompBValue, "rbl_CompBValue");
            this.rbl_CompBValue.FontStyle = FontStyleType.Value;
            this.rbl_CompBValue.ForeColor = System.Drawing.Color.Blue;
            this.rbl_CompBValue.Name = "rbl_CompBValue";
            this.rbl_CompBValue.UpdateText = true;
            // 
            // cwl_CompA
            // 
            this.cwl_CompA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompA.BackStyle = BackgroundStyleType.Framed;
            this.cwl_CompA.Controls.Add(this.rbl_CompAValue);
            this.cwl_CompA.ControlTabIndex = new System.Drawing.Point(2, 0);
            resources.ApplyResources(this.cwl_CompA, "cwl_CompA");
            this.cwl_CompA.FontStyle = FontStyleType.Value;
            this.cwl_CompA.Maximum = 100D;
            this.cwl_CompA.Minimum = 0D;
            this.cwl_CompA.Name = "cwl_CompA";
            this.cwl_CompA.Precision = 1;
            this.cwl_CompA.RangeExceptionValue = double.NaN;
            this.cwl_CompA.TabStop = false;
            this.cwl_CompA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompA.UpdateText = true;
            this.cwl_CompA.ZeroIsOff = false;
            this.cwl_CompA.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompA_ValueChanged);
            // 
            // rbl_CompAValue
            // 
            this.rbl_CompAValue.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.rbl_CompAValue.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompAValue, "rbl_CompAValue");
            this.rbl_CompAValue.FontStyle = FontStyleType.Value;
            this.rbl_CompAValue.ForeColor = System.Drawing.Color.Blue;
            this.rbl_CompAValue.Name = "rbl_CompAValue";
            this.rbl_CompAValue.UpdateText = true;
            // 
            // controllerLabel4
            // 
            this.controllerLabel4.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.controllerLabel4.BackStyle = BackgroundStyleType.Transparent;
            resources.ApplyResources(this.controllerLabel4, "controllerLabel4");
            this.controllerLabel4.FontStyle = FontStyleType.Label;
            this.controllerLabel4.Name = "controllerLabel4";
            // 
            // csl_A
            // 
            this.csl_A.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_A.BackStyle = BackgroundStyleType.Framed;
            this.csl_A.ControlTabIndex = new System.Drawing.Point(1, 0);
            resources.ApplyResources(this.csl_A, "csl_A");
            this.csl_A.FontStyle = FontStyleType.Value;
            this.csl_A.Items.Add(resources.GetString("csl_A.Items"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items1"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items2"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items3"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items4"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items5"));
            this.csl_A.Name = "csl_A";
            this.csl_A.Selection = 1;
            this.csl_A.UpdateText = true;
            this.csl_A.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(this.csl_ValueChanged);
            // 
            // csl_B
            // 
            this.csl_B.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_B.BackStyle = BackgroundStyleType.Framed;
            this.csl_B.ControlTabIndex = new System.Drawing.Point(1, 1);
            resources.ApplyResources(this.csl_B, "csl_B");
            this.csl_B.FontStyle = FontStyleType.Value;
            this.csl_B.Items.Add(resources.GetString("csl_B.Items"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items1"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items2"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items3"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items4"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items5"));
            this.csl_B.Name = "csl_B";
            this.csl_B.Selection = 1;
            this.csl_B.UpdateText = true;
            this.csl_B.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(this.csl_ValueChanged);
            // 
            // csl_C
            // 
            this.csl_C.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_C.BackStyle = BackgroundStyleType.Framed;
            this.csl_C.ControlTabIndex = new System.Drawing.Point(1, 2);
            resources.ApplyResources(this.csl_C, "csl_C");
            this.csl_C.FontStyle = FontStyleType.Value;
            this.csl_C.Items.Add(resources.GetString("csl_C.Items"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items1"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items2"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items3"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items4"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items5"));
            this.csl_C.Name = "csl_C";
            this.csl_C.Selection = 1;
            this.csl_C.UpdateText = true;
            this.csl_C.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(this.csl_ValueChanged);
            // 
            // csl_D
            // 
            this.csl_D.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_D.BackStyle = BackgroundStyleType.Framed;
            this.csl_D.ControlTabIndex = new System.Drawing.Point(1, 3);
            resources.ApplyResources(this.csl_D, "csl_D");
            this.csl_D.FontStyle = FontStyleType.Value;
            this.csl_D.Items.Add(resources.GetString("csl_D.Items"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items1"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items2"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items3"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items4"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items5"));
            this.csl_D.Name = "csl_D";
            this.csl_D.Selection = 1;
            this.csl_D.UpdateText = true;
            this.csl_D.ValueChanged += new ControllerSelectorLabel.ValueChangedEventHandler(this.csl_ValueChanged);
            // 
            // QSMSysStartupEqu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.csl_D);
            this.Controls.Add(this.csl_C);
            this.Controls.Add(this.csl_B);
            this.Controls.Add(this.csl_A);
            this.Controls.Add(this.cl_PumpD);
            this.Controls.Add(this.cl_PumpC);
            this.Controls.Add(this.cl_PumpB);
            this.Controls.Add(this.cl_PumpA);
            this.Controls.Add(this.cl_PercentSymD);
            this.Controls.Add(this.cwl_CompD);
            this.Controls.Add(this.cl_PercentSymC);
            this.Controls.Add(this.cwl_CompC);
            this.Controls.Add(this.cl_PercentSymB);
            this.Controls.Add(this.cl_PercentSymA);
            this.Controls.Add(this.cwl_FlowStatus);
            this.Controls.Add(this.cwl_CompB);
            this.Controls.Add(this.cwl_CompA);
            this.Controls.Add(this.controllerLabel4);
            this.Controls.Add(this.cl_Title);
            this.Name = "QSMSysStartupEqu";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.cl_Title, 0);
            this.Controls.SetChildIndex(this.controllerLabel4, 0);
            this.Controls.SetChildIndex(this.cwl_CompA, 0);
            this.Controls.SetChildIndex(this.cwl_CompB, 0);
            this.Controls.SetChildIndex(this.cwl_FlowStatus, 0);
            this.Controls.SetChildIndex(this.cl_PercentSymA, 0);
            this.Controls.SetChildIndex(this.cl_PercentSymB, 0);
            this.Controls.SetChildIndex(this.cwl_CompC, 0);
            this.Controls.SetChildIndex(this.cl_PercentSymC, 0);
            this.Controls.SetChildIndex(this.cwl_CompD, 0);
            this.Controls.SetChildIndex(this.cl_PercentSymD, 0);
            this.Controls.SetChildIndex(this.cl_PumpA, 0);
            this.Controls.SetChildIndex(this.cl_PumpB, 0);
            this.Controls.SetChildIndex(this.cl_PumpC, 0);
            this.Controls.SetChildIndex(this.cl_PumpD, 0);
            this.Controls.SetChildIndex(this.csl_A, 0);
            this.Controls.SetChildIndex(this.csl_B, 0);
            this.Controls.SetChildIndex(this.csl_C, 0);
            this.Controls.SetChildIndex(this.csl_D, 0);
            this.cwl_CompD.ResumeLayout(false);
            this.cwl_CompC.ResumeLayout(false);
            this.cwl_FlowStatus.ResumeLayout(false);
            this.cwl_CompB.ResumeLayout(false);
            this.cwl_CompA.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Lets initializeSelectValveControls re-invoke itself on the control's UI thread through
        /// Invoke.
        /// </summary>
        private delegate void voidDelegate();

        #region Event Handlers
        protected override void OnPageActivated(EventArgs e)
        {
            if (firstTimeActivated)
            {
                firstTimeActivated = false;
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
                // The base setter runs first, so the SettingXml reads below resolve against the
                // newly assigned document.
                base.SettingXml = value;
                // The selector item lists must exist before Selection is set from the XML, because
                // Selection is an index into those items.
                if (!valvesInitialized)
                    initializeSelectValveControls();
                // A missing node or element, or position text that is not an integer, throws at
                // that point. The remaining controls keep their old values, and the assignments
                // already made stay.
                try
                {
                    cwl_CompA.ForceText(SettingXml.SelectSingleNode(startupNodePath)["FinalPercentA"].InnerText);
                    cwl_CompB.ForceText(SettingXml.SelectSingleNode(startupNodePath)["FinalPercentB"].InnerText);
                    cwl_CompC.ForceText(SettingXml.SelectSingleNode(startupNodePath)["FinalPercentC"].InnerText);
                    cwl_CompD.ForceText(SettingXml.SelectSingleNode(startupNodePath)["FinalPercentD"].InnerText);
                    cwl_FlowStatus.ForceText(SettingXml.SelectSingleNode(startupNodePath)["FinalFlowRate"].InnerText);

                    // The XML stores 1-based valve positions and Selection is 0-based, so the text
                    // "3" selects index 2.
                    csl_A.Selection = int.Parse(SettingXml.SelectSingleNode(startupNodePath)["FinalSSVAPosition"].InnerText) - 1;
                    csl_B.Selection = int.Parse(SettingXml.SelectSingleNode(startupNodePath)["FinalSSVBPosition"].InnerText) - 1;
                    csl_C.Selection = int.Parse(SettingXml.SelectSingleNode(startupNodePath)["FinalSSVCPosition"].InnerText) - 1;
                    csl_D.Selection = int.Parse(SettingXml.SelectSingleNode(startupNodePath)["FinalSSVDPosition"].InnerText) - 1;
                }
                catch { }
            }
        }

        /// <summary>
        /// Changing A makes B the complement and clears C and D. For example, A = 70 gives B
        /// "30.0", C "0.0" and D "0.0".
        /// </summary>
        private void cwl_CompA_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            cwl_CompB.ForceText((100 - double.Parse(cwl_CompA.Value)).ToString("0.0"));
            cwl_CompC.ForceText("0.0");
            cwl_CompD.ForceText("0.0");
            updateSettingsXml();
        }

        /// <summary>
        /// If A + B falls short of 100, C takes the remainder and D is cleared. For example, A 50
        /// and B 30 give C 20. Otherwise A is cut to 100 - B and C and D are cleared: A 50 and B 60
        /// give A 40.
        /// </summary>
        private void cwl_CompB_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            Double currentTotal = double.Parse(cwl_CompA.Value) + double.Parse(cwl_CompB.Value);
            if (currentTotal < 100)
            {
                cwl_CompC.ForceText((100 - currentTotal).ToString("0.0"));
                cwl_CompD.ForceText("0.0");
            }
            else
            {
                cwl_CompA.ForceText((100 - double.Parse(cwl_CompB.Value)).ToString("0.0"));
                cwl_CompC.ForceText("0.0");
                cwl_CompD.ForceText("0.0");
            }
            updateSettingsXml();
        }
        /// <summary>
        /// canReducebyB is the room C had with the other three fixed. Below 100, D takes the
        /// remainder. Otherwise B gives up the excess if it can: A 40, B 30, D 10 and a new C of 35
        /// give room 20 and B 15. If B cannot cover it, B and D are cleared and A gets 100 - C: A
        /// 40, B 10, D 10 and C 70 give A 30.
        /// </summary>
        private void cwl_CompC_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            Double A = double.Parse(cwl_CompA.Value);
            Double B = double.Parse(cwl_CompB.Value);
            Double C = double.Parse(cwl_CompC.Value);
            Double D = double.Parse(cwl_CompD.Value);
            Double canReducebyB = 100 - A - B - D; 
            if (A + B + C < 100)
            {
                cwl_CompD.ForceText((100 - A - B - C).ToString("0.0"));
            }
            else if (B >= C - canReducebyB)
            {
                cwl_CompB.ForceText((B - C + canReducebyB).ToString("0.0"));
            }
            else
            {
                cwl_CompB.ForceText("0.0");
                cwl_CompA.ForceText((100 - C).ToString("0.0"));
                cwl_CompD.ForceText("0.0");
            }
            updateSettingsXml();
        }
        /// <summary>
        /// An excess over 100 is taken first from C, then from B, then from A. For example, A 50, B
        /// 30, C 20 and a new D of 40 make A + B + D 120 but A + D 90, so C becomes 0 and B becomes
        /// 10. With no excess, C takes whatever is left.
        /// </summary>
        private void cwl_CompD_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            Double A = double.Parse(cwl_CompA.Value);
            Double B = double.Parse(cwl_CompB.Value);
            Double C = double.Parse(cwl_CompC.Value);
            Double D = double.Parse(cwl_CompD.Value);
            if (A + B + C + D > 100)
            {
                if ((A + B + D) <= 100)
                {
                    cwl_CompC.ForceText((100 - A - B - D).ToString("0.0"));
                }
                else if ((A + D) <= 100)
                {
                    cwl_CompC.ForceText("0.0");
                    cwl_CompB.ForceText((100 - A - D).ToString("0.0"));
                }
                else
                {
                    cwl_CompC.ForceText("0.0");
                    cwl_CompB.ForceText("0.0");
                    cwl_CompA.ForceText((100 - D).ToString("0.0"));
                }
            }
            else
            {
                cwl_CompC.ForceText((100 - A - B - D).ToString("0.0"));
            }
            updateSettingsXml();
        }

        /// <summary>
        /// Flow is stored on its own and does not trigger any rebalancing of the percentages.
        /// </summary>
        private void cwl_FlowStatus_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e)
        {
            try
            {
                SettingXml.SelectSingleNode(startupNodePath)["FinalFlowRate"].InnerText = this.cwl_FlowStatus.Value;
            }
            catch { }
        }

        /// <summary>
        /// All four selectors share this handler. The element name comes from the last character of
        /// the control's Name, so csl_C writes FinalSSVCPosition. The value stored is the 1-based
        /// Selection + 1.
        /// </summary>
        private void csl_ValueChanged(object sender, ControllerSelectorLabel.ValueEventArgs e)
        {
            try
            {
                if (sender is ControllerSelectorLabel)
                {
                    ControllerSelectorLabel csl = (ControllerSelectorLabel)sender;
                    string nodeName = string.Format("FinalSSV{0}Position", csl.Name[csl.Name.Length - 1]);
                    SettingXml.SelectSingleNode(startupNodePath)[nodeName].InnerText = (csl.Selection + 1).ToString();
                }
            }
            catch { }
        }

        #endregion

        #region Internals
        /// <summary>
        /// Off the UI thread, this method re-invokes itself through Invoke and returns, so the
        /// visibility and item changes happen only on the control's own thread.
        /// </summary>
        private void initializeSelectValveControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new voidDelegate(initializeSelectValveControls));
                return;
            }
            // With no valves on a channel, its fixed pump label is shown instead of the selector.
            // Otherwise the selector's items are replaced by names like "A1" up to "An", one per
            // valve.
            if (CoreQSMInterface.valveCountA == 0)
            {
                cl_PumpA.Visible = true;
                csl_A.Visible = false;
            }
            else
            {
                cl_PumpA.Visible = false;
                csl_A.Visible = true;
                csl_A.Items.Clear();
                for (int v = 1; v <= CoreQSMInterface.valveCountA; v++)
                    csl_A.Items.Add(String.Format("A{0}", v));
            }
            if (CoreQSMInterface.valveCountB == 0)
            {
                cl_PumpB.Visible = true;
                csl_B.Visible = false;
            }
            else
            {
                cl_PumpB.Visible = false;
                csl_B.Visible = true;
                csl_B.Items.Clear();
                for (int v = 1; v <= CoreQSMInterface.valveCountB; v++)
                    csl_B.Items.Add(String.Format("B{0}", v));
            }
            if (CoreQSMInterface.valveCountC == 0)
            {
                cl_PumpC.Visible = true;
                csl_C.Visible = false;
            }
            else
            {
                cl_PumpC.Visible = false;
                csl_C.Visible = true;
                csl_C.Items.Clear();
                for (int v = 1; v <= CoreQSMInterface.valveCountC; v++)
                    csl_C.Items.Add(String.Format("C{0}", v));
            }
            if (CoreQSMInterface.valveCountD == 0)
            {
                cl_PumpD.Visible = true;
                csl_D.Visible = false;
            }
            else
            {
                cl_PumpD.Visible = false;
                csl_D.Visible = true;
                csl_D.Items.Clear();
                for (int v = 1; v <= CoreQSMInterface.valveCountD; v++)
                    csl_D.Items.Add(String.Format("D{0}", v));
            }
            valvesInitialized = true;
        }

        /// <summary>
        /// Writes only the four percentage texts. Flow and valve positions are written by their own
        /// handlers.
        /// </summary>
        private void updateSettingsXml()
        {
            try
            {
                SettingXml.SelectSingleNode(startupNodePath)["FinalPercentA"].InnerText = cwl_CompA.Value;
                SettingXml.SelectSingleNode(startupNodePath)["FinalPercentB"].InnerText = cwl_CompB.Value;
                SettingXml.SelectSingleNode(startupNodePath)["FinalPercentC"].InnerText = cwl_CompC.Value;
                SettingXml.SelectSingleNode(startupNodePath)["FinalPercentD"].InnerText = cwl_CompD.Value;
            }
            catch { }
        }

        #endregion
    }
}
