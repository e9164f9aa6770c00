/*
 * Shows a pump's status as four label rows that ShowStatus fills from the pump's StatusXml. The
 * constructor builds the rows and shows them once, but the timer only starts in ConnectToServer.
 * After that, each tick re-reads the connection stored there. The values array is the only state
 * ShowStatus writes, indexed in the order of rows.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The QSM's control panel: the state, flow, composition and pressure of the pump that it is
    /// connected to, read twice a second; "not connected" until it is connected or while the pump
    /// cannot be read.
    /// </summary>
    public class QSMControlPanel : UserControl
    {
        /// <summary>
        /// The order fixes the indices 0 to 3 that ShowStatus writes to.
        /// </summary>
        private static readonly string[] rows = { "State", "Flow", "Composition", "Pressure" };
        private readonly string configID;
        private readonly Label[] values = new Label[rows.Length];
        private readonly Timer statusTimer = new Timer();
        private IRemoteQSM iRemoteQSM;

        public QSMControlPanel(string configID)
        {
            this.configID = configID;
            for (int i = 0; i < rows.Length; i++)
            {
                Label name = new Label();
                name.Text = Resources.GetString("ControlPanel_" + rows[i]);
                // Row i sits at y = 8 + 24i, so Pressure (i = 3) is at y = 80.
                name.Location = new Point(8, 8 + 24 * i);
                name.Size = new Size(100, 20);
                values[i] = new Label();
                values[i].Name = rows[i].ToLowerInvariant() + "Value";
                values[i].Location = new Point(110, 8 + 24 * i);
                values[i].Size = new Size(300, 20);
                Controls.Add(name);
                Controls.Add(values[i]);
            }
            // With four rows the height is 8 + 96 = 104.
            Size = new Size(420, 8 + 24 * rows.Length);
            // Shows the not-connected text until a connection is made.
            ShowStatus();
            statusTimer.Interval = 500;
            // The tick is wired here but the timer runs only after ConnectToServer starts it.
            statusTimer.Tick += (sender, e) => ShowStatus();
        }

        /// <summary>
        /// Shows the pump's status from now on; false when it cannot be read now.
        /// </summary>
        public bool ConnectToServer(IRemoteQSM iRemote, string consoleArgs)
        {
            iRemoteQSM = iRemote;
            statusTimer.Start();
            return ShowStatus();
        }

        private bool ShowStatus()
        {
            string xml = (iRemoteQSM != null) ? iRemoteQSM.StatusXml : null;
            if (xml == null)
            {
                values[0].Text = Resources.GetString("ControlPanel_NotConnected");
                // Flow, composition and pressure are blanked so no stale values remain.
                values[1].Text = values[2].Text = values[3].Text = "";
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement status = doc.DocumentElement;
            string function = status["Function"].InnerText;
            // The function is appended as "State: function" unless it equals the text of
            // FunctionNone_1000.
            values[0].Text = status["State"].InnerText +
                (function == AcquityResources.GetICSEnumeration("tFunction", "FunctionNone_1000") ? "" : ": " + function);
            values[1].Text = Number(status["Flow"], "F3") + " " + Resources.GetString("FlowUnits");
            values[2].Text = "";
            // Builds "A 50.0 %   B 50.0 %   …" with three spaces after each line's percentage.
            foreach (char line in "ABCD")
            {
                values[2].Text += line + " " + Number(status["Composition" + line], "F1") + " %   ";
            }
            values[3].Text = Globals.LocalizePressure(status["Pressure"].InnerText) + " " + Globals.PressureUnits;
            return true;
        }

        /// <summary>
        /// A number of the status (invariant text) in the current culture.
        /// </summary>
        internal static string Number(XmlElement element, string format)
        {
            // Status text is parsed as invariant and shown in the current culture: "1.5" with F3
            // becomes "1.500", or "1,500" in a culture with a decimal comma.
            return float.Parse(element.InnerText, CultureInfo.InvariantCulture).ToString(format, CultureInfo.CurrentCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops further ticks.
                statusTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
