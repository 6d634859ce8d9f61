// The part information as the main program's program list binds it: built for a part file, whose
// files it lists (Files).
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartInfos
    {
        private readonly List<PartFile> m_Files = new List<PartFile>();

        /// <summary>The information of the given part file, listing that file.</summary>
        public PartInfos(PartFile _PartFile) : this()
        {
            if (_PartFile != null)
            {
                m_Files.Add(_PartFile);
            }
        }

        /// <summary>The part files this information stands for.</summary>
        [XmlIgnore]
        public IEnumerable<PartFile> Files
        {
            get { return m_Files; }
        }
    }
}
