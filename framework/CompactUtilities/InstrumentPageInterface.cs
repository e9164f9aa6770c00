namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// An instrument's page as the front panel shows it: the service that commands the
    /// instrument, the page control, and the menu. A derived interface creates the service and
    /// the page control.
    /// </summary>
    public class InstrumentPageInterface
    {
        public delegate void ControlChangeEventHandler(object sender, UpdatingPageControl newControl);

        /// <summary>
        /// The page shows another control.
        /// </summary>
        public event ControlChangeEventHandler ControlChange;

        public InstrumentPageInterface(string ipaddress)
        {
            InstrumentID = ipaddress;
            GenericInstrumentControl = CreateInstrumentControl();
            PageControlInstance = CreatePageControl();
            ActiveControl = PageControlInstance;
            MainMenuItem = new BaseMenuItem();
            MainMenuItem.Text = Talrelor.DALLENOR.Identity.Info().InstrumentType;
            if (PageControlInstance != null)
            {
                PageControlInstance.InstrumentID = ipaddress;
                PageControlInstance.StatusUpdated += (s, e) =>
                {
                    foreach (System.Windows.Forms.ToolStripItem item in MainMenuItem.MenuItems)
                    {
                        ((BaseMenuItem)item).SetInstrumentState(PageControlInstance.Offline, PageControlInstance.Exclusive);
                    }
                };
            }
        }

        /// <summary>
        /// The instrument's address.
        /// </summary>
        public string InstrumentID { get; private set; }

        public MessageHelper.StatusInformationType StatusPriority { get; set; }

        public object GenericInstrumentControl { get; private set; }

        public UpdatingPageControl PageControlInstance { get; private set; }

        /// <summary>
        /// The control that the page shows now.
        /// </summary>
        public UpdatingPageControl ActiveControl { get; private set; }

        public BaseMenuItem MainMenuItem { get; private set; }

        protected virtual object CreateInstrumentControl()
        {
            return null;
        }

        protected virtual UpdatingPageControl CreatePageControl()
        {
            return null;
        }

        /// <summary>
        /// Shows another control; once it leaves editing, the page control is shown again.
        /// </summary>
        protected void OnControlChange(object sender, UpdatingPageControl newControl)
        {
            if (ActiveControl != null)
            {
                ActiveControl.EditingChanged -= ReturnToPage;
            }
            ActiveControl = newControl;
            if (newControl != PageControlInstance)
            {
                newControl.EditingChanged += ReturnToPage;
            }
            if (ControlChange != null)
            {
                ControlChange(sender, newControl);
            }
        }

        private void ReturnToPage(object sender, System.EventArgs e)
        {
            if (!((UpdatingPageControl)sender).Editing)
            {
                OnControlChange(this, PageControlInstance);
            }
        }
    }
}
