using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.ThpArticleModel.Data
{
    // Members the tool-holder package parsers and writers use beside the declared ones. Other
    // names of declared members forward to them; the others are kept in memory only (not in the
    // XML).

    public partial class ToolHolderPackage
    {
        [XmlIgnore]
        public EnumMachineSubtype MachineSubtype
        {
            get => MachineSubType;
            set => MachineSubType = value;
        }

        public EnumMachineType GetMachineType()
        {
            return MachineType;
        }

        [XmlIgnore]
        public int BatchNumber { get; set; }

        [XmlIgnore]
        public double BarStockDiameter { get; set; }

        [XmlIgnore]
        public int MachineGroupNumber { get; set; }

        [XmlIgnore]
        public double CSYScrapPosition { get; set; }
    }

    public partial class ToolHolder
    {
        [XmlIgnore]
        public string Name
        {
            get => Comment;
            set => Comment = value;
        }
    }

    public partial class ToolHolderFixationPoint
    {
        [XmlIgnore]
        public bool IsMasterFixationPoint { get; set; }

        [XmlIgnore]
        public FixationPointClamping Clamping { get; set; } = new FixationPointClamping();

        [XmlIgnore]
        public FixationPointCounterpart Counterpart { get; set; } = new FixationPointCounterpart();
    }

    public class FixationPointClamping
    {
        public bool IsActive { get; set; }
    }

    public class FixationPointCounterpart
    {
        public bool IsActive { get; set; }

        public int Number { get; set; }

        public double Diameter { get; set; }

        public double Length { get; set; }
    }

    public partial class ToolHolderAttachmentPoint
    {
        public Tool GetTool()
        {
            return Tool;
        }

        [XmlIgnore]
        public double EffectiveRotationZero { get; set; }

        [XmlIgnore]
        public double ModuleRotationZero { get; set; }

        [XmlIgnore]
        public double X { get; set; }

        [XmlIgnore]
        public double C { get; set; }

        [XmlIgnore]
        public double Z { get; set; }

        [XmlIgnore]
        public double Diameter { get; set; }

        [XmlIgnore]
        public double ClampingMaxDiameter { get; set; }

        [XmlIgnore]
        public AttachmentPointResult Result { get; set; } = new AttachmentPointResult();
    }

    /// <summary>
    /// Computed position of an attachment point and its quality, written as remarks of the tool
    /// holder package program.
    /// </summary>
    public class AttachmentPointResult
    {
        public List<bool> Point_Qualities { get; set; } = new List<bool>();

        public double Quality { get; set; }

        public bool HasError { get; set; }

        public int ErrorIndex { get; set; }

        public int ToolHolderNumber { get; set; }

        public double X { get; set; }

        public double C { get; set; }

        public double Z { get; set; }

        public double OffsetX { get; set; }

        public double OffsetC { get; set; }

        public double OffsetZ { get; set; }
    }

    public partial class Tool
    {
        [XmlIgnore]
        public string ToolName { get; set; }

        [XmlIgnore]
        public bool Switching { get; set; }

        [XmlIgnore]
        public bool FusePower { get; set; }

        [XmlIgnore]
        public double PresetOffsetX { get; set; }

        [XmlIgnore]
        public double PresetOffsetY { get; set; }

        [XmlIgnore]
        public double PresetOffsetZ { get; set; }
    }

    public partial class PresetterConfig
    {
        [XmlIgnore]
        public bool PresetterBound { get; set; }

        [XmlIgnore]
        public int ToolHolderNumber { get; set; }

        [XmlIgnore]
        public int FixationPointnumber { get; set; }

        [XmlIgnore]
        public int AttachmentPointNumber { get; set; }
    }
}
