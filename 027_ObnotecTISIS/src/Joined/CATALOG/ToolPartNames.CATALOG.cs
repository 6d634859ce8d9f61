using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Names under which the tools views and helpers (ToolsHelper, ToolsMainView parts, add-article
    /// window, active tool templates) read the part's tool model (050): each stands for the declared
    /// member holding the same value; the few values the part model does not store are kept beside
    /// the object (in memory only, like the other view values).
    /// </summary>
    internal static class ToolPartNamesCatalog
    {
        /// <summary>Values the views keep on an article beside the stored ones.</summary>
        private sealed class ArticleViewState
        {
            public int SelectedPart;
            public int SelectedSystemID;
            public int ToolSystemId;
            public int SupportId;
            public bool IsAssigned;
            public object SortOrder;
            public System.DateTime CreationDate = System.DateTime.Now;
        }

        /// <summary>Values the views keep on a tool beside the stored ones.</summary>
        private sealed class ToolViewState
        {
            public bool IsEnabled = true;
            public bool IsEmpty;
            public string Description;
        }

        /// <summary>Values the views keep on a geometry beside the stored ones.</summary>
        private sealed class GeometryNameState
        {
            public int? Id;
            public string Name;
            public bool IsModified;
            public CommandManager.CommandManager TrackManager;
        }

        private static readonly ConditionalWeakTable<ToolArticle, ArticleViewState> s_Articles = new ConditionalWeakTable<ToolArticle, ArticleViewState>();
        private static readonly ConditionalWeakTable<Tool, ToolViewState> s_Tools = new ConditionalWeakTable<Tool, ToolViewState>();
        private static readonly ConditionalWeakTable<Geometry, GeometryNameState> s_Geometries = new ConditionalWeakTable<Geometry, GeometryNameState>();

        extension(ToolArticle _Article)
        {
            /// <summary>The catalogue (tool unit) the article belongs to (<see cref="ToolArticle.ToolCatalogID"/>).</summary>
            public int ToolCatalogId => _Article.ToolCatalogID;

            /// <summary>The code by which articles and machine positions are matched: the article's position (<see cref="ToolArticle.Position"/>).</summary>
            public int ProgramCode => _Article.Position;

            /// <summary>The article's reference (<see cref="ToolArticle.Reference"/>).</summary>
            public string ReferenceCode => _Article.Reference;

            public string ReferenceName => _Article.Reference;

            /// <summary>The article's number, by which the tools view sorts the articles (SortByArticleNumber).</summary>
            public int ToolCode => _Article.Number;

            /// <summary>The article's correction number D: the number of its first tool's first corrector, else its number.</summary>
            public int D
            {
                get
                {
                    Tool l_Tool = _Article.Tools.FirstOrDefault();
                    Geometry l_Geometry = l_Tool != null ? l_Tool.Geometries.FirstOrDefault() : null;
                    CorrectorValue l_Corrector = l_Geometry != null && l_Geometry.CorrectorValues != null ? l_Geometry.CorrectorValues.FirstOrDefault() : null;
                    return l_Corrector != null ? l_Corrector.Number : _Article.Number;
                }
            }

            /// <summary>The physical support (published data) of the article (<see cref="ToolArticle.PhysicalArticleIdentifier"/>).</summary>
            public int PublishedDataId => _Article.PhysicalArticleIdentifier;

            public int ItemId => _Article.PhysicalArticleIdentifier;

            /// <summary>The part (file identifier) chosen for the article's physical support; 0 for none.</summary>
            public int SelectedPart
            {
                get => s_Articles.GetOrCreateValue(_Article).SelectedPart;
                set => s_Articles.GetOrCreateValue(_Article).SelectedPart = value;
            }

            /// <summary>The tool system the article is placed on.</summary>
            public int SelectedSystemID
            {
                get => s_Articles.GetOrCreateValue(_Article).SelectedSystemID;
                set => s_Articles.GetOrCreateValue(_Article).SelectedSystemID = value;
            }

            public int ToolSystemId
            {
                get => s_Articles.GetOrCreateValue(_Article).ToolSystemId;
                set => s_Articles.GetOrCreateValue(_Article).ToolSystemId = value;
            }

            /// <summary>The support settings (SupportSettings.Id) the article is mounted on.</summary>
            public int SupportId
            {
                get => s_Articles.GetOrCreateValue(_Article).SupportId;
                set => s_Articles.GetOrCreateValue(_Article).SupportId = value;
            }

            /// <summary>The article has been assigned to a position of a tool system.</summary>
            public bool IsAssigned
            {
                get => s_Articles.GetOrCreateValue(_Article).IsAssigned;
                set => s_Articles.GetOrCreateValue(_Article).IsAssigned = value;
            }

            /// <summary>The key the tools view sorts the articles by.</summary>
            public object SortOrder
            {
                get => s_Articles.GetOrCreateValue(_Article).SortOrder;
                set => s_Articles.GetOrCreateValue(_Article).SortOrder = value;
            }

            /// <summary>When the article object was first seen by the views.</summary>
            public System.DateTime CreationDate => s_Articles.GetOrCreateValue(_Article).CreationDate;

            /// <summary>The undo manager recording the article's changes (<see cref="TrackableBase.CommandManager"/>).</summary>
            public CommandManager.CommandManager TrackManager => _Article.CommandManager;
        }

        extension(Tool _Tool)
        {
            /// <summary>The undo manager recording the tool's changes (<see cref="TrackableBase.CommandManager"/>).</summary>
            public CommandManager.CommandManager TrackManager => _Tool.CommandManager;

            /// <summary>The article the tool belongs to (<see cref="Tool.ParentToolArticle"/>).</summary>
            public ToolArticle GetToolArticle()
            {
                return _Tool.ParentToolArticle;
            }

            /// <summary>Attaches the tool to an article (<see cref="Tool.ParentToolArticle"/>).</summary>
            public void SetToolArticle(ToolArticle _Article)
            {
                _Tool.ParentToolArticle = _Article;
            }

            /// <summary>The machining unit (path) of the tool's article; 0 without article.</summary>
            public int Unit => _Tool.ParentToolArticle != null ? _Tool.ParentToolArticle.PathNumber : 0;

            /// <summary>The spindle (path) the tool works on: that of its article.</summary>
            public int SpindleNumber => _Tool.ParentToolArticle != null ? _Tool.ParentToolArticle.PathNumber : 0;

            public int Spindle => _Tool.ParentToolArticle != null ? _Tool.ParentToolArticle.PathNumber : 0;

            /// <summary>The tool's name without the position prefix ("T12 Drill" -> "Drill").</summary>
            public string StrippedPositionInName
            {
                get
                {
                    string l_Name = _Tool.Name ?? string.Empty;
                    int l_Space = l_Name.IndexOf(' ');
                    return l_Space > 0 && l_Name.Substring(0, l_Space).Skip(1).All(char.IsDigit) ? l_Name.Substring(l_Space + 1) : l_Name;
                }
            }

            public bool IsEnabled
            {
                get => s_Tools.GetOrCreateValue(_Tool).IsEnabled;
                set => s_Tools.GetOrCreateValue(_Tool).IsEnabled = value;
            }

            /// <summary>The tool is an empty placeholder keeping the place of a deleted tool.</summary>
            public bool IsEmpty
            {
                get => s_Tools.GetOrCreateValue(_Tool).IsEmpty;
                set => s_Tools.GetOrCreateValue(_Tool).IsEmpty = value;
            }

            public string Description
            {
                get => s_Tools.GetOrCreateValue(_Tool).Description;
                set => s_Tools.GetOrCreateValue(_Tool).Description = value;
            }

            /// <summary>A geometry name not yet used on the tool: "G" and the first free number from 1.</summary>
            public string GetNewGeometryName()
            {
                int l_Number = 1;
                while (_Tool.Geometries.Any(_G => s_Geometries.GetOrCreateValue(_G).Name == "G" + l_Number))
                {
                    l_Number++;
                }
                return "G" + l_Number;
            }
        }

        extension(Geometry _Geometry)
        {
            /// <summary>The undo manager recording the geometry's changes; set, it also initialises the geometry on it.</summary>
            public CommandManager.CommandManager TrackManager
            {
                get => s_Geometries.GetOrCreateValue(_Geometry).TrackManager ?? _Geometry.CommandManager;
                set
                {
                    s_Geometries.GetOrCreateValue(_Geometry).TrackManager = value;
                    if (value != null)
                    {
                        _Geometry.InitializeTrackable(value);
                    }
                }
            }

            /// <summary>The stored identity of the geometry; null for one not yet stored.</summary>
            public int? Id
            {
                get => s_Geometries.GetOrCreateValue(_Geometry).Id;
                set => s_Geometries.GetOrCreateValue(_Geometry).Id = value;
            }

            public string Name
            {
                get => s_Geometries.GetOrCreateValue(_Geometry).Name;
                set => s_Geometries.GetOrCreateValue(_Geometry).Name = value;
            }

            /// <summary>The order of the geometry in its tool (<see cref="Geometry.GeometryNumber"/>).</summary>
            public int Index => _Geometry.GeometryNumber;

            /// <summary>The distance of the geometry along the tool (<see cref="Geometry.Z"/>).</summary>
            public double Distance => _Geometry.Z;

            public bool IsModified
            {
                get => s_Geometries.GetOrCreateValue(_Geometry).IsModified;
                set => s_Geometries.GetOrCreateValue(_Geometry).IsModified = value;
            }
        }

        /// <summary>Values the active tool templates keep on a corrector beside the stored ones.</summary>
        private sealed class CorrectorViewState
        {
            public int KeyIndex;
            public bool IsUsed;
        }

        private static readonly ConditionalWeakTable<CorrectorValue, CorrectorViewState> s_Correctors = new ConditionalWeakTable<CorrectorValue, CorrectorViewState>();
        private static readonly ConditionalWeakTable<Geometry, StrongBox<int>> s_GeometryTools = new ConditionalWeakTable<Geometry, StrongBox<int>>();

        extension(Geometry _Geometry)
        {
            /// <summary>The tool (Tool.ID) the geometry was copied for.</summary>
            public int ToolID
            {
                get => s_GeometryTools.GetOrCreateValue(_Geometry).Value;
                set => s_GeometryTools.GetOrCreateValue(_Geometry).Value = value;
            }

            /// <summary>The geometry's correctors (<see cref="Geometry.CorrectorValues"/>).</summary>
            public ObservableTrackableCollection<CorrectorValue> GeometryCollection
            {
                get => _Geometry.CorrectorValues;
                set => _Geometry.CorrectorValues = value;
            }
        }

        extension(CorrectorValue _Corrector)
        {
            /// <summary>The corrector's place in the correctors table: its number (<see cref="CorrectorValue.CorrectorNumber"/>).</summary>
            public int Position => _Corrector.CorrectorNumber;

            /// <summary>The corrector's number (<see cref="CorrectorValue.CorrectorNumber"/>).</summary>
            public int ID
            {
                get => _Corrector.CorrectorNumber;
                set => _Corrector.CorrectorNumber = value;
            }

            /// <summary>The place of the corrector in its geometry's list.</summary>
            public int KeyIndex
            {
                get => s_Correctors.GetOrCreateValue(_Corrector).KeyIndex;
                set => s_Correctors.GetOrCreateValue(_Corrector).KeyIndex = value;
            }

            public bool IsUsed
            {
                get => s_Correctors.GetOrCreateValue(_Corrector).IsUsed;
                set => s_Correctors.GetOrCreateValue(_Corrector).IsUsed = value;
            }
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The spindle (path) the article works on (<see cref="ToolArticle.PathNumber"/>).</summary>
            public int SpindleNumber => _Article.PathNumber;
        }

        extension(Tool _Tool)
        {
            /// <summary>The tool's name, or "T" and its number when it has none.</summary>
            public string GetRelatedStringWithToolNumberFallback()
            {
                return string.IsNullOrEmpty(_Tool.Name) ? "T" + _Tool.ToolNumber : _Tool.Name;
            }
        }

        private static readonly ConditionalWeakTable<ToolCatalog, StrongBox<Obnotec.DNCLib.EnumMachineType>> s_CatalogTypes = new ConditionalWeakTable<ToolCatalog, StrongBox<Obnotec.DNCLib.EnumMachineType>>();

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The machine type the catalogue is for (the rules read it from a catalogue holding only the type).</summary>
            public Obnotec.DNCLib.EnumMachineType Type
            {
                get => s_CatalogTypes.GetOrCreateValue(_Catalog).Value;
                set => s_CatalogTypes.GetOrCreateValue(_Catalog).Value = value;
            }
        }

        extension(CommandManager.CommandManager _CommandManager)
        {
            /// <summary>Opens one undo group (<see cref="CommandManager.CommandManager.BeginGroup"/>).</summary>
            public void BeginTrack()
            {
                _CommandManager.BeginGroup();
            }

            /// <summary>Closes the undo group opened by <see cref="BeginTrack"/>.</summary>
            public void EndTrack()
            {
                _CommandManager.EndGroup();
            }
        }
    }
}
