// The names the CAM project document stores an operation section's editor
// zone by: its start and end lines (Startlocation / Endlocation), the zone's brush and whether
// the zone is shown.
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProjectOperationSection
    {
        private string _Brush;
        private bool _IsVisible = true;

        [XmlIgnore]
        public int Startlocation
        {
            get { return StartLine; }
            set { StartLine = value; }
        }

        [XmlIgnore]
        public int Endlocation
        {
            get { return EndLine; }
            set { EndLine = value; }
        }

        /// <summary>Brush (colour name) the section's zone is drawn with; empty for the default.</summary>
        [XmlAttribute(AttributeName = "Brush")]
        public string Brush
        {
            get { return _Brush; }
            set
            {
                _Brush = value;
                OnPropertyChanged("Brush");
            }
        }

        /// <summary>True when the section's zone is shown in the editor.</summary>
        [XmlAttribute(AttributeName = "IsVisible")]
        public bool IsVisible
        {
            get { return _IsVisible; }
            set
            {
                _IsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }
    }
}
