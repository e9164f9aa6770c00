using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// An item of an instrument's menu. Selecting it raises Select; opening a menu with items
    /// raises Click. It is disabled while ForceDisabled, while the instrument is offline (unless
    /// OfflineEnabled) and while it is held exclusively (unless ExclusiveEnabled).
    /// </summary>
    public class BaseMenuItem : ToolStripMenuItem
    {
        public delegate void SelectEventHandler(object sender, EventArgs e);

        public delegate void ClickEventHandler(object sender, EventArgs e);

        private bool forceDisabled;
        private bool offline;
        private bool exclusive;

        public new event SelectEventHandler Select;

        public new event ClickEventHandler Click;

        public string ReferenceText { get; set; }

        /// <summary>
        /// An editing item: selecting it ends the editing of another item first, as that item's
        /// Cancel would, so that one item is edited at a time.
        /// </summary>
        public bool IsBaseMenu { get; set; }

        /// <summary>
        /// The buttons shown while MainControl is edited.
        /// </summary>
        public AcknowledgeMenuPanel MenuDisplay { get; set; }

        /// <summary>
        /// The control that the item edits.
        /// </summary>
        public UpdatingPageControl MainControl { get; set; }

        /// <summary>
        /// The item edits its MainControl.
        /// </summary>
        public bool Editing { get; set; }

        public bool ExclusiveEnabled { get; set; }

        public bool OfflineEnabled { get; set; }

        public bool ForceDisabled
        {
            get { return forceDisabled; }
            set
            {
                forceDisabled = value;
                UpdateEnabled();
            }
        }

        /// <summary>
        /// -1 closes the menu that shows the item, so that the focus can go to the page.
        /// </summary>
        public int Selection
        {
            set
            {
                ToolStripDropDown menu = Owner as ToolStripDropDown;
                if (value < 0 && menu != null)
                {
                    menu.Close();
                }
            }
        }

        public ToolStripItemCollection MenuItems
        {
            get { return DropDownItems; }
        }

        /// <summary>
        /// Shows MenuDisplay while MainControl is edited; its Accept (or Start) applies the
        /// changes, its Cancel drops them, and both end the editing.
        /// </summary>
        public void SetupMenuDisplay()
        {
            UpdatingPageControl control = MainControl;
            AcknowledgeMenuPanel panel = MenuDisplay;
            panel.Visible = false;
            panel.AcceptButton.Click += (s, e) => EndEdit(control, true);
            panel.CancelButton.Click += (s, e) => EndEdit(control, false);
            control.EditingChanged += (s, e) => panel.Visible = Editing && control.Editing;
        }

        private static void EndEdit(UpdatingPageControl control, bool accept)
        {
            try
            {
                ActionPageControl action = control as ActionPageControl;
                if (action == null)
                {
                    control.ApplyChanges(!accept);
                }
                else if (accept)
                {
                    action.ApplyChanges();
                }
            }
            catch (Exception x)
            {
                TraceLog.WriteException(x);
            }
            finally
            {
                control.Editing = false;
            }
        }

        /// <summary>
        /// Takes the instrument's state for this item and its items.
        /// </summary>
        public void SetInstrumentState(bool offline, bool exclusive)
        {
            this.offline = offline;
            this.exclusive = exclusive;
            UpdateEnabled();
            foreach (ToolStripItem item in DropDownItems)
            {
                if (item is BaseMenuItem)
                {
                    ((BaseMenuItem)item).SetInstrumentState(offline, exclusive);
                }
            }
        }

        private void UpdateEnabled()
        {
            Enabled = !forceDisabled && (!offline || OfflineEnabled) && (!exclusive || ExclusiveEnabled);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (HasDropDownItems)
            {
                if (Click != null)
                {
                    Click(this, e);
                }
            }
            else
            {
                if (IsBaseMenu && MenuDisplay != null && Owner != null)
                {
                    foreach (ToolStripItem item in Owner.Items)
                    {
                        BaseMenuItem other = item as BaseMenuItem;
                        if (other != null && other != this && other.IsBaseMenu && other.MenuDisplay != null && other.MainControl.Editing)
                        {
                            EndEdit(other.MainControl, false);
                        }
                    }
                }
                if (Select != null)
                {
                    Select(this, e);
                }
            }
        }
    }

    /// <summary>
    /// The two buttons of an editing menu item: accept (or start) and cancel.
    /// </summary>
    public class AcknowledgeMenuPanel : FlowLayoutPanel
    {
        public AcknowledgeMenuPanel(string acceptText, string cancelText)
        {
            AutoSize = true;
            AcceptButton = new Button();
            AcceptButton.Text = acceptText;
            CancelButton = new Button();
            CancelButton.Text = cancelText;
            Controls.Add(AcceptButton);
            Controls.Add(CancelButton);
        }

        public Button AcceptButton { get; private set; }

        public Button CancelButton { get; private set; }
    }
}
