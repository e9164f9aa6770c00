using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The front panel. It shows the pump's page (QSMInterface) with its menu items as the
    /// program's menu, the system pump component, and the two startup wizard pages on the startup
    /// settings document. The instrument address, the system name and the settings file come
    /// from App.config.
    /// </summary>
    public static class FrontPanelProgram
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            UpdatingPageControl.SystemName = ConfigurationManager.AppSettings["SystemName"];
            QSMInterface page = new QSMInterface(ConfigurationManager.AppSettings["InstrumentAddress"]);
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["StartupSettingsFile"]);
            Application.Run(new FrontPanelForm(page, settings));
        }
    }

    /// <summary>
    /// The front panel's window.
    /// </summary>
    public class FrontPanelForm : Form
    {
        private readonly Panel pageHost = new Panel();

        public FrontPanelForm(InstrumentPageInterface page, string settingsFile)
        {
            Text = "QSM front panel - " + UpdatingPageControl.SystemName + " at " + page.InstrumentID;
            ClientSize = new Size(500, 400);

            // The page and its menu; an editing item shows its buttons below the page.
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(page.MainMenuItem);
            GroupBox pump = Group("Pump", 8, 32, 232, 180);
            pageHost.SetBounds(8, 18, 212, 118);
            pump.Controls.Add(pageHost);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.SetBounds(8, 138, 216, 36);
            pump.Controls.Add(buttons);
            foreach (ToolStripItem item in page.MainMenuItem.MenuItems)
            {
                BaseMenuItem menuItem = (BaseMenuItem)item;
                if (menuItem.MenuDisplay != null)
                {
                    buttons.Controls.Add(menuItem.MenuDisplay);
                }
            }
            page.ControlChange += (s, control) => ShowControl(control);
            ShowControl(page.PageControlInstance);

            // The system pump component: a changed flow is sent with Apply, after a question.
            GroupBox system = Group("System", 252, 32, 240, 180);
            CoreQSMSystemControl component = new CoreQSMSystemControl();
            component.Location = new Point(8, 18);
            Button apply = new Button();
            apply.Text = "Apply";
            apply.SetBounds(8, 138, 75, 26);
            apply.Click += (s, e) =>
            {
                component.ApplyChanges(true);
                component.Editing = false;
            };
            Button stop = new Button();
            stop.Text = "Stop";
            stop.SetBounds(90, 138, 75, 26);
            stop.Click += (s, e) => component.StopFlow();
            system.Controls.AddRange(new Control[] { component, apply, stop });
            Timer state = new Timer();
            state.Interval = 500;
            state.Tick += (s, e) => apply.Enabled = component.Value == bool.TrueString && !component.IsOffline && !component.IsExclusive;
            state.Start();

            // The startup wizard pages on the startup settings document, saved as it changes.
            XmlDocument document = new XmlDocument();
            document.Load(settingsFile);
            QSMSysStartupEqu equilibration = new QSMSysStartupEqu();
            QSMSysStartupPrime prime = new QSMSysStartupPrime();
            equilibration.SettingXml = document;
            prime.SettingXml = document;
            document.NodeChanged += (s, e) => document.Save(settingsFile);
            TabControl wizard = new TabControl();
            wizard.SetBounds(8, 220, 484, 172);
            foreach (WizardPageControl wizardPage in new WizardPageControl[] { equilibration, prime })
            {
                TabPage tab = new TabPage(wizardPage == prime ? "Startup: prime" : "Startup: final conditions");
                tab.Controls.Add(wizardPage);
                wizard.TabPages.Add(tab);
            }
            wizard.SelectedIndexChanged += (s, e) => ((WizardPageControl)wizard.SelectedTab.Controls[0]).ActivatePage();

            Controls.AddRange(new Control[] { pump, system, wizard, menu });
            MainMenuStrip = menu;
        }

        private static GroupBox Group(string text, int x, int y, int width, int height)
        {
            GroupBox group = new GroupBox();
            group.Text = text;
            group.SetBounds(x, y, width, height);
            return group;
        }

        /// <summary>
        /// Shows one control of the page; the others stay (hidden) and go on following the pump.
        /// </summary>
        private void ShowControl(UpdatingPageControl control)
        {
            if (!pageHost.Controls.Contains(control))
            {
                pageHost.Controls.Add(control);
            }
            foreach (Control shown in pageHost.Controls)
            {
                shown.Visible = shown == control;
            }
        }
    }
}
