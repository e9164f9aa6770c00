using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public delegate void UpdateUserControlsDelegate(string xml);

    /// <summary>
    /// Names under which the instrument's pages are known to the page server.
    /// </summary>
    public class PageIdentity
    {
        /// <summary>
        /// The main page control, "&lt;instrument type&gt;Control" (the Page/Name of its status).
        /// </summary>
        public string LCCMainControlName
        {
            get { return Talrelor.DALLENOR.Identity.Info().InstrumentType + "Control"; }
        }
    }

    /// <summary>
    /// A page that follows the instrument. Once shown, it sets up its defaults
    /// (InitializeDefaults), then polls its status (instrumentSpecificUpdate) every second and
    /// applies it (UpdateControls). A status or defaults document holds
    /// Page/ControlsState/&lt;control name&gt;/{Text|Selection|Error} for the child controls of
    /// that name; values that the user changed are kept until the page leaves editing.
    /// </summary>
    public class UpdatingPageControl : UserControl
    {
        private const int PollInterval = 1000;

        private readonly PageIdentity identity = new PageIdentity();
        private bool editing;
        private volatile bool polling;

        /// <summary>
        /// The system name of the instrument that the pages control.
        /// </summary>
        public static string SystemName { get; set; }

        public string InstrumentID { get; set; }

        public PageIdentity Identity
        {
            get { return identity; }
        }

        /// <summary>
        /// From the last status: the instrument is offline, or held exclusively.
        /// </summary>
        public bool Offline { get; private set; }

        public bool Exclusive { get; private set; }

        public event EventHandler EditingChanged;

        public event EventHandler StatusUpdated;

        /// <summary>
        /// While true the user may enter values; leaving editing forgets the changes not applied.
        /// </summary>
        public bool Editing
        {
            get { return editing; }
            set
            {
                editing = value;
                if (!value)
                {
                    foreach (Control panel in Controls)
                    {
                        if (panel is ControlPanel)
                        {
                            ((ControlPanel)panel).ResetValueChanged();
                        }
                    }
                }
                Invalidate(true);
                if (EditingChanged != null)
                {
                    EditingChanged(this, EventArgs.Empty);
                }
            }
        }

        public new bool Focused
        {
            get { return ContainsFocus; }
            set
            {
                if (value)
                {
                    Focus();
                }
            }
        }

        public virtual bool InitializeDefaults()
        {
            return true;
        }

        public virtual void instrumentSpecificUpdate(ref XmlNode xn)
        {
        }

        public virtual void ApplyChanges(bool acknowledge)
        {
        }

        /// <summary>
        /// One poll: fetches the status and applies it.
        /// </summary>
        public void UpdateStatus()
        {
            XmlNode xn = null;
            instrumentSpecificUpdate(ref xn);
            UpdateControls(xn);
        }

        public virtual void UpdateControls(object statusXMLNode)
        {
            XmlNode status = statusXMLNode as XmlNode;
            XmlNode root = (status is XmlDocument) ? ((XmlDocument)status).DocumentElement : status;
            XmlNode page = (root != null) ? root["Page"] : null;
            if (page == null)
            {
                return;
            }
            XmlNode general = page["GeneralStatus"];
            if (general != null)
            {
                Offline = Flag(general["Offline"]);
                Exclusive = Flag(general["Exclusive"]);
            }
            Apply(page["ControlsState"], false);
            if (StatusUpdated != null)
            {
                StatusUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Applies defaults, in the form of a status, to the controls.
        /// </summary>
        public void UpdateUserControls(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode page = doc.DocumentElement["Page"];
            if (page != null)
            {
                Apply(page["ControlsState"], true);
            }
        }

        private static bool Flag(XmlNode node)
        {
            return node != null && string.Equals(node.InnerText, "true", StringComparison.OrdinalIgnoreCase);
        }

        private void Apply(XmlNode controlsState, bool defaults)
        {
            if (controlsState == null)
            {
                return;
            }
            foreach (XmlNode state in controlsState.ChildNodes)
            {
                Control[] found = Controls.Find(state.Name, true);
                if (found.Length == 0)
                {
                    continue;
                }
                Control control = found[0];
                ControlPanel panel = control.Parent as ControlPanel;
                bool userValue = control is ControllerWritableLabel || control is ControllerSelectorLabel;
                if (!defaults && userValue && panel != null && panel.ControlValueChanged)
                {
                    continue;
                }
                XmlNode text = state["Text"];
                XmlNode selection = state["Selection"];
                XmlNode error = state["Error"];
                int index;
                if (text != null)
                {
                    if (control is ControllerWritableLabel)
                    {
                        ((ControllerWritableLabel)control).ForceText(text.InnerText);
                    }
                    else
                    {
                        control.Text = text.InnerText;
                    }
                }
                if (selection != null && int.TryParse(selection.InnerText, out index))
                {
                    if (control is ControllerSelectorLabel)
                    {
                        ((ControllerSelectorLabel)control).Selection = index;
                    }
                    else if (control is LEDStatusControl)
                    {
                        ((LEDStatusControl)control).CurrentLEDState = (LEDState)index;
                    }
                    else if (control is CheckBox)
                    {
                        ((CheckBox)control).Checked = index != 0;
                    }
                }
                if (error != null && control is ControllerReadbackLabel)
                {
                    ((ControllerReadbackLabel)control).Error = Flag(error);
                }
            }
        }

        #region Polling

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!polling)
            {
                polling = true;
                // Starts once the page and its controls are created.
                BeginInvoke(new Action(() => new Thread(Poll) { IsBackground = true }.Start()));
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            polling = false;
            base.OnHandleDestroyed(e);
        }

        private void Poll()
        {
            bool initialized = false;
            while (polling)
            {
                try
                {
                    if (!initialized)
                    {
                        initialized = InitializeDefaults();
                    }
                    XmlNode xn = null;
                    instrumentSpecificUpdate(ref xn);
                    if (polling && IsHandleCreated)
                    {
                        BeginInvoke(new Action<object>(UpdateControls), xn);
                    }
                }
                catch (Exception x)
                {
                    TraceLog.WriteException(x);
                }
                Thread.Sleep(PollInterval);
            }
        }

        #endregion
    }

    /// <summary>
    /// A page for one action (such as a prime): Start applies it, and the page leaves editing.
    /// </summary>
    public class ActionPageControl : UpdatingPageControl
    {
        /// <summary>
        /// Orders the page's entry controls by their grid position.
        /// </summary>
        protected void Initialize()
        {
            ControllerStyle.OrderTabs(this);
        }

        public virtual void ApplyChanges()
        {
            Editing = false;
        }
    }
}
