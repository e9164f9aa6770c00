/*
 * Builds the console window for one pump configuration and keeps it in step with the pump. The
 * constructor wires the Pump menu entries, each opening a dialog on the pump that
 * AcquityQSMGlobals.RemoteQSM returns for configID at click time, lays out the instrument image,
 * degasser indicator and control panel container, and starts a one-second timer. On each tick, and
 * once at the end of the constructor, ShowPump refreshes the tool bar, seal wash label, LEDs and
 * degasser indicator from the pump's status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The console's main window: the pump's menu and tool bar, the instrument image with the
    /// degasser indicator, and the control panel, kept current once a second.
    /// </summary>
    public class ConsoleForm : Form
    {
        /// <summary>
        /// Key under which AcquityQSMGlobals finds this pump; every refresh and menu entry looks
        /// the pump up by it.
        /// </summary>
        private readonly string configID;
        private readonly ConsoleToolBar toolBar = new ConsoleToolBar();
        private readonly ToolStripMenuItem pumpMenu = new ToolStripMenuItem("&Pump");
        private readonly PictureBox degasserPictureBox = new PictureBox();
        private readonly IndicateDegasserState degasserState;
        private readonly QSMInstrumentImage image;
        private readonly ToolStripStatusLabel sealWashLabel = new ToolStripStatusLabel();
        /// <summary>
        /// A Windows Forms timer, so ShowPump runs on the UI thread and may set controls directly.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Last degasser text shown; it starts null to match the DisplayDegasserState(null) call in
        /// the constructor.
        /// </summary>
        private string degasserText;

        public ConsoleForm(string consoleArgs, string configID)
        {
            this.configID = configID;
            Text = "QSM Console - " + configID + " at " + consoleArgs;
            ClientSize = new Size(600, 280);

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(pumpMenu);
            AddMenuItem("Set &Flow...", AcquityQSMGlobals.SetFlow_Click);
            AddMenuItem("&Stop Flow", AcquityQSMGlobals.StopFlow_Click);
            AddMenuItem("&Degasser Health Check...", (sender, e) => new CoreQSMDegasserHealthCheckTest(AcquityQSMGlobals.RemoteQSM(configID)).ShowDialog(this));
            AddMenuItem("&Leak Test...", (sender, e) => new CoreQSMLeakTestUpdate(AcquityQSMGlobals.RemoteQSM(configID)).ShowDialog(this));
            AddMenuItem("Leak Test (&classic)...", (sender, e) => new CoreQSMLeakTest(AcquityQSMGlobals.RemoteQSM(configID)).ShowDialog(this));
            AddMenuItem("Pump &Maintenance...", (sender, e) => new CoreQSMPumpMaintenance(AcquityQSMGlobals.RemoteQSM(configID)).ShowDialog(this));
            AddMenuItem("&Wash Plungers...", (sender, e) => new CoreQSMPumpMaintenance(AcquityQSMGlobals.RemoteQSM(configID), pumpHeadMaintenancePages.washPlungersPage).ShowDialog(this));
            toolBar.ButtonClick += ToolBar_ButtonClick;

            image = new QSMInstrumentImage(configID);
            image.Location = new Point(12, 70);
            degasserPictureBox.Location = new Point(12, 236);
            degasserPictureBox.Size = new Size(16, 16);
            degasserState = new IndicateDegasserState(degasserPictureBox);
            degasserState.DisplayDegasserState(null);

            QSMControlPanelContainer container = new QSMControlPanelContainer();
            container.Location = new Point(150, 70);
            container.Size = new Size(430, 110);
            container.SetConsoleArgs(consoleArgs);
            container.ShowAcquityQSM(configID);

            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(sealWashLabel);
            Controls.AddRange(new Control[] { image, degasserPictureBox, container, toolBar, menu, statusStrip });
            MainMenuStrip = menu;

            timer.Interval = 1000;
            timer.Tick += (sender, e) => ShowPump();
            timer.Start();
            // First refresh straight away, so the window does not wait a second for its first
            // values.
            ShowPump();
        }

        /// <summary>
        /// Adds an entry to the Pump menu.
        /// </summary>
        private void AddMenuItem(string text, EventHandler click)
        {
            pumpMenu.DropDownItems.Add(new ToolStripMenuItem(text, null, click));
        }

        private void ToolBar_ButtonClick(object sender, ToolButtonEventArgs e)
        {
            // Only the Flow button is handled; other buttons do nothing here.
            if (e.Button == ConsoleToolBar.ToolButton.Flow)
            {
                AcquityQSMGlobals.SetFlow_Click(sender, e);
            }
        }

        /// <summary>
        /// Keeps the tool bar, the instrument image's LEDs, the degasser indicator and the seal wash
        /// line current.
        /// </summary>
        private void ShowPump()
        {
            AcquityQSMGlobals.SetPumpButtons(configID, toolBar);
            sealWashLabel.Text = AcquityQSMGlobals.IsSealWashActive(configID) ? "Seal wash running" : "Seal wash off";
            string text = null;
            string ledState = null;
            // Status is read only while the pump is online; otherwise ledState and text stay null
            // and are shown that way.
            string status = AcquityQSMGlobals.IsPumpOnline(configID) ? AcquityQSMGlobals.RemoteQSM(configID).StatusXml : null;
            if (status != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(status);
                // Both elements must exist in the status root, or InnerText throws.
                text = doc.DocumentElement["DegasserHealthCheckStatus"].InnerText;
                ledState = doc.DocumentElement["LedState"].InnerText;
            }
            image.ShowStatus(ledState);
            // The indicator is redrawn only on a change, for example from null to a status text
            // when the pump comes online, and back to null when it goes offline.
            if (text != degasserText)
            {
                degasserText = text;
                degasserState.DisplayDegasserState(text);
            }
        }
    }
}
