/*
 * Shows a function label, a progress bar and a status label stacked at the top of the control, and
 * exposes their text, visibility and progress range as properties. Each property passes straight
 * through to its child control, except that ProgressValue clamps the value it is given.
 */
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The progress of a wizard's instrument function: the function's text, a progress bar and a
    /// status line below it.
    /// </summary>
    public class WizardStatusProgressControl : UserControl
    {
        private readonly Label functionLabel = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Label statusLabel = new Label();

        public WizardStatusProgressControl()
        {
            functionLabel.Name = "functionLabel";
            functionLabel.Dock = DockStyle.Top;
            progressBar.Name = "progressBar";
            progressBar.Dock = DockStyle.Top;
            progressBar.Height = 18;
            statusLabel.Name = "statusLabel";
            statusLabel.Dock = DockStyle.Top;
            // Docking places the last control in the collection first, so adding the controls in
            // reverse order puts functionLabel at the top and statusLabel at the bottom; hiding
            // one lets the ones below it move up.
            Controls.AddRange(new Control[] { statusLabel, progressBar, functionLabel });
        }

        public bool FunctionTextVisible
        {
            get { return functionLabel.Visible; }
            set { functionLabel.Visible = value; }
        }

        public bool ProgressBarVisible
        {
            get { return progressBar.Visible; }
            set { progressBar.Visible = value; }
        }

        public bool StatusTextVisible
        {
            get { return statusLabel.Visible; }
            set { statusLabel.Visible = value; }
        }

        public string FunctionText
        {
            get { return functionLabel.Text; }
            set { functionLabel.Text = value; }
        }

        public string StatusText
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }

        public int ProgressMax
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }
        }

        public int ProgressValue
        {
            get { return progressBar.Value; }
            // Out-of-range values are clamped instead of reaching the ProgressBar, which would
            // throw; with a maximum of 100, 130 becomes 100 and -5 becomes the minimum.
            set { progressBar.Value = System.Math.Max(progressBar.Minimum, System.Math.Min(progressBar.Maximum, value)); }
        }
    }
}
