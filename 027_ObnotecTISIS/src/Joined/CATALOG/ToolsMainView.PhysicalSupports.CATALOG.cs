// The physical supports as the tools view's drag and drop and support loading (ToolsMainView.ArticleDrag/.ToolPositions)
// read and fill them: the view's support files (ActivePhysicalSupports), the machine they are made for
// (CurrentMachine, MachineDefinition), and the names under which those parts read the support files of
// the TSPK manager (030): a file's support (Parent), the support's article, reference, version and
// positions, a position's article (OrientedReferenceId) and the package tools mounted on it (Child,
// Tools); the machine geometry's height, diameter and nose radius taken from the article tool's
// geometries; the catalogue a library tool comes from.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;
using PartGeometry = Obnotec.DNCLib.Part.Data.Geometry;
using PackageTool = Obnotec.TISIS.Package.Model.Tool;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>How an article is referenced on its physical support: by its name or its code.</summary>
    public enum ArticleReferenceMode
    {
        Name,
        Code
    }

    /// <summary>The configuration of the tools view's machine: how articles are referenced, its type and version.</summary>
    public sealed class ToolsMachineConfiguration
    {
        public ArticleReferenceMode ReferenceMode { get; set; }

        public EnumMachineType MachineType { get; set; }

        public EnumMachineSubtype Version { get; set; }
    }

    /// <summary>The machine of the tools view's document.</summary>
    public sealed class ToolsMachine
    {
        public ToolsMachine(MachineBase _Machine)
        {
            Machine = _Machine;
            Configuration = new ToolsMachineConfiguration { MachineType = _Machine.DncLibMachineType, Version = _Machine.MachineSubtype };
        }

        public MachineBase Machine { get; private set; }

        public ToolsMachineConfiguration Configuration { get; private set; }
    }

    /// <summary>The definition of the tools view's machine in the machine database: its id is its subtype.</summary>
    public sealed class ToolsMachineDefinition
    {
        public ToolsMachineDefinition(MachineBase _Machine)
        {
            ItemId = _Machine != null ? (uint)_Machine.MachineSubtype : 0u;
        }

        public uint ItemId { get; private set; }
    }

    public partial class ToolsMainView
    {
        private ToolsMachine m_CurrentMachine;

        /// <summary>The physical support files of the view (<see cref="Files"/>).</summary>
        private ObservableCollection<ArticlePhysicalSupportFile> ActivePhysicalSupports
        {
            get { return Files; }
        }

        /// <summary>The machine of the view's document (null without document or machine).</summary>
        private ToolsMachine CurrentMachine
        {
            get
            {
                MachineBase l_Machine = Document != null ? Document.Machine : null;
                if (l_Machine == null)
                {
                    return null;
                }
                if (m_CurrentMachine == null || m_CurrentMachine.Machine != l_Machine)
                {
                    m_CurrentMachine = new ToolsMachine(l_Machine);
                }
                return m_CurrentMachine;
            }
        }

        /// <summary>The definition of the view's machine.</summary>
        private ToolsMachineDefinition MachineDefinition
        {
            get { return new ToolsMachineDefinition(Document != null ? Document.Machine : null); }
        }

        /// <summary>
        /// Keeps the articles of the view from holding more on physical supports than in stock: a
        /// physical stock above the stock is brought back to it.
        /// </summary>
        private void PreventOverload()
        {
            if (Document == null || Document.PartFile == null)
            {
                return;
            }
            foreach (ToolArticle l_Article in Document.PartFile.ToolCatalogs.SelectMany(_C => _C.ToolArticles))
            {
                if (l_Article.PhysicalStock > l_Article.Stock)
                {
                    l_Article.PhysicalStock = l_Article.Stock;
                }
            }
        }
    }

    internal static class PhysicalSupportModelNames
    {
        private static readonly ConditionalWeakTable<PhysicalSupport, StrongBox<string>> s_References = new ConditionalWeakTable<PhysicalSupport, StrongBox<string>>();
        private static readonly ConditionalWeakTable<PhysicalSupportPosition, List<PackageTool>> s_Tools = new ConditionalWeakTable<PhysicalSupportPosition, List<PackageTool>>();
        private static readonly ConditionalWeakTable<MachineGeometry, double[]> s_Geometries = new ConditionalWeakTable<MachineGeometry, double[]>();
        private static readonly ConditionalWeakTable<LibraryTool, StrongBox<string>> s_CatalogNames = new ConditionalWeakTable<LibraryTool, StrongBox<string>>();

        extension(ArticlePhysicalSupportFile _File)
        {
            /// <summary>The support the file holds (<see cref="ArticlePhysicalSupportFile.PhysicalSupport"/>).</summary>
            public PhysicalSupport Parent
            {
                get { return _File.PhysicalSupport; }
                set { _File.PhysicalSupport = value; }
            }
        }

        extension(PhysicalSupport _Support)
        {
            /// <summary>The article the support is made for (<see cref="PhysicalSupport.ArticleNumber"/>).</summary>
            public int ArticleId
            {
                get { return _Support.ArticleNumber; }
                set { _Support.ArticleNumber = value; }
            }

            /// <summary>The article's reference (its name or code, as the machine references articles).</summary>
            public string Reference
            {
                get { return s_References.GetOrCreateValue(_Support).Value; }
                set { s_References.GetOrCreateValue(_Support).Value = value; }
            }

            /// <summary>The version of the machine (<see cref="PhysicalSupport.MachineSubtype"/>).</summary>
            public EnumMachineSubtype MachineVersion
            {
                get { return _Support.MachineSubtype; }
                set { _Support.MachineSubtype = value; }
            }

            /// <summary>The positions of the support (<see cref="PhysicalSupport.Positions"/>).</summary>
            public List<PhysicalSupportPosition> PhysicalSupportPositions => _Support.Positions;
        }

        extension(PhysicalSupportPosition _Position)
        {
            /// <summary>The article oriented on the position (<see cref="PhysicalSupportPosition.Number"/>).</summary>
            public int OrientedReferenceId
            {
                get { return _Position.Number; }
                set { _Position.Number = value; }
            }

            /// <summary>The package tools mounted on the position, with their machine geometry.</summary>
            public List<PackageTool> Child => s_Tools.GetOrCreateValue(_Position);

            /// <summary>The package tools mounted on the position (<see cref="Child"/>).</summary>
            public List<PackageTool> Tools => s_Tools.GetOrCreateValue(_Position);
        }

        private static double[] Values(MachineGeometry _Geometry) => s_Geometries.GetValue(_Geometry, _ => new double[3]);

        extension(MachineGeometry _Geometry)
        {
            /// <summary>The height of the cutting edge.</summary>
            public double Height
            {
                get { return Values(_Geometry)[0]; }
                set { Values(_Geometry)[0] = value; }
            }

            /// <summary>The tool's diameter.</summary>
            public double Diameter
            {
                get { return Values(_Geometry)[1]; }
                set { Values(_Geometry)[1] = value; }
            }

            /// <summary>The tool's nose radius.</summary>
            public double ToolNose
            {
                get { return Values(_Geometry)[2]; }
                set { Values(_Geometry)[2] = value; }
            }
        }

        extension(ObservableTrackableCollection<PartGeometry> _Geometries)
        {
            /// <summary>The height of the cutting edge: the Y of the tool's first geometry (0 without geometry).</summary>
            public double CuttingEdgeHeight
            {
                get { PartGeometry l_First = _Geometries.FirstOrDefault(); return l_First != null ? l_First.Y : 0; }
            }

            /// <summary>The diameter of the tool's first geometry (0 without geometry).</summary>
            public double Diameter
            {
                get { PartGeometry l_First = _Geometries.FirstOrDefault(); return l_First != null ? l_First.Diameter : 0; }
            }

            /// <summary>The nose radius: the radius of the tool's first geometry (0 without geometry).</summary>
            public double ToolNose
            {
                get { PartGeometry l_First = _Geometries.FirstOrDefault(); return l_First != null ? l_First.Radius : 0; }
            }
        }

        extension(LibraryTool _Tool)
        {
            /// <summary>The name of the catalogue the library tool was taken from.</summary>
            public string CatalogName
            {
                get { return s_CatalogNames.GetOrCreateValue(_Tool).Value; }
                set { s_CatalogNames.GetOrCreateValue(_Tool).Value = value; }
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalogue's name (<see cref="ToolCatalogName.NameOf"/>).</summary>
            public string Name => Obnotec.TISIS.Document.ToolCatalogName.NameOf(_Catalog);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    internal static class ToolCatalogName
    {
        /// <summary>The catalogue's name as the document keeps it (ToolOffsetsExtensions).</summary>
        internal static string NameOf(ToolCatalog _Catalog) => _Catalog.Name;
    }
}
