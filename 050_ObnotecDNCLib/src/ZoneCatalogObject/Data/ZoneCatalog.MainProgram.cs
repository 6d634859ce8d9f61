// What the zone catalog document reads on its catalog: the file it was read
// from (path and name), its machine type, and the graph whose modified time marks the document
// changed.
using System;

namespace Obnotec.DNCLib.ZoneCatalogObject.Data
{
    public partial class ZoneCatalog
    {
        ZoneCatalogGraph m_Graph;

        /// <summary>Full path of the file the catalog was read from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CatalogPath { get; set; }

        /// <summary>Name the catalog is saved under.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string CatalogName { get; set; }

        /// <summary>Change state of the catalog as the document shows it.</summary>
        public ZoneCatalogGraph Graph
        {
            get { return m_Graph ?? (m_Graph = new ZoneCatalogGraph()); }
        }

        /// <summary>Sets the machine type the catalog is written for.</summary>
        public void CurrentMachineTypeSet(EnumMachineType _MachineType)
        {
            Informations.MachineType = _MachineType;
        }
    }

    /// <summary>
    /// Change state of a zone catalog: modified when it was changed (ModifiedTime) after the last
    /// reset (save or copy).
    /// </summary>
    public class ZoneCatalogGraph
    {
        DateTime m_ResetTime = DateTime.MinValue;

        public DateTime ModifiedTime { get; set; } = DateTime.MinValue;

        public bool IsModified
        {
            get { return ModifiedTime > m_ResetTime; }
        }

        public void ResetModified()
        {
            m_ResetTime = DateTime.Now;
            if (ModifiedTime > m_ResetTime)
                ModifiedTime = m_ResetTime;
        }
    }
}
