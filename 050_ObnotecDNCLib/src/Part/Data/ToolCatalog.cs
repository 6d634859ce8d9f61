/*
 * Holds a tool catalog: a numbered Path plus an ordered collection of tool articles, with change
 * tracking wired through a command manager. InitializeTrackable hands the catalog's manager down
 * to the collection and to each article. UptadeToolArticle merges data from a supplied article
 * list into the catalog's own articles. Tools are rebuilt from the matched source article, their
 * geometries are filled in, and default inverting-axis entries are added. AddToolArticle inserts
 * articles without Number/Position duplicates, and Clone produces a deep copy of the articles.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolCatalog : TrackableBase, ICloneable
    {
        #region Fields
        /// <summary>
        /// Catalog path number, serialized as an XML attribute and set to 1 by the constructor.
        /// </summary>
        private int m_Path;
        /// <summary>
        /// Ordered article list; its setter re-initializes tracking on each new collection
        /// assigned.
        /// </summary>
        private ObservableTrackableCollection<ToolArticle> m_ToolArticles;

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with Path 1 and an empty article collection, so ToolArticles is never null after
        /// construction.
        /// </summary>
        public ToolCatalog()
        {
            Path = 1;
            ToolArticles = new ObservableTrackableCollection<ToolArticle>();
        }
        /// <summary>
        /// The base call runs first so that this._CommandManager is set before it is handed to the
        /// collection; the articles receive the parameter directly.
        /// </summary>
        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            ToolArticles.InitializeTrackable(this._CommandManager);
            foreach (ToolArticle _ToolArticle in ToolArticles)
                _ToolArticle.InitializeTrackable(_CommandManager);
        }
        #endregion

        #region Properties

        [XmlAttribute]
        public int Path
        {
            get
            {
                return m_Path;
            }
            set
            {
                // The previous value is captured before assignment so OnPropertyChanged receives
                // both the old and the new path.
                int _OldPath = m_Path;
                m_Path = value;
                OnPropertyChanged(nameof(Path), _OldPath, value);
            }
        }

        [XmlArray("ToolArticles")]
        [XmlArrayItem("ToolArticle")]
        public ObservableTrackableCollection<ToolArticle> ToolArticles
        {
            get
            {
                return m_ToolArticles;
            }
            // The replacement collection is tied to whatever command manager the catalog holds at
            // that moment, before the change notification is raised.
            set
            {
                ObservableTrackableCollection<ToolArticle> _OldToolArticles = m_ToolArticles;
                m_ToolArticles = value;
                m_ToolArticles.InitializeTrackable(this._CommandManager);
                OnPropertyChanged(nameof(ToolArticles), _OldToolArticles, value);
            }
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Enriches each catalog article whose Number is at most MAX_IDENT from a matching article
        /// in _ToolArticles. It copies comment, description, position and presetter data, and
        /// rebuilds its tool list. A second pass copies notes and adds inverting-axis defaults for
        /// every article.
        /// </summary>
        public void UptadeToolArticle(ObservableCollection<ToolArticle> _ToolArticles)
        {
            foreach (ToolArticle _Art in ToolArticles)
            {
                var art = _Art;
                if (art.Number <= ToolArticle.MAX_IDENT)
                {
                    int articleNumber = art.Number;
                    int articlePosition = art.Position;
                    ToolArticle localToolArticle = null;
                    // From Position 128 up, Number and Position must both match; below that,
                    // Number alone suffices. For example, Number 5 at Position 130 matches only a
                    // source with Number 5 at Position 130, while Number 5 at Position 12 matches
                    // any source with Number 5.
                    var toolArticlesWithSameNumber = articlePosition >= 128
                        ? _ToolArticles.Where(a => a.Number == articleNumber && a.Position == articlePosition)
                        : _ToolArticles.Where(a => a.Number == articleNumber);
                    var listToolArticlstWithSameNumber = toolArticlesWithSameNumber as IList<ToolArticle> ?? toolArticlesWithSameNumber.ToList();
                    // Zero or one candidate yields that candidate or null. With several, the first
                    // candidate owning a tool named like this article's first tool wins; if the
                    // article has no tools, none is chosen and the article is left unchanged.
                    if (listToolArticlstWithSameNumber.Count() <= 1)
                    {
                        localToolArticle = listToolArticlstWithSameNumber.FirstOrDefault();
                    }
                    else
                    {
                        foreach (ToolArticle _I in listToolArticlstWithSameNumber)
                        {
                            if (art.Tools.Count > 0 && _I.Tools.Any(_Tool => _Tool.Name == art.Tools[0].Name))
                            {
                                localToolArticle = _I;
                                break;
                            }
                        }
                    }
                    if (localToolArticle != null)
                    {
                        art.Comment = localToolArticle.Comment;
                        art.Description = localToolArticle.Description;
                        art.Position = localToolArticle.Position;
                        art.Presetter = localToolArticle.Presetter;
                        // The presetter config is cloned rather than shared with the source
                        // article; a null config stays null.
                        art.PresetterConfig = localToolArticle.PresetterConfig == null ? null : (PresetterConfig)localToolArticle.PresetterConfig.Clone();
                        ObservableCollection<Tool> _Tools = new ObservableCollection<Tool>();
                        Tool local_Tool;
                        // Tools are rebuilt in the source article's ID order. Tools in this
                        // article that match no source tool are dropped when art.Tools is replaced
                        // below.
                        foreach (Tool _Tool in localToolArticle.Tools.OrderBy(t => t.ID))
                        {
                            // An existing tool is matched by Number first, then by a Number of 0
                            // with an equal Name.
                            var mask = art.Tools.FirstOrDefault(t => t.Number == _Tool.Number) ??
                                       art.Tools.FirstOrDefault(t => t.Number == 0 && t.Name == _Tool.Name);
                            if (mask == null)
                            {
                                // No existing tool matched: a new one is built from the source
                                // tool with Live, TapPitch and Reamer reset. GeometryC and each
                                // GeometryB entry are cloned.
                                local_Tool = new Tool()
                                {
                                    Name = _Tool.Name,
                                    ID = _Tool.ID,
                                    Number = _Tool.Number,
                                    Live = false,
                                    TapPitch = 0,
                                    Position = _Tool.Position,
                                    Reamer = false,
                                    Holder = _Tool.Holder,
                                    GeometryC = (Geometry)_Tool.GeometryC.Clone()
                                };
                                foreach (Geometry _Geometry in _Tool.GeometryB)
                                    local_Tool.GeometryB.Add((Geometry)_Geometry.Clone());

                                CheckPresetConfiguration(local_Tool, localToolArticle.PresetterConfig);
                                if (_Tool.Position > 0)
                                {
                                    foreach (Geometry _Geometry in local_Tool.GeometryA)
                                    {
                                        // Position is split into grid coordinates. For example,
                                        // Position 37 gives X = 1, Y = 9 % 8 = 1, and, when
                                        // SubChild is at most 3, SubX = 2 and SubY = 9 % 4 = 1.
                                        // Positions of 0 or less leave the geometry untouched.
                                        _Geometry.X = local_Tool.Position % 4;
                                        _Geometry.Y = local_Tool.Position / 4 % 8;
                                        if (_Geometry.SubChild <= 3)
                                        {
                                            _Geometry.SubX = local_Tool.Position / 16;
                                            _Geometry.SubY = local_Tool.Position / 4 % 4;
                                        }
                                    }
                                }
                                _Tools.Add(local_Tool);
                            }
                            else
                            {
                                // The matched existing tool is updated in place from the source,
                                // then cloned. The clone's GeometryB is replaced by copies of the
                                // source's GeometryB.
                                mask.ID = _Tool.ID;
                                mask.Number = _Tool.Number;
                                mask.Live = _Tool.Live;
                                mask.TapPitch = _Tool.TapPitch;
                                mask.Position = _Tool.Position;
                                mask.Holder = _Tool.Holder;
                                mask.GeometryC = (Geometry)_Tool.GeometryC.Clone();
                                local_Tool = mask.Clone() as Tool;
                                local_Tool.GeometryB.Clear();
                                foreach (Geometry _Geometry in _Tool.GeometryB)
                                    local_Tool.GeometryB.Add((Geometry)_Geometry.Clone());

                                CheckPresetConfiguration(local_Tool, localToolArticle.PresetterConfig);
                                if (_Tool.Position > 0)
                                {
                                    foreach (Geometry _Geometry in local_Tool.GeometryA)
                                    {
                                        _Geometry.X = local_Tool.Position % 4;
                                        _Geometry.Y = local_Tool.Position / 4 % 8;
                                        if (_Geometry.SubChild <= 3)
                                        {
                                            _Geometry.SubX = local_Tool.Position / 16;
                                            _Geometry.SubY = local_Tool.Position / 4 % 4;
                                        }
                                    }
                                }
                                // The clone is attached to the same command manager as the tool it
                                // was copied from.
                                local_Tool.InitializeTrackable(mask._CommandManager);
                                _Tools.Add(local_Tool);
                            }
                        }
                        art.Tools = new ObservableTrackableCollection<Tool>(_Tools);
                    }
                }
            }
            // Runs after all tools are rebuilt. Notes are matched by Number and Position, using
            // positions possibly just overwritten above, and are copied only into articles that
            // have no notes yet.
            foreach (ToolArticle _Art in ToolArticles)
            {
                ToolArticle art = _Art;
                if (art.Notes.Count == 0)
                {
                    ToolArticle _SelectedToolArticle = _ToolArticles.FirstOrDefault(_Art2 => _Art2.Number == art.Number && _Art2.Position == art.Position);
                    if (_SelectedToolArticle != null)
                    {
                        foreach (string _Line in _SelectedToolArticle.Notes)
                        {
                            art.Notes.Add(_Line);
                        }
                    }
                }
                // Applies to every article, including those skipped by the Number filter in the
                // first pass.
                foreach (Tool t in art.Tools)
                    UpdateInvertingPosition(t);
            }
        }

        /// <summary>
        /// For each GeometryA entry with an empty InvertingAxisPositions list, adds one X, one Y
        /// and one Z entry. These carry the tool's matching component ids; lists that already hold
        /// entries are left as they are.
        /// </summary>
        public void UpdateInvertingPosition(Tool _Tool)
        {
            foreach (var _Geometry in _Tool.GeometryA)
            {
                if (_Geometry.InvertingAxisPositions.Count == 0)
                {
                    InvertingAxisPosition _InvertXPos = new InvertingAxisPosition();
                    _InvertXPos.AxisDirection = EnumAxisDirection.X;
                    _InvertXPos.GeometryComponentId = _Tool.XComponentId;
                    InvertingAxisPosition _IXPos = _InvertXPos;
                    _Geometry.InvertingAxisPositions.Add(_IXPos);
                    
                    InvertingAxisPosition _InvertYNeg = new InvertingAxisPosition();
                    _InvertYNeg.AxisDirection = EnumAxisDirection.Y;
                    _InvertYNeg.GeometryComponentId = _Tool.YComponentId;
                    InvertingAxisPosition _IYPos = _InvertYNeg;
                    _Geometry.InvertingAxisPositions.Add(_IYPos);

                    InvertingAxisPosition _InvertZNeg = new InvertingAxisPosition();
                    _InvertZNeg.AxisDirection = EnumAxisDirection.Z;
                    _InvertZNeg.GeometryComponentId = _Tool.ZComponentId;
                    InvertingAxisPosition _IZPos = _InvertZNeg;
                    _Geometry.InvertingAxisPositions.Add(_IZPos);
                }
            }
        }
        /// <summary>
        /// Adds _ToolArticle only if no article with the same Number and Position exists. It is
        /// appended to an empty list, placed first when _ToolArticleBefore is null, and otherwise
        /// inserted right after _ToolArticleBefore.
        /// </summary>
        public void AddToolArticle(ToolArticle _ToolArticle, ToolArticle _ToolArticleBefore)
        {
            if (this.ToolArticles.FirstOrDefault(_Art => _ToolArticle != null && _Art.Number == _ToolArticle.Number && _Art.Position == _ToolArticle.Position) == null)
            {
                if (this.ToolArticles.Count == 0)
                    this.ToolArticles.Add(_ToolArticle);
                else
                {
                    if (_ToolArticleBefore == null)
                    {
                        this.ToolArticles.Insert(0, _ToolArticle);
                    }
                    else
                    {
                        int _Index = this.ToolArticles.IndexOf(_ToolArticleBefore);
                        this.ToolArticles.Insert(_Index + 1, _ToolArticle);
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns at once when a presetter config is present. Without one, it clears
        /// PresetableMaterial on every GeometryA, GeometryB and GeometryC geometry of the tool.
        /// </summary>
        private void CheckPresetConfiguration(Tool _Tool, PresetterConfig _PresetterConfig)
        {
            if (_PresetterConfig != null)
                return;

            if (_Tool.GeometryA != null)
            {
                foreach (Geometry _Geometry in _Tool.GeometryA)
                {
                    if (_Geometry.PresetableMaterial)
                    {
                        _Geometry.PresetableMaterial = false;
                    }
                }
            }
            if (_Tool.GeometryB != null)
            {
                foreach (Geometry _Geometry in _Tool.GeometryB)
                {
                    if (_Geometry.PresetableMaterial)
                    {
                        _Geometry.PresetableMaterial = false;
                    }
                }
            }
            if (_Tool.GeometryC != null)
            {
                if (_Tool.GeometryC.PresetableMaterial)
                {
                    _Tool.GeometryC.PresetableMaterial = false;
                }
            }
        }
        #endregion

        #endregion

        #region ICloneable

        /// <summary>
        /// Copies Path and a clone of each article into a fresh catalog. The copy is not given a
        /// command manager here, so InitializeTrackable must be called on it separately.
        /// </summary>
        public object Clone()
        {
            ToolCatalog _ToolCatalog = new ToolCatalog();
            _ToolCatalog.Path = this.Path;
            foreach (ToolArticle _ToolArticle in this.ToolArticles)
                _ToolCatalog.ToolArticles.Add((ToolArticle)_ToolArticle.Clone());
            return _ToolCatalog;
        }

        #endregion
    }
}
