/*
 * Builds a modal dialog with a flow box and four percentage boxes for solvents A to D, filled from
 * the pump's StatusXml when ShowSetFlow opens it. OK checks the entries in the current culture
 * and, on bad input, shows an error in red and keeps the dialog open; otherwise it sends the
 * values through IRemoteQSM.SetFlow and closes with OK. Cancel closes without sending anything.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The flow dialog: the pump's flow and composition, set through IRemoteQSM.SetFlow when they
    /// are accepted (a flow from 0 to AcquityQSMGlobals.MaxFlowRate, percentages from 0 to 100
    /// that add up to 100).
    /// </summary>
    public class AcquityQSMFlowForm : Form
    {
        /// <summary>
        /// The input that the dialog opens on.
        /// </summary>
        public enum Input
        {
            /// <summary>
            /// The only value; ShowSetFlow focuses the flow box whatever input it is given.
            /// </summary>
            Flow
        }

        private readonly IRemoteQSM iRemoteQSM;
        private readonly TextBox flowTextBox = new TextBox();
        /// <summary>
        /// Boxes for A, B, C and D in that order, the order SetFlow takes their values in.
        /// </summary>
        private readonly TextBox[] percentTextBoxes = new TextBox[4];
        private readonly Label errorLabel = new Label();

        public AcquityQSMFlowForm(IRemoteQSM iRemote)
        {
            iRemoteQSM = iRemote;
            Text = Resources.GetString("FlowForm_Title");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AddRow(0, Resources.GetString("FlowForm_Flow"), flowTextBox, "flowTextBox");
            for (int i = 0; i < 4; i++)
            {
                percentTextBoxes[i] = new TextBox();
                // Row i+1 holds solvent "ABCD"[i], so A sits in row 1 under the flow in row 0; the
                // letter fills the resource string's placeholder.
                AddRow(i + 1, string.Format(Resources.GetString("FlowForm_Percent"), "ABCD"[i]), percentTextBoxes[i], "percent" + "ABCD"[i] + "TextBox");
            }
            errorLabel.Location = new Point(12, 140);
            errorLabel.Size = new Size(300, 32);
            errorLabel.ForeColor = Color.Red;
            Button okButton = new Button();
            okButton.Name = "okButton";
            okButton.Text = Resources.GetString("FlowForm_OK");
            okButton.Location = new Point(146, 178);
            // OK has no DialogResult of its own, so the dialog closes only when the handler sets
            // one after validation.
            okButton.Click += OkButton_Click;
            Button cancelButton = new Button();
            cancelButton.Text = Resources.GetString("FlowForm_Cancel");
            cancelButton.Location = new Point(232, 178);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { errorLabel, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(320, 212);
        }

        private void AddRow(int row, string text, TextBox box, string name)
        {
            Label label = new Label();
            label.Text = text;
            // Labels sit 3 pixels below their boxes; row 4 puts its box at y 112 and its label at
            // 115, above the error label at 140.
            label.Location = new Point(12, 15 + 25 * row);
            label.Size = new Size(120, 20);
            box.Name = name;
            box.Location = new Point(140, 12 + 25 * row);
            box.Size = new Size(80, 20);
            Controls.Add(label);
            Controls.Add(box);
        }

        /// <summary>
        /// Opens the dialog with the pump's flow and composition, on the input given.
        /// </summary>
        public DialogResult ShowSetFlow(Input input)
        {
            XmlDocument status = new XmlDocument();
            status.LoadXml(iRemoteQSM.StatusXml);
            flowTextBox.Text = QSMControlPanel.Number(status.DocumentElement["Flow"], "F3");
            for (int i = 0; i < 4; i++)
            {
                percentTextBoxes[i].Text = QSMControlPanel.Number(status.DocumentElement["Composition" + "ABCD"[i]], "F1");
            }
            ActiveControl = flowTextBox;
            return ShowDialog();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            float flow;
            float[] percent = new float[4];
            // The flow must parse in the current culture and lie from 0 to MaxFlowRate inclusive;
            // the message shows the maximum.
            if (!float.TryParse(flowTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out flow) || flow < 0 || flow > AcquityQSMGlobals.MaxFlowRate)
            {
                errorLabel.Text = string.Format(Resources.GetString("FlowForm_ErrorFlow"), AcquityQSMGlobals.MaxFlowRate);
                return;
            }
            float sum = 0;
            for (int i = 0; i < 4; i++)
            {
                if (!float.TryParse(percentTextBoxes[i].Text, NumberStyles.Float, CultureInfo.CurrentCulture, out percent[i]) || percent[i] < 0 || percent[i] > 100)
                {
                    // NaN marks a bad entry; adding to NaN keeps the sum NaN, so the check below
                    // fails however the other entries read.
                    sum = float.NaN;
                }
                sum += percent[i];
            }
            // Written as a negated less-than so that a NaN sum fails too; sums within 0.05 of 100
            // pass, so 33.3, 33.3, 33.4 and 0 pass while 33.3, 33.3, 33.3 and 0 (99.9) fail.
            if (!(Math.Abs(sum - 100) < 0.05))
            {
                errorLabel.Text = Resources.GetString("FlowForm_ErrorComposition");
                return;
            }
            iRemoteQSM.SetFlow(flow, percent[0], percent[1], percent[2], percent[3]);
            // Setting DialogResult closes the modal dialog, and ShowSetFlow returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
