/*
 * Builds a pump panel with an editable flow rate, four editable composition percentages A to D, a
 * pressure readback, and per-channel labels that give way to solvent-valve selectors when the
 * instrument reports valves. Each composition label's ValueChanged handler rewrites the other
 * percentages so that the four add up to 100. InitializeDefaults sets up the selectors from the
 * CoreQSMInterface valve counts. When the panel reports a change, ApplyChanges sends flow,
 * composition and valve positions to the instrument for UpdatingPageControl.SystemName.
 * instrumentSpecificUpdate fetches status XML and keeps only the entries whose names are in
 * controlNames.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR {
    public class CoreQSMSystemControl : APumpComponent {
        /// <summary>
        /// Owns the components created with it in InitializeComponent, and is disposed in Dispose
        /// when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ControllerLabel cl_PressureUnits;
        private ControllerLabel cl_FlowUnits;
        private ControllerWritableLabel cwl_CompA;
        private ControllerReadbackLabel crl_PressureStatus;
        private ControllerWritableLabel cwl_CompB;
        private ControllerWritableLabel cwl_FlowStatus;
        private ControllerLabel cl_PercentSymA;
        private ControllerLabel cl_PercentSymB;
        private ControllerWritableLabel cwl_CompC;
        /// <summary>
        /// Docked to fill inside cwl_CompC, so it sits over that label's own area.
        /// </summary>
        private ControllerReadbackLabel controllerReadbackLabel2;
        private ControllerLabel cl_PercentSymC;
        private ControllerWritableLabel cwl_CompD;
        /// <summary>
        /// DefaultLabel and controllerReadbackLabel1 are both fill-docked children of cwl_CompD.
        /// </summary>
        private ControllerReadbackLabel DefaultLabel;
        private ControllerReadbackLabel controllerReadbackLabel1;
        private ControllerLabel cl_PercentSymD;
        private ControllerLabel cl_PumpA;
        private ControllerLabel cl_PumpB;
        private ControllerLabel cl_PumpC;
        private ControllerLabel cl_PumpD;
        /// <summary>
        /// Its ControlValueChanged flag drives both Value and ApplyChanges, and its Controls
        /// collection is what SubControls exposes.
        /// </summary>
        protected ControlPanel entryPanel;
        /// <summary>
        /// Each selector starts with six fixed items and Selection 1; initializeSelectValveControls
        /// rebuilds the items from the instrument's valve count for that channel.
        /// </summary>
        private ControllerSelectorLabel csl_A;
        private ControllerSelectorLabel csl_B;
        private ControllerSelectorLabel csl_C;
        private ControllerSelectorLabel csl_D;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The writable labels are created without the container and are owned only through
        /// entryPanel.Controls. Starting texts are composition A 100.0, B to D 0.0, and flow 1.000
        /// within 0 to 2 at three decimals.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            this.cl_PressureUnits = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_FlowUnits = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cwl_CompA = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.crl_PressureStatus = new ControllerReadbackLabel(components);
            this.cwl_CompB = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.cwl_FlowStatus = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.cl_PercentSymA = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_PercentSymB = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cwl_CompC = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.controllerReadbackLabel2 = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(components);
            this.cl_PercentSymC = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cwl_CompD = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.DefaultLabel = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(components);
            this.controllerReadbackLabel1 = new Talrelor.DALLENOR.CompactUtilities.ControllerReadbackLabel(components);
            this.cl_PercentSymD = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_PumpA = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_PumpB = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_PumpC = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.cl_PumpD = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(components);
            this.entryPanel = new Talrelor.DALLENOR.CompactUtilities.ControlPanel(components);
            this.csl_D = new Talrelor.DALLENOR.CompactUtilities.ControllerSelectorLabel(components);
            this.csl_C = new Talrelor.DALLENOR.CompactUtilities.ControllerSelectorLabel(components);
            this.csl_B = new Talrelor.DALLENOR.CompactUtilities.ControllerSelectorLabel(components);
            this.csl_A = new Talrelor.DALLENOR.CompactUtilities.ControllerSelectorLabel(components);
            this.cwl_CompC.SuspendLayout();
            this.cwl_CompD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entryPanel)).BeginInit();
            this.entryPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cl_PressureUnits
            // 
            this.cl_PressureUnits.BackColor = Color.FromArgb(213, 223, 238);
            this.cl_PressureUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PressureUnits.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PressureUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PressureUnits.Location = new System.Drawing.Point(54, 7);
            this.cl_PressureUnits.Name = "cl_PressureUnits";
            this.cl_PressureUnits.Size = new System.Drawing.Size(36, 22);
            this.cl_PressureUnits.Text = "psi";
            // 
            // cl_FlowUnits
            // 
            this.cl_FlowUnits.BackColor = Color.FromArgb(213, 223, 238);
            this.cl_FlowUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_FlowUnits.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_FlowUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_FlowUnits.Location = new System.Drawing.Point(50, 32);
            this.cl_FlowUnits.Name = "cl_FlowUnits";
            this.cl_FlowUnits.Size = new System.Drawing.Size(60, 22);
            this.cl_FlowUnits.Text = "mL/min";
            // 
            // cwl_CompA
            // 
            this.cwl_CompA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_CompA.ControlTabIndex = new System.Drawing.Point(2, 0);
            this.cwl_CompA.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.cwl_CompA.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.cwl_CompA.Location = new System.Drawing.Point(124, 1);
            this.cwl_CompA.Maximum = 100;
            this.cwl_CompA.Minimum = 0;
            this.cwl_CompA.Name = "cwl_CompA";
            this.cwl_CompA.Precision = 1;
            this.cwl_CompA.RangeExceptionValue = double.NaN;
            this.cwl_CompA.Size = new System.Drawing.Size(44, 15);
            this.cwl_CompA.TabIndex = 40;
            this.cwl_CompA.TabStop = false;
            this.cwl_CompA.Text = "100.0";
            this.cwl_CompA.TextAlign = ContentAlignment.TopRight;
            this.cwl_CompA.UpdateText = true;
            this.cwl_CompA.ZeroIsOff = false;
            this.cwl_CompA.ValueChanged += new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel.ValueChangedEventHandler(this.lbl_CompA_ValueChanged);
            // 
            // crl_PressureStatus
            // 
            this.crl_PressureStatus.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.crl_PressureStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.crl_PressureStatus.Font = new System.Drawing.Font("Trebuchet MS", 10F, FontStyle.Regular);
            this.crl_PressureStatus.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.crl_PressureStatus.Location = new System.Drawing.Point(4, 7);
            this.crl_PressureStatus.Name = "crl_PressureStatus";
            this.crl_PressureStatus.Size = new System.Drawing.Size(44, 22);
            this.crl_PressureStatus.Text = "10000";
            this.crl_PressureStatus.TextAlign = ContentAlignment.TopRight;
            this.crl_PressureStatus.UpdateText = true;
            // 
            // cwl_CompB
            // 
            this.cwl_CompB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_CompB.ControlTabIndex = new System.Drawing.Point(2, 1);
            this.cwl_CompB.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.cwl_CompB.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.cwl_CompB.Location = new System.Drawing.Point(124, 14);
            this.cwl_CompB.Maximum = 100;
            this.cwl_CompB.Minimum = 0;
            this.cwl_CompB.Name = "cwl_CompB";
            this.cwl_CompB.Precision = 1;
            this.cwl_CompB.RangeExceptionValue = double.NaN;
            this.cwl_CompB.Size = new System.Drawing.Size(44, 15);
            this.cwl_CompB.TabIndex = 41;
            this.cwl_CompB.TabStop = false;
            this.cwl_CompB.Text = "0.0";
            this.cwl_CompB.TextAlign = ContentAlignment.TopRight;
            this.cwl_CompB.UpdateText = true;
            this.cwl_CompB.ZeroIsOff = false;
            this.cwl_CompB.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.lbl_CompB_ValueChanged);
            // 
            // cwl_FlowStatus
            // 
            this.cwl_FlowStatus.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_FlowStatus.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_FlowStatus.ControlTabIndex = new System.Drawing.Point(0, 2);
            this.cwl_FlowStatus.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.cwl_FlowStatus.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.cwl_FlowStatus.Location = new System.Drawing.Point(4, 32);
            this.cwl_FlowStatus.Maximum = 2;
            this.cwl_FlowStatus.Minimum = 0;
            this.cwl_FlowStatus.Name = "cwl_FlowStatus";
            this.cwl_FlowStatus.Precision = 3;
            this.cwl_FlowStatus.RangeExceptionValue = double.NaN;
            this.cwl_FlowStatus.Size = new System.Drawing.Size(44, 22);
            this.cwl_FlowStatus.TabIndex = 36;
            this.cwl_FlowStatus.TabStop = false;
            this.cwl_FlowStatus.Text = "1.000";
            this.cwl_FlowStatus.TextAlign = ContentAlignment.TopRight;
            this.cwl_FlowStatus.UpdateText = true;
            this.cwl_FlowStatus.ZeroIsOff = false;
            // 
            // cl_PercentSymA
            // 
            this.cl_PercentSymA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PercentSymA.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PercentSymA.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PercentSymA.Location = new System.Drawing.Point(174, 1);
            this.cl_PercentSymA.Name = "cl_PercentSymA";
            this.cl_PercentSymA.Size = new System.Drawing.Size(22, 15);
            this.cl_PercentSymA.Text = "%";
            // 
            // cl_PercentSymB
            // 
            this.cl_PercentSymB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PercentSymB.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PercentSymB.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PercentSymB.Location = new System.Drawing.Point(174, 14);
            this.cl_PercentSymB.Name = "cl_PercentSymB";
            this.cl_PercentSymB.Size = new System.Drawing.Size(22, 15);
            this.cl_PercentSymB.Text = "%";
            // 
            // cwl_CompC
            // 
            this.cwl_CompC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_CompC.Controls.Add(this.controllerReadbackLabel2);
            this.cwl_CompC.ControlTabIndex = new System.Drawing.Point(2, 2);
            this.cwl_CompC.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.cwl_CompC.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.cwl_CompC.Location = new System.Drawing.Point(124, 27);
            this.cwl_CompC.Maximum = 100;
            this.cwl_CompC.Minimum = 0;
            this.cwl_CompC.Name = "cwl_CompC";
            this.cwl_CompC.Precision = 1;
            this.cwl_CompC.RangeExceptionValue = double.NaN;
            this.cwl_CompC.Size = new System.Drawing.Size(44, 15);
            this.cwl_CompC.TabIndex = 49;
            this.cwl_CompC.TabStop = false;
            this.cwl_CompC.Text = "0.0";
            this.cwl_CompC.TextAlign = ContentAlignment.TopRight;
            this.cwl_CompC.UpdateText = true;
            this.cwl_CompC.ZeroIsOff = false;
            this.cwl_CompC.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompC_ValueChanged);
            // 
            // controllerReadbackLabel2
            // 
            this.controllerReadbackLabel2.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.controllerReadbackLabel2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.controllerReadbackLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controllerReadbackLabel2.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.controllerReadbackLabel2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Regular;
            this.controllerReadbackLabel2.ForeColor = System.Drawing.Color.SlateGray;
            this.controllerReadbackLabel2.Location = new System.Drawing.Point(0, 0);
            this.controllerReadbackLabel2.Name = "controllerReadbackLabel2";
            this.controllerReadbackLabel2.Size = new System.Drawing.Size(44, 15);
            this.controllerReadbackLabel2.Text = "0.0";
            this.controllerReadbackLabel2.TextAlign = ContentAlignment.TopRight;
            this.controllerReadbackLabel2.UpdateText = true;
            // 
            // cl_PercentSymC
            // 
            this.cl_PercentSymC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PercentSymC.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PercentSymC.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PercentSymC.Location = new System.Drawing.Point(174, 27);
            this.cl_PercentSymC.Name = "cl_PercentSymC";
            this.cl_PercentSymC.Size = new System.Drawing.Size(22, 15);
            this.cl_PercentSymC.Text = "%";
            // 
            // cwl_CompD
            // 
            this.cwl_CompD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cwl_CompD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_CompD.Controls.Add(this.DefaultLabel);
            this.cwl_CompD.Controls.Add(this.controllerReadbackLabel1);
            this.cwl_CompD.ControlTabIndex = new System.Drawing.Point(2, 3);
            this.cwl_CompD.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.cwl_CompD.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.cwl_CompD.Location = new System.Drawing.Point(124, 42);
            this.cwl_CompD.Maximum = 100;
            this.cwl_CompD.Minimum = 0;
            this.cwl_CompD.Name = "cwl_CompD";
            this.cwl_CompD.Precision = 1;
            this.cwl_CompD.RangeExceptionValue = double.NaN;
            this.cwl_CompD.Size = new System.Drawing.Size(44, 15);
            this.cwl_CompD.TabIndex = 54;
            this.cwl_CompD.TabStop = false;
            this.cwl_CompD.Text = "0.0";
            this.cwl_CompD.TextAlign = ContentAlignment.TopRight;
            this.cwl_CompD.UpdateText = true;
            this.cwl_CompD.ZeroIsOff = false;
            this.cwl_CompD.ValueChanged += new ControllerWritableLabel.ValueChangedEventHandler(this.cwl_CompD_ValueChanged);
            // 
            // DefaultLabel
            // 
            this.DefaultLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.DefaultLabel.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.DefaultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DefaultLabel.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.DefaultLabel.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.DefaultLabel.ForeColor = System.Drawing.Color.Blue;
            this.DefaultLabel.Location = new System.Drawing.Point(0, 0);
            this.DefaultLabel.Name = "DefaultLabel";
            this.DefaultLabel.Size = new System.Drawing.Size(44, 15);
            this.DefaultLabel.Text = "0.0";
            this.DefaultLabel.TextAlign = ContentAlignment.TopRight;
            this.DefaultLabel.UpdateText = true;
            // 
            // controllerReadbackLabel1
            // 
            this.controllerReadbackLabel1.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.controllerReadbackLabel1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.controllerReadbackLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controllerReadbackLabel1.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.controllerReadbackLabel1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Regular;
            this.controllerReadbackLabel1.ForeColor = System.Drawing.Color.SlateGray;
            this.controllerReadbackLabel1.Location = new System.Drawing.Point(0, 0);
            this.controllerReadbackLabel1.Name = "controllerReadbackLabel1";
            this.controllerReadbackLabel1.Size = new System.Drawing.Size(44, 15);
            this.controllerReadbackLabel1.Text = "0.0";
            this.controllerReadbackLabel1.TextAlign = ContentAlignment.TopRight;
            this.controllerReadbackLabel1.UpdateText = true;
            // 
            // cl_PercentSymD
            // 
            this.cl_PercentSymD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PercentSymD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PercentSymD.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PercentSymD.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PercentSymD.Location = new System.Drawing.Point(174, 42);
            this.cl_PercentSymD.Name = "cl_PercentSymD";
            this.cl_PercentSymD.Size = new System.Drawing.Size(22, 15);
            this.cl_PercentSymD.Text = "%";
            // 
            // cl_PumpA
            // 
            this.cl_PumpA.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpA.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PumpA.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PumpA.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PumpA.Location = new System.Drawing.Point(107, 1);
            this.cl_PumpA.Name = "cl_PumpA";
            this.cl_PumpA.Size = new System.Drawing.Size(22, 15);
            this.cl_PumpA.Text = "A";
            // 
            // cl_PumpB
            // 
            this.cl_PumpB.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpB.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PumpB.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PumpB.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PumpB.Location = new System.Drawing.Point(107, 14);
            this.cl_PumpB.Name = "cl_PumpB";
            this.cl_PumpB.Size = new System.Drawing.Size(22, 15);
            this.cl_PumpB.Text = "B";
            // 
            // cl_PumpC
            // 
            this.cl_PumpC.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpC.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PumpC.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PumpC.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PumpC.Location = new System.Drawing.Point(107, 27);
            this.cl_PumpC.Name = "cl_PumpC";
            this.cl_PumpC.Size = new System.Drawing.Size(22, 15);
            this.cl_PumpC.Text = "C";
            // 
            // cl_PumpD
            // 
            this.cl_PumpD.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_PumpD.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cl_PumpD.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Bold);
            this.cl_PumpD.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_PumpD.Location = new System.Drawing.Point(107, 42);
            this.cl_PumpD.Name = "cl_PumpD";
            this.cl_PumpD.Size = new System.Drawing.Size(22, 15);
            this.cl_PumpD.Text = "D";
            // 
            // entryPanel
            // 
            this.entryPanel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.entryPanel.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Flat;
            this.entryPanel.BorderColor = System.Drawing.Color.Blue;
            this.entryPanel.ColorChanged = System.Drawing.Color.White;
            this.entryPanel.Controls.Add(this.csl_D);
            this.entryPanel.Controls.Add(this.csl_C);
            this.entryPanel.Controls.Add(this.csl_B);
            this.entryPanel.Controls.Add(this.csl_A);
            this.entryPanel.Controls.Add(this.cwl_CompA);
            this.entryPanel.Controls.Add(this.cwl_CompB);
            this.entryPanel.Controls.Add(this.cwl_CompC);
            this.entryPanel.Controls.Add(this.cwl_CompD);
            this.entryPanel.Controls.Add(this.cl_PumpD);
            this.entryPanel.Controls.Add(this.cl_PumpC);
            this.entryPanel.Controls.Add(this.cl_PumpB);
            this.entryPanel.Controls.Add(this.cl_PumpA);
            this.entryPanel.Controls.Add(this.cl_PercentSymD);
            this.entryPanel.Controls.Add(this.cl_PercentSymC);
            this.entryPanel.Controls.Add(this.cl_PercentSymB);
            this.entryPanel.Controls.Add(this.cl_PercentSymA);
            this.entryPanel.Controls.Add(this.cwl_FlowStatus);
            this.entryPanel.Controls.Add(this.crl_PressureStatus);
            this.entryPanel.Controls.Add(this.cl_FlowUnits);
            this.entryPanel.Controls.Add(this.cl_PressureUnits);
            this.entryPanel.CurrentValue = null;
            this.entryPanel.Dock = DockStyle.Fill;
            this.entryPanel.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic | Talrelor.DALLENOR.CompactUtilities.FontStyleType.Strikeout;
            this.entryPanel.Location = new System.Drawing.Point(0, 0);
            this.entryPanel.Name = "entryPanel";
            this.entryPanel.Size = new System.Drawing.Size(208, 60);
            // 
            // csl_D
            // 
            this.csl_D.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_D.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.csl_D.ControlTabIndex = new System.Drawing.Point(1, 3);
            this.csl_D.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.csl_D.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.csl_D.Items.Add("D1");
            this.csl_D.Items.Add("D2");
            this.csl_D.Items.Add("D3");
            this.csl_D.Items.Add("D4");
            this.csl_D.Items.Add("D5");
            this.csl_D.Items.Add("D6");
            this.csl_D.Location = new System.Drawing.Point(105, 42);
            this.csl_D.Name = "csl_D";
            this.csl_D.Selection = 1;
            this.csl_D.Size = new System.Drawing.Size(24, 15);
            this.csl_D.UpdateText = true;
            // 
            // csl_C
            // 
            this.csl_C.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_C.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.csl_C.ControlTabIndex = new System.Drawing.Point(1, 2);
            this.csl_C.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.csl_C.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.csl_C.Items.Add("C1");
            this.csl_C.Items.Add("C2");
            this.csl_C.Items.Add("C3");
            this.csl_C.Items.Add("C4");
            this.csl_C.Items.Add("C5");
            this.csl_C.Items.Add("C6");
            this.csl_C.Location = new System.Drawing.Point(105, 27);
            this.csl_C.Name = "csl_C";
            this.csl_C.Selection = 1;
            this.csl_C.Size = new System.Drawing.Size(24, 15);
            this.csl_C.UpdateText = true;
            // 
            // csl_B
            // 
            this.csl_B.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_B.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.csl_B.ControlTabIndex = new System.Drawing.Point(1, 1);
            this.csl_B.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.csl_B.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.csl_B.Items.Add("B1");
            this.csl_B.Items.Add("B2");
            this.csl_B.Items.Add("B3");
            this.csl_B.Items.Add("B4");
            this.csl_B.Items.Add("B5");
            this.csl_B.Items.Add("B6");
            this.csl_B.Location = new System.Drawing.Point(105, 14);
            this.csl_B.Name = "csl_B";
            this.csl_B.Selection = 1;
            this.csl_B.Size = new System.Drawing.Size(24, 15);
            this.csl_B.UpdateText = true;
            // 
            // csl_A
            // 
            this.csl_A.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.csl_A.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.csl_A.ControlTabIndex = new System.Drawing.Point(1, 0);
            this.csl_A.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Underline);
            this.csl_A.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Underline;
            this.csl_A.Items.Add("A1");
            this.csl_A.Items.Add("A2");
            this.csl_A.Items.Add("A3");
            this.csl_A.Items.Add("A4");
            this.csl_A.Items.Add("A5");
            this.csl_A.Items.Add("A6");
            this.csl_A.Location = new System.Drawing.Point(105, 1);
            this.csl_A.Name = "csl_A";
            this.csl_A.Selection = 1;
            this.csl_A.Size = new System.Drawing.Size(24, 15);
            this.csl_A.UpdateText = true;
            // 
            // CoreQSMSystemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.entryPanel);
            this.Name = "CoreQSMSystemControl";
            this.Size = new System.Drawing.Size(208, 60);
            this.cwl_CompC.ResumeLayout(false);
            this.cwl_CompD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.entryPanel)).EndInit();
            this.entryPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public CoreQSMSystemControl() {
            InitializeComponent();
        }

        //stop any flow for system control page
        public override void StopFlow() {
            CoreQSMInterface.InstrumentControl.StopPump(UpdatingPageControl.SystemName);
        }

        public override bool IsOffline {
            get {
                return Offline;
            }
        }

        public override bool IsExclusive {
            get {
                return Exclusive;
            }
        }

        /// <summary>
        /// Callers reach the individual labels and selectors through the panel's collection, not
        /// through this control's own Controls.
        /// </summary>
        public override System.Windows.Forms.Control.ControlCollection SubControls {
            get {
                return entryPanel.Controls;
            }
        }

        /// <summary>
        /// Reports only whether anything was edited, as the text "True" or "False"; assigning a
        /// value has no effect.
        /// </summary>
        public override string Value {
            get {
                return entryPanel.ControlValueChanged.ToString();
            }
            set {
            }
        }

        /// <summary>
        /// Any exception, whether from setting up the selectors or from the defaults request, is
        /// swallowed and reported as false.
        /// </summary>
        public override bool InitializeDefaults() {
            try {
                initializeSelectValveControls();
                CoreQSMInterface.InstrumentControl.GetPageControlDefaultsXml(UpdatingPageControl.SystemName, "SystemControl");
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        public override void instrumentSpecificUpdate(ref XmlNode xn) {
            string xml = CoreQSMInterface.InstrumentControl.GetControlStatusXml(UpdatingPageControl.SystemName);
            // With no status XML, xn keeps whatever the caller passed in.
            if (xml != null) {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(xml);
                // Assumes the reply contains Page/Name and Page/ControlsState; if either is
                // missing, the XmlNode indexer returns null and the access throws.
                xd.DocumentElement["Page"]["Name"].InnerText = Name;
                //controls not in the expected control names are removed
                List<XmlNode> removeXNlist = new List<XmlNode>();
                foreach (XmlNode controlXN in xd.DocumentElement["Page"]["ControlsState"].ChildNodes) {
                    if (!controlNames.Contains(controlXN.Name))
                        removeXNlist.Add(controlXN);
                }
                foreach (XmlNode controlXN in removeXNlist) {
                    xd.DocumentElement["Page"]["ControlsState"].RemoveChild(controlXN);
                }
                // Through ref, the caller's node is replaced by the whole trimmed document.
                xn = xd;
            }
        }

        public override void ApplyChanges(bool acknowledge) {
            bool flowChanged = false;
            // With acknowledge set, an edit is sent only if the user answers Yes; without it, any
            // edit is sent straight away.
            if (acknowledge && entryPanel.ControlValueChanged) {
                if (System.Windows.Forms.DialogResult.Yes == ControllerMessageBox.Show(Talrelor.DALLENOR.Resources.GetString("MsgBox_SetFlow"), ControllerMessageBoxButtons.YesNo)) {
                    flowChanged = true;
                }
            }
            else if (entryPanel.ControlValueChanged) {
                flowChanged = true;
            }
            if (flowChanged) {
                // Convert.ToSingle throws on text that does not parse in the current culture, so
                // nothing, valves included, is sent in that case.
                CoreQSMInterface.InstrumentControl.SetFlowParameters(UpdatingPageControl.SystemName, Convert.ToSingle(cwl_FlowStatus.Text), Convert.ToSingle(cwl_CompA.Text), Convert.ToSingle(cwl_CompB.Text), Convert.ToSingle(cwl_CompC.Text), Convert.ToSingle(cwl_CompD.Text));
                // Valve index 0 to 3 matches channel A to D. A channel with no valves is skipped,
                // and the position sent is Selection + 1, so Selection 1 sends 2.
                if (0 != CoreQSMInterface.valveCountA && csl_A.Selection <= CoreQSMInterface.valveCountA) {
                    CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 0, csl_A.Selection + 1);
                }
                if (0 != CoreQSMInterface.valveCountB && csl_B.Selection <= CoreQSMInterface.valveCountB) {
                    CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 1, csl_B.Selection + 1);
                }
                if (0 != CoreQSMInterface.valveCountC && csl_C.Selection <= CoreQSMInterface.valveCountC) {
                    CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 2, csl_C.Selection + 1);
                }
                if (0 != CoreQSMInterface.valveCountD && csl_D.Selection <= CoreQSMInterface.valveCountD) {
                    CoreQSMInterface.InstrumentControl.SetSolventSelectionValvePosition(UpdatingPageControl.SystemName, 3, csl_D.Selection + 1);
                }
            }
        }

        delegate void voidDelegate();
        private void initializeSelectValveControls() {
            // Called from a non-UI thread, it re-enters itself on the control's thread through
            // Invoke and then returns.
            if (InvokeRequired) {
                Invoke(new voidDelegate(initializeSelectValveControls));
                return;
            }
            // A zero count shows the plain channel letter; otherwise the selector replaces it,
            // with items rebuilt as A1 to An, for example A1, A2, A3 for a count of 3.
            if (0 == CoreQSMInterface.valveCountA) {
                cl_PumpA.Visible = true;
                csl_A.Visible = false;
            }
            else {
                cl_PumpA.Visible = false;
                csl_A.Visible = true;
                csl_A.Items.Clear();
                for (int i = 1; i <= CoreQSMInterface.valveCountA; ++i) {
                    csl_A.Items.Add(string.Format("A{0}", i));
                }
            }
            if (0 == CoreQSMInterface.valveCountB) {
                cl_PumpB.Visible = true;
                csl_B.Visible = false;
            }
            else {
                cl_PumpB.Visible = false;
                csl_B.Visible = true;
                csl_B.Items.Clear();
                for (int i = 1; i <= CoreQSMInterface.valveCountB; ++i) {
                    csl_B.Items.Add(string.Format("B{0}", i));
                }
            }
            if (0 == CoreQSMInterface.valveCountC) {
                cl_PumpC.Visible = true;
                csl_C.Visible = false;
            }
            else {
                cl_PumpC.Visible = false;
                csl_C.Visible = true;
                csl_C.Items.Clear();
                for (int i = 1; i <= CoreQSMInterface.valveCountC; ++i) {
                    csl_C.Items.Add(string.Format("C{0}", i));
                }
            }
            if (0 == CoreQSMInterface.valveCountD) {
                cl_PumpD.Visible = true;
                csl_D.Visible = false;
            }
            else {
                cl_PumpD.Visible = false;
                csl_D.Visible = true;
                csl_D.Items.Clear();
                for (int i = 1; i <= CoreQSMInterface.valveCountD; ++i) {
                    csl_D.Items.Add(string.Format("D{0}", i));
                }
            }

        }

        /// <summary>
        /// Editing A assigns everything else to B: A 70 gives B 30.0, C 0.0, D 0.0.
        /// </summary>
        private void lbl_CompA_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
            cwl_CompB.ForceText((100.0 - double.Parse(cwl_CompA.Value)).ToString("0.0"));
            cwl_CompC.ForceText("0.0");
            cwl_CompD.ForceText("0.0");
        }

        /// <summary>
        /// If A + B is under 100, C takes the rest (A 60, B 20 gives C 20.0); otherwise A yields (A
        /// 60, B 50 gives A 50.0), and both C and D are zeroed.
        /// </summary>
        private void lbl_CompB_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
            double currentTotal = double.Parse(cwl_CompA.Value) + double.Parse(cwl_CompB.Value);
            if (currentTotal < 100.0) {
                cwl_CompC.ForceText((100.0 - currentTotal).ToString("0.0"));
                cwl_CompD.ForceText("0.0");
            }
            else {
                cwl_CompA.ForceText((100.0 - double.Parse(cwl_CompB.Value)).ToString("0.0"));
                cwl_CompC.ForceText("0.0");
                cwl_CompD.ForceText("0.0");
            }
        }

        private void cwl_CompC_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
            double A = double.Parse(cwl_CompA.Value);
            double B = double.Parse(cwl_CompB.Value);
            double C = double.Parse(cwl_CompC.Value);
            double D = double.Parse(cwl_CompD.Value);

            // roomForC is the room left for C once A, B and D are kept. Under 100 in total, D takes
            // the remainder. Otherwise B gives up the excess, and if B is too small it drops to 0
            // and A becomes 100 - C. E.g. A 90, B 10, C 30, D 0 gives B 0 and A 70.
            double roomForC = 100.0 - A - B - D;
            if (A + B + C < 100.0) {
                cwl_CompD.ForceText((100.0 - A - B - C).ToString("0.0"));
            }
            else {
                // For example, A 50, B 30, C 20, D 10 gives roomForC 10 and A + B + C exactly 100,
                // so B becomes 30 - 20 + 10 = 20 and the total stays 100.
                if (B >= (C - roomForC)) {
                    cwl_CompB.ForceText((B - C + roomForC).ToString("0.0"));
                }
                else {
                    cwl_CompB.ForceText("0.0");
                    cwl_CompA.ForceText((100.0 - C).ToString("0.0"));
                    cwl_CompD.ForceText("0.0");
                }
            }
        }

        private void cwl_CompD_ValueChanged(object sender, ControllerWritableLabel.ValueEventArgs e) {
            double A = double.Parse(cwl_CompA.Value);
            double B = double.Parse(cwl_CompB.Value);
            double C = double.Parse(cwl_CompC.Value);
            double D = double.Parse(cwl_CompD.Value);
            //check if percentages exceed 100, in which case reduce C, B and/or A
            if (A + B + C + D > 100.0) {
                // C is trimmed first, then B, then A. For example, A 50, B 30, C 20, D 40: A + B +
                // D is 120 but A + D is 90, so C becomes 0 and B becomes 10.
                if (A + B + D <= 100.0) {
                    cwl_CompC.ForceText((100.0 - A - B - D).ToString("0.0"));
                }
                else if (A + D <= 100.0) {
                    cwl_CompC.ForceText("0.0");
                    cwl_CompB.ForceText((100.0 - A - D).ToString("0.0"));
                }
                else {
                    cwl_CompC.ForceText("0.0");
                    cwl_CompB.ForceText("0.0");
                    cwl_CompA.ForceText((100.0 - D).ToString("0.0"));
                }
            }
            else {
                // At or under 100, C absorbs the gap: A 50, B 20, C 10, D 10 gives C 20.0.
                cwl_CompC.ForceText((100.0 - A - B - D).ToString("0.0"));
            }
        }
    }
}
