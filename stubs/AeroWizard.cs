// Stand-in for the AeroWizard control library (WizardControl, WizardPage): a wizard that shows its
// pages one at a time under the page's header, with Back, Next (Finish on a finish page) and
// Cancel buttons. Next commits the page, Back rolls it back; Finish and Cancel close the form.
// Written from its callers, the pump maintenance wizard and the leak test wizard.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AeroWizard
{
    /// <summary>
    /// The wizard: its pages, the page shown and the command buttons.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Label header = new Label();
        private readonly Panel content = new Panel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button cancelButton = new Button();
        private readonly Stack<WizardPage> history = new Stack<WizardPage>();
        private WizardPage selectedPage;
        private string nextButtonText = "&Next";
        private string finishButtonText = "&Finish";

        public WizardControl()
        {
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection(this);
            header.Dock = DockStyle.Top;
            header.Height = 44;
            header.Padding = new Padding(12, 10, 0, 0);
            header.Font = new Font(Font.FontFamily, 12f);
            header.ForeColor = Color.FromArgb(0, 51, 153);
            content.Dock = DockStyle.Fill;
            FlowLayoutPanel commands = new FlowLayoutPanel();
            commands.Dock = DockStyle.Bottom;
            commands.Height = 40;
            commands.FlowDirection = FlowDirection.RightToLeft;
            commands.BackColor = SystemColors.Control;
            backButton.Name = "backButton";
            backButton.Text = "< &Back";
            nextButton.Name = "nextButton";
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            commands.Controls.AddRange(new Control[] { cancelButton, nextButton, backButton });
            Controls.AddRange(new Control[] { content, header, commands });
            backButton.Click += (sender, e) => PreviousPage();
            nextButton.Click += (sender, e) => NextPage();
            cancelButton.Click += (sender, e) => Cancel();
        }

        /// <summary>
        /// Raised when a page has been shown.
        /// </summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>
        /// Raised by Finish on a finish page; the form then closes with OK.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Raised by Cancel; unless cancelled, the form then closes with Cancel.
        /// </summary>
        public event CancelEventHandler Cancelling;

        public WizardPageCollection Pages { get; private set; }

        public WizardPage SelectedPage
        {
            get { return selectedPage; }
        }

        public Icon TitleIcon { get; set; }

        public string NextButtonText
        {
            get { return nextButtonText; }
            set { nextButtonText = value; UpdateButtons(); }
        }

        public string FinishButtonText
        {
            get { return finishButtonText; }
            set { finishButtonText = value; UpdateButtons(); }
        }

        public string CancelButtonText
        {
            get { return cancelButton.Text; }
            set { cancelButton.Text = value; }
        }

        /// <summary>
        /// Forgets the pages passed and shows the first page again.
        /// </summary>
        public void RestartPages()
        {
            history.Clear();
            ShowPage(Pages.Count > 0 ? Pages[0] : null);
        }

        /// <summary>
        /// Commits the page shown (unless skipCommit), then shows nextPage, else the page's NextPage,
        /// else the following page; a finish page, or the last page, finishes the wizard.
        /// </summary>
        public void NextPage(WizardPage nextPage = null, bool skipCommit = false)
        {
            WizardPage page = selectedPage;
            if (page == null || (!skipCommit && !page.Confirm(true)))
            {
                return;
            }
            int index = Pages.IndexOf(page) + 1;
            WizardPage next = nextPage ?? (page.IsFinishPage ? null : page.NextPage ?? (index < Pages.Count ? Pages[index] : null));
            if (next == null)
            {
                Finished?.Invoke(this, EventArgs.Empty);
                CloseForm(DialogResult.OK);
                return;
            }
            history.Push(page);
            ShowPage(next);
        }

        /// <summary>
        /// Rolls the page shown back and shows the page that came before it.
        /// </summary>
        public void PreviousPage()
        {
            if (history.Count > 0 && selectedPage.Confirm(false))
            {
                ShowPage(history.Pop());
            }
        }

        private void Cancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            Cancelling?.Invoke(this, e);
            if (!e.Cancel)
            {
                CloseForm(DialogResult.Cancel);
            }
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }

        private void ShowPage(WizardPage page)
        {
            WizardPage previous = selectedPage;
            if (page == previous)
            {
                return;
            }
            selectedPage = page;
            foreach (WizardPage p in Pages)
            {
                p.Visible = p == page;
            }
            UpdateButtons();
            if (page != null)
            {
                page.OnInitialize(previous);
            }
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the header of the page shown, and the buttons as the page allows them.
        /// </summary>
        internal void UpdateButtons()
        {
            WizardPage page = selectedPage;
            header.Text = page != null ? page.Text : "";
            backButton.Visible = history.Count > 0;
            backButton.Enabled = page != null && page.AllowBack;
            nextButton.Visible = page != null && page.ShowNext;
            nextButton.Enabled = page != null && page.AllowNext;
            nextButton.Text = page != null && page.IsFinishPage ? finishButtonText : nextButtonText;
            cancelButton.Visible = page == null || page.ShowCancel;
            cancelButton.Enabled = page == null || page.AllowCancel;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            UpdateButtons();
        }

        /// <summary>
        /// The wizard's pages, in order; the first page added is shown first.
        /// </summary>
        public class WizardPageCollection : Collection<WizardPage>
        {
            private readonly WizardControl owner;

            internal WizardPageCollection(WizardControl owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, WizardPage page)
            {
                base.InsertItem(index, page);
                page.Owner = owner;
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                owner.content.Controls.Add(page);
                if (owner.selectedPage == null)
                {
                    owner.ShowPage(page);
                }
            }
        }
    }

    /// <summary>
    /// One page of the wizard; its Text is the header shown above it.
    /// </summary>
    public class WizardPage : Control
    {
        private bool allowNext = true, allowBack = true, allowCancel = true, showNext = true, showCancel = true, isFinishPage;

        internal WizardControl Owner { get; set; }

        /// <summary>
        /// Raised by Next before the page is left; setting Cancel keeps the page.
        /// </summary>
        public event EventHandler<WizardPageConfirmEventArgs> Commit;

        /// <summary>
        /// Raised by Back before the page is left; setting Cancel keeps the page.
        /// </summary>
        public event EventHandler<WizardPageConfirmEventArgs> Rollback;

        /// <summary>
        /// Raised each time the page is shown.
        /// </summary>
        public event EventHandler<WizardPageInitEventArgs> Initialize;

        public bool AllowNext { get { return allowNext; } set { allowNext = value; Changed(); } }

        public bool AllowBack { get { return allowBack; } set { allowBack = value; Changed(); } }

        public bool AllowCancel { get { return allowCancel; } set { allowCancel = value; Changed(); } }

        public bool ShowNext { get { return showNext; } set { showNext = value; Changed(); } }

        public bool ShowCancel { get { return showCancel; } set { showCancel = value; Changed(); } }

        public bool IsFinishPage { get { return isFinishPage; } set { isFinishPage = value; Changed(); } }

        /// <summary>
        /// The page that Next shows; null for the following page.
        /// </summary>
        public WizardPage NextPage { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Changed();
        }

        private void Changed()
        {
            if (Owner != null && Owner.SelectedPage == this)
            {
                Owner.UpdateButtons();
            }
        }

        /// <summary>
        /// Raises Commit (or Rollback); false when a handler cancels.
        /// </summary>
        internal bool Confirm(bool commit)
        {
            WizardPageConfirmEventArgs e = new WizardPageConfirmEventArgs(this);
            (commit ? Commit : Rollback)?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void OnInitialize(WizardPage previousPage)
        {
            Initialize?.Invoke(this, new WizardPageInitEventArgs(this, previousPage));
        }
    }

    public class WizardPageConfirmEventArgs : EventArgs
    {
        public WizardPageConfirmEventArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; private set; }

        public bool Cancel { get; set; }
    }

    public class WizardPageInitEventArgs : WizardPageConfirmEventArgs
    {
        public WizardPageInitEventArgs(WizardPage page, WizardPage previousPage) : base(page)
        {
            PreviousPage = previousPage;
        }

        public WizardPage PreviousPage { get; private set; }
    }
}
