/*
 * Builds ToolArticleSynchronizer pairs that match the tool articles read from a new program
 * against those already held in the document's programs. GetToolList gets the new program text,
 * either from a file or from a machine, and has the document parse it into tool articles.
 * ToolArticleSynchronize then walks every article of every document program and looks for a
 * partner in the new list by position, by number or by first tool number. It removes each partner
 * it finds so that partner can match only once, and records the pair with display placement and
 * test-compatibility settings. New articles left unmatched at the end become pairs with no actual
 * side.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Monitoring;
using Obnotec.DNCLib;
using System.Linq;
using Obnotec.TISIS.Document;
using Obnotec.DNCLib.Part.Data;
using Database = Obnotec.TISIS.Database.Model;
using System.Collections.ObjectModel;
using System.IO;
using Obnotec.TISIS.Controls.SupportManagement;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    /// <summary>
    /// Helper class to synchronize the actual Tools and ToolsArticle with the new data from the the new program
    /// </summary>
    public static class ToolArticleSynchronizerUtilities
    {
        #region [Private Methods]

        /// <summary>
        /// Get display positions of tool article from typified-program or iso-program
        /// </summary>
        /// <param name="_ToolArticle">The Tool Article of the TypifiedProgram or IsoProgram</param>
        /// <param name="_ToolArticleSynchronizer">The synchronization to specifie</param>
        /// <param name="_ToolSystems">List of toolsystem of the actual machine catalog</param>
        private static void GetDisplayPosition(ToolArticle _ToolArticle, ToolArticleSynchronizer _ToolArticleSynchronizer, ObservableCollection<Database.Model.ToolSystemDisplay> _ToolSystems)
        {
            // For a known article with a positive number, it takes the first tool system, on any
            // path, holding a position whose Position equals the article's. It copies that
            // position's DisplayPosition and the system's DisplayPosition and DisplayGroup. If no
            // system holds that position, nothing is set. Every other article gets only
            // DisplayGroup.
            if (_ToolArticle.Number > 0)
            {
                if (_ToolArticle.KnownArticle)
                {
                    foreach (var toolSystem in _ToolSystems)
                    {
                        Database.Model.PositionDisplay toolArticleInSystem =
                        toolSystem.PositionDisplays.FirstOrDefault(_ToolArt => _ToolArt.Position == _ToolArticle.Position);
                        if (toolArticleInSystem != null)
                        {
                            _ToolArticleSynchronizer.DisplayPosition = toolArticleInSystem.DisplayPosition;
                            _ToolArticleSynchronizer.ToolSystemDisplayPosition = toolSystem.Toolsystem.DisplayPosition;
                            _ToolArticleSynchronizer.DisplayGroup = toolSystem.Toolsystem.DisplayGroup;
                            break;
                        }
                    }
                }
                else
                {
                    var actualToolSystems = _ToolSystems.Where(_ToolSyst => _ToolSyst.Toolsystem.PathNumber == _ToolArticle.PathNumber).OrderBy(_ToolSyst => _ToolSyst.Toolsystem.DisplayGroup);
                    if (actualToolSystems.Any())
                    {
                        // The group is the highest DisplayGroup among tool systems on the
                        // article's path. For example, path-1 systems with groups 2, 5 and 3 give
                        // 5. With no system on that path, DisplayGroup stays at int.MaxValue.
                        _ToolArticleSynchronizer.DisplayGroup = actualToolSystems.Max(_ToolSyst => _ToolSyst.Toolsystem.DisplayGroup);
                    }
                }
            }
            else
            {
                var actualToolSystems = _ToolSystems.Where(_ToolSyst => _ToolSyst.Toolsystem.PathNumber == _ToolArticle.PathNumber).OrderBy(_ToolSyst => _ToolSyst.Toolsystem.DisplayGroup);
                if (actualToolSystems.Any())
                {
                    _ToolArticleSynchronizer.DisplayGroup = actualToolSystems.Max(_ToolSyst => _ToolSyst.Toolsystem.DisplayGroup);
                }
            }
        }


        /// <summary>
        /// Extract tool article as DNCLib.Part.Data.ToolArticle from program
        /// </summary>
        /// <param name="_Document">The actual document to specifie current machine</param>
        /// <param name="_MachineType">The machine type of the project</param>
        /// <param name="_ProgramName">The name of the iso-program</param>
        /// <returns>Tool article as DNCLib.Part.Data.ToolArticle</returns>
        public static List<ToolArticle> GetToolList(ProgramDocumentBase _Document, EnumMachineType _MachineType, string _ProgramName)
        {
            // Reads the whole file named by _ProgramName as text, decoded as UTF-8 unless a
            // byte-order mark says otherwise, and passes it with the given machine type to the
            // document's parser.
            var programText = string.Empty;
            StreamReader sReader = new StreamReader(_ProgramName);
            programText = sReader.ReadToEnd();
            sReader.Close();

            return _Document.GetToolCatalog(programText, _MachineType);
        }

        /// <summary>
        /// Extract tool article as DNCLib.Part.Data.ToolArticle from program
        /// </summary>
        /// <param name="_Document">The actual document to specifie current machine</param>
        /// <param name="_SelectedMachine">The selected machine where the program will get extracted</param>
        /// <param name="_ProgramName">The name of the iso-program</param>
        /// <returns>Tool article as DNCLib.Part.Data.ToolArticle</returns>
        public static List<ToolArticle> GetToolList(ProgramDocumentBase _Document, TRIMachine _SelectedMachine, string _ProgramName)
        {
            // Takes the program text from the machine instead of from disk. The machine type comes
            // from the machine's current infos instead of from a parameter.
            var programText = _SelectedMachine.ReceiveProgram(_ProgramName);

            return _Document.GetToolCatalog(programText, _SelectedMachine.CurrentMachineInfos.MachineType);
        }

        /// <summary>
        /// Copies TestCompatibility from the first support setting whose machine type matches the
        /// document's and whose support number equals the article's Number. A null article, or one
        /// with no matching setting, is left unchanged.
        /// </summary>
        private static void InitializeTestCompatibility(ProgramDocumentBase _Document,
            ToolArticle _ToolArticle)
        {
            if (_ToolArticle != null)
            {
                SupportSettings supportSetting =
                    _Document.MainViewModel.SupportsSettingsFile.SupportsSettings.FirstOrDefault(
                        _S => _S.MachineType == _Document.File.Informations.MachineType && _S.SupportNumber == _ToolArticle.Number);
                if (supportSetting is object)
                {
                    _ToolArticle.TestCompatibility = supportSetting.TestCompatibility;
                }

            }
        }

        /// <summary>
        /// Synchronise Actual-Tool-Article with New-Tool-Article
        /// </summary>
        /// <param name="_Document">Document of the actual program</param>
        /// <param name="_ToolArticles">List of tool article from the new-program</param>
        /// <param name="_ToolArticleSynchronizers">The synchronization list to specifie</param>
        /// <param name="_ToolSystems">List of tool system from the actual-machine-catalog</param>
        public static void ToolArticleSynchronize(ProgramDocumentBase _Document, List<ToolArticle> _ToolArticles, ObservableCollection<ToolArticleSynchronizer> _ToolArticleSynchronizers, ObservableCollection<Database.Model.ToolSystemDisplay> _ToolSystems)
        {
            // Every article of every document program yields exactly one pair. The branch taken
            // depends on its Number and KnownArticle, and each branch uses a different key to find
            // its partner among the new articles.
            foreach (Program program in _Document.File.Programs)
            {
                foreach (ToolArticle toolArticle in program.ToolArticles)
                {
                    // Known articles with a positive number match on Position within the same
                    // path. For example, a document article at position 4 in the program with Path
                    // 1 pairs with the new article at position 4 whose PathNumber is 1.
                    if ((toolArticle.Number > 0) && (toolArticle.KnownArticle))
                    {
                        ToolArticle existingToolArt;
                        existingToolArt =
                                _ToolArticles.FirstOrDefault(
                                    _ToolArt => _ToolArt.Position == toolArticle.Position && _ToolArt.PathNumber == program.Path);
                        ToolArticle toolArticleTmp = null;
                        if (existingToolArt != null)
                        {
                            toolArticleTmp = existingToolArt;
                            // Removing the match stops one new article from pairing with two
                            // document articles, and leaves only unclaimed articles for the final
                            // loop.
                            _ToolArticles.Remove(existingToolArt);
                        }

                        // Both sides take test compatibility from the support settings. When no
                        // new article matched, the first call does nothing.
                        InitializeTestCompatibility(_Document, toolArticleTmp);
                        InitializeTestCompatibility(_Document, toolArticle);


                        var toolArticleSynchronizer = new ToolArticleSynchronizer(toolArticleTmp, toolArticle);
                        // Display placement is taken from the document's article, not from the new
                        // one.
                        GetDisplayPosition(toolArticle, toolArticleSynchronizer, _ToolSystems);

                        if (toolArticleTmp == null)
                        {
                            // No new article matched, so the pair is marked None.
                            toolArticleSynchronizer.ModifyingActual = EnumToolSynchronizerState.None;
                        }

                        _ToolArticleSynchronizers.Add(toolArticleSynchronizer);
                    }
                    else if((toolArticle.Number > 0) && (!toolArticle.KnownArticle))
                    {
                        ToolArticle existingToolArt;
                            existingToolArt =
                                _ToolArticles.FirstOrDefault(
                                    _ToolArt => _ToolArt.Number == toolArticle.Number && _ToolArt.PathNumber == program.Path);

                        ToolArticle toolArticleTmp = null;
                        if (existingToolArt != null)
                        {
                            toolArticleTmp = existingToolArt;
                            _ToolArticles.Remove(existingToolArt);
                        }

                        InitializeTestCompatibility(_Document, toolArticleTmp);
                        InitializeTestCompatibility(_Document, toolArticle);

                        var toolArticleSynchronizer = new ToolArticleSynchronizer(toolArticleTmp, toolArticle);
                        GetDisplayPosition(toolArticle, toolArticleSynchronizer, _ToolSystems);

                        if (toolArticleTmp == null)
                        {
                            toolArticleSynchronizer.ModifyingActual = EnumToolSynchronizerState.None;
                        }

                        _ToolArticleSynchronizers.Add(toolArticleSynchronizer);
                    }
                    else
                    {
                        // Articles with a Number of zero or less match new articles with Number 0
                        // on the same path, by the ToolNumber of their first tool. Both sides must
                        // therefore have at least one entry in Tools.
                        ToolArticle existingToolArt;
                        existingToolArt =
                            _ToolArticles.Where(_ToolArt => _ToolArt.Number == 0 && _ToolArt.PathNumber == program.Path)
                                .FirstOrDefault(_ToolArt => _ToolArt.Tools[0].ToolNumber == toolArticle.Tools[0].ToolNumber);

                        ToolArticle toolArticleTmp = null;

                        if (existingToolArt != null)
                        {
                            toolArticleTmp = existingToolArt;
                            _ToolArticles.Remove(existingToolArt);
                        }

                        InitializeTestCompatibility(_Document, toolArticleTmp);
                        InitializeTestCompatibility(_Document, toolArticle);

                        var toolArticleSynchronizer = new ToolArticleSynchronizer(toolArticleTmp, toolArticle);

                        GetDisplayPosition(toolArticle, toolArticleSynchronizer, _ToolSystems);

                        if (toolArticleTmp == null)
                        {
                            // Unlike the two branches above, an unmatched article here is marked
                            // Left rather than None.
                            toolArticleSynchronizer.ModifyingActual = EnumToolSynchronizerState.Left;
                        }

                        _ToolArticleSynchronizers.Add(toolArticleSynchronizer);
                    }

                }
            }

            // New articles that no document article claimed become pairs with a null actual side.
            // They keep the constructor's Right state and take their path and placement from the
            // new article itself.
            foreach (var tmpToolArt in _ToolArticles)
            {
                InitializeTestCompatibility(_Document, tmpToolArt);
                ToolArticleSynchronizer toolArticleSynchronizer = new ToolArticleSynchronizer(tmpToolArt, null);
                GetDisplayPosition(tmpToolArt, toolArticleSynchronizer, _ToolSystems);
                _ToolArticleSynchronizers.Add(toolArticleSynchronizer);
            }
        }
        #endregion
    }



}
