using System;
using System.IO;
using System.Xml;
using qsmExecution;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Startup or shutdown settings of an instrument: an XML stored as a file in the settings
    /// folder, one for the automation (isAMT) and one for the console, per instrument.
    /// </summary>
    public abstract class QSMStartupSettingsBase
    {
        private readonly string file;

        protected QSMStartupSettingsBase(string name, bool isAMT, string kind, string xml)
        {
            file = Path.Combine(AutomationSettings.Folder, name + "." + (isAMT ? "AMT" : "") + kind + ".xml");
            Xml = xml;
        }

        public string Xml { get; private set; }

        /// <summary>
        /// Reads the stored XML (the default when none is stored) with its parameters, and returns it.
        /// </summary>
        public string Restore()
        {
            Xml = File.Exists(file) ? File.ReadAllText(file) : DefaultXml;
            if (!string.IsNullOrEmpty(Xml))
            {
                Read();
            }
            return Xml;
        }

        /// <summary>
        /// Stores the XML given to the constructor; it must read as settings.
        /// </summary>
        public void Store()
        {
            Read();
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Xml);
        }

        protected virtual string DefaultXml
        {
            get { return null; }
        }

        /// <summary>
        /// Reads the parameters from Xml.
        /// </summary>
        protected abstract void Read();
    }

    /// <summary>
    /// The final conditions of a startup.
    /// </summary>
    public struct QSMStartupParameters
    {
        public float finalFlowRate, finalPercentA, finalPercentB, finalPercentC, finalPercentD, flowRamp;
        public int solventSelectionValveAPosition, solventSelectionValveBPosition, solventSelectionValveCPosition, solventSelectionValveDPosition;
        public int maxPressure;
    }

    /// <summary>
    /// The startup settings: a Startup element with the lines to prime (PrimeA, PrimeD1 ...),
    /// PrimeTime, PrimeSealWash and the final conditions (see QSMMethod). None are stored at first.
    /// </summary>
    public class QSMRemoteStartupSettings : QSMStartupSettingsBase
    {
        public QSMRemoteStartupSettings(string name, bool isAMT) : this(name, isAMT, null)
        {
        }

        public QSMRemoteStartupSettings(string name, bool isAMT, string xml) : base(name, isAMT, "Startup", xml)
        {
        }

        public QSMStartupParameters Parameters { get; private set; }

        protected override void Read()
        {
            QSMMethod startup = new QSMMethod(Xml, true, null);
            QSMStartupParameters p = new QSMStartupParameters();
            p.finalFlowRate = startup.InitialFlowRate;
            p.finalPercentA = startup.InitialCompositionA;
            p.finalPercentB = startup.InitialCompositionB;
            p.finalPercentC = startup.InitialCompositionC;
            p.finalPercentD = startup.InitialCompositionD;
            p.solventSelectionValveAPosition = startup.SolventSelectionA;
            p.solventSelectionValveBPosition = startup.SolventSelectionB;
            p.solventSelectionValveCPosition = startup.SolventSelectionC;
            p.solventSelectionValveDPosition = startup.SolventSelectionD;
            p.flowRamp = startup.FlowRamp;
            p.maxPressure = startup.MaxPressure;
            Parameters = p;
        }
    }

    public struct QSMShutdownParameters
    {
        public bool shutdownStopFlow;
    }

    /// <summary>
    /// The shutdown settings: Settings/Setting elements by name, each with a Value and a Detail
    /// text. ShutdownStopFlow "true" stops the flow; by default it is "false".
    /// </summary>
    public class QSMRemoteShutdownSettings : QSMStartupSettingsBase
    {
        public QSMRemoteShutdownSettings(string name, bool isAMT) : this(name, isAMT, null)
        {
        }

        public QSMRemoteShutdownSettings(string name, bool isAMT, string xml) : base(name, isAMT, "Shutdown", xml)
        {
        }

        public QSMShutdownParameters Parameters { get; private set; }

        protected override string DefaultXml
        {
            get { return "<Settings><Setting name=\"ShutdownStopFlow\"><Value>false</Value><Detail /></Setting></Settings>"; }
        }

        protected override void Read()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Xml);
            XmlNode value = doc.SelectSingleNode("//Settings/Setting[@name='ShutdownStopFlow']/Value");
            QSMShutdownParameters p = new QSMShutdownParameters();
            p.shutdownStopFlow = value != null && value.InnerText == "true";
            Parameters = p;
        }
    }

    /// <summary>
    /// Ends a running startup, for example when the flow is stopped.
    /// </summary>
    [Serializable]
    public class StartupInterruptedException : Exception
    {
        public StartupInterruptedException(string message) : base(message)
        {
        }
    }
}
