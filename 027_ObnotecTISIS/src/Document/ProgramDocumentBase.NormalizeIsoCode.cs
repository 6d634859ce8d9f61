/*
 * Adds document operations for the program held in the editors. Two of them write files next to
 * the program, taking data from the ISO analyzer output; each is gated by its own user permission.
 * One reorders the tool catalog by tool number. One rewrites every editor's text in upper or lower
 * case and then marks the document as changed. The static helper swaps the program number inside a
 * path.
 */
#region Usings
using ICSharpCode.AvalonEdit.CodeCompletion;
using ISOTextEditor.Controls.SaveAs;
using ISOTextEditor.Definition.Structures;
using ISOTextEditor.Helpers;
using ISOTextEditor.Language;
using ISOTextEditor.Language.ToolTip;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Serialization;
using Obnotec.TCPClient.Protocol;
using Obnotec.TISIS.CAM.Utilities;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Export;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Right;
#endregion

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
        /// <summary>
        /// Export the ISO analyzer information of the current program
        /// </summary>
        internal void ExportIsoFile()
        {
            // On denial the refusal is logged and the method returns before any file is touched.
            if (!ApplicationManager.IsUserAuthorized(ApplicationContext.CurrentApplicationContext, EnumApplicationOption.frmProgTabExportCSV))
            {
                ApplicationLogger.AddLogEntry(Messages.str_MSGTXT_PermissionDeniedBuiltInFormulaNotAvailable);
                return;
            }

            ISOAnalyzerOutput l_ISOAnalyzerOutput = ISOAnalyzerOutput;

            // An empty program produces no file at all.
            if (!IsProgramEmpty())
            {
                // The export file sits beside the program under the same base name;
                // ChangeExtension replaces only the last extension of Path with the localized one.
                string l_Path = System.IO.Path.ChangeExtension(this.Path, string.Format(Messages.str_MSGTXT_ProgramTypeISOAnalyzerExtension));
                // The language definition depends on LanguageKey and on whether the backend runs
                // in master mode; it supplies the keywords and editor properties handed to the
                // exporter.
                ILanguage l_Language = LanguageManager.Instance.GetLanguageDefinition(LanguageKey, Obnotec.TISIS.ToolBackend.BackendFactory.MachineBackend.BackendConfiguration.IsMasterMode);

                // One exporter instance is fed inside the loop, and its result is read once after
                // the loop.
                IsoExporter l_Exporter = IsoExporterFactory.TISISIsoExporter;

                foreach (ISOAnalyzerChannelResult l_ISOAnalyzerChannelResult in l_ISOAnalyzerOutput.Channels)
                {
                    l_Exporter.SetISOContent(l_ISOAnalyzerChannelResult);
                    l_Exporter.SetCustomKeywords(l_Language.CustomKeywords);
                    l_Exporter.SetEditorProperties(l_Language.Properties);
                    l_Exporter.SetCyclesColors(l_ISOAnalyzerChannelResult.CyclesDefinition.CyclesColorsOutput);
                }

                // GetResult builds the text from whatever the exporter was given in the loop
                // above.
                StringBuilder l_StringBuilder = l_Exporter.GetResult();

                // CreateText creates the file or overwrites an existing one; disposing the writer
                // flushes it to disk.
                using (StreamWriter l_Writer = File.CreateText(l_Path))
                {
                    l_Writer.Write(l_StringBuilder);
                }
            }
        }
        
        /// <summary>
        /// Export the movement information for the current program
        /// </summary>
        public void ExportMovementInformation()
        {
            // This export has its own permission option, separate from the ISO export.
            if (!ApplicationManager.IsUserAuthorized(ApplicationContext.CurrentApplicationContext, EnumApplicationOption.cadToolExportMovementInformation))
            {
                ApplicationLogger.AddLogEntry(Messages.str_MSGTXT_PermissionDeniedExportMovementInformation);
                return;
            }

            if (!IsProgramEmpty())
            {
                // When no analyzer output exists the export is skipped with no message.
                if (ISOAnalyzerOutput != null)
                {
                    // The naming rule matches the ISO export, but with the movement-information
                    // extension.
                    var l_Path = System.IO.Path.ChangeExtension(this.Path, string.Format(Messages.str_MSGTXT_ProgramTypeMovementInformationExtension));

                    // The exporter gets the analyzer output plus the formulas, working center,
                    // tool catalog and depth measures, and writes to l_Path.
                    MovementInformationExporter.Instance.ExportInformation(ISOAnalyzerOutput, LanguageKey, PresetterFormulas, this.WorkingCenter, this.ToolsCatalog, this.ToolDepthMeasures, l_Path);
                }
            }
        }

        /// <summary>
        /// Get or sets the list of presetter formulas associated with the program.
        /// </summary>
        public IList<PresetterFormula> PresetterFormulas
        {
            get
            {
                return m_PresetterFormulas;
            }
            // Every assignment raises the change notification, even when the same list is assigned
            // again.
            set
            {
                m_PresetterFormulas = value;
                this.NotifyPropertyChanged(Messages.PresetterFormulas);
            }
        }

        /// <summary>
        /// Sort the program by tool number
        /// </summary>
        /// <param name="_ToolCatalog"></param>
        public void SortByToolNumber(ToolCatalog _ToolCatalog)
        {
            // Without a program the catalog is left untouched.
            if (this.HasProgramm())
            {
                ObservableTrackableCollection<ToolArticle> l_SortedToolArticles = new ObservableTrackableCollection<ToolArticle>();

                List<Tool> l_Tools = new List<Tool>();

                // Only the first Tool of each article is used as its sort key source; First throws
                // if an article has no tools.
                foreach (var l_ToolArticle in _ToolCatalog.UnSortedToolArticles)
                {
                    l_Tools.Add(l_ToolArticle.Tools.First());
                }

                // OrderBy is stable, so articles that share a tool number keep their previous
                // catalog order.
                foreach (var l_Tool in l_Tools.OrderBy(p_Tool => base.GetToolNumberWithMagazine(p_Tool.ToolArticle.Code)))
                {
                    l_SortedToolArticles.Add(l_Tool.ToolArticle);
                }

                // A new collection replaces the old one instead of reordering it in place.
                _ToolCatalog.UnSortedToolArticles = l_SortedToolArticles;
            }
        }

        /// <summary>
        /// Normalize the ISO code of the current program
        /// </summary>
        public void NormalizeIsoCode()
        {
            // The case choice comes from the analyzer output's variables: true keeps uppercase
            // through Normalize, false converts to lowercase.
            bool l_UpperCase = LightTISISGVariablesProgressiveFileHelper.GetLightTISISVariables(this.ISOAnalyzerOutput).UpperCase;

            // Without this option, the case change is written to the log and the method continues
            // below.
            if (!ApplicationManager.IsUserAuthorized(ApplicationContext.CurrentApplicationContext, EnumApplicationOption.cadToolNormalizeAndReplaceCase))
            {
                //Keep these informations into the log
                ApplicationLogger.AddLogEntry("Change ISO Code case");

                if (l_UpperCase)
                {
                    ApplicationLogger.AddLogEntry("Toupper");
                }
            }

            // With no code in the editor the user gets a message and nothing is changed.
            if (HasProgramm() == false)
            {
                MessageManager.ShowOk(ApplicationContext.CurrentApplicationContext.Window, Messages.CommandResultNoCodeInTheEditor, string.Empty, EnumMessageStyle.Affirmative);
                return;
            }

            //Compute the WithSpace setting
            IsoEditor.SetWithSpace(Ini.IniFile.ReadBoolean(Keyword.SettingSection, Keyword.IsoWithSpace));
            // This flag is set when any editor's text changes, so the document state and counter
            // are updated once at the end.
            bool l_Modified = false;

            foreach (var l_ProgramViewModel in ProgramViewModels)
            {
                foreach (var l_Editor in l_ProgramViewModel.ProgramEditors)
                {
                    // The caret offset is passed by ref so the transform can shift it to the
                    // matching place in the new text.
                    int l_CaretOffset = l_Editor.ActiveTextEditor.CaretOffset;

                    String l_TransformedContent;

                    if (l_UpperCase)
                    {
                        l_TransformedContent = l_Editor.ProgramContent.Normalize(CultureInfo.CurrentCulture, ref l_CaretOffset);
                    }
                    else //Set lowercase
                    {
                        l_TransformedContent = l_Editor.ProgramContent.NormalizeAndSetLowercase(CultureInfo.CurrentCulture, ref l_CaretOffset);
                    }

                    // Unchanged text is skipped, so the undo stack and the caret are left alone.
                    if (!String.Equals(l_Editor.ActiveTextEditor.Document.Text, l_TransformedContent, StringComparison.InvariantCulture))
                    {
                        l_Modified = true;

                        // Turning continuation off makes the replacement its own undo step instead
                        // of merging it with earlier typing; it is turned back on right after.
                        l_Editor.ActiveTextEditor.Document.UndoStack.AllowContinuation = false;
                        l_Editor.ActiveTextEditor.ForceUpdateProgram(l_TransformedContent, true);
                        // The caret is restored after the replacement because replacing the text
                        // moves it.
                        l_Editor.ActiveTextEditor.CaretOffset = l_CaretOffset;
                        l_Editor.ActiveTextEditor.Document.UndoStack.AllowContinuation = true;
                    }
                }
            }

            if (l_Modified)
            {
                HasUnsavedModifications = true;

                // The ISO counter is recomputed only when at least one editor changed.
                ApplicationContext.CurrentApplicationContext.ProgramManager.ComputeIsoCounter(this, ApplicationEvents.LastActiveContent);
            }
        }

        /// <summary>
        /// Replace the program number in the given path.
        /// </summary>
        /// <param name="p_Path"></param>
        /// <param name="p_Counter"></param>
        /// <returns></returns>
        internal static string ReplaceProgramNumber(string p_Path, int p_Counter)
        {
            // The shared regex from DNCParserBase finds the program name part of the path and
            // replaces it with the localized pattern formatted with p_Counter.
            return DNCParserBase.s_ProgramNameAndPathRegex.Replace(p_Path, string.Format(Messages.str_MSGTXT_ProgramChangePathPattern, p_Counter));
        }
    }
}
