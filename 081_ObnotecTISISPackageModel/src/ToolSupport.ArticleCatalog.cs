using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    // Names under which the article catalog view (027 ArticleCatalogView) reads a package's tool
    // supports and tools: Id is the declared number, Name the description, ToolSupportPositions the
    // positions and Geometry the tool's machine geometry. The support geometry values and the
    // cutting length are copied into the catalog's tools.

    /// <summary>
    /// Kind of a tool support (the package installer asks for a disclaimer before installing a
    /// tool turret). A support whose kind is not given reads 0, no named kind.
    /// </summary>
    public enum SupportType
    {
        ToolTurret = 1
    }

    public partial class ToolSupport
    {
        private SupportType m_Type;
        private int m_PathId;

        /// <summary>
        /// The path (channel) the support is mounted on; the support management stores it with the
        /// installed support's settings.
        /// </summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int PathId
        {
            get { return m_PathId; }
            set
            {
                int _old = m_PathId;
                m_PathId = value;
                NotifyPropertyChanged(nameof(PathId), _old, value);
            }
        }

        /// <summary>
        /// Kind of the support; packages whose first supports have the same kind are of one kind.
        /// </summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public SupportType Type
        {
            get { return m_Type; }
            set
            {
                SupportType _old = m_Type;
                m_Type = value;
                NotifyPropertyChanged(nameof(Type), _old, value);
            }
        }

        [XmlIgnore]
        public int Id
        {
            get { return SupportNumber; }
            set { SupportNumber = value; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return Description; }
            set { Description = value; }
        }

        [XmlIgnore]
        public ObservableTrackableCollection<ToolSupportPosition> ToolSupportPositions
        {
            get { return Positions; }
            set { Positions = value; }
        }
    }

    public partial class Tool
    {
        private double m_CuttingLength;

        [XmlIgnore]
        public int Id
        {
            get { return ToolNumber; }
            set { ToolNumber = value; }
        }

        [XmlIgnore]
        public MachineGeometry Geometry
        {
            get { return MachineGeometry; }
            set { MachineGeometry = value; }
        }

        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public double CuttingLength
        {
            get { return m_CuttingLength; }
            set
            {
                double _old = m_CuttingLength;
                m_CuttingLength = value;
                NotifyPropertyChanged(nameof(CuttingLength), _old, value);
            }
        }
    }

    public partial class MachineGeometry
    {
        /// <summary>
        /// The geometries of a part tool taken from the support tool's machine geometry (the tools view
        /// gives an article tool the geometry of the support tool with its number): one geometry with
        /// the machine geometry's X, Y, Z and comment.
        /// </summary>
        public static implicit operator ObservableTrackableCollection<Obnotec.DNCLib.Part.Data.Geometry>(MachineGeometry _Geometry)
        {
            if (_Geometry == null)
            {
                return null;
            }
            ObservableTrackableCollection<Obnotec.DNCLib.Part.Data.Geometry> l_Geometries = new ObservableTrackableCollection<Obnotec.DNCLib.Part.Data.Geometry>();
            l_Geometries.Add(new Obnotec.DNCLib.Part.Data.Geometry
            {
                X = _Geometry.XGeometry,
                Y = _Geometry.YGeometry,
                Z = _Geometry.ZGeometry,
                Comment = _Geometry.Comment ?? string.Empty,
            });
            return l_Geometries;
        }

        private double m_External;
        private double m_Internal;
        private double m_Tangent;
        private double m_ToolSetter;

        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public double External
        {
            get { return m_External; }
            set
            {
                double _old = m_External;
                m_External = value;
                NotifyPropertyChanged(nameof(External), _old, value);
            }
        }

        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public double Internal
        {
            get { return m_Internal; }
            set
            {
                double _old = m_Internal;
                m_Internal = value;
                NotifyPropertyChanged(nameof(Internal), _old, value);
            }
        }

        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public double Tangent
        {
            get { return m_Tangent; }
            set
            {
                double _old = m_Tangent;
                m_Tangent = value;
                NotifyPropertyChanged(nameof(Tangent), _old, value);
            }
        }

        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public double ToolSetter
        {
            get { return m_ToolSetter; }
            set
            {
                double _old = m_ToolSetter;
                m_ToolSetter = value;
                NotifyPropertyChanged(nameof(ToolSetter), _old, value);
            }
        }
    }
}
