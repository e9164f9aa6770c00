using System.Globalization;
using System.Xml;

namespace qsmExecution
{
    /// <summary>
    /// A pump method read from its XML. A method gives its initial conditions (InitialFlowRate,
    /// InitialCompositionA-D, SolventSelectionA-D, FlowRamp, MaxPressure) anywhere below its root,
    /// for example inside a SetFlowParameters element; its root holds the solvent names
    /// (SolventNameA-D), and gradient steps may give further CompositionA-D. A startup (a Startup
    /// element, as the startup settings hold it) gives its final conditions instead: FinalFlowRate,
    /// FinalPercentA-D, FinalSSVAPosition-DPosition, FlowRamp and MaxPressure. A missing value is 0.
    /// </summary>
    public class QSMMethod
    {
        private readonly float[] composition = new float[4];
        private readonly int[] selection = new int[4];
        private readonly bool[] needs = new bool[4];

        /// <summary>
        /// Reads a method, or a startup when the XML has a Startup element.
        /// </summary>
        public QSMMethod(string xml, string instrumentId) : this(xml, false, instrumentId)
        {
        }

        /// <summary>
        /// Reads a method; with startup set it counts as a startup. The method is for the
        /// instrument instrumentId (a method here holds one instrument).
        /// </summary>
        public QSMMethod(string xml, bool startup, string instrumentId)
        {
            Document = new XmlDocument();
            Document.LoadXml(xml);
            XmlNode startupNode = Document.SelectSingleNode("//Startup");
            IsStartup = startup || startupNode != null;
            XmlNode values = (IsStartup && startupNode != null) ? startupNode : Document.DocumentElement;
            InitialFlowRate = Number(values, IsStartup ? "FinalFlowRate" : "InitialFlowRate");
            for (int i = 0; i < 4; i++)
            {
                string line = "ABCD".Substring(i, 1);
                composition[i] = Number(values, IsStartup ? "FinalPercent" + line : "InitialComposition" + line);
                selection[i] = (int)Number(values, IsStartup ? "FinalSSV" + line + "Position" : "SolventSelection" + line);
                needs[i] = composition[i] > 0;
                foreach (XmlNode step in Document.SelectNodes("//Composition" + line))
                {
                    needs[i] |= Number(step, ".") > 0;
                }
            }
            FlowRamp = Number(values, "FlowRamp");
            MaxPressure = (int)Number(values, "MaxPressure");
        }

        private static float Number(XmlNode parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name == "." ? name : ".//" + name);
            return (node == null || node.InnerText.Trim().Length == 0) ? 0f : float.Parse(node.InnerText, NumberFormatInfo.InvariantInfo);
        }

        public XmlDocument Document { get; private set; }

        /// <summary>
        /// True for a startup's final conditions.
        /// </summary>
        public bool IsStartup { get; private set; }

        /// <summary>
        /// Flow in mL/min.
        /// </summary>
        public float InitialFlowRate { get; private set; }

        public float InitialCompositionA => composition[0];
        public float InitialCompositionB => composition[1];
        public float InitialCompositionC => composition[2];
        public float InitialCompositionD => composition[3];

        /// <summary>
        /// Minutes to reach the flow.
        /// </summary>
        public float FlowRamp { get; private set; }

        /// <summary>
        /// High pressure limit in psi.
        /// </summary>
        public int MaxPressure { get; private set; }

        /// <summary>
        /// Valve position of a line (0 = A ... 3 = D): 1-based; 0 leaves the valve, 254 is the
        /// next position.
        /// </summary>
        public int SolventSelection(int index) => selection[index];
        public int SolventSelectionA => selection[0];
        public int SolventSelectionB => selection[1];
        public int SolventSelectionC => selection[2];
        public int SolventSelectionD => selection[3];

        /// <summary>
        /// True when the method runs the line (0 = A ... 3 = D) at more than 0 %, initially or in
        /// a gradient step.
        /// </summary>
        public bool NeedsSolvent(int index) => needs[index];
        public bool NeedsA => needs[0];
        public bool NeedsB => needs[1];
        public bool NeedsC => needs[2];
        public bool NeedsD => needs[3];
    }
}
