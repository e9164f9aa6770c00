/*
 * Shows a modal question in a fixed-size dialog titled with the instrument type, with a Yes button
 * and a second button that is No for YesNo and Cancel otherwise. Show builds the form, waits for
 * the answer, then disposes it, returning the DialogResult of the button pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public enum ControllerMessageBoxButtons
    {
        YesCancel,
        YesNo
    }

    /// <summary>
    /// A question to the user, answered with Yes, or with No or Cancel.
    /// </summary>
    public class ControllerMessageBox : Form
    {
        /// <summary>
        /// Private, so every box is made and disposed through Show.
        /// </summary>
        private ControllerMessageBox(string text, ControllerMessageBoxButtons buttons)
        {
            Text = Talrelor.DALLENOR.Identity.Info().InstrumentType;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, 12, 296, 50);
            Button yes = new Button();
            yes.Text = "Yes";
            yes.DialogResult = DialogResult.Yes;
            yes.SetBounds(152, 72, 75, 26);
            Button other = new Button();
            other.Text = buttons == ControllerMessageBoxButtons.YesNo ? "No" : "Cancel";
            // Any value but YesNo, YesCancel included, gives Cancel.
            other.DialogResult = buttons == ControllerMessageBoxButtons.YesNo ? DialogResult.No : DialogResult.Cancel;
            other.SetBounds(233, 72, 75, 26);
            Controls.AddRange(new Control[] { label, yes, other });
            // Enter answers Yes and Escape the second button.
            AcceptButton = yes;
            CancelButton = other;
        }

        public static DialogResult Show(string text, ControllerMessageBoxButtons buttons)
        {
            // A form shown with ShowDialog is not disposed when it closes, hence the using.
            using (ControllerMessageBox box = new ControllerMessageBox(text, buttons))
            {
                return box.ShowDialog();
            }
        }
    }
}
