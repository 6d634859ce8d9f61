using System.Collections.ObjectModel;
using System.Drawing;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using DbToolSystem = Obnotec.TISIS.Database.ToolSystem;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Names under which the add-article, tools and catalogue views read the machine's tool model
    /// (067's tool systems and position displays, 050's part): each stands for the declared member
    /// that holds the same value. Extensions, so that 067's own names stay as they are.
    /// </summary>
    internal static class ToolModelNamesCatalog
    {
        extension(DbToolSystem _ToolSystem)
        {
            /// <summary>The group (tab) the tool system is shown in.</summary>
            public int GroupIndex => _ToolSystem.DisplayGroup;

            /// <summary>The order of the tool system within the machine drawing.</summary>
            public int Order => _ToolSystem.DisplayPosition;

            public int Position => _ToolSystem.DisplayPosition;

            /// <summary>The catalogue of the tool system is that of its path.</summary>
            public int ToolCatalogId => _ToolSystem.PathNumber;

            /// <summary>The picture file of the tool system.</summary>
            public string Photo => _ToolSystem.ImagePath;

            public int ID => _ToolSystem.Identifier;
        }

        extension(ToolSystemDisplay _Display)
        {
            public int Id => _Display.Toolsystem.Identifier;

            public ObservableCollection<PositionDisplay> PositionsToolDisplay => _Display.PositionDisplays;
        }

        extension(Location _Location)
        {
            /// <summary>The location's reference, by which positions name their locations.</summary>
            public string Name => _Location.LocationReference;

            /// <summary>The location's rectangle in the machine drawing: left, top, width and height.</summary>
            public int PositionX => _Location.LocationDrawX;

            public int PositionY => _Location.LocationDrawY;

            public int Width => _Location.WidthRectangle;

            public int Height => _Location.HeightRectangle;
        }

        extension(PositionDisplay _Position)
        {
            public int ID => _Position.Position;

            /// <summary>The order in which the positions are laid out on the drawing.</summary>
            public int PlanOrder => _Position.DisplayPosition;

            /// <summary>The rectangle of the position itself in the drawing.</summary>
            public Rectangle MainPosition => _Position.DrawingRectangle;

            /// <summary>A position holds no article.</summary>
            public bool IsEmpty => _Position.ToolArticle == null;
        }

        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>The machine's type as the part files and library tags name it.</summary>
            public Obnotec.DNCLib.EnumMachineType MachineType => _Machine.DncLibMachineType;
        }

        extension(Obnotec.DNCLib.Part.Data.ToolArticle _Article)
        {
            /// <summary>The machining unit (path, channel) the article is used on.</summary>
            public int Unit => _Article.PathNumber;

            /// <summary>The channel (path) of the article, which its correctors are numbered for.</summary>
            public int Channel => _Article.PathNumber;

            /// <summary>The physical article (support) identifier; 0 when the article has none.</summary>
            public int Identifier => _Article.PhysicalArticleIdentifier;
        }

        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The tool's inverted axes (<see cref="Obnotec.DNCLib.Part.Data.Tool.InversePositionAxisX"/> ...).</summary>
            public bool InvertingPositionX => _Tool.InversePositionAxisX;

            public bool InvertingPositionY => _Tool.InversePositionAxisY;

            public bool InvertingPositionZ => _Tool.InversePositionAxisZ;
        }

        extension(CorrectorValue _Corrector)
        {
            /// <summary>A corrector whose number was given by default (generated), not chosen.</summary>
            public bool IsDefault => _Corrector.GeneratedCorrectorNumber;
        }

        extension(Obnotec.DNCLib.ArticleCatalog.Data.Position _Position)
        {
            /// <summary>The level (number) of the position on its support.</summary>
            public int Level
            {
                get => _Position.PositionNumber;
                set => _Position.PositionNumber = value;
            }
        }

        extension(Obnotec.TISIS.Package.Model.ToolSupportPosition _Position)
        {
            /// <summary>The level (number) of the position on the package's tool support.</summary>
            public int Level => _Position.PositionNumber;
        }

        extension(System.Windows.Controls.ListView _ListView)
        {
            /// <summary>The list's current item when it is also selected; else null.</summary>
            public object GetCurrentItemIfSelected()
            {
                object l_Current = _ListView.Items.CurrentItem;
                return l_Current != null && _ListView.SelectedItems.Contains(l_Current) ? l_Current : null;
            }
        }

        /// <summary>Adds an item to the library (<see cref="Library.Library{T}.AddItem"/>).</summary>
        public static bool Add<T>(this Obnotec.TISIS.Library.Library<T> _Library, Obnotec.TISIS.Library.Data.LibraryItem _Item)
        {
            return _Library.AddItem(_Item);
        }

        extension(Obnotec.TISIS.DragDropTool.DraggingAdorner _Adorner)
        {
            /// <summary>The adorner stands in its adorner layer (the layer is its visual parent).</summary>
            public bool IsAdornerPresent => System.Windows.Media.VisualTreeHelper.GetParent(_Adorner) != null;

            /// <summary>Puts the adorner (back) into its layer (<see cref="Obnotec.TISIS.DragDropTool.DraggingAdorner.Atach"/>).</summary>
            public void Attach()
            {
                _Adorner.Atach();
            }
        }

        /// <summary>Removes an item from the library (<see cref="Library.Library{T}.RemoveItem"/>).</summary>
        public static void Remove<T>(this Obnotec.TISIS.Library.Library<T> _Library, Obnotec.TISIS.Library.Data.LibraryItem _Item)
        {
            _Library.RemoveItem(_Item);
        }

        extension(Obnotec.TISIS.Document.DocumentFeatures.DocumentToolManager _Manager)
        {
            /// <summary>The tool catalogues of the document's part (one per channel).</summary>
            public ObservableTrackableCollection<ToolCatalog> ToolCatalog => _Manager.Document.PartFile.ToolCatalogs;
        }

        extension(Obnotec.TISIS.Package.Model.InfoPackage _Info)
        {
            /// <summary>The version of the package (<see cref="Obnotec.TISIS.Package.Model.InfoPackage.VersionNumber"/>).</summary>
            public int Version => _Info.VersionNumber;
        }

        extension(Obnotec.TISIS.Package.Model.SupportPackage _Package)
        {
            /// <summary>The name of the support package, from its package information.</summary>
            public string Name => _Package.InfoPackage?.Name;
        }

        extension(Obnotec.DNCLib.ArticleCatalog.Data.ToolArticleCatalog _Catalog)
        {
            /// <summary>The catalog's undo history (HistoryHandler).</summary>
            public CommandManager.CommandManager UndoRedoManager => _Catalog.HistoryHandler;
        }

        extension(PartFile _Part)
        {
            /// <summary>The tool catalogues of the part (one per channel).</summary>
            public ObservableTrackableCollection<ToolCatalog> Catalogs => _Part.ToolCatalogs;
        }
    }
}
