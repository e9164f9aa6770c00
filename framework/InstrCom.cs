using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Base of the remoting objects that build an instrument page. It holds the page document
    /// (root, Page with Name, GeneralStatus and ControlsState), finds the instrument interface of a
    /// system by name and reads the page configuration file.
    /// </summary>
    public abstract class InstrCom : MarshalByRefObject
    {
        #region Instrument registry

        private static readonly Dictionary<string, object> instruments = new Dictionary<string, object>();

        /// <summary>
        /// Makes an instrument interface known under its system name; the instrument server calls
        /// this for each instrument it hosts.
        /// </summary>
        public static void RegisterInstrumentInterface(string systemname, object instrument)
        {
            lock (instruments)
            {
                instruments[systemname] = instrument;
            }
        }

        /// <summary>
        /// The instrument interface registered under the system name, or null.
        /// </summary>
        public object GetInstrumentInterface(string systemname)
        {
            lock (instruments)
            {
                object instrument;
                return (systemname != null && instruments.TryGetValue(systemname, out instrument)) ? instrument : null;
            }
        }

        #endregion

        #region Page document

        private readonly XmlDocument xd = new XmlDocument();

        protected InstrCom()
        {
            XmlElement root = xd.CreateElement("InstrumentPage");
            xd.AppendChild(root);
            XmlElement page = xd.CreateElement("Page");
            root.AppendChild(page);
            page.AppendChild(xd.CreateElement("Name"));
            page.AppendChild(xd.CreateElement("GeneralStatus"));
            page.AppendChild(xd.CreateElement("ControlsState"));
            XmlInitialization();
        }

        protected XmlDocument XD { get { return xd; } }

        protected XmlNode PageRoot { get { return xd.DocumentElement["Page"]; } }

        protected XmlNode PageGeneralStatus { get { return PageRoot["GeneralStatus"]; } }

        protected XmlNode PageControlsState { get { return PageRoot["ControlsState"]; } }

        /// <summary>
        /// Creates the GeneralStatus elements that every page reports. A derived page adds its own
        /// elements, then calls this.
        /// </summary>
        protected virtual void XmlInitialization()
        {
            foreach (string name in new string[] { "Offline", "Exclusive", "Error", "StatusMessage" })
            {
                if (PageGeneralStatus[name] == null)
                {
                    PageGeneralStatus.AppendChild(XD.CreateElement(name));
                }
            }
        }

        /// <summary>
        /// Selection of the page's LED control for the LED state that the instrument reports.
        /// </summary>
        protected string LEDHelper(string ledState)
        {
            LED.Mode mode;
            if (!Enum.TryParse(ledState, true, out mode))
            {
                mode = LED.Mode.Off;
            }
            return LEDHelper(mode);
        }

        protected string LEDHelper(LED.Mode mode)
        {
            return ((int)mode).ToString();
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Root of the page configuration file name; the file is "&lt;root&gt;.xml" beside the
        /// assembly of the derived class.
        /// </summary>
        protected abstract string PageConfigFilename { get; }

        /// <summary>
        /// The instrument's configuration XML.
        /// </summary>
        public string GetConfigXml(string systemname)
        {
            IRemoteQSM instrument = (IRemoteQSM)GetInstrumentInterface(systemname);
            return instrument.ConfigurationXml;
        }

        /// <summary>
        /// The defaults of one page control from the page configuration file: the element
        /// Control[@name] holds a Page document that the page applies as it applies its status.
        /// </summary>
        public string GetPageControlDefaultsXml(string systemname, string controlName)
        {
            string folder = Path.GetDirectoryName(new Uri(GetType().Assembly.CodeBase).LocalPath);
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(folder, PageConfigFilename + ".xml"));
            XmlNode control = config.DocumentElement.SelectSingleNode("Control[@name='" + controlName + "']");
            return (control != null) ? control.InnerXml : null;
        }

        #endregion

        #region Resources

        /// <summary>
        /// The ICS enumeration texts and the string table of the derived class's assembly.
        /// </summary>
        protected InstrComResources Resources
        {
            get { return new InstrComResources(GetType().Assembly); }
        }

        /// <summary>
        /// Resource lookups of a page; strings come from the table "&lt;assembly name&gt;.resources".
        /// </summary>
        public class InstrComResources
        {
            private readonly Assembly assembly;
            private ResourceManager rm;

            public InstrComResources(Assembly assembly)
            {
                this.assembly = assembly;
                rm = AcquityResources.Initialize(assembly.GetName().Name, assembly);
            }

            public string GetICSEnumeration(string enumType, string valueName)
            {
                return AcquityResources.GetICSEnumeration(enumType, valueName);
            }

            public string GetString(string key)
            {
                return AcquityResources.GetString(key, assembly.GetName().Name, assembly, ref rm);
            }
        }

        #endregion

        /// <summary>
        /// Remoting objects of the instrument server live as long as the server.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
