/*
 * Builds the rows that compare the tool articles in the document's tool database with tool
 * articles read from a file or a machine. GetToolList yields the imported articles, and
 * ToolArticleSynchronize pairs each database article with at most one imported article. It sorts
 * their tools and geometries into synchronizer states and appends one ToolArticleSynchronizer per
 * database article, then one per leftover imported article, to the given collection.
 * ApplySupportSettings copies tool life times onto both sides, and SetDraggedToolPreview copies
 * colour and location from the tool system displays. The imported list passed in is consumed,
 * because matched articles are removed from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ImportCatalog.Utilities
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments and the document passed in.
    /// </summary>
    public static class ToolArticleSynchronizerUtilities
    {

        /// <summary>
        /// For a positive-numbered fixed tool, it looks for the position whose UTID equals the
        /// article's ToolSystemUTID. The first hit copies that position's colour and its system's
        /// background and location, then stops; without a hit nothing is set. Every other article
        /// only gets a location.
        /// </summary>
        private static void SetDraggedToolPreview(ToolArticle _ToolArticle, ToolArticleSynchronizer _ToolArticleSynchronizer, ObservableCollection<ToolSystemDisplay> _ToolSystems)
        {
            if (_ToolArticle.Number > 0)
            {
                if (_ToolArticle.IsFixedTool)
                {
                    foreach (ToolSystemDisplay _ToolSystem in _ToolSystems)
                    {
                        // Tool systems are scanned in collection order, so if two systems held a
                        // position with the same UTID, the earlier one wins.
                        PositionDisplay _CurrentPosition = _ToolSystem.Positions.FirstOrDefault(_Position => _Position.UTID == _ToolArticle.ToolSystemUTID);

                        if (_CurrentPosition != null)
                        {
                            _ToolArticleSynchronizer.ToolBorderBrush = _CurrentPosition.Color;
                            _ToolArticleSynchronizer.Background = _ToolSystem.ToolSystem.Background;
                            _ToolArticleSynchronizer.Location = _ToolSystem.ToolSystem.Location;
                            return;
                        }
                    }
                }
                else
                {
                    // The location becomes the largest location among systems of the article's
                    // type. For example, matching systems at 2 and 5 give 5. If no system has that
                    // type, the location is left untouched.
                    IOrderedEnumerable<ToolSystemDisplay> _ToolSystemsWIthPosition = _ToolSystems.Where(_ts => _ts.ToolSystem.Type == _ToolArticle.ToolSystemType).OrderBy(_ts => _ts.ToolSystem.Location);
                    if (_ToolSystemsWIthPosition.Any())
                    {
                        _ToolArticleSynchronizer.Location = _ToolSystemsWIthPosition.Max(_tsp => _tsp.ToolSystem.Location);
                    }
                }
            }
            else
            {
                // Articles with a number of zero or less take the same largest-location rule as
                // non-fixed tools.
                IOrderedEnumerable<ToolSystemDisplay> _ToolSystemsWIthPosition = _ToolSystems.Where(_ts => _ts.ToolSystem.Type == _ToolArticle.ToolSystemType).OrderBy(_ts => _ts.ToolSystem.Location);
                if (_ToolSystemsWIthPosition.Any())
                {
                    _ToolArticleSynchronizer.Location = _ToolSystemsWIthPosition.Max(_tsp => _tsp.ToolSystem.Location);
                }
            }
        }

        /// <summary>
        /// Reads the whole file as text and lets the document's tool manager parse it into articles
        /// for the given machine type. The file name is passed on as well.
        /// </summary>
        public static List<ToolArticle> GetToolList(ProgramDocumentBase _Document, EnumMachineType _MachineType, string _FileName)
        {
            string _FileContent = string.Empty;
            using (StreamReader _StreamReader = new StreamReader(_FileName))
            {
                _FileContent = _StreamReader.ReadToEnd();
                _StreamReader.Dispose();
            }
            return _Document.ToolManager.GetToolArticles(_FileContent, _MachineType, _FileName);
        }

        /// <summary>
        /// Same parsing as the file overload, but the text comes from the selected machine and the
        /// machine type is taken from its infos.
        /// </summary>
        public static List<ToolArticle> GetToolList(ProgramDocumentBase _Document, TRIMachine _SelectedMachine, string _FileName)
        {
            string _FileContent = _SelectedMachine.GetFileContent(_FileName);

            var _MachineType = _SelectedMachine.machineInfos.Type;
            return _Document.ToolManager.GetToolArticles(_FileContent, _MachineType, _FileName);
        }

        /// <summary>
        /// Accepts null because the imported correspondence of a database article may be missing.
        /// The lookup takes the first support setting for the database's machine whose ToolOID
        /// equals the article number. If none matches, ToolLifeTime keeps its current value.
        /// </summary>
        private static void ApplySupportSettings(ProgramDocumentBase _Document, ToolArticle _ToolArticle)
        {
            if (_ToolArticle != null)
            {
                SupportSettings _SupportSettings = _Document.SupportManager.ToolDatabase.GetAllSupportSettingses().FirstOrDefault(_ss => _ss.MachineOID == _Document.ToolDatabase.Machine.ObjectID && _ss.ToolOID == _ToolArticle.Number);
                if (_SupportSettings != null)
                {
                    _ToolArticle.ToolLifeTime = _SupportSettings.ToolLifeTime;
                }
            }
        }

        /// <summary>
        /// Runs in three stages: it collects used tool numbers (Audit and OuilSubProgram modes
        /// only), builds one synchronizer per database article, then builds one per imported
        /// article that nothing matched. Synchronizers are only added, never cleared, so the caller
        /// must empty the collection first if a fresh list is wanted.
        /// </summary>
        public static void ToolArticleSynchronize(ProgramDocumentBase _Document, List<ToolArticle> _ToolArticles, ObservableCollection<ToolArticleSynchronizer> _ToolArticleSynchronizers, ObservableCollection<ToolSystemDisplay> _ToolSystems, EnumImportCatalogMode _Mode = EnumImportCatalogMode.Normal, bool _KeepUnusedTools = false)
        {
            // Flattens every catalog into one list, so database articles are processed catalog by
            // catalog in catalog order.
            List<ToolArticle> _DBArticles = _Document.ToolDatabase.GetAllToolCatalogs().SelectMany(_Catalog => _Catalog.ToolArticles).ToList();
            // Numbers of database tools that equal some imported tool. In the other modes it stays
            // empty, so every "used" check below is false there.
            List<int> _BCToolData = new List<int>();
            HashSet<ToolArticle> _NewToolArticles = new HashSet<ToolArticle>();

            if (_Mode == EnumImportCatalogMode.Audit ||
                _Mode == EnumImportCatalogMode.OuilSubProgram)
            {
                foreach (ToolArticle _ToolArticle in _DBArticles)
                {
                    foreach (Tool _Tool in _ToolArticle.AvailableTools)
                    {
                        // A number is added once per matching database tool, so duplicates can
                        // occur. Only Contains is used on this list, so they have no effect.
                        if (ToolEquals(_Tool, _ToolArticles))
                        {
                            _BCToolData.Add(_Tool.Number);
                            _NewToolArticles.Add(_ToolArticle);
                        }
                    }
                }
            }

            foreach (ToolArticle _ToolArticle in _DBArticles)
            {
                ToolArticle _ArticleCorrespondence = null;
                bool _IsRenumbering = false;
                bool _HasSimilarArticle = false;
                // Matching rules: a positive fixed article needs the same UTID and system type. A
                // positive non-fixed article needs the same number and type. Any other article
                // needs an imported article numbered 0 of the same type whose first available tool
                // has the same number as its own first tool.
                if (_ToolArticle.Number > 0 && _ToolArticle.IsFixedTool)
                {
                    _ArticleCorrespondence = _ToolArticles.FirstOrDefault(_ => _.ToolSystemUTID == _ToolArticle.ToolSystemUTID && _.ToolSystemType == _ToolArticle.ToolSystemType);
                }
                else if (_ToolArticle.Number > 0)
                {
                    _ArticleCorrespondence = _ToolArticles.FirstOrDefault(_ => _.Number == _ToolArticle.Number && _.ToolSystemType == _ToolArticle.ToolSystemType);
                }
                else
                {
                    // ElementAt(0) requires that both the database article and each candidate have
                    // at least one available tool.
                    _ArticleCorrespondence = _ToolArticles.Where(_ => _.Number == 0 && _.ToolSystemType == _ToolArticle.ToolSystemType).FirstOrDefault(_ => _.AvailableTools.ElementAt(0).Number == _ToolArticle.AvailableTools.ElementAt(0).Number);
                }

                if (_ArticleCorrespondence == null)
                {
                    // A similar article is any still unmatched imported article of the same system
                    // type that shares at least one tag. It is only computed when there is no
                    // correspondence, so it is false whenever one exists.
                    _HasSimilarArticle = _ToolArticles.FirstOrDefault(_ => _.Tags.Intersect(_ToolArticle.Tags).Any() && _.ToolSystemType == _ToolArticle.ToolSystemType) != null;
                }

                if (_ArticleCorrespondence != null)
                {
                    // Removing the match keeps a later database article from taking the same
                    // imported article, and leaves only unmatched articles for the final loop.
                    // This changes the caller's list.
                    _ToolArticles.Remove(_ArticleCorrespondence);
                    // In Update mode with equal numbers, the pair is treated as a renumbering only
                    // if the designations are equal. Every other match counts as one. For example,
                    // Update with both articles numbered 12 but with different designations gives
                    // false, and the pair falls into the non-renumbering branch.
                    if (_Mode == EnumImportCatalogMode.Update && _ArticleCorrespondence.Number == _ToolArticle.Number)
                    {
                        _IsRenumbering = _ArticleCorrespondence.Designation == _ToolArticle.Designation;
                    }
                    else
                    {
                        _IsRenumbering = true;
                    }

                    if (_ToolArticle.Number > 0 && _ToolArticle.IsFixedTool)
                    {
                        _IsRenumbering = _IsRenumbering && _ArticleCorrespondence.ToolSystemUTID == _ToolArticle.ToolSystemUTID;
                    }
                }

                // Both calls run even when the correspondence is null, which ApplySupportSettings
                // ignores.
                ApplySupportSettings(_Document, _ArticleCorrespondence);
                ApplySupportSettings(_Document, _ToolArticle);

                ToolArticleSynchronizer _ToolArticleSync = new ToolArticleSynchronizer(_ArticleCorrespondence, _ToolArticle);
                _ToolArticleSync.IsRenumbering = _IsRenumbering;

                // Renumbering lists one row per tool, or per geometry, comparing the database side
                // with the imported side. Unconfigured database tools are skipped.
                if (_IsRenumbering)
                {
                    List<Tool> _MatchedTools = new List<Tool>();
                    foreach (Tool _Tool in _ToolArticle.AvailableTools)
                    {
                        if (_Tool.IsConfigured)
                        {
                            bool _IsToolUsed = _BCToolData.Contains(_Tool.Number);
                            // Tools are paired by FineNumber among configured imported tools only.
                            // The first imported tool with that FineNumber is taken.
                            Tool _ToolCorrespondence = _ArticleCorrespondence.AvailableTools.FirstOrDefault(_ => _.IsConfigured && _.FineNumber == _Tool.FineNumber);

                            if (_ToolCorrespondence != null)
                            {
                                bool _IsCorrespondenceUsed = false;
                                // With equal tool numbers the comparison goes down to geometries
                                // matched by IdentGeometry. A matched geometry becomes
                                // HasBeenRenumbered. An unmatched one becomes IsNoLongerUsed when
                                // the tool is used or unused tools are kept, and otherwise stays
                                // IdenticalState.
                                if (_ToolCorrespondence.Number == _Tool.Number)
                                {
                                    _IsCorrespondenceUsed = _IsToolUsed;
                                    List<Geometry> _CopiedGeometryList = new List<Geometry>();

                                    foreach (Geometry _Geometry in _Tool.Geometries)
                                    {
                                        Geometry _GeometryCorrespondence = _ToolCorrespondence.Geometries.FirstOrDefault(_ => _.IdentGeometry == _Geometry.IdentGeometry);
                                        EnumToolSynchronizerState _GeometryState = EnumToolSynchronizerState.IdenticalState;

                                        if (_GeometryCorrespondence != null)
                                        {
                                            _GeometryState = EnumToolSynchronizerState.HasBeenRenumbered;
                                            _CopiedGeometryList.Add(_GeometryCorrespondence);
                                        }
                                        else if (_IsToolUsed || _KeepUnusedTools || _HasSimilarArticle)
                                        {
                                            _GeometryState = EnumToolSynchronizerState.IsNoLongerUsed;
                                        }

                                        _ToolArticleSync.ToolList.Add(new ToolGeometrySynchronizer()
                                        {
                                            Number = _Tool.Number,
                                            FineNumber = _Tool.FineNumber,
                                            DbTool = _Tool,
                                            ImportedTool = _ToolCorrespondence,
                                            DbGeometry = _Geometry,
                                            ImportedGeometry = _GeometryCorrespondence,
                                            State = _GeometryState,
                                            IsDbToolUsed = _IsToolUsed,
                                            IsImportedToolUsed = _IsCorrespondenceUsed
                                        });
                                    }

                                    // Imported geometries not paired in the loop above have no
                                    // database counterpart, so they appear as NewlyAdded rows.
                                    foreach (Geometry _Geometry in _ToolCorrespondence.Geometries.Where(_ => !_CopiedGeometryList.Contains(_)))
                                    {
                                        _ToolArticleSync.ToolList.Add(new ToolGeometrySynchronizer()
                                        {
                                            Number = _Tool.Number,
                                            FineNumber = _Tool.FineNumber,
                                            DbTool = _Tool,
                                            ImportedTool = _ToolCorrespondence,
                                            ImportedGeometry = _Geometry,
                                            State = EnumToolSynchronizerState.NewlyAdded,
                                            IsDbToolUsed = _IsToolUsed,
                                            IsImportedToolUsed = _IsCorrespondenceUsed
                                        });
                                    }
                                }
                                else
                                {
                                    // With different tool numbers a single tool-level row is
                                    // added. The imported side's used flag is looked up by the
                                    // imported tool's own number, not by the database tool's
                                    // number.
                                    _IsCorrespondenceUsed = _BCToolData.Contains(_ToolCorrespondence.Number);
                                    _ToolArticleSync.ToolList.Add(new ToolSynchronizer()
                                    {
                                        DbTool = _Tool,
                                        ImportedTool = _ToolCorrespondence,
                                        FineNumber = _Tool.FineNumber,
                                        State = EnumToolSynchronizerState.HasBeenRenumbered,
                                        IsDbToolUsed = _IsToolUsed,
                                        IsImportedToolUsed = _IsCorrespondenceUsed
                                    });
                                }

                                // Remembering the paired imported tool keeps it out of the
                                // NewlyAdded pass below.
                                _MatchedTools.Add(_ToolCorrespondence);
                            }
                            else
                            {
                                foreach (Geometry _Geometry in _Tool.Geometries)
                                {
                                    // Without an imported tool, each database geometry becomes
                                    // IncompatibleGeometry if the tool is used or unused tools are
                                    // kept, and NewlyAdded otherwise. The similar-article flag is
                                    // always false in this branch.
                                    EnumToolSynchronizerState _GeometryState = (_IsToolUsed || _KeepUnusedTools || _HasSimilarArticle)
                                        ? EnumToolSynchronizerState.IncompatibleGeometry
                                        : EnumToolSynchronizerState.NewlyAdded;

                                    _ToolArticleSync.ToolList.Add(new ToolGeometrySynchronizer()
                                    {
                                        Number = _Tool.Number,
                                        FineNumber = _Tool.FineNumber,
                                        DbTool = _Tool,
                                        ImportedTool = _ToolCorrespondence,
                                        DbGeometry = _Geometry,
                                        State = _GeometryState,
                                        IsDbToolUsed = _IsToolUsed
                                    });
                                }
                            }
                        }
                    }

                    // Imported tools that no database tool paired with, including unconfigured
                    // ones, are listed with only the imported side set and the state NewlyAdded.
                    foreach (Tool _Tool in _ArticleCorrespondence.AvailableTools.Where(_ => !_MatchedTools.Contains(_)))
                    {
                        bool _IsToolUsed = _BCToolData.Contains(_Tool.Number);
                        foreach (Geometry _Geometry in _Tool.Geometries)
                        {
                            _ToolArticleSync.ToolList.Add(new ToolGeometrySynchronizer()
                            {
                                Number = _Tool.Number,
                                FineNumber = _Tool.FineNumber,
                                ImportedTool = _Tool,
                                ImportedGeometry = _Geometry,
                                State = EnumToolSynchronizerState.NewlyAdded,
                                IsImportedToolUsed = _IsToolUsed
                            });
                        }
                    }

                    // Height is the rounded-up row height times the row count, plus the rounded-up
                    // grid margins, plus 7. For example, 3 rows of 40 with margins of 10 give 3 *
                    // 40 + 10 + 7 = 137.
                    int _ArticleSynchronizerHeight = (int)Math.Ceiling(ToolArticleSynchronizer.ToolPanelHeight + ToolArticleSynchronizer.PaddingToolBorderThickness.Top + ToolArticleSynchronizer.PaddingToolBorderThickness.Bottom + ToolArticleSynchronizer.ToolBorderThickness.Top + ToolArticleSynchronizer.ToolBorderThickness.Bottom);
                    int _ScrollViewerMarginOffset = (int)Math.Ceiling(ToolArticleSynchronizer.MarginToolGridThickness.Bottom + ToolArticleSynchronizer.MarginToolGridThickness.Top);
                    _ToolArticleSync.Height = (_ToolArticleSync.ToolList.Count * _ArticleSynchronizerHeight) + _ScrollViewerMarginOffset + 7;
                }
                else
                {
                    // This branch covers articles without a correspondence and Update pairs whose
                    // designations differ. A flagged state is set only when unused tools are kept
                    // or a similar article exists. In Audit mode, an article that held used tools
                    // is shown as identical instead. Otherwise the state is whatever the
                    // synchronizer starts with.
                    if (_KeepUnusedTools | _HasSimilarArticle)
                    {
                        if (_Mode == EnumImportCatalogMode.Audit && _NewToolArticles.Contains(_ToolArticle))
                        {
                            _ToolArticleSync.State = EnumToolSynchronizerState.IdenticalState;
                        }
                        else
                        {
                            _ToolArticleSync.State = EnumToolSynchronizerState.IsNoLongerUsed;
                        }
                    }

                    // Each database tool whose number was found used is recorded, and the article
                    // is marked as used.
                    foreach (Tool _Tool in _ToolArticle.AvailableTools)
                    {
                        if (_BCToolData.Contains(_Tool.Number))
                        {
                            _ToolArticleSync.UsedToolNumbers.Add(_Tool.Number);
                            _ToolArticleSync.IsDbArticleUsed = true;
                            // For an article numbered zero or less, a used tool turns
                            // IsNoLongerUsed back into IdenticalState. Positive-numbered articles
                            // instead record the number in DbUsedToolNumbers.
                            if (_ToolArticleSync.DbArticle.Number <= 0 && _ToolArticleSync.State == EnumToolSynchronizerState.IsNoLongerUsed)
                            {
                                _ToolArticleSync.State = EnumToolSynchronizerState.IdenticalState;
                            }
                            else if (_ToolArticleSync.DbArticle.Number > 0)
                            {
                                _ToolArticleSync.DbUsedToolNumbers.Add(_Tool.Number);
                            }
                        }
                    }
                }
                // The preview is computed from the database article even when an imported
                // correspondence exists.
                SetDraggedToolPreview(_ToolArticle, _ToolArticleSync, _ToolSystems);
                _ToolArticleSynchronizers.Add(_ToolArticleSync);
            }

            // What remains here are imported articles that no database article claimed. Each one
            // gets a synchronizer with no database side.
            foreach (ToolArticle _ToolArticle in _ToolArticles)
            {
                ApplySupportSettings(_Document, _ToolArticle);

                ToolArticleSynchronizer _Synchronizer = new ToolArticleSynchronizer(_ToolArticle, null);
                foreach (Tool _Tool in _Synchronizer.ImportedArticle.AvailableTools)
                {
                    if (_BCToolData.Contains(_Tool.Number))
                    {
                        _Synchronizer.UsedToolNumbers.Add(_Tool.Number);
                        // Every used tool is recorded in UsedToolNumbers, and only
                        // positive-numbered imported articles also record it in
                        // ImportedUsedToolNumbers.
                        if (_Synchronizer.ImportedArticle.Number > 0)
                        {
                            _Synchronizer.ImportedUsedToolNumbers.Add(_Tool.Number);
                        }
                        _Synchronizer.IsImportedArticleUsed = true;
                    }
                }
                SetDraggedToolPreview(_ToolArticle, _Synchronizer, _ToolSystems);
                _ToolArticleSynchronizers.Add(_Synchronizer);
            }
        }

        /// <summary>
        /// True when any tool of any imported article equals the given tool under the pairwise rule
        /// below.
        /// </summary>
        private static bool ToolEquals(Tool _X, List<ToolArticle> _ToolArticles)
        {
            return _ToolArticles.Any(_ => _.AvailableTools.Any(_t => ToolEquals(_t, _X)));
        }

        /// <summary>
        /// Two tools are equal only if both are configured and either both lack a tool system or
        /// both have one. Without systems, Number and FineNumber must match. With systems, the
        /// systems' numbers must match as well. For example, Number 5 and FineNumber 1 on systems 2
        /// and 3 gives false.
        /// </summary>
        private static bool ToolEquals(Tool _X, Tool _Y)
        {
            if ((_X.ToolSystem == null && _Y.ToolSystem != null) || (_X.ToolSystem != null && _Y.ToolSystem == null || !_X.IsConfigured || !_Y.IsConfigured))
            {
                return false;
            }
            if (_X.ToolSystem == null && _Y.ToolSystem == null)
            {
                if (_X.Number == _Y.Number)
                {
                    return _X.FineNumber == _Y.FineNumber;
                }
                return false;
            }
            if (_X.IsConfigured && _X.Number == _Y.Number)
            {
                if (_X.ToolSystem.Number == _Y.ToolSystem.Number)
                {
                    return _X.FineNumber == _Y.FineNumber;
                }
                return false;
            }
            return false;
        }
    }
}
