using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names the SwissST26 ISO parser and writer use on a program: the file name is the program
    /// name, the description its comment; the channels are set and read as a list.
    /// </summary>
    public partial class Program
    {
        [XmlIgnore]
        public string FileName
        {
            get => Name;
            set => Name = value;
        }

        [XmlIgnore]
        public string Description
        {
            get => Comment;
            set => Comment = value;
        }

        /// <summary>
        /// Set by the SwissST26 parser on the program it starts; kept in memory only.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty { get; set; }

        /// <summary>
        /// The channels as a list; setting it replaces the channels of the program.
        /// </summary>
        [XmlIgnore]
        public List<ProgramChannel> GetProgramsReadOnly
        {
            get => ProgramChannels.ToList();
            set
            {
                ProgramChannels.Clear();
                ProgramChannels.AddRange(value);
            }
        }
    }

    /// <summary>
    /// Names the SwissST26 ISO parser and writer use on a channel: the channel number and path name
    /// are the path, the file content the original text; the text after the header without its
    /// comment lines (Infos) is the ISO code, which the writer puts back after the part
    /// information as the channel's tool adjustment block.
    /// </summary>
    public partial class ProgramChannel
    {
        [XmlIgnore]
        public int ChannelNumber
        {
            get => Path;
            set => Path = value;
        }

        [XmlIgnore]
        public EnumPathName PathName
        {
            get => (EnumPathName)Path;
            set => Path = (int)value;
        }

        [XmlIgnore]
        public string FileContent
        {
            get => OriginalText;
            set => OriginalText = value;
        }

        [XmlIgnore]
        public string Infos
        {
            get => ISOCode;
            set => ISOCode = value;
        }

        [XmlIgnore]
        public string ToolsAdjustement
        {
            get => ISOCode;
            set => ISOCode = value;
        }
    }

    /// <summary>
    /// Names the SwissST26 ISO parser uses on a catalog: the channel number is the path, the tools
    /// are the tool articles.
    /// </summary>
    public partial class ToolCatalog
    {
        [XmlIgnore]
        public int ChannelNumber
        {
            get => Path;
            set => Path = value;
        }

        [XmlIgnore]
        public IList<ToolArticle> Tools
        {
            get => ToolArticles;
            set => ToolArticles = new ObservableTrackableCollection<ToolArticle>(value);
        }
    }

    /// <summary>
    /// Names the SwissST26 ISO parser uses on a part file: the catalogs are the tool catalogs; the
    /// notes read from the notes channel are kept in memory only.
    /// </summary>
    public partial class PartFile
    {
        [XmlIgnore]
        public ObservableTrackableCollection<ToolCatalog> Catalogs { get => ToolCatalogs; set => ToolCatalogs = value; }

        [XmlIgnore]
        public List<string> Notes { get; set; } = new List<string>();
    }

    /// <summary>
    /// Names the SwissST26 ISO parser and writer use on an article: Name is the description; the
    /// machine type code and the two semi-finished sizes of the tool line are kept in memory only.
    /// </summary>
    public partial class ToolArticle
    {
        [XmlIgnore]
        public string Name
        {
            get => Description;
            set => Description = value;
        }

        [XmlIgnore]
        public int MachineType { get; set; }

        [XmlIgnore]
        public double OuterSemDiameter { get; set; }

        [XmlIgnore]
        public double InnerSemLength { get; set; }
    }

    /// <summary>
    /// Names the SwissST26 ISO parser and writer use on a tool: Type is the tool type, Parent the
    /// article, Geometrys the geometries and Enabled the active flag; the others are kept in memory
    /// only.
    /// </summary>
    public partial class Tool
    {
        [XmlIgnore]
        public EnumToolType Type
        {
            get => ToolType;
            set => ToolType = value;
        }

        [XmlIgnore]
        public ToolArticle Parent
        {
            get => ToolArticle;
            set => ToolArticle = value;
        }

        [XmlIgnore]
        public ObservableTrackableCollection<Geometry> Geometrys => Geometries;

        [XmlIgnore]
        public bool Enabled
        {
            get => IsActive;
            set => IsActive = value;
        }

        [XmlIgnore]
        public bool ToolIsValid { get; set; }

        [XmlIgnore]
        public int SubType { get; set; }

        [XmlIgnore]
        public double Param16 { get; set; }
    }

    /// <summary>
    /// Names the SwissST26 ISO parser and writer use on a geometry: the X and Z lengths, the tip
    /// radius and the addressing direction (quadrant) of its N lines, the number; the tool to
    /// reference value and the other tool-line parameters are kept in memory only.
    /// </summary>
    public partial class Geometry
    {
        [XmlIgnore]
        public int Number
        {
            get => GeometryNumber;
            set => GeometryNumber = value;
        }

        [XmlIgnore]
        public double ToolLengthX
        {
            get => X;
            set => X = value;
        }

        [XmlIgnore]
        public double ToolLengthZ
        {
            get => Z;
            set => Z = value;
        }

        [XmlIgnore]
        public double ToolToolTipRadius
        {
            get => Radius;
            set => Radius = value;
        }

        [XmlIgnore]
        public int AddressingDirection
        {
            get => Quadrant;
            set => Quadrant = value;
        }

        [XmlIgnore]
        public double ToolToReference { get; set; }

        [XmlIgnore]
        public double Param1 { get; set; }

        [XmlIgnore]
        public double Param2 { get; set; }

        [XmlIgnore]
        public double Param3 { get; set; }

        [XmlIgnore]
        public double Param4 { get; set; }

        [XmlIgnore]
        public double Param5 { get; set; }

        [XmlIgnore]
        public double Param14 { get; set; }

        [XmlIgnore]
        public double Param15 { get; set; }
    }
}
