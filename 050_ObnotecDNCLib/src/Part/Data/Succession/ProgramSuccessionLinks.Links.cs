using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// The names under which the main program's documents (template manager, PTO document) read the links.
    /// </summary>
    public partial class ProgramSuccessionLinks
    {
        /// <summary>The links (<see cref="SuccessionLinks"/>).</summary>
        [XmlIgnore]
        public ObservableCollection<ProgramSuccessionLink> Successions
        {
            get { return SuccessionLinks; }
            set { SuccessionLinks = value; }
        }

        /// <summary>The links (<see cref="SuccessionLinks"/>).</summary>
        [XmlIgnore]
        public ObservableCollection<ProgramSuccessionLink> Links
        {
            get { return SuccessionLinks; }
            set { SuccessionLinks = value; }
        }

        /// <summary>Unique identifier of the table (<see cref="UUID"/>).</summary>
        [XmlIgnore]
        public string UID
        {
            get { return UUID; }
            set { UUID = value; }
        }

        /// <summary>Settings of the succession, carried along when the links are copied to another file.</summary>
        [XmlIgnore]
        public object Settings { get; set; }
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFile
    {
        /// <summary>The succession links of the file (<see cref="SuccessionTable"/>).</summary>
        [XmlIgnore]
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks Succession
        {
            get { return SuccessionTable; }
            set { SuccessionTable = value; }
        }
    }
}

namespace Obnotec.DNCLib.Part.Data.Succession
{
    public partial class ProgramSuccessionLinks
    {
        /// <summary>Adds a link to the table.</summary>
        public void AddLink(ProgramSuccessionLink _Link)
        {
            SuccessionLinks.Add(_Link);
        }

        /// <summary>Removes a link from the table.</summary>
        public void RemoveLink(ProgramSuccessionLink _Link)
        {
            SuccessionLinks.Remove(_Link);
        }
    }
}
