/*
 * Imports a TTFTX file into an open part document: the part header fields, the NC program channel
 * texts, part and system variables, and tool geometries. ImportTTFTX drives the process. It first
 * checks that the machine and NC type match, then runs the four import steps in a fixed order
 * inside one command-manager transaction, with document messages suspended. Any exception is
 * logged and undone. Programs and tools are matched to existing document objects by index or
 * catalog codes and created only in specific cases, so a repeated import mostly updates objects in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public class PTODocumentTTFTXUtils
    {
        /// <summary>
        /// The document every import step reads from and writes into; it is set once by the
        /// constructor.
        /// </summary>
        private PTODocument m_Document;

        public PTODocumentTTFTXUtils(PTODocument _Document)
        {
            m_Document = _Document;
        }

        public PTODocument Document
        {
            get { return m_Document; }
            private set { m_Document = value; }
        }

        /// <summary>
        /// Returns an empty string on success, or a localized message naming the mismatch or the
        /// import failure.
        /// </summary>
        public string ImportTTFTX(TTFTXFile _TTFTXFile, bool _RequireFullAnalysis)
        {
            string ret = "";
            // A machine or NC mismatch returns before anything is suspended or changed, so the
            // document is left untouched.
            ret = CheckTTFTX(_TTFTXFile);
            if (ret != "")
                return ret;

            // Messages stay suspended through both the success and the failure path and are
            // resumed just before returning.
            Document.MessageManager.SuspendMessages();
            try
            {
                // All four steps share this transaction, so a single Undo in the catch block can
                // roll back a partly applied import.
                Document.Program.CommandManager.BeginTransaction();
                ImportPartInformation(_TTFTXFile.PartInformation);
                ImportPrograms(_TTFTXFile.Programs);
                ImportVariables(_TTFTXFile.Variables);
                ImportTools(_TTFTXFile.Tools);
                Document.Program.CommandManager.EndTransaction();

                // Analysis is started only after the transaction closes, with a fresh token. The
                // returned task is held in a local and is not awaited before the method returns.
                if (_RequireFullAnalysis)
                {
                    Task<List<ProgramingErrorBase>> t = this.Document.AnalysePartAsync(new CancellationTokenSource().Token);
                }
            }
            catch (Exception ex)
            {
                Documents.ManagersResources.EventLogger.LogError(ex, LOG.Events.Event_Application_Ptomanager_Documents_ManagersResources_ImportError, EventLogEntryType.Error, LOG.Categories.Category_Application);
                // The transaction is closed before Undo so that the whole partial import is
                // reverted as one step.
                Document.Program.CommandManager.EndTransaction();
                Document.Program.CommandManager.Undo();
                ret = Abbreviations.ResourceManager.GetString(Abbreviations.DocumentImportErrors, AppLanguages.CurrentLanguage);
            }
            Document.MessageManager.ResumeMessages();
            return ret;
        }

        /// <summary>
        /// The first failing comparison wins. Make and type are checked together before the NC
        /// type. For example, a file with the same make but a different machine type returns the
        /// machine error even when its NC type also differs.
        /// </summary>
        private string CheckTTFTX(TTFTXFile _TTFTXFile)
        {
            if (Document.Program.SourcePart.MachineMake != _TTFTXFile.PartInformation.MachineMake || Document.Program.SourcePart.MachineType != _TTFTXFile.PartInformation.MachineType)
            {
                return Abbreviations.ResourceManager.GetString(Abbreviations.DocumentImportMachineError, AppLanguages.CurrentLanguage);
            }
            if (Document.Program.SourcePart.NCType != _TTFTXFile.PartInformation.NCType)
            {
                return Abbreviations.ResourceManager.GetString(Abbreviations.DocumentImportNCError, AppLanguages.CurrentLanguage);
            }
            return "";
        }

        /// <summary>
        /// Only fields the file actually carries are copied. Null strings and empty nullable
        /// numbers leave the current part values unchanged, so a sparse file updates only what it
        /// contains.
        /// </summary>
        public void ImportPartInformation(TTFTXPartInformation _PartInformation)
        {
            if (_PartInformation.PartNumber != null)
                Document.Program.SourcePart.PartName = _PartInformation.PartNumber;
            if (_PartInformation.CustomerName != null)
                Document.Program.SourcePart.CustomerName = _PartInformation.CustomerName;
            if (_PartInformation.CustomerDrawingName != null)
                Document.Program.SourcePart.CustomerDrawingName = _PartInformation.CustomerDrawingName;
            if (_PartInformation.PartDescription != null)
                Document.Program.SourcePart.Description = _PartInformation.PartDescription;
            double? dw = _PartInformation.PartWeight;
            if (dw.HasValue)
            {
                Document.Program.SourcePart.WeightPart = (double)_PartInformation.PartWeight;
            }
            if (_PartInformation.CostumerUnitCount != null)
                Document.Program.SourcePart.PartBatchCustomerUnitCount = _PartInformation.CostumerUnitCount;
            if (_PartInformation.CostumerUnitDescription != null)
                Document.Program.SourcePart.PartBatchCustomerUnitDescription = _PartInformation.CostumerUnitDescription;
            if (_PartInformation.AdviseMaterial != null)
                Document.Program.SourcePart.PartAdviceMaterial = _PartInformation.AdviseMaterial;
            int? io = _PartInformation.AdviseUnithardness;
            if (io.HasValue)
            {
                Document.Program.SourcePart.PartAdviceHardness = (int)_PartInformation.AdviseUnithardness;
            }
        }

        /// <summary>
        /// Each file program is matched to a document program by Index. A missing program is
        /// created, and its channel texts are then written either through open editors or directly
        /// into the channel model.
        /// </summary>
        public void ImportPrograms(List<TTFTXProgram> _Programs)
        {
            foreach (var tprg in _Programs)
            {
                var prgvm = Document.Programs.FirstOrDefault(i => i.Program.Index == tprg.Index);
                if (prgvm == null)
                {
                    // A new program is named after its index, so index 3 becomes "3".
                    var prg = new Program() { Index = tprg.Index, Name = tprg.Index.ToString() };
                    // The channel layout is copied from the first existing program, which requires
                    // at least one program in the document. Only the channel indexes are copied,
                    // not the content.
                    foreach (var tmpl in Document.Program.Programs.First().Channels)
                    {
                        var chl = new ProgramChannel
                        {
                            Program = prg,
                            ChannelIndex = tmpl.ChannelIndex
                        };

                        prg.Channels.Add(chl);
                    }
                    // Sharing the document command manager puts the new program's changes inside
                    // the running import transaction.
                    prg.CommandManager = Document.Program.CommandManager;
                    Document.Program.Programs.Add(prg);

                    prgvm = new ProgramViewModel();

                    prgvm.Program = prg;
                    Document.Programs.Add(prgvm);

                }

                foreach (var tchl in tprg.Channels)
                {
                    // When the program has editors, text goes through the editor so the change is
                    // recorded as an undoable text command. File channels without a matching
                    // editor are skipped.
                    if (prgvm.Editors.Count > 0)
                    {
                        var editor = prgvm.Editors.FirstOrDefault(i => i.ProgramChannel.ChannelIndex == tchl.Index);
                        if (editor != null)
                        {
                            // IsImporting brackets the text replacement, and BeginUpdate/EndUpdate
                            // bracket both the replacement and the command registration.
                            editor.IsImporting = true;
                            editor.Document.BeginUpdate();
                            editor.Document.Text = tchl.Content;
                            editor.ProgramChannel.CommandManager.AddCommand(editor.CreateTextChangeCommand(editor.OriginalText, editor.Document.Text));
                            editor.Document.EndUpdate();
                            editor.IsImporting = false;
                        }
                    }
                    else
                    {
                        // Without editors the content is written straight to the model channel. A
                        // channel index that the program lacks raises an exception, which
                        // ImportTTFTX catches and rolls back.
                        Document.Program.Programs.First(i => i.Index == tprg.Index).Channels.FirstOrDefault(i => i.ChannelIndex == tchl.Index).Content = tchl.Content;
                    }
                }

            }
        }

        /// <summary>
        /// An existing variable with the same index only has its description updated. New variables
        /// are added only when the index falls in the part range with Group &lt;= 0, or in the
        /// macro range. Anything else is ignored.
        /// </summary>
        public void ImportVariables(List<TTFTXVariable> _Variables)
        {
            foreach (var tvar in _Variables)
            {
                var vrb = Document.Program.PartVariables.FirstOrDefault(i => i.Index == tvar.Index);
                if (vrb != null)
                {
                    vrb.Description = tvar.Description;
                }
                else if (tvar.Index >= Abbreviations.MinimumVariableIndex && tvar.Index <= Abbreviations.MaximumVariableIndex && tvar.Group <= 0)
                {
                    var partVariables = Document.Program.PartVariables;
                    partVariables.Add(new PartVariableValue
                    {
                        Index = tvar.Index,
                        Code = string.IsNullOrEmpty(tvar.Code) ? "" + tvar.Index : tvar.Code,
                        Name = string.IsNullOrEmpty(tvar.Code) ? "" + tvar.Index : tvar.Code,
                        Category = EnumVariableCategory.Part,
                        Description = tvar.Description,
                    });
                }
                else if (tvar.Index >= Abbreviations.MinimumMacroVariableIndex && tvar.Index <= Abbreviations.MaximumMacroVariableIndex)
                {
                    var partVariables = Document.Program.PartVariables;
                    partVariables.Add(new PartVariableValue
                    {
                        Index = tvar.Index,
                        Code = string.IsNullOrEmpty(tvar.Code) ? "" + tvar.Index : tvar.Code,
                        Name = string.IsNullOrEmpty(tvar.Code) ? "" + tvar.Index : tvar.Code,
                        Category = EnumVariableCategory.System,
                        Description = tvar.Description,
                        Group = tvar.Group
                    });
                }
            }

        }

        /// <summary>
        /// Tools with catalog B code 0 are looked up by T code across all catalogs and created if
        /// absent. Other tools must match a document article by B code and article number, or they
        /// are skipped.
        /// </summary>
        public void ImportTools(List<TTFTXTool> _Tools)
        {
            foreach (var ttl in _Tools)
            {
                if (ttl.TurnToolCatalogBCode == 0)
                {
                    // Despite its name, this variable holds the first article with B code 0 that
                    // owns a geometry with the requested T code.
                    var catalog = Document.Program.Catalogs.SelectMany(i => i.Articles).FirstOrDefault(i => i.ToolCatalogBCode == 0 && i.Geometries.Any(j => j.Code == ttl.TurnToolCatalogTCode));
                    Tool tol;
                    if (catalog != null)
                        tol = catalog.Geometries.First(j => j.Code == ttl.TurnToolCatalogTCode);
                    else
                    {
                        // The new tool model goes into the first catalog, and its T code is set so
                        // later imports find it.
                        ToolCatalog cat = Document.Program.Catalogs.FirstOrDefault();
                        tol = Document.ToolManager.AddNewToolModel(cat);
                        tol.ToolCatalogTCode = ttl.TurnToolCatalogTCode;
                    }
                    Document.SetTool(0, tol);
                    // A null article keeps SetGeometry on the direct-value branch, so article
                    // material projection never applies to B code 0 tools.
                    SetGeometry(null, tol, ttl, Document.ToolManager);
                }
                else
                {
                    var art = Document.Articles.FirstOrDefault(i => i.ToolCatalogBCode == ttl.TurnToolCatalogBCode && i.ArticleNumber == ttl.ArticleNumber);
                    if (art != null)
                    {
                        // The catalog is resolved through the article's CatalogId, and the code
                        // expects that catalog to exist.
                        var cata = Document.Program.Catalogs.FirstOrDefault(i => i.Id == art.CatalogId);

                        // If the catalog lacks this article under the file's B code, any entry
                        // with the same article number is removed first. The document article is
                        // then added, which leaves one entry per article number.
                        if (cata.Articles.FirstOrDefault(i => i.ToolCatalogBCode == ttl.TurnToolCatalogBCode && i.ArticleNumber == art.ArticleNumber) == null)
                        {
                            var old = cata.Articles.FirstOrDefault(i => i.ArticleNumber == art.ArticleNumber);
                            if (old != null)
                                cata.Articles.Remove(old);

                            Document.ToolManager.AddArticle(art, null);
                        }

                        var catArt = cata.Articles.FirstOrDefault(i => i.ToolCatalogBCode == ttl.TurnToolCatalogBCode && i.ArticleNumber == art.ArticleNumber);
                        catArt.Description = ttl.Description;

                        // A geometry is matched by T code first. Otherwise it falls back to a
                        // match by name, which is retagged with the file's T code. If neither
                        // matches, the tool is left unset.
                        var geo = catArt.Geometries.FirstOrDefault(i => i.Code == ttl.TurnToolCatalogTCode);
                        if (geo != null)
                        {
                            geo.IsUsed = true;

                            Document.SetTool(0, geo);

                            SetGeometry(catArt, geo, ttl, Document.ToolManager);
                        }
                        else
                        {
                            var named = catArt.Geometries.FirstOrDefault(i => i.Name == ttl.Name);
                            if (named != null)
                            {
                                named.ToolCatalogTCode = ttl.TurnToolCatalogTCode;
                                named.IsUsed = true;

                                Document.SetTool(0, named);

                                SetGeometry(catArt, named, ttl, Document.ToolManager);
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Each file geometry is matched by Number to a geometry of the tool. A missing geometry is
        /// cloned from the tool's first geometry, which must exist. Shape values are stored
        /// relative to the tool's orientation position.
        /// </summary>
        private void SetGeometry(ToolArticle _Article, Tool _Geometry, TTFTXTool ttl, DocumentToolManager toolManager)
        {
            foreach (var tgm in ttl.Geometries)
            {
                var tgme = _Geometry.Geometries.FirstOrDefault(i => i.Number == tgm.Index);
                if (tgme == null)
                {
                    tgme = (Geometry)_Geometry.Geometries.First().Clone();
                    tgme.Number = tgm.Index;

                    _Geometry.Geometries.Add(tgme);
                }
                // Projection is used only when the file asks for article material and the article
                // actually has materials. Otherwise the flag is forced to false.
                if (ttl.UseArticleMaterial && _Article != null && _Article.Materials.Any())
                {
                    tgme.UseArticleMaterial = ttl.UseArticleMaterial;

                    tgme.ShapeA = toolManager.GetProjection(_Geometry, tgm.ShapeA, Abbreviations.ProjectionA, (int)EnumTNGType.Default) - _Geometry.OrientationPosition.X;
                    tgme.ShapeB = toolManager.GetProjection(_Geometry, tgm.ShapeB, Abbreviations.ProjectionB, (int)EnumTNGType.Default) - _Geometry.OrientationPosition.Y;
                    tgme.ShapeD = toolManager.GetProjection(_Geometry, tgm.ShapeD, Abbreviations.ProjectionD, (int)EnumTNGType.Default) - _Geometry.OrientationPosition.Z;
                }
                else
                {
                    tgme.UseArticleMaterial = false;

                    // For example, a file ShapeA of 50 with OrientationPosition.X of 10 is stored
                    // as 40.
                    tgme.ShapeA = tgm.ShapeA - _Geometry.OrientationPosition.X;
                    tgme.ShapeB = tgm.ShapeB - _Geometry.OrientationPosition.Y;
                    tgme.ShapeD = tgm.ShapeD - _Geometry.OrientationPosition.Z;
                }
                // These values are copied unchanged on both branches.
                tgme.RadiusOrWidth = tgm.RadiusOrWidth;
                tgme.DirectionWidth = tgm.DirectionWidth;
                tgme.Orientation = tgm.Orientation;
                tgme.Comment = tgm.Comment;

            }
        }
    }
}
