using System.Xml;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// Entries of the automation journal (IAutomationJournal).
    /// </summary>
    public static class Journal
    {
        /// <summary>
        /// Group of an entry; the control software also gives it as an icon number.
        /// </summary>
        public enum Group
        {
            Method,
            MethodError
        }

        /// <summary>
        /// The detail XML of an entry: the values that fill its message, then further texts.
        /// </summary>
        public static string Detail(string[] values, string[] parms)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement detail = doc.CreateElement("Detail");
            doc.AppendChild(detail);
            Append(detail, "Value", values);
            Append(detail, "Parm", parms);
            return doc.OuterXml;
        }

        private static void Append(XmlElement detail, string name, string[] texts)
        {
            foreach (string text in texts ?? new string[0])
            {
                detail.AppendChild(detail.OwnerDocument.CreateElement(name)).InnerText = text;
            }
        }
    }
}
