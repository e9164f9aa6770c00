using System;
using System.Threading;
using System.Windows.Forms;
using AeroWizard;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Base of the console's wizards. It finds the derived form's wizard control when the form adds
    /// it, and turns the wizard's navigation into the hooks below: a page shown, Next (commit) and
    /// Back (rollback) asked for leave, Finish and Cancel. While the form is open it polls the
    /// instrument: OnGetInstrumentStatus runs off the UI thread, then OnProcessInstrumentStatus (or
    /// OnUpdateUserInterface when there is no status) runs on it.
    /// </summary>
    public abstract class WizardForm : Form
    {
        /// <summary>
        /// Milliseconds between two status polls.
        /// </summary>
        private const int StatusInterval = 500;

        private WizardControl wizard;
        private volatile bool polling;

        /// <summary>
        /// The page that the wizard showed last, as passed to OnNavigatingToWizardPage; null before
        /// the first.
        /// </summary>
        protected WizardPage mostRecentWizardPage { get; private set; }

        #region Hooks

        /// <summary>Called when the form opens.</summary>
        protected abstract void OnFormOpening();

        /// <summary>Called when the form closes.</summary>
        protected abstract void OnFormClosing();

        protected abstract void OnWizardFinishButtonClicked();

        protected abstract void OnWizardCancelButtonClicked();

        /// <summary>Called when the wizard shows a page.</summary>
        protected abstract void OnNavigatingToWizardPage(WizardPage wizardPage);

        /// <summary>Called when the wizard leaves a page.</summary>
        protected abstract void OnNavigatingAwayFromWizardPage(WizardPage wizardPage);

        /// <summary>False keeps the page when Next is pressed.</summary>
        protected abstract bool CanNavigateToNextWizardPage(WizardPage wizardPage);

        /// <summary>False keeps the page when Back is pressed.</summary>
        protected abstract bool CanNavigateToPreviousWizardPage(WizardPage wizardPage);

        /// <summary>Reads the instrument's status; called off the UI thread.</summary>
        protected abstract void OnGetInstrumentStatus(out object statusObject);

        /// <summary>Shows the status that OnGetInstrumentStatus read; called on the UI thread.</summary>
        protected abstract void OnProcessInstrumentStatus(object statusObject);

        /// <summary>Called on the UI thread when a poll read no status.</summary>
        protected abstract void OnUpdateUserInterface();

        #endregion

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (wizard == null && e.Control is WizardControl)
            {
                wizard = (WizardControl)e.Control;
                wizard.SelectedPageChanged += (sender, args) => NavigatedTo(wizard.SelectedPage);
                wizard.Finished += (sender, args) => OnWizardFinishButtonClicked();
                wizard.Cancelling += (sender, args) => OnWizardCancelButtonClicked();
                foreach (WizardPage page in wizard.Pages)
                {
                    page.Commit += (sender, args) => args.Cancel = !CanNavigateToNextWizardPage(args.Page);
                    page.Rollback += (sender, args) => args.Cancel = !CanNavigateToPreviousWizardPage(args.Page);
                }
            }
        }

        private void NavigatedTo(WizardPage page)
        {
            if (mostRecentWizardPage != null)
            {
                OnNavigatingAwayFromWizardPage(mostRecentWizardPage);
            }
            OnNavigatingToWizardPage(page);
            mostRecentWizardPage = page;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnFormOpening();
            // The first page was shown before the form hooked the wizard.
            if (wizard != null && wizard.SelectedPage != null && wizard.SelectedPage != mostRecentWizardPage)
            {
                NavigatedTo(wizard.SelectedPage);
            }
            polling = true;
            Thread poll = new Thread(PollStatus);
            poll.IsBackground = true;
            poll.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                polling = false;
                OnFormClosing();
            }
        }

        private void PollStatus()
        {
            while (polling)
            {
                try
                {
                    object status;
                    OnGetInstrumentStatus(out status);
                    Invoke((MethodInvoker)delegate
                    {
                        if (!polling)
                        {
                            return;
                        }
                        if (status != null)
                        {
                            OnProcessInstrumentStatus(status);
                        }
                        else
                        {
                            OnUpdateUserInterface();
                        }
                    });
                }
                catch (Exception ex)
                {
                    if (IsDisposed || !IsHandleCreated)
                    {
                        return;
                    }
                    TraceLog.WriteException(ex);
                }
                Thread.Sleep(StatusInterval);
            }
        }

        #region Print

        /// <summary>
        /// The function and the instrument that a printed report is headed with.
        /// </summary>
        protected string functionName;
        protected string instrumentName;

        /// <summary>
        /// Prints a report with an image (ReportPrinter), headed with functionName and instrumentName.
        /// </summary>
        protected void Print(string report, System.Drawing.Bitmap image)
        {
            ReportPrinter.Print(this, functionName + " - " + instrumentName, report, image);
        }

        protected void Print(string report)
        {
            Print(report, null);
        }

        #endregion
    }
}
