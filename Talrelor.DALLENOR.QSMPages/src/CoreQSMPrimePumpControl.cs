/*
 * Builds a page where the user picks which solvent lines and valve positions to prime and for how
 * long, then sends that choice to the instrument. InitializeComponent lays out a grid of 24
 * checkboxes, all checked by default, plus a time entry bounded to 0.1–60 with one decimal place.
 * The constructor then reads the instrument's config XML and adjusts each of the lines A to D. A
 * line whose selector-valve position count is 0 shrinks to one box, and any other line shows all
 * six. ApplyChanges copies the boxes into four six-element arrays and passes them with the parsed
 * time to PrimePump, then calls the base.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// ActionPageControl which is used for prompt for the action.
	/// </summary>
    public class CoreQSMPrimePumpControl : Talrelor.DALLENOR.CompactUtilities.ActionPageControl
	{
		#region Data Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Labels and the writable time field; cwl_Time's text is what ApplyChanges parses as the
        /// priming time.
        /// </summary>
        private Talrelor.DALLENOR.CompactUtilities.ControllerLabel cl_Time;
        private Talrelor.DALLENOR.CompactUtilities.ControllerLabel cl_TimeUnits;
        private Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel cwl_Time;
        private Talrelor.DALLENOR.CompactUtilities.ControllerLabel cl_Title;
        /// <summary>
        /// The letter is the solvent line and the digit is the valve position. Each box's
        /// ControlTabIndex is set to (position − 1, line index with A = 0 to D = 3); for example,
        /// D6 is (5, 3). cwl_Time is set to (0, 4), one row past line D.
        /// </summary>
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D6;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C6;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B6;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A6;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D5;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C5;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B5;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A5;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D4;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C4;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B4;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A4;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D3;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C3;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B3;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A3;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D2;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C2;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B2;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A2;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_D1;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_C1;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_B1;
        private Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox ccb_A1;

        #endregion

        #region Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose. It holds the checkboxes and
            // three labels created with this.components. cwl_Time was created without it.
            if (disposing)
            {
                if (components != null)
                {
                    // Disposes every component registered in the container by InitializeComponent.
                    components.Dispose();
                }
            }
            // Runs last on both paths, after the container has been released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreQSMPrimePumpControl));
            this.cl_Time = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.cl_TimeUnits = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.cwl_Time = new Talrelor.DALLENOR.CompactUtilities.ControllerWritableLabel();
            this.cl_Title = new Talrelor.DALLENOR.CompactUtilities.ControllerLabel(this.components);
            this.ccb_D6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A6 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A5 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A4 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A3 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A2 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_D1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_C1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_B1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.ccb_A1 = new Talrelor.DALLENOR.CompactUtilities.ControllerCheckBox(this.components);
            this.SuspendLayout();
            // 
            // cl_Time
            // 
            this.cl_Time.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.cl_Time.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_Time, "cl_Time");
            this.cl_Time.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Bold;
            this.cl_Time.Name = "cl_Time";
            // 
            // cl_TimeUnits
            // 
            this.cl_TimeUnits.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.cl_TimeUnits.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_TimeUnits, "cl_TimeUnits");
            this.cl_TimeUnits.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Italic;
            this.cl_TimeUnits.Name = "cl_TimeUnits";
            // 
            // cwl_Time
            // 
            this.cwl_Time.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.cwl_Time.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.cwl_Time.ControlTabIndex = new System.Drawing.Point(0, 4);
            resources.ApplyResources(this.cwl_Time, "cwl_Time");
            this.cwl_Time.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Double;
            this.cwl_Time.Maximum = 60;
            this.cwl_Time.Minimum = 0.1;
            this.cwl_Time.Name = "cwl_Time";
            this.cwl_Time.Precision = 1;
            this.cwl_Time.RangeExceptionValue = System.Double.NaN;
            this.cwl_Time.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cwl_Time.UpdateText = true;
            this.cwl_Time.ZeroIsOff = false;
            // 
            // cl_Title
            // 
            this.cl_Title.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.cl_Title.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            resources.ApplyResources(this.cl_Title, "cl_Title");
            this.cl_Title.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.Unspecified;
            this.cl_Title.Name = "cl_Title";
            // 
            // ccb_D6
            // 
            this.ccb_D6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D6.Checked = true;
            this.ccb_D6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D6.ControlTabIndex = new System.Drawing.Point(5, 3);
            this.ccb_D6.Editing = false;
            resources.ApplyResources(this.ccb_D6, "ccb_D6");
            this.ccb_D6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D6.Name = "ccb_D6";
            this.ccb_D6.Value = "true";
            // 
            // ccb_C6
            // 
            this.ccb_C6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C6.Checked = true;
            this.ccb_C6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C6.ControlTabIndex = new System.Drawing.Point(5, 2);
            this.ccb_C6.Editing = false;
            resources.ApplyResources(this.ccb_C6, "ccb_C6");
            this.ccb_C6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C6.Name = "ccb_C6";
            this.ccb_C6.Value = "true";
            // 
            // ccb_B6
            // 
            this.ccb_B6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B6.Checked = true;
            this.ccb_B6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B6.ControlTabIndex = new System.Drawing.Point(5, 1);
            this.ccb_B6.Editing = false;
            resources.ApplyResources(this.ccb_B6, "ccb_B6");
            this.ccb_B6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B6.Name = "ccb_B6";
            this.ccb_B6.Value = "true";
            // 
            // ccb_A6
            // 
            this.ccb_A6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A6.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A6.Checked = true;
            this.ccb_A6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A6.ControlTabIndex = new System.Drawing.Point(5, 0);
            this.ccb_A6.Editing = false;
            resources.ApplyResources(this.ccb_A6, "ccb_A6");
            this.ccb_A6.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A6.Name = "ccb_A6";
            this.ccb_A6.Value = "true";
            // 
            // ccb_D5
            // 
            this.ccb_D5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D5.Checked = true;
            this.ccb_D5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D5.ControlTabIndex = new System.Drawing.Point(4, 3);
            this.ccb_D5.Editing = false;
            resources.ApplyResources(this.ccb_D5, "ccb_D5");
            this.ccb_D5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D5.Name = "ccb_D5";
            this.ccb_D5.Value = "true";
            // 
            // ccb_C5
            // 
            this.ccb_C5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C5.Checked = true;
            this.ccb_C5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C5.ControlTabIndex = new System.Drawing.Point(4, 2);
            this.ccb_C5.Editing = false;
            resources.ApplyResources(this.ccb_C5, "ccb_C5");
            this.ccb_C5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C5.Name = "ccb_C5";
            this.ccb_C5.Value = "true";
            // 
            // ccb_B5
            // 
            this.ccb_B5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B5.Checked = true;
            this.ccb_B5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B5.ControlTabIndex = new System.Drawing.Point(4, 1);
            this.ccb_B5.Editing = false;
            resources.ApplyResources(this.ccb_B5, "ccb_B5");
            this.ccb_B5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B5.Name = "ccb_B5";
            this.ccb_B5.Value = "true";
            // 
            // ccb_A5
            // 
            this.ccb_A5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A5.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A5.Checked = true;
            this.ccb_A5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A5.ControlTabIndex = new System.Drawing.Point(4, 0);
            this.ccb_A5.Editing = false;
            resources.ApplyResources(this.ccb_A5, "ccb_A5");
            this.ccb_A5.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A5.Name = "ccb_A5";
            this.ccb_A5.Value = "true";
            // 
            // ccb_D4
            // 
            this.ccb_D4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D4.Checked = true;
            this.ccb_D4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D4.ControlTabIndex = new System.Drawing.Point(3, 3);
            this.ccb_D4.Editing = false;
            resources.ApplyResources(this.ccb_D4, "ccb_D4");
            this.ccb_D4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D4.Name = "ccb_D4";
            this.ccb_D4.Value = "true";
            // 
            // ccb_C4
            // 
            this.ccb_C4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C4.Checked = true;
            this.ccb_C4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C4.ControlTabIndex = new System.Drawing.Point(3, 2);
            this.ccb_C4.Editing = false;
            resources.ApplyResources(this.ccb_C4, "ccb_C4");
            this.ccb_C4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C4.Name = "ccb_C4";
            this.ccb_C4.Value = "true";
            // 
            // ccb_B4
            // 
            this.ccb_B4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B4.Checked = true;
            this.ccb_B4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B4.ControlTabIndex = new System.Drawing.Point(3, 1);
            this.ccb_B4.Editing = false;
            resources.ApplyResources(this.ccb_B4, "ccb_B4");
            this.ccb_B4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B4.Name = "ccb_B4";
            this.ccb_B4.Value = "true";
            // 
            // ccb_A4
            // 
            this.ccb_A4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A4.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A4.Checked = true;
            this.ccb_A4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A4.ControlTabIndex = new System.Drawing.Point(3, 0);
            this.ccb_A4.Editing = false;
            resources.ApplyResources(this.ccb_A4, "ccb_A4");
            this.ccb_A4.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A4.Name = "ccb_A4";
            this.ccb_A4.Value = "true";
            // 
            // ccb_D3
            // 
            this.ccb_D3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D3.Checked = true;
            this.ccb_D3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D3.ControlTabIndex = new System.Drawing.Point(2, 3);
            this.ccb_D3.Editing = false;
            resources.ApplyResources(this.ccb_D3, "ccb_D3");
            this.ccb_D3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D3.Name = "ccb_D3";
            this.ccb_D3.Value = "true";
            // 
            // ccb_C3
            // 
            this.ccb_C3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C3.Checked = true;
            this.ccb_C3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C3.ControlTabIndex = new System.Drawing.Point(2, 2);
            this.ccb_C3.Editing = false;
            resources.ApplyResources(this.ccb_C3, "ccb_C3");
            this.ccb_C3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C3.Name = "ccb_C3";
            this.ccb_C3.Value = "true";
            // 
            // ccb_B3
            // 
            this.ccb_B3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B3.Checked = true;
            this.ccb_B3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B3.ControlTabIndex = new System.Drawing.Point(2, 1);
            this.ccb_B3.Editing = false;
            resources.ApplyResources(this.ccb_B3, "ccb_B3");
            this.ccb_B3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B3.Name = "ccb_B3";
            this.ccb_B3.Value = "true";
            // 
            // ccb_A3
            // 
            this.ccb_A3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A3.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A3.Checked = true;
            this.ccb_A3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A3.ControlTabIndex = new System.Drawing.Point(2, 0);
            this.ccb_A3.Editing = false;
            resources.ApplyResources(this.ccb_A3, "ccb_A3");
            this.ccb_A3.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A3.Name = "ccb_A3";
            this.ccb_A3.Value = "true";
            // 
            // ccb_D2
            // 
            this.ccb_D2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D2.Checked = true;
            this.ccb_D2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D2.ControlTabIndex = new System.Drawing.Point(1, 3);
            this.ccb_D2.Editing = false;
            resources.ApplyResources(this.ccb_D2, "ccb_D2");
            this.ccb_D2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D2.Name = "ccb_D2";
            this.ccb_D2.Value = "true";
            // 
            // ccb_C2
            // 
            this.ccb_C2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C2.Checked = true;
            this.ccb_C2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C2.ControlTabIndex = new System.Drawing.Point(1, 2);
            this.ccb_C2.Editing = false;
            resources.ApplyResources(this.ccb_C2, "ccb_C2");
            this.ccb_C2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C2.Name = "ccb_C2";
            this.ccb_C2.Value = "true";
            // 
            // ccb_B2
            // 
            this.ccb_B2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B2.Checked = true;
            this.ccb_B2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B2.ControlTabIndex = new System.Drawing.Point(1, 1);
            this.ccb_B2.Editing = false;
            resources.ApplyResources(this.ccb_B2, "ccb_B2");
            this.ccb_B2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B2.Name = "ccb_B2";
            this.ccb_B2.Value = "true";
            // 
            // ccb_A2
            // 
            this.ccb_A2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A2.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A2.Checked = true;
            this.ccb_A2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A2.ControlTabIndex = new System.Drawing.Point(1, 0);
            this.ccb_A2.Editing = false;
            resources.ApplyResources(this.ccb_A2, "ccb_A2");
            this.ccb_A2.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A2.Name = "ccb_A2";
            this.ccb_A2.Value = "true";
            // 
            // ccb_D1
            // 
            this.ccb_D1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_D1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_D1.Checked = true;
            this.ccb_D1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_D1.ControlTabIndex = new System.Drawing.Point(0, 3);
            this.ccb_D1.Editing = false;
            resources.ApplyResources(this.ccb_D1, "ccb_D1");
            this.ccb_D1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_D1.Name = "ccb_D1";
            this.ccb_D1.Value = "true";
            // 
            // ccb_C1
            // 
            this.ccb_C1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_C1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_C1.Checked = true;
            this.ccb_C1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_C1.ControlTabIndex = new System.Drawing.Point(0, 2);
            this.ccb_C1.Editing = false;
            resources.ApplyResources(this.ccb_C1, "ccb_C1");
            this.ccb_C1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_C1.Name = "ccb_C1";
            this.ccb_C1.Value = "true";
            // 
            // ccb_B1
            // 
            this.ccb_B1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_B1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_B1.Checked = true;
            this.ccb_B1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_B1.ControlTabIndex = new System.Drawing.Point(0, 1);
            this.ccb_B1.Editing = false;
            resources.ApplyResources(this.ccb_B1, "ccb_B1");
            this.ccb_B1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_B1.Name = "ccb_B1";
            this.ccb_B1.Value = "true";
            // 
            // ccb_A1
            // 
            this.ccb_A1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.ccb_A1.BackStyle = Talrelor.DALLENOR.CompactUtilities.BackgroundStyleType.Opaque;
            this.ccb_A1.Checked = true;
            this.ccb_A1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ccb_A1.ControlTabIndex = new System.Drawing.Point(0, 0);
            this.ccb_A1.Editing = false;
            resources.ApplyResources(this.ccb_A1, "ccb_A1");
            this.ccb_A1.FontStyle = Talrelor.DALLENOR.CompactUtilities.FontStyleType.BoldItalic;
            this.ccb_A1.Name = "ccb_A1";
            this.ccb_A1.Value = "true";
            // 
            // CoreQSMPrimePumpControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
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
            this.Controls.Add(this.cl_Title);
            this.Controls.Add(this.cwl_Time);
            this.Controls.Add(this.cl_TimeUnits);
            this.Controls.Add(this.cl_Time);
            this.Name = "CoreQSMPrimePumpControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Initializes a new instance of CoreQSMPrimePumpControl.
		/// </summary>
        public CoreQSMPrimePumpControl()
		{
			// This call is required by the Windows Form Designer.
            InitializeComponent();
            // Runs after InitializeComponent, so all the controls already exist when it is called.
            Initialize();

            // When InstrumentControl is null, or the config text is null or empty, nothing below
            // runs. The page then keeps its designer state: all 24 boxes visible and checked, with
            // their resource text.
            if (CoreQSMInterface.InstrumentControl != null)
            {
                // Get the config XML file
                string strConfigXml = CoreQSMInterface.InstrumentControl.GetConfigXml(Talrelor.DALLENOR.CompactUtilities.UpdatingPageControl.SystemName);

                // Load the config XML file if it exists
                if (!String.IsNullOrEmpty(strConfigXml))
                {
                    // Malformed config text makes LoadXml throw an XmlException. The exception
                    // leaves the constructor, so the page is not created.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(strConfigXml);

                    #region SOLVENT SELECTOR VALVE A
                    // The indexer returns the first child element with that name. A missing
                    // element causes a NullReferenceException on InnerText, and non-integer text
                    // causes a FormatException. A count of 0 means the line has no selector valve,
                    // so only the first box stays on screen, relabelled as the bare letter.
                    if (Int32.Parse(xmlDoc.DocumentElement["SolventSelectionValveAPositionCount"].InnerText) == 0)
                    {
                        this.ccb_A1.Visible = true;
                        this.ccb_A1.Text = "A";
                        this.ccb_A2.Visible = false;
                        this.ccb_A3.Visible = false;
                        this.ccb_A4.Visible = false;
                        this.ccb_A5.Visible = false;
                        this.ccb_A6.Visible = false;
                        // Unchecks the hidden positions so they are not primed.
                        this.ccb_A2.Checked = false;
                        // Hidden boxes must be unchecked because ApplyChanges reads all six boxes
                        // of a line whether they are visible or not.
                        this.ccb_A3.Checked = false;
                        this.ccb_A4.Checked = false;
                        this.ccb_A5.Checked = false;
                        this.ccb_A6.Checked = false;
                    }
                    else
                    {
                        // Any non-zero count, such as 1, 3 or 10, shows all six positions; the
                        // count does not limit how many appear. The boxes are not rechecked here
                        // and keep their designer default of checked.
                        this.ccb_A1.Visible = true;
                        this.ccb_A1.Text = "A1";
                        this.ccb_A2.Visible = true;
                        this.ccb_A3.Visible = true;
                        this.ccb_A4.Visible = true;
                        this.ccb_A5.Visible = true;
                        this.ccb_A6.Visible = true;
                    }
                    #endregion

                    #region SOLVENT SELECTOR VALVE B
                    // Same rule as line A, driven by the B count: a count of 0 leaves one box
                    // labelled "B".
                    if (Int32.Parse(xmlDoc.DocumentElement["SolventSelectionValveBPositionCount"].InnerText) == 0)
                    {
                        this.ccb_B1.Visible = true;
                        this.ccb_B1.Text = "B";
                        this.ccb_B2.Visible = false;
                        this.ccb_B3.Visible = false;
                        this.ccb_B4.Visible = false;
                        this.ccb_B5.Visible = false;
                        this.ccb_B6.Visible = false;
                        // Unchecks the hidden positions so they are not primed.
                        this.ccb_B2.Checked = false;
                        this.ccb_B3.Checked = false;
                        this.ccb_B4.Checked = false;
                        this.ccb_B5.Checked = false;
                        this.ccb_B6.Checked = false;
                    }
                    else
                    {
                        // Non-zero B count: the first box is labelled "B1" and all six B positions
                        // are shown.
                        this.ccb_B1.Visible = true;
                        this.ccb_B1.Text = "B1";
                        this.ccb_B2.Visible = true;
                        this.ccb_B3.Visible = true;
                        this.ccb_B4.Visible = true;
                        this.ccb_B5.Visible = true;
                        this.ccb_B6.Visible = true;
                    }
                    #endregion

                    #region SOLVENT SELECTOR VALVE C
                    // Same rule for line C: a count of 0 leaves a single "C" box, and the other
                    // five are hidden and unchecked.
                    if (Int32.Parse(xmlDoc.DocumentElement["SolventSelectionValveCPositionCount"].InnerText) == 0)
                    {
                        this.ccb_C1.Visible = true;
                        this.ccb_C1.Text = "C";
                        this.ccb_C2.Visible = false;
                        this.ccb_C3.Visible = false;
                        this.ccb_C4.Visible = false;
                        this.ccb_C5.Visible = false;
                        this.ccb_C6.Visible = false;
                        // Unchecks the hidden positions so they are not primed.
                        this.ccb_C2.Checked = false;
                        this.ccb_C3.Checked = false;
                        this.ccb_C4.Checked = false;
                        this.ccb_C5.Checked = false;
                        this.ccb_C6.Checked = false;
                    }
                    else
                    {
                        // Non-zero C count: all six C positions are visible, with the first
                        // labelled "C1".
                        this.ccb_C1.Visible = true;
                        this.ccb_C1.Text = "C1";
                        this.ccb_C2.Visible = true;
                        this.ccb_C3.Visible = true;
                        this.ccb_C4.Visible = true;
                        this.ccb_C5.Visible = true;
                        this.ccb_C6.Visible = true;
                    }
                    #endregion

                    #region SOLVENT SELECTOR VALVE D
                    // Same rule for line D: a count of 0 leaves a single "D" box.
                    if (Int32.Parse(xmlDoc.DocumentElement["SolventSelectionValveDPositionCount"].InnerText) == 0)
                    {
                        this.ccb_D1.Visible = true;
                        this.ccb_D1.Text = "D";
                        this.ccb_D2.Visible = false;
                        this.ccb_D3.Visible = false;
                        this.ccb_D4.Visible = false;
                        this.ccb_D5.Visible = false;
                        this.ccb_D6.Visible = false;
                        // Unchecks the hidden positions so they are not primed.
                        this.ccb_D2.Checked = false;
                        this.ccb_D3.Checked = false;
                        this.ccb_D4.Checked = false;
                        this.ccb_D5.Checked = false;
                        this.ccb_D6.Checked = false;
                    }
                    else
                    {
                        // Non-zero D count: all six D positions are shown, with the first labelled
                        // "D1".
                        this.ccb_D1.Visible = true;
                        this.ccb_D1.Text = "D1";
                        this.ccb_D2.Visible = true;
                        this.ccb_D3.Visible = true;
                        this.ccb_D4.Visible = true;
                        this.ccb_D5.Visible = true;
                        this.ccb_D6.Visible = true;
                    }
                    #endregion
                }
            }
		}

        /// <summary>
        /// Applies the changes from the checkBoxes to the pump.
        /// </summary>
        public override void ApplyChanges()
        {
            // Index 0 to 5 maps to positions 1 to 6. On a line without a valve, index 0 stands for
            // the whole line and the rest are false. For example, with no valve on A and box "A"
            // checked, solventA is {true, false, false, false, false, false}.
            bool[] solventA = new bool[6];
            // Each array has one slot per position, so the length is fixed at six whatever the
            // config count says.
            bool[] solventB = new bool[6];
            bool[] solventC = new bool[6];
            bool[] solventD = new bool[6];

            // The first box is read the same way whether it is labelled "A" or "A1". Its meaning,
            // whole line or position 1, depends only on how the constructor set up the page.
            solventA[0] = this.ccb_A1.Checked;
            solventA[1] = this.ccb_A2.Checked;
            solventA[2] = this.ccb_A3.Checked;
            solventA[3] = this.ccb_A4.Checked;
            solventA[4] = this.ccb_A5.Checked;
            solventA[5] = this.ccb_A6.Checked;
            // The fill order per line is the same as for A: box N goes to index N − 1.
            solventB[0] = this.ccb_B1.Checked;
            solventB[1] = this.ccb_B2.Checked;
            solventB[2] = this.ccb_B3.Checked;
            solventB[3] = this.ccb_B4.Checked;
            solventB[4] = this.ccb_B5.Checked;
            solventB[5] = this.ccb_B6.Checked;
            // The C and D lines follow the same index mapping. Because the constructor left hidden
            // boxes unchecked, a valveless line contributes only its first slot.
            solventC[0] = this.ccb_C1.Checked;
            solventC[1] = this.ccb_C2.Checked;
            solventC[2] = this.ccb_C3.Checked;
            solventC[3] = this.ccb_C4.Checked;
            solventC[4] = this.ccb_C5.Checked;
            solventC[5] = this.ccb_C6.Checked;
            solventD[0] = this.ccb_D1.Checked;
            solventD[1] = this.ccb_D2.Checked;
            solventD[2] = this.ccb_D3.Checked;
            solventD[3] = this.ccb_D4.Checked;
            solventD[4] = this.ccb_D5.Checked;
            solventD[5] = this.ccb_D6.Checked;

            // float.Parse uses the current culture. Text such as "2.5" can fail to parse where the
            // decimal separator is a comma, and a FormatException then stops the method before
            // PrimePump or the base call runs. The 0.1–60 range and one-decimal precision set on
            // cwl_Time are not checked again here.
            CoreQSMInterface.InstrumentControl.PrimePump(UpdatingPageControl.SystemName, float.Parse(this.cwl_Time.Text), solventA, solventB, solventC, solventD);

            // Reached only after PrimePump returns without throwing, so the base step follows a
            // prime request that was actually sent.
            base.ApplyChanges();
        }

		/// <summary>
		/// Has an empty body, so calling it leaves the checkboxes and the values passed to
		/// PrimePump unchanged.
		/// </summary>
		private void ccb_CheckStateChanged(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
