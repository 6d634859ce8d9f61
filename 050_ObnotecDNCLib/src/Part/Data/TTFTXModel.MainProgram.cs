// The names under which the PTO document's TTFTX import (027
// PTODocumentTTFTXUtils) reads and writes the part model: a program's index (its number), a
// channel's index (its path), a variable's number, code and group, an article's catalog B code,
// its geometries (its tools) and materials, a tool's catalog T code and orientation position,
// and the shape values of a geometry as the import gives them.
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Program
    {
        /// <summary>Index of the program in the part (<see cref="Number"/>).</summary>
        [XmlIgnore]
        public int Index
        {
            get { return Number; }
            set { Number = value; }
        }
    }

    public partial class ProgramChannel
    {
        /// <summary>Index of the channel (<see cref="Path"/>).</summary>
        [XmlIgnore]
        public int ChannelIndex
        {
            get { return Path; }
            set { Path = value; }
        }
    }

    public partial class PartVariableValue
    {
        /// <summary>Code of the variable as the import names it.</summary>
        [XmlIgnore]
        public string Code { get; set; }

        /// <summary>Group of a macro variable (0: none).</summary>
        [XmlIgnore]
        public int Group { get; set; }
    }

    public partial class ToolArticle
    {
        /// <summary>B code of the article in the turning tool catalog (0: matched by T code).</summary>
        [XmlIgnore]
        public int ToolCatalogBCode { get; set; }

        /// <summary>The geometries of the article: its tools.</summary>
        [XmlIgnore]
        public ObservableTrackableCollection<Tool> Geometries
        {
            get { return Tools; }
        }

        /// <summary>Materials the article's cutting data are given for.</summary>
        [XmlIgnore]
        public ObservableCollection<string> Materials { get; } = new ObservableCollection<string>();

    }

    /// <summary>Position of a tool's orientation point on the X, Y and Z axes.</summary>
    public class ToolOrientationPosition
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public partial class Tool
    {
        /// <summary>T code of the tool in the turning tool catalog.</summary>
        [XmlIgnore]
        public int ToolCatalogTCode { get; set; }


        /// <summary>Where the tool's orientation point lies; shape values are stored relative to it.</summary>
        [XmlIgnore]
        public ToolOrientationPosition OrientationPosition { get; set; } = new ToolOrientationPosition();
    }

    public partial class Geometry
    {
        [XmlIgnore]
        public bool UseArticleMaterial { get; set; }

        [XmlIgnore]
        public double ShapeA { get; set; }

        [XmlIgnore]
        public double ShapeB { get; set; }

        [XmlIgnore]
        public double ShapeD { get; set; }

        [XmlIgnore]
        public double RadiusOrWidth { get; set; }

        [XmlIgnore]
        public double DirectionWidth { get; set; }

        [XmlIgnore]
        public int Orientation { get; set; }
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ProgramChannel
    {
        /// <summary>The index the channel's NF numbering starts at.</summary>
        [XmlIgnore]
        public int NFIndex { get; set; }

        /// <summary>The next NF index of the channel (restarts at <see cref="NFIndex"/>).</summary>
        [XmlIgnore]
        public int CurrentNFIndex { get; set; }
    }
}

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class Tool
    {
        /// <summary>Identifier of the support package tool found at the tool's position.</summary>
        [XmlIgnore]
        public int ToolPositionIdent { get; set; }

        /// <summary>True when the tool works outside the machine (copied from the package tool).</summary>
        [XmlIgnore]
        public bool ExternalProcessing { get; set; }
    }
}
