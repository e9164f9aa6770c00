using System;
using System.Configuration;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The console. Arguments: [systemname [port]]; the defaults and the host come from App.config.
    /// </summary>
    public static class ConsoleProgram
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string configID = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["SystemName"];
            string port = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"];
            Globals.s_IRemote = new Stubs.SystemStandIn();
            Application.EnableVisualStyles();
            Application.Run(new ConsoleForm(ConfigurationManager.AppSettings["Host"] + ":" + port, configID));
        }
    }
}
