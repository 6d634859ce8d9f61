// The tool values the document tool manager rescales and fills when it adds a tool
// (wears, true base offsets, base offset, geometry angles, correctors, mounting unit), the catalog's
// D-number range and type of use, the article's index/diameter/type of use, and the part's articles.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document
{
    /// <summary>An offset of a tool on the five axes.</summary>
    public class ToolAxisOffset
    {
        public double X { get; set; }
        public double Z { get; set; }
        public double Y { get; set; }
        public double B { get; set; }
        public double C { get; set; }
    }

    /// <summary>The mounting unit a tool is fixed on.</summary>
    public class ToolMountingUnit
    {
        public int MUNumber { get; set; }
    }

    /// <summary>How an article or catalog is used (ID 2: articles not attached to a tool position).</summary>
    public class ToolTypeOfUse
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The geometry angles of a tool's geometries.</summary>
    public class ToolGeometryAngles
    {
        public double BRotation { get; set; }
        public double CRotation { get; set; }
        public double Alpha { get; set; }
        public double Zdec { get; set; }
    }

    /// <summary>Values a tool keeps beyond its stored model.</summary>
    public class ToolDocumentValues
    {
        public List<ToolAxisOffset> Wears { get; } = new List<ToolAxisOffset>();
        public List<ToolAxisOffset> TrueBaseOffsets { get; } = new List<ToolAxisOffset>();
        public ToolAxisOffset BaseOffset { get; } = new ToolAxisOffset();
        public ObservableCollection<ToolCorrector> Correctors { get; } = new ObservableCollection<ToolCorrector>();
        public ToolMountingUnit MountingUnit { get; } = new ToolMountingUnit();
    }

    /// <summary>Values a catalog keeps beyond its stored model.</summary>
    public class ToolCatalogDocumentValues
    {
        public int DMin { get; set; }
        public int DMax { get; set; }
        public ToolTypeOfUse TypeOfUse { get; set; } = new ToolTypeOfUse();
        public string Name { get; set; }
        public List<Tool> Tools { get; } = new List<Tool>();
    }

    /// <summary>Values an article keeps beyond its stored model.</summary>
    public class ToolArticleDocumentValues
    {
        public ToolTypeOfUse TypeOfUse { get; set; } = new ToolTypeOfUse();
        public int Diameter { get; set; }
    }

    /// <summary>The data interface of a part: how articles are put on tools.</summary>
    public class PartDataInterface
    {
        /// <summary>Several articles may be put on one tool.</summary>
        public bool IsMultiArticleToTool { get; set; }
    }

    public static class ToolOffsetsExtensions
    {
        private static readonly ConditionalWeakTable<Tool, ToolDocumentValues> s_Tools = new ConditionalWeakTable<Tool, ToolDocumentValues>();
        private static readonly ConditionalWeakTable<ObservableTrackableCollection<Geometry>, ToolGeometryAngles> s_Geometries = new ConditionalWeakTable<ObservableTrackableCollection<Geometry>, ToolGeometryAngles>();
        private static readonly ConditionalWeakTable<ToolCatalog, ToolCatalogDocumentValues> s_Catalogs = new ConditionalWeakTable<ToolCatalog, ToolCatalogDocumentValues>();
        private static readonly ConditionalWeakTable<ToolArticle, ToolArticleDocumentValues> s_Articles = new ConditionalWeakTable<ToolArticle, ToolArticleDocumentValues>();
        private static readonly ConditionalWeakTable<PartFile, PartDataInterface> s_Parts = new ConditionalWeakTable<PartFile, PartDataInterface>();

        private static ToolDocumentValues Values(Tool _Tool) => s_Tools.GetValue(_Tool, _ => new ToolDocumentValues());
        private static ToolGeometryAngles Angles(ObservableTrackableCollection<Geometry> _Geometries) => s_Geometries.GetValue(_Geometries, _ => new ToolGeometryAngles());
        private static ToolCatalogDocumentValues Values(ToolCatalog _Catalog) => s_Catalogs.GetValue(_Catalog, _ => new ToolCatalogDocumentValues());
        private static ToolArticleDocumentValues Values(ToolArticle _Article) => s_Articles.GetValue(_Article, _ => new ToolArticleDocumentValues());

        extension(Tool _Tool)
        {
            public List<ToolAxisOffset> Wears => Values(_Tool).Wears;
            public List<ToolAxisOffset> TrueBaseOffsets => Values(_Tool).TrueBaseOffsets;
            public ToolAxisOffset BaseOffset => Values(_Tool).BaseOffset;
            public ObservableCollection<ToolCorrector> Correctors => Values(_Tool).Correctors;
            public ToolMountingUnit MountingUnit => Values(_Tool).MountingUnit;
        }

        extension(ObservableTrackableCollection<Geometry> _Geometries)
        {
            public double BRotation { get => Angles(_Geometries).BRotation; set => Angles(_Geometries).BRotation = value; }
            public double CRotation { get => Angles(_Geometries).CRotation; set => Angles(_Geometries).CRotation = value; }
            public double Alpha { get => Angles(_Geometries).Alpha; set => Angles(_Geometries).Alpha = value; }
            public double Zdec { get => Angles(_Geometries).Zdec; set => Angles(_Geometries).Zdec = value; }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The smallest D number of the catalog.</summary>
            public int DMin { get => Values(_Catalog).DMin; set => Values(_Catalog).DMin = value; }

            /// <summary>The largest D number of the catalog.</summary>
            public int DMax { get => Values(_Catalog).DMax; set => Values(_Catalog).DMax = value; }

            public ToolTypeOfUse TypeOfUse { get => Values(_Catalog).TypeOfUse; set => Values(_Catalog).TypeOfUse = value; }

            public string Name { get => Values(_Catalog).Name; set => Values(_Catalog).Name = value; }

            /// <summary>The tools added to the catalog.</summary>
            public IReadOnlyList<Tool> CatalogTools => Values(_Catalog).Tools;

            /// <summary>Adds a tool to the catalog's tools.</summary>
            public void AddTool(Tool _Tool)
            {
                if (_Tool != null && !Values(_Catalog).Tools.Contains(_Tool))
                    Values(_Catalog).Tools.Add(_Tool);
            }
        }

        extension(ToolArticle _Article)
        {
            public ToolTypeOfUse TypeOfUse { get => Values(_Article).TypeOfUse; set => Values(_Article).TypeOfUse = value; }

            public int Diameter { get => Values(_Article).Diameter; set => Values(_Article).Diameter = value; }

            /// <summary>The article's index in the part (<see cref="ToolArticle.Number"/>).</summary>
            public int Index => _Article.Number;
        }

        extension(PartFile _Part)
        {
            /// <summary>How articles are put on tools in this part.</summary>
            public PartDataInterface DataInterFace => s_Parts.GetValue(_Part, _ => new PartDataInterface());

            /// <summary>Every article of the part's catalogs.</summary>
            public IEnumerable<ToolArticle> ToolArticles => _Part.ToolCatalogs == null ? Enumerable.Empty<ToolArticle>() : _Part.ToolCatalogs.Where(c => c.ToolArticles != null).SelectMany(c => c.ToolArticles);

            /// <summary>True when the file exists (the part's file check on a path).</summary>
            public bool Exists(string _Path) => !string.IsNullOrEmpty(_Path) && System.IO.File.Exists(_Path);

            /// <summary>Creates (or overwrites) a text file beside the part (the part's export).</summary>
            public System.IO.StreamWriter CreateText(string _Path) => System.IO.File.CreateText(_Path);
        }
    }
}
