using System.Collections.Generic;
using Obnotec.DNCLib.Common;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    // Members the article catalog parsers and writers use beside the declared ones. Other names of
    // declared members forward to them; the others are kept in memory only.

    public partial class ToolArticleCatalog
    {
        public ArticleCatalogInfos Infos
        {
            get => Informations;
            set => Informations = value;
        }

        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<GenericToolArticle> ToolArticles => MachineToolArticles;

        /// <summary>
        /// Machine the catalog is written for (header of the tool support file).
        /// </summary>
        public MachineSettings MachineSettings { get; set; } = new MachineSettings();

        public void AddArticles(IEnumerable<GenericToolArticle> _Articles)
        {
            foreach (GenericToolArticle article in _Articles)
            {
                MachineToolArticles.Add(article);
            }
        }
    }

    public class MachineSettings
    {
        /// <summary>
        /// The machine type's name the writer puts in the MACHINETYPE header; it writes article
        /// lines only for "TYPE_STAR_SR_K20_22" and "TYPE_DECO_DT_K20_22".
        /// </summary>
        public string MachineType { get; set; } = "";

        public int ToolMagazineSize { get; set; }

        public int ToolMagazine { get; set; }

        public int ToolMagazineSpace { get; set; }
    }

    public partial class ArticleCatalogInfos
    {
        public EnumUnit DimensionsUnit
        {
            get => Unit;
            set => Unit = value;
        }

        public EnumUnit DcmUnit
        {
            get => Unit;
            set => Unit = value;
        }

        public string CreatedBy { get; set; }

        public string CreationDate { get; set; }

        public string SavedTime { get; set; }

        public EnumMachineType GrindingStoneType { get; set; }
    }

    public partial class GenericToolArticle
    {
        public int ArticleNumber
        {
            get => Number;
            set => Number = value;
        }

        public int Id
        {
            get => Number;
            set => Number = value;
        }

        public string Name
        {
            get => Label;
            set => Label = value;
        }

        public string Comment
        {
            get => Description;
            set => Description = value;
        }

        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PhysicalToolArticle> PhysicalArticles => PhysicalToolArticles;

        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<PhysicalToolArticle> PhysicalTools => PhysicalToolArticles;
    }

    public partial class PhysicalToolArticle
    {
        public int Magazine { get; set; }
    }

    public partial class Position
    {
        public int Item
        {
            get => PositionNumber;
            set => PositionNumber = value;
        }

        public int Index
        {
            get => PositionNumber;
            set => PositionNumber = value;
        }
    }

    public partial class Tool
    {
        public int ToolPlace
        {
            get => ToolPosition;
            set => ToolPosition = value;
        }

        public int Index
        {
            get => ToolNumber;
            set => ToolNumber = value;
        }

        public MachineToolSupportGeometry MachineToolSupportGeometry
        {
            get => MachineGeometry;
            set => MachineGeometry = value;
        }

        public MachineToolSupportGeometry Geometry
        {
            get => MachineGeometry;
            set => MachineGeometry = value;
        }

        public int DrumMagazine { get; set; }

        public int ToolType { get; set; }

        public ToolReferenceValue ReferenceValue { get; set; } = new ToolReferenceValue();
    }

    /// <summary>
    /// Reference values of a tool written to the tool support file.
    /// </summary>
    public class ToolReferenceValue
    {
        public double X { get; set; }

        public double Z { get; set; }

        public double Radius { get; set; }
    }

    public partial class MachineToolSupportGeometry
    {
        public double DrumDiam { get; set; }

        public double OhOffset1 { get; set; }

        public double OhOffset2 { get; set; }
    }

    /// <summary>
    /// Unit factors ConvertArticleCatalog multiplies the dimensions with: MillimeterToInch turns
    /// inch values into millimetres (millimetres per inch), InchToMillimeter the reverse.
    /// </summary>
    internal static class Tools
    {
        internal static readonly double MillimeterToInch = UnitTools.InchToMillimetre(1.0);
        internal static readonly double InchToMillimeter = UnitTools.MM_TO_INCH_FACTOR;
    }
}
