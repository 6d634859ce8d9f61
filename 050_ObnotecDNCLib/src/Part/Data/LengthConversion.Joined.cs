using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Members the length convertor (LengthConvertorManager.ConvertToOtherUnit) scales between mm
    /// and inch beside the declared ones; kept in memory only (not in the XML).
    /// </summary>
    public partial class PartInfos
    {
        [XmlIgnore]
        public double IsoCodeStepRoughDepth { get; set; }
    }

    public partial class Program
    {
        /// <summary>
        /// True for an Optimove program: its code is converted with the Optimove conversion sectors.
        /// </summary>
        [XmlIgnore]
        public bool IsOptimove { get; set; }
    }

    public partial class Tool
    {
        [XmlIgnore]
        public List<ToolDimensions> ToolGeometries { get; set; } = new List<ToolDimensions>();

        [XmlIgnore]
        public List<ToolDimensions> ToolHolderGeometries { get; set; } = new List<ToolDimensions>();

        [XmlIgnore]
        public ToolDimensions MainGeometry { get; set; } = new ToolDimensions();

        /// <summary>
        /// Dimensional corrector of the tool (X, Y, Z).
        /// </summary>
        [XmlIgnore]
        public Direction ToolCorrector { get; set; } = new Direction();
    }

    /// <summary>
    /// Dimensions of a tool or of its holder, in the unit of the part.
    /// </summary>
    public class ToolDimensions
    {
        public double ToolBackCuttingEdgeWidth { get; set; }
        public double ToolBackWidth { get; set; }
        public double ToolCornerRadius { get; set; }
        public double ToolDiameter { get; set; }
        public double ToolEffectiveWidth { get; set; }
        public double ToolHeigth { get; set; }
        public double ToolLength { get; set; }
        public double ToolLineWidth { get; set; }
    }
}
