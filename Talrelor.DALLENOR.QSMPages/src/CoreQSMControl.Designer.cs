using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
    partial class CoreQSMControl
    {
        private ControllerReadbackLabel crl_State;
        private ControllerLabel cl_PressureUnits;
        private ControllerLabel cl_FlowUnits;
        private ControllerLabel cl_PercentSymA;
        private ControllerLabel cl_PercentSymB;
        private ControllerReadbackLabel crl_PressureStatus;
        private ControllerWritableLabel cwl_FlowStatus;
        private ControllerWritableLabel cwl_CompA;
        private ControllerWritableLabel cwl_CompB;
        private Talrelor.DALLENOR.CompactUtilities.LEDStatusControl lsc_Flow;
        private ControlPanel cp_EntryPanel;
        private ControllerLabel cl_PercentSymD;
        private ControllerWritableLabel cwl_CompD;
        private ControllerReadbackLabel rbl_CompDInfo;
        private ControllerReadbackLabel controllerReadbackLabel1;
        private ControllerLabel cl_PercentSymC;
        private ControllerWritableLabel cwl_CompC;
        private ControllerReadbackLabel DefaultLabel;

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// -----------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreQSMControl));
            this.crl_State = new ControllerReadbackLabel(this.components);
            this.cl_PressureUnits = new ControllerLabel(this.components);
            this.cl_FlowUnits = new ControllerLabel(this.components);
            this.cl_PercentSymA = new ControllerLabel(this.components);
            this.cl_PercentSymB = new ControllerLabel(this.components);
            this.crl_PressureStatus = new ControllerReadbackLabel(this.components);
            this.cwl_FlowStatus = new ControllerWritableLabel();
            this.cwl_CompA = new ControllerWritableLabel();
            this.cwl_CompB = new ControllerWritableLabel();
            this.lsc_Flow = new LEDStatusControl();
            this.cp_EntryPanel = new ControlPanel(this.components);
            this.csl_D = new ControllerSelectorLabel(this.components);
            this.csl_C = new ControllerSelectorLabel(this.components);
            this.csl_B = new ControllerSelectorLabel(this.components);
            this.csl_A = new ControllerSelectorLabel(this.components);
            this.cl_PumpD = new ControllerLabel(this.components);
            this.cl_PumpC = new ControllerLabel(this.components);
            this.cl_PumpB = new ControllerLabel(this.components);
            this.cl_PumpA = new ControllerLabel(this.components);
            this.cl_PercentSymD = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.cwl_CompD = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.rbl_CompDInfo = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(this.components);
            this.controllerReadbackLabel1 = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(this.components);
            this.cl_PercentSymC = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.cwl_CompC = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.DefaultLabel = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cp_EntryPanel)).BeginInit();
            this.cp_EntryPanel.SuspendLayout();
            this.cwl_CompD.SuspendLayout();
            this.cwl_CompC.SuspendLayout();
            this.SuspendLayout();
            // 
            // crl_State
            // 
            this.crl_State.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.crl_State.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.crl_State, "crl_State");
            this.crl_State.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.crl_State.Name = "crl_State";
            this.crl_State.UpdateText = true;
            // 
            // cl_PressureUnits
            // 
            this.cl_PressureUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PressureUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PressureUnits, "cl_PressureUnits");
            this.cl_PressureUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PressureUnits.Name = "cl_PressureUnits";
            // 
            // cl_FlowUnits
            // 
            this.cl_FlowUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_FlowUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_FlowUnits, "cl_FlowUnits");
            this.cl_FlowUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_FlowUnits.Name = "cl_FlowUnits";
            // 
            // cl_PercentSymA
            // 
            this.cl_PercentSymA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PercentSymA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymA, "cl_PercentSymA");
            this.cl_PercentSymA.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PercentSymA.Name = "cl_PercentSymA";
            // 
            // cl_PercentSymB
            // 
            this.cl_PercentSymB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PercentSymB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymB, "cl_PercentSymB");
            this.cl_PercentSymB.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PercentSymB.Name = "cl_PercentSymB";
            // 
            // crl_PressureStatus
            // 
            this.crl_PressureStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.crl_PressureStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.crl_PressureStatus, "crl_PressureStatus");
            this.crl_PressureStatus.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic)));
            this.crl_PressureStatus.Name = "crl_PressureStatus";
            this.crl_PressureStatus.UpdateText = true;
            // 
            // cwl_FlowStatus
            // 
            this.cwl_FlowStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_FlowStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.cwl_FlowStatus.ControlTabIndex = new System.Drawing.Point(0, 2);
            resources.ApplyResources(this.cwl_FlowStatus, "cwl_FlowStatus");
            this.cwl_FlowStatus.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.cwl_FlowStatus.Maximum = 2;
            this.cwl_FlowStatus.Minimum = 0;
            this.cwl_FlowStatus.Name = "cwl_FlowStatus";
            this.cwl_FlowStatus.Precision = 3;
            this.cwl_FlowStatus.RangeExceptionValue = double.NaN;
            this.cwl_FlowStatus.TabStop = false;
            this.cwl_FlowStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_FlowStatus.UpdateText = true;
            this.cwl_FlowStatus.ZeroIsOff = false;
            // 
            // cwl_CompA
            // 
            this.cwl_CompA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_CompA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.cwl_CompA.ControlTabIndex = new System.Drawing.Point(2, 0);
            resources.ApplyResources(this.cwl_CompA, "cwl_CompA");
            this.cwl_CompA.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.cwl_CompA.Maximum = 100;
            this.cwl_CompA.Minimum = 0;
            this.cwl_CompA.Name = "cwl_CompA";
            this.cwl_CompA.Precision = 1;
            this.cwl_CompA.RangeExceptionValue = double.NaN;
            this.cwl_CompA.TabStop = false;
            this.cwl_CompA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompA.UpdateText = true;
            this.cwl_CompA.ZeroIsOff = false;
            this.cwl_CompA.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.lbl_CompA_ValueChanged);
            // 
            // cwl_CompB
            // 
            this.cwl_CompB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_CompB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.cwl_CompB.ControlTabIndex = new System.Drawing.Point(2, 1);
            resources.ApplyResources(this.cwl_CompB, "cwl_CompB");
            this.cwl_CompB.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.cwl_CompB.Maximum = 100;
            this.cwl_CompB.Minimum = 0;
            this.cwl_CompB.Name = "cwl_CompB";
            this.cwl_CompB.Precision = 1;
            this.cwl_CompB.RangeExceptionValue = double.NaN;
            this.cwl_CompB.TabStop = false;
            this.cwl_CompB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompB.UpdateText = true;
            this.cwl_CompB.ZeroIsOff = false;
            this.cwl_CompB.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.lbl_CompB_ValueChanged);
            // 
            // lsc_Flow
            // 
            this.lsc_Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lsc_Flow.CurrentLEDState = Talrelor.DALLENOR.CompactUtilities.LEDState.Off;
            resources.ApplyResources(this.lsc_Flow, "lsc_Flow");
            this.lsc_Flow.Name = "lsc_Flow";
            // 
            // cp_EntryPanel
            // 
            this.cp_EntryPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cp_EntryPanel.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cp_EntryPanel.BorderColor = System.Drawing.Color.Blue;
            this.cp_EntryPanel.ColorChanged = System.Drawing.Color.White;
            this.cp_EntryPanel.Controls.Add(this.csl_D);
            this.cp_EntryPanel.Controls.Add(this.csl_C);
            this.cp_EntryPanel.Controls.Add(this.csl_B);
            this.cp_EntryPanel.Controls.Add(this.csl_A);
            this.cp_EntryPanel.Controls.Add(this.cl_PumpD);
            this.cp_EntryPanel.Controls.Add(this.cl_PumpC);
            this.cp_EntryPanel.Controls.Add(this.cl_PumpB);
            this.cp_EntryPanel.Controls.Add(this.cl_PumpA);
            this.cp_EntryPanel.Controls.Add(this.cl_PercentSymD);
            this.cp_EntryPanel.Controls.Add(this.cwl_CompD);
            this.cp_EntryPanel.Controls.Add(this.cl_PercentSymC);
            this.cp_EntryPanel.Controls.Add(this.cwl_CompC);
            this.cp_EntryPanel.Controls.Add(this.cl_PercentSymB);
            this.cp_EntryPanel.Controls.Add(this.cl_PercentSymA);
            this.cp_EntryPanel.Controls.Add(this.cwl_FlowStatus);
            this.cp_EntryPanel.Controls.Add(this.cwl_CompB);
            this.cp_EntryPanel.Controls.Add(this.crl_PressureStatus);
            this.cp_EntryPanel.Controls.Add(this.cwl_CompA);
            this.cp_EntryPanel.Controls.Add(this.cl_FlowUnits);
            this.cp_EntryPanel.Controls.Add(this.cl_PressureUnits);
            this.cp_EntryPanel.CurrentValue = null;
            this.cp_EntryPanel.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Transparency;
            resources.ApplyResources(this.cp_EntryPanel, "cp_EntryPanel");
            this.cp_EntryPanel.Name = "cp_EntryPanel";
            this.cp_EntryPanel.GotFocus += new System.EventHandler(this.cp_EntryPanel_GotFocus);
            // 
            // csl_D
            // 
            this.csl_D.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.csl_D.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.csl_D.ControlTabIndex = new System.Drawing.Point(1, 3);
            resources.ApplyResources(this.csl_D, "csl_D");
            this.csl_D.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items1"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items2"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items3"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items4"));
            this.csl_D.Items.Add(resources.GetString("csl_D.Items5"));
            this.csl_D.Name = "csl_D";
            this.csl_D.Selection = 1;
            this.csl_D.UpdateText = true;
            // 
            // csl_C
            // 
            this.csl_C.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.csl_C.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.csl_C.ControlTabIndex = new System.Drawing.Point(1, 2);
            resources.ApplyResources(this.csl_C, "csl_C");
            this.csl_C.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items1"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items2"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items3"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items4"));
            this.csl_C.Items.Add(resources.GetString("csl_C.Items5"));
            this.csl_C.Name = "csl_C";
            this.csl_C.Selection = 1;
            this.csl_C.UpdateText = true;
            // 
            // csl_B
            // 
            this.csl_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.csl_B.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.csl_B.ControlTabIndex = new System.Drawing.Point(1, 1);
            resources.ApplyResources(this.csl_B, "csl_B");
            this.csl_B.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items1"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items2"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items3"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items4"));
            this.csl_B.Items.Add(resources.GetString("csl_B.Items5"));
            this.csl_B.Name = "csl_B";
            this.csl_B.Selection = 1;
            this.csl_B.UpdateText = true;
            // 
            // csl_A
            // 
            this.csl_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.csl_A.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.csl_A.ControlTabIndex = new System.Drawing.Point(1, 0);
            resources.ApplyResources(this.csl_A, "csl_A");
            this.csl_A.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items1"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items2"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items3"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items4"));
            this.csl_A.Items.Add(resources.GetString("csl_A.Items5"));
            this.csl_A.Name = "csl_A";
            this.csl_A.Selection = 1;
            this.csl_A.UpdateText = true;
            // 
            // cl_PumpD
            // 
            this.cl_PumpD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PumpD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpD, "cl_PumpD");
            this.cl_PumpD.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PumpD.Name = "cl_PumpD";
            // 
            // cl_PumpC
            // 
            this.cl_PumpC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PumpC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpC, "cl_PumpC");
            this.cl_PumpC.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PumpC.Name = "cl_PumpC";
            // 
            // cl_PumpB
            // 
            this.cl_PumpB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PumpB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpB, "cl_PumpB");
            this.cl_PumpB.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PumpB.Name = "cl_PumpB";
            // 
            // cl_PumpA
            // 
            this.cl_PumpA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PumpA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PumpA, "cl_PumpA");
            this.cl_PumpA.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PumpA.Name = "cl_PumpA";
            // 
            // cl_PercentSymD
            // 
            this.cl_PercentSymD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PercentSymD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymD, "cl_PercentSymD");
            this.cl_PercentSymD.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PercentSymD.Name = "cl_PercentSymD";
            // 
            // cwl_CompD
            // 
            this.cwl_CompD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_CompD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.cwl_CompD.Controls.Add(this.rbl_CompDInfo);
            this.cwl_CompD.Controls.Add(this.controllerReadbackLabel1);
            this.cwl_CompD.ControlTabIndex = new System.Drawing.Point(2, 3);
            resources.ApplyResources(this.cwl_CompD, "cwl_CompD");
            this.cwl_CompD.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.cwl_CompD.Maximum = 100;
            this.cwl_CompD.Minimum = 0;
            this.cwl_CompD.Name = "cwl_CompD";
            this.cwl_CompD.Precision = 1;
            this.cwl_CompD.RangeExceptionValue = double.NaN;
            this.cwl_CompD.TabStop = false;
            this.cwl_CompD.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompD.UpdateText = true;
            this.cwl_CompD.ZeroIsOff = false;
            this.cwl_CompD.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompD_ValueChanged);
            // 
            // rbl_CompDInfo
            // 
            this.rbl_CompDInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.rbl_CompDInfo.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.rbl_CompDInfo, "rbl_CompDInfo");
            this.rbl_CompDInfo.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Regular;
            this.rbl_CompDInfo.ForeColor = System.Drawing.Color.SlateGray;
            this.rbl_CompDInfo.Name = "rbl_CompDInfo";
            this.rbl_CompDInfo.UpdateText = true;
            // 
            // controllerReadbackLabel1
            // 
            this.controllerReadbackLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.controllerReadbackLabel1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.controllerReadbackLabel1, "controllerReadbackLabel1");
            this.controllerReadbackLabel1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Regular;
            this.controllerReadbackLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.controllerReadbackLabel1.Name = "controllerReadbackLabel1";
            this.controllerReadbackLabel1.UpdateText = true;
            // 
            // cl_PercentSymC
            // 
            this.cl_PercentSymC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cl_PercentSymC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_PercentSymC, "cl_PercentSymC");
            this.cl_PercentSymC.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_PercentSymC.Name = "cl_PercentSymC";
            // 
            // cwl_CompC
            // 
            this.cwl_CompC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.cwl_CompC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            this.cwl_CompC.Controls.Add(this.DefaultLabel);
            this.cwl_CompC.ControlTabIndex = new System.Drawing.Point(2, 2);
            resources.ApplyResources(this.cwl_CompC, "cwl_CompC");
            this.cwl_CompC.FontStyle = ((Talrelor.DALLENOR.CompactUtilities.FontStyleType)((Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline)));
            this.cwl_CompC.Maximum = 100;
            this.cwl_CompC.Minimum = 0;
            this.cwl_CompC.Name = "cwl_CompC";
            this.cwl_CompC.Precision = 1;
            this.cwl_CompC.RangeExceptionValue = double.NaN;
            this.cwl_CompC.TabStop = false;
            this.cwl_CompC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.cwl_CompC.UpdateText = true;
            this.cwl_CompC.ZeroIsOff = false;
            this.cwl_CompC.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompC_ValueChanged);
            // 
            // DefaultLabel
            // 
            this.DefaultLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.DefaultLabel.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.DefaultLabel, "DefaultLabel");
            this.DefaultLabel.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Regular;
            this.DefaultLabel.ForeColor = System.Drawing.Color.SlateGray;
            this.DefaultLabel.Name = "DefaultLabel";
            this.DefaultLabel.UpdateText = true;
            // 
            // CoreQSMControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cp_EntryPanel);
            this.Controls.Add(this.lsc_Flow);
            this.Controls.Add(this.crl_State);
            this.Name = "CoreQSMControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.cp_EntryPanel)).EndInit();
            this.cp_EntryPanel.ResumeLayout(false);
            this.cwl_CompD.ResumeLayout(false);
            this.cwl_CompC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
