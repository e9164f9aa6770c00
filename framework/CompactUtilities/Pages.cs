using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR.CompactUtilities
{
    /// <summary>
    /// The pump's part of the system page: a page that the user may always edit, whose status is
    /// limited to the controls it holds (controlNames).
    /// </summary>
    public abstract class APumpComponent : UpdatingPageControl
    {
        /// <summary>
        /// The names of the controls of the component, collected as they are added.
        /// </summary>
        protected List<string> controlNames = new List<string>();

        public abstract void StopFlow();

        public abstract bool IsOffline { get; }

        public abstract bool IsExclusive { get; }

        public abstract Control.ControlCollection SubControls { get; }

        public abstract string Value { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            AddNames(e.Control);
        }

        private void AddNames(Control control)
        {
            controlNames.Add(control.Name);
            foreach (Control child in control.Controls)
            {
                AddNames(child);
            }
        }
    }

    /// <summary>
    /// A page of a wizard that edits part of a settings document (SettingXml); its controls may
    /// always be edited.
    /// </summary>
    public class WizardPageControl : UserControl
    {
        private XmlNode settingXml;

        /// <summary>
        /// The instrument type, which names the instrument's part of the settings.
        /// </summary>
        public string InstrumentType
        {
            get { return Talrelor.DALLENOR.Identity.Info().InstrumentType; }
        }

        public virtual XmlNode SettingXml
        {
            get { return settingXml; }
            set { settingXml = value; }
        }

        /// <summary>
        /// Orders the page's entry controls by their grid position.
        /// </summary>
        protected void Initialize()
        {
            ControllerStyle.OrderTabs(this);
        }

        /// <summary>
        /// The wizard shows this page.
        /// </summary>
        public void ActivatePage()
        {
            OnPageActivated(EventArgs.Empty);
        }

        protected virtual void OnPageActivated(EventArgs e)
        {
            SelectNextControl(this, true, true, true, false);
        }
    }
}
