using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    // The names under which the main program's succession checker, succession graph and print
    // code read the part file.
    public partial class PartFile
    {
        /// <summary>The programs in the order they stand in the file (<see cref="Programs"/>).</summary>
        [XmlIgnore]
        public IEnumerable<Program> ProgramsInDNCOrder => Programs;

        /// <summary>The part's properties (<see cref="Informations"/>).</summary>
        [XmlIgnore]
        public PartInfos PartProperties
        {
            get { return Informations; }
            set { Informations = value; }
        }

        /// <summary>The succession links of the file (<see cref="SuccessionTable"/>).</summary>
        [XmlIgnore]
        public Succession.ProgramSuccessionLinks ProgramSuccession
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
        /// <summary>The links in the order they stand in the file (<see cref="SuccessionLinks"/>).</summary>
        [XmlIgnore]
        public IEnumerable<ProgramSuccessionLink> ProgramSuccessionsInDNCOrder => SuccessionLinks;
    }
}
