using Microsoft.WindowsAPICodePack.Controls.WindowsForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
    partial class CoreQSMPumpMaintenance
    {
        private IContainer components = null;

        private AeroWizard.WizardControl QSMPumpMaintenanceWizard;
        private AeroWizard.WizardPage selectWizardPage;
        private CommandLink removePumpHeadCmdLink;
        private CommandLink washPlungersCmdLink;
        private AeroWizard.WizardPage pumpHeadPage1;
        private Label pumpHeadPage1OverviewLabel;
        private Label pumpHeadPage1GPVStateLabel;
        private Button pumpHeadPage1CloseGPVPositionButton;
        private Label pumpHeadPage1StatusLabel;
        private Label pumpHeadPage1GPVPositionLabel;
        private AeroWizard.WizardPage pumpHeadPage2;
        private Label pumpHeadPage2StatusLabel;
        private Button pumpHeadPage2MovePumpHeadsButton;
        private Label pumpHeadPage2OverviewLabel;
        private AeroWizard.WizardPage pumpHeadPage3;
        private Label pumpHeadPage3OverviewLabel;
        private Label pumpHeadPage3StatusLabel;
        private AeroWizard.WizardPage washPlungersPage;
        private Label washPlungersPageOverviewLabel;
        private Button washPlungersStartButton;
        private Label washPlungersPageStatusLabel;
        private RadioButton accumulatorForwardRadioButton;
        private RadioButton accumulatorBackRadioButton;
        private RadioButton primaryForwardRadioButton;
        private RadioButton primaryBackRadioButton;
        private Label accumulatorLabel;
        private Label primaryLabel;
        private Panel accumulatorPanel;
        private Panel primaryPanel;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreQSMPumpMaintenance));
            this.QSMPumpMaintenanceWizard = new AeroWizard.WizardControl();
            this.selectWizardPage = new AeroWizard.WizardPage();
            this.removePumpHeadCmdLink = new Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink();
            this.washPlungersCmdLink = new Microsoft.WindowsAPICodePack.Controls.WindowsForms.CommandLink();
            this.pumpHeadPage1 = new AeroWizard.WizardPage();
            this.pumpHeadPage1GPVPositionLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage1StatusLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage1CloseGPVPositionButton = new System.Windows.Forms.Button();
            this.pumpHeadPage1GPVStateLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage1OverviewLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage2 = new AeroWizard.WizardPage();
            this.accumulatorPanel = new System.Windows.Forms.Panel();
            this.accumulatorBackRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulatorForwardRadioButton = new System.Windows.Forms.RadioButton();
            this.accumulatorLabel = new System.Windows.Forms.Label();
            this.primaryPanel = new System.Windows.Forms.Panel();
            this.primaryBackRadioButton = new System.Windows.Forms.RadioButton();
            this.primaryForwardRadioButton = new System.Windows.Forms.RadioButton();
            this.primaryLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage2StatusLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage2MovePumpHeadsButton = new System.Windows.Forms.Button();
            this.pumpHeadPage2OverviewLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage3 = new AeroWizard.WizardPage();
            this.pumpHeadPage3StatusLabel = new System.Windows.Forms.Label();
            this.pumpHeadPage3OverviewLabel = new System.Windows.Forms.Label();
            this.washPlungersPage = new AeroWizard.WizardPage();
            this.washPlungersStartButton = new System.Windows.Forms.Button();
            this.washPlungersPageStatusLabel = new System.Windows.Forms.Label();
            this.washPlungersPageOverviewLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.QSMPumpMaintenanceWizard)).BeginInit();
            this.selectWizardPage.SuspendLayout();
            this.pumpHeadPage1.SuspendLayout();
            this.pumpHeadPage2.SuspendLayout();
            this.accumulatorPanel.SuspendLayout();
            this.primaryPanel.SuspendLayout();
            this.pumpHeadPage3.SuspendLayout();
            this.washPlungersPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // QSMPumpMaintenanceWizard
            // 
            this.QSMPumpMaintenanceWizard.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.QSMPumpMaintenanceWizard, "QSMPumpMaintenanceWizard");
            this.QSMPumpMaintenanceWizard.Name = "QSMPumpMaintenanceWizard";
            this.QSMPumpMaintenanceWizard.Pages.Add(this.selectWizardPage);
            this.QSMPumpMaintenanceWizard.Pages.Add(this.pumpHeadPage1);
            this.QSMPumpMaintenanceWizard.Pages.Add(this.pumpHeadPage2);
            this.QSMPumpMaintenanceWizard.Pages.Add(this.pumpHeadPage3);
            this.QSMPumpMaintenanceWizard.Pages.Add(this.washPlungersPage);
            // 
            // selectWizardPage
            // 
            this.selectWizardPage.AllowNext = false;
            this.selectWizardPage.Controls.Add(this.removePumpHeadCmdLink);
            this.selectWizardPage.Controls.Add(this.washPlungersCmdLink);
            this.selectWizardPage.Name = "selectWizardPage";
            this.selectWizardPage.ShowNext = false;
            resources.ApplyResources(this.selectWizardPage, "selectWizardPage");
            // 
            // removePumpHeadCmdLink
            // 
            resources.ApplyResources(this.removePumpHeadCmdLink, "removePumpHeadCmdLink");
            this.removePumpHeadCmdLink.Name = "removePumpHeadCmdLink";
            this.removePumpHeadCmdLink.NoteText = "Process of replacing pump head plunger and seals";
            this.removePumpHeadCmdLink.UseVisualStyleBackColor = true;
            this.removePumpHeadCmdLink.Click += new System.EventHandler(this.removePumpHeadCmdLink_Click);
            // 
            // washPlungersCmdLink
            // 
            resources.ApplyResources(this.washPlungersCmdLink, "washPlungersCmdLink");
            this.washPlungersCmdLink.Name = "washPlungersCmdLink";
            this.washPlungersCmdLink.NoteText = "Start washing the plungers";
            this.washPlungersCmdLink.UseVisualStyleBackColor = true;
            this.washPlungersCmdLink.Click += new System.EventHandler(this.washPlungersCmdLink_Click);
            // 
            // pumpHeadPage1
            // 
            this.pumpHeadPage1.Controls.Add(this.pumpHeadPage1GPVPositionLabel);
            this.pumpHeadPage1.Controls.Add(this.pumpHeadPage1StatusLabel);
            this.pumpHeadPage1.Controls.Add(this.pumpHeadPage1CloseGPVPositionButton);
            this.pumpHeadPage1.Controls.Add(this.pumpHeadPage1GPVStateLabel);
            this.pumpHeadPage1.Controls.Add(this.pumpHeadPage1OverviewLabel);
            this.pumpHeadPage1.Name = "pumpHeadPage1";
            this.pumpHeadPage1.NextPage = this.pumpHeadPage2;
            resources.ApplyResources(this.pumpHeadPage1, "pumpHeadPage1");
            // 
            // pumpHeadPage1GPVPositionLabel
            // 
            resources.ApplyResources(this.pumpHeadPage1GPVPositionLabel, "pumpHeadPage1GPVPositionLabel");
            this.pumpHeadPage1GPVPositionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.pumpHeadPage1GPVPositionLabel.Name = "pumpHeadPage1GPVPositionLabel";
            // 
            // pumpHeadPage1StatusLabel
            // 
            resources.ApplyResources(this.pumpHeadPage1StatusLabel, "pumpHeadPage1StatusLabel");
            this.pumpHeadPage1StatusLabel.ForeColor = System.Drawing.Color.Navy;
            this.pumpHeadPage1StatusLabel.Name = "pumpHeadPage1StatusLabel";
            // 
            // pumpHeadPage1CloseGPVPositionButton
            // 
            resources.ApplyResources(this.pumpHeadPage1CloseGPVPositionButton, "pumpHeadPage1CloseGPVPositionButton");
            this.pumpHeadPage1CloseGPVPositionButton.Name = "pumpHeadPage1CloseGPVPositionButton";
            this.pumpHeadPage1CloseGPVPositionButton.UseVisualStyleBackColor = true;
            this.pumpHeadPage1CloseGPVPositionButton.Click += new System.EventHandler(this.pumpHeadPage1CloseGPVPositionButton_Click);
            // 
            // pumpHeadPage1GPVStateLabel
            // 
            resources.ApplyResources(this.pumpHeadPage1GPVStateLabel, "pumpHeadPage1GPVStateLabel");
            this.pumpHeadPage1GPVStateLabel.Name = "pumpHeadPage1GPVStateLabel";
            // 
            // pumpHeadPage1OverviewLabel
            // 
            resources.ApplyResources(this.pumpHeadPage1OverviewLabel, "pumpHeadPage1OverviewLabel");
            this.pumpHeadPage1OverviewLabel.Name = "pumpHeadPage1OverviewLabel";
            // 
            // pumpHeadPage2
            // 
            this.pumpHeadPage2.Controls.Add(this.accumulatorPanel);
            this.pumpHeadPage2.Controls.Add(this.primaryPanel);
            this.pumpHeadPage2.Controls.Add(this.pumpHeadPage2StatusLabel);
            this.pumpHeadPage2.Controls.Add(this.pumpHeadPage2MovePumpHeadsButton);
            this.pumpHeadPage2.Controls.Add(this.pumpHeadPage2OverviewLabel);
            this.pumpHeadPage2.Name = "pumpHeadPage2";
            this.pumpHeadPage2.NextPage = this.pumpHeadPage3;
            resources.ApplyResources(this.pumpHeadPage2, "pumpHeadPage2");
            // 
            // accumulatorPanel
            // 
            this.accumulatorPanel.Controls.Add(this.accumulatorBackRadioButton);
            this.accumulatorPanel.Controls.Add(this.accumulatorForwardRadioButton);
            this.accumulatorPanel.Controls.Add(this.accumulatorLabel);
            resources.ApplyResources(this.accumulatorPanel, "accumulatorPanel");
            this.accumulatorPanel.Name = "accumulatorPanel";
            // 
            // accumulatorBackRadioButton
            // 
            resources.ApplyResources(this.accumulatorBackRadioButton, "accumulatorBackRadioButton");
            this.accumulatorBackRadioButton.Name = "accumulatorBackRadioButton";
            this.accumulatorBackRadioButton.TabStop = true;
            this.accumulatorBackRadioButton.UseVisualStyleBackColor = true;
            this.accumulatorBackRadioButton.CheckedChanged += new System.EventHandler(this.accumulatorBackRadioButton_CheckedChanged);
            // 
            // accumulatorForwardRadioButton
            // 
            resources.ApplyResources(this.accumulatorForwardRadioButton, "accumulatorForwardRadioButton");
            this.accumulatorForwardRadioButton.Name = "accumulatorForwardRadioButton";
            this.accumulatorForwardRadioButton.TabStop = true;
            this.accumulatorForwardRadioButton.UseVisualStyleBackColor = true;
            this.accumulatorForwardRadioButton.CheckedChanged += new System.EventHandler(this.accumulatorForwardRadioButton_CheckedChanged);
            // 
            // accumulatorLabel
            // 
            resources.ApplyResources(this.accumulatorLabel, "accumulatorLabel");
            this.accumulatorLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.accumulatorLabel.Name = "accumulatorLabel";
            // 
            // primaryPanel
            // 
            this.primaryPanel.Controls.Add(this.primaryBackRadioButton);
            this.primaryPanel.Controls.Add(this.primaryForwardRadioButton);
            this.primaryPanel.Controls.Add(this.primaryLabel);
            resources.ApplyResources(this.primaryPanel, "primaryPanel");
            this.primaryPanel.Name = "primaryPanel";
            // 
            // primaryBackRadioButton
            // 
            resources.ApplyResources(this.primaryBackRadioButton, "primaryBackRadioButton");
            this.primaryBackRadioButton.Name = "primaryBackRadioButton";
            this.primaryBackRadioButton.TabStop = true;
            this.primaryBackRadioButton.UseVisualStyleBackColor = true;
            this.primaryBackRadioButton.CheckedChanged += new System.EventHandler(this.primaryBackRadioButton_CheckedChanged);
            // 
            // primaryForwardRadioButton
            // 
            resources.ApplyResources(this.primaryForwardRadioButton, "primaryForwardRadioButton");
            this.primaryForwardRadioButton.Name = "primaryForwardRadioButton";
            this.primaryForwardRadioButton.TabStop = true;
            this.primaryForwardRadioButton.UseVisualStyleBackColor = true;
            this.primaryForwardRadioButton.CheckedChanged += new System.EventHandler(this.primaryForwardRadioButton_CheckedChanged);
            // 
            // primaryLabel
            // 
            resources.ApplyResources(this.primaryLabel, "primaryLabel");
            this.primaryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(33)))), ((int)(((byte)(99)))));
            this.primaryLabel.Name = "primaryLabel";
            // 
            // pumpHeadPage2StatusLabel
            // 
            resources.ApplyResources(this.pumpHeadPage2StatusLabel, "pumpHeadPage2StatusLabel");
            this.pumpHeadPage2StatusLabel.ForeColor = System.Drawing.Color.Navy;
            this.pumpHeadPage2StatusLabel.Name = "pumpHeadPage2StatusLabel";
            // 
            // pumpHeadPage2MovePumpHeadsButton
            // 
            resources.ApplyResources(this.pumpHeadPage2MovePumpHeadsButton, "pumpHeadPage2MovePumpHeadsButton");
            this.pumpHeadPage2MovePumpHeadsButton.Name = "pumpHeadPage2MovePumpHeadsButton";
            this.pumpHeadPage2MovePumpHeadsButton.UseVisualStyleBackColor = true;
            this.pumpHeadPage2MovePumpHeadsButton.Click += new System.EventHandler(this.pumpHeadPage2MovePumpHeadsButton_Click);
            // 
            // pumpHeadPage2OverviewLabel
            // 
            resources.ApplyResources(this.pumpHeadPage2OverviewLabel, "pumpHeadPage2OverviewLabel");
            this.pumpHeadPage2OverviewLabel.Name = "pumpHeadPage2OverviewLabel";
            // 
            // pumpHeadPage3
            // 
            this.pumpHeadPage3.AllowBack = false;
            this.pumpHeadPage3.AllowCancel = false;
            this.pumpHeadPage3.Controls.Add(this.pumpHeadPage3StatusLabel);
            this.pumpHeadPage3.Controls.Add(this.pumpHeadPage3OverviewLabel);
            this.pumpHeadPage3.IsFinishPage = true;
            this.pumpHeadPage3.Name = "pumpHeadPage3";
            this.pumpHeadPage3.NextPage = this.selectWizardPage;
            this.pumpHeadPage3.ShowCancel = false;
            resources.ApplyResources(this.pumpHeadPage3, "pumpHeadPage3");
            // 
            // pumpHeadPage3StatusLabel
            // 
            resources.ApplyResources(this.pumpHeadPage3StatusLabel, "pumpHeadPage3StatusLabel");
            this.pumpHeadPage3StatusLabel.Name = "pumpHeadPage3StatusLabel";
            // 
            // pumpHeadPage3OverviewLabel
            // 
            resources.ApplyResources(this.pumpHeadPage3OverviewLabel, "pumpHeadPage3OverviewLabel");
            this.pumpHeadPage3OverviewLabel.Name = "pumpHeadPage3OverviewLabel";
            // 
            // washPlungersPage
            // 
            this.washPlungersPage.Controls.Add(this.washPlungersStartButton);
            this.washPlungersPage.Controls.Add(this.washPlungersPageStatusLabel);
            this.washPlungersPage.Controls.Add(this.washPlungersPageOverviewLabel);
            this.washPlungersPage.IsFinishPage = true;
            this.washPlungersPage.Name = "washPlungersPage";
            this.washPlungersPage.NextPage = this.selectWizardPage;
            this.washPlungersPage.ShowNext = false;
            resources.ApplyResources(this.washPlungersPage, "washPlungersPage");
            // 
            // washPlungersStartButton
            // 
            resources.ApplyResources(this.washPlungersStartButton, "washPlungersStartButton");
            this.washPlungersStartButton.Name = "washPlungersStartButton";
            this.washPlungersStartButton.UseVisualStyleBackColor = true;
            this.washPlungersStartButton.Click += new System.EventHandler(this.washPlungersStartButton_Click);
            // 
            // washPlungersPageStatusLabel
            // 
            resources.ApplyResources(this.washPlungersPageStatusLabel, "washPlungersPageStatusLabel");
            this.washPlungersPageStatusLabel.ForeColor = System.Drawing.Color.Navy;
            this.washPlungersPageStatusLabel.Name = "washPlungersPageStatusLabel";
            // 
            // washPlungersPageOverviewLabel
            // 
            resources.ApplyResources(this.washPlungersPageOverviewLabel, "washPlungersPageOverviewLabel");
            this.washPlungersPageOverviewLabel.Name = "washPlungersPageOverviewLabel";
            // 
            // CoreQSMPumpMaintenance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.QSMPumpMaintenanceWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CoreQSMPumpMaintenance";
            ((System.ComponentModel.ISupportInitialize)(this.QSMPumpMaintenanceWizard)).EndInit();
            this.selectWizardPage.ResumeLayout(false);
            this.pumpHeadPage1.ResumeLayout(false);
            this.pumpHeadPage2.ResumeLayout(false);
            this.accumulatorPanel.ResumeLayout(false);
            this.accumulatorPanel.PerformLayout();
            this.primaryPanel.ResumeLayout(false);
            this.primaryPanel.PerformLayout();
            this.pumpHeadPage3.ResumeLayout(false);
            this.washPlungersPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
