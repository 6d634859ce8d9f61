// The parts of a PTO part file its save path copies into the written file:
// the setup (the file it was saved to and who configured it), the drawings (the starting-position
// drawing and the others), the tools of the part and its attached files.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>The setup of a part: the file it was saved to and the user who configured it.</summary>
    public class PartSetup
    {
        public string FileName { get; set; }

        /// <summary>Name of the user who configured the part (empty: none).</summary>
        public string ConfigurationInformation { get; private set; } = string.Empty;

        public void SetConfigurationInformation(string _UserName)
        {
            ConfigurationInformation = _UserName ?? string.Empty;
        }

        /// <summary>Forgets who configured the part (the application passed is the one that removes it).</summary>
        public void RemoveConfigurationInformation(object _Application)
        {
            ConfigurationInformation = string.Empty;
        }
    }

    /// <summary>A drawing of the part (its file).</summary>
    public class PartDrawing
    {
        public string FileName { get; set; }
    }

    public partial class PartFile
    {
        private PartSetup m_PartSetup = new PartSetup();

        public PartSetup GetPartSetup()
        {
            return m_PartSetup;
        }

        public void SetPartSetup(PartSetup _PartSetup)
        {
            m_PartSetup = _PartSetup ?? new PartSetup();
        }

        /// <summary>The drawing of the part at its starting position.</summary>
        [XmlIgnore]
        public PartDrawing StartingPositionDrawing { get; set; } = new PartDrawing();

        [XmlIgnore]
        public List<PartDrawing> Drawings { get; set; } = new List<PartDrawing>();

        /// <summary>The tools of the part, whatever their catalog.</summary>
        [XmlIgnore]
        public List<Tool> Tools { get; set; } = new List<Tool>();

        /// <summary>Paths of the files attached to the part.</summary>
        [XmlIgnore]
        public ObservableCollection<string> AttachmentFiles { get; set; } = new ObservableCollection<string>();
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolCorrector
    {
        /// <summary>Identifier of the corrector in the machine's corrector table.</summary>
        [XmlIgnore]
        public int ID { get; set; }
    }
}
