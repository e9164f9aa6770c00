using System;
using System.Collections.Generic;
using System.Xml;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// A solvent of the solvent library.
    /// </summary>
    [Serializable]
    public class SolventType
    {
        public SolventType(string id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>
        /// The ID under which the system settings name the solvent of a line.
        /// </summary>
        public string ID { get; private set; }

        /// <summary>
        /// The name that methods use.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The name shown to the user; the library holds its names in one language.
        /// </summary>
        public string LocalName => Name;
    }

    /// <summary>
    /// The solvent library: the solvent types of the embedded SolventCatalog.xml, by ID and by name.
    /// A new catalog is loaded.
    /// </summary>
    public class SolventCatalog
    {
        private readonly List<SolventType> solvents = new List<SolventType>();

        public SolventCatalog()
        {
            Load(false);
        }

        /// <summary>
        /// Reads the library; a loaded catalog reads it again only with reload.
        /// </summary>
        public void Load(bool reload)
        {
            if (solvents.Count > 0 && !reload)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(typeof(SolventCatalog).Assembly.GetManifestResourceStream("SolventCatalog.xml"));
            solvents.Clear();
            foreach (XmlElement solvent in doc.DocumentElement.SelectNodes("Solvent"))
            {
                solvents.Add(new SolventType(solvent.GetAttribute("ID"), solvent.GetAttribute("Name")));
            }
        }

        /// <summary>
        /// The solvent of that name (ignoring case), by its local name when localName is set; null
        /// when the library has none.
        /// </summary>
        public SolventType GetSolventByName(string name, bool localName)
        {
            return solvents.Find(s => string.Equals(localName ? s.LocalName : s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The solvent of that ID; null when the library has none.
        /// </summary>
        public SolventType GetSolventById(string id)
        {
            return solvents.Find(s => s.ID == id);
        }
    }
}
