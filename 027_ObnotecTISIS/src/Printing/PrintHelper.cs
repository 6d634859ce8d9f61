/*
 * Builds WPF FlowDocuments for printing a program document, working on a print copy rather than
 * the open document. BuildPrintDocument creates that copy by cloning each program file into a new
 * view model and assembling a new PartFile from the original's part data. It then calls
 * CreateEditors to attach one ProgramEditor per program channel, taking process data from the
 * matching editor in the original document. The two public entry points add header, program sheet
 * and program blocks in a fixed order, each switched by a PrintConfiguration flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.IO;

using Obnotec.DNCLib.XMLTemplates.Operations;
using Obnotec.DNCLib.Operations;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Common.Data;
using Obnotec.DNCLib.XMLTemplates.Parameters;
using Obnotec.TISIS.Document;
using ISOTextEditor;
using Obnotec.DNCLib.Part;
using Obnotec.TISIS.Document.ViewModel;
namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        #region static methods
        static ProgramDocumentBase BuildPrintDocument(ProgramDocumentBase _Document, PrintConfiguration _Configuration)
        {
            // The copy takes the source's file name, zoom, sheet types, generator settings, title
            // and machine reference, so the header and sheet blocks render as they do on screen.
            ProgramDocumentBase result = NewPrintDocument(_Document);
            result.FileName = _Document.FileName;
            result.ZoomFactor = _Document.ZoomFactor;
            result.OperationSheetType = _Document.OperationSheetType;
            result.FileGeneratorSettings = _Document.FileGeneratorSettings;
            result.ProgramSheetType = _Document.ProgramSheetType;
            result.DocumentTitle = _Document.DocumentTitle;
            result.MachineReference = _Document.MachineReference;

            foreach (ProgramViewModel viewModel in _Document.Data.ProgramViewModels)
            {
                ProgramViewModel inputViewModel = new ProgramViewModel();
                // Each program file is cloned, so printing reads from copies and does not share
                // Program instances with the open document.
                inputViewModel.File = (Program)viewModel.File.Clone();

                ProgramViewModel generatedViewModel = inputViewModel;

                result.Data.ProgramViewModels.Add(generatedViewModel);

                // The active program is found by reference comparison and mapped to its new view
                // model, so the copy keeps the same program selected.
                if (_Document.Data.ActiveProgramViewModel == viewModel)
                {
                    result.Data.ActiveProgramViewModel = generatedViewModel;
                }
            }

            PartFile inputPart = _Document.Data.PartFile;
            PartFile outputPart = new PartFile();
            // The new PartFile borrows the original's XmlFile only while the part data is copied
            // across, inside BeginUpdate/EndUpdate. XmlFile is then set to null, so the print copy
            // does not keep that link.
            outputPart.XmlFile = inputPart.XmlFile;
            outputPart.XmlFile.BeginUpdate();
            outputPart.PartProperties = inputPart.PartProperties;
            outputPart.ProgramList = inputPart.ProgramList;
            outputPart.CustomTemplate = inputPart.CustomTemplate;
            outputPart.OriginalTemplateTypeProgram = inputPart.OriginalTemplateTypeProgram;
            outputPart.TypeProgram = inputPart.TypeProgram;
            outputPart.TypeProgramVersion = inputPart.TypeProgramVersion;
            outputPart.XmlFile.EndUpdate();
            outputPart.XmlFile = null;
            result.Data.PartFile = outputPart;

            // CreateEditors is called only for its side effect of storing editors on each view
            // model. Its return value is ignored here.
            foreach (ProgramViewModel viewModel in result.Data.ProgramViewModels)
            {
                CreateEditors(result, viewModel, _Configuration, _Document);
            }

            return result;
        }

        static IEnumerable<ProgramEditor> CreateEditors(ProgramDocumentBase _Document, ProgramViewModel _ViewModel, PrintConfiguration _Configuration, ProgramDocumentBase _OriginalDocument)
        {
            // Check if the program editors where already generated
            if (_ViewModel.ProgramParserEditors != null)
            {
                // A view model that already holds at least one editor is returned unchanged. A
                // null or empty collection leads to new editors being built.
                if (_ViewModel.ProgramParserEditors.Count != 0)
                {
                    return _ViewModel.ProgramParserEditors;
                }
            }

            List<ProgramEditor> result = new List<ProgramEditor>();

            // Add the program editors
            Regex generatedProgramName = new Regex(StringLocalization.CurrentCulture.GetTranslationForResourceKey("GeneratedProgramName"));

            foreach (ProgramChannel channel in _ViewModel.File.ProgramChannels)
            {
                ProgramEditor editor = new ProgramEditor();
                // Each editor gets its own print editor server, plus three overlays and a position
                // definition set built from the configuration's MachinePositionData.
                editor.EditorServer = new MostPrintEditorServer();
                editor.ToolGraphicEditor.Viewport.Scene.Overlays.Add(new PositionMarkerOverlay(editor, _Configuration.MachinePositionData));
                editor.ToolGraphicEditor.Viewport.Scene.Overlays.Add(new PositionLabelOverlay(editor, _Configuration.MachinePositionData));
                editor.ToolGraphicEditor.Viewport.Scene.Overlays.Add(new PositionAxisOverlay(editor, _Configuration.MachinePositionData));
                editor.ToolGraphicEditor.PositionDefinitions = new PositionDefinitionSet(_Configuration.MachinePositionData);
                editor.ProgramChannel = channel;
                editor.PartFile = _Document.Data.PartFile;
                editor.ChannelType = editor.ToolGraphicEditor.ChannelType;
                // Unless generated program names are to be printed, every match of the localized
                // pattern is removed from the channel title. The graphic editor's title is then
                // set from the result.
                if (!_Configuration.PrintGeneratedProgramNames)
                {
                    editor.ChannelInformation.ChannelTitle = generatedProgramName.Replace(editor.ChannelInformation.ChannelTitle, "");
                }

                editor.ToolGraphicEditor.Title = editor.ChannelInformation.ChannelTitle;

                // First throws if no program in the original document has the same
                // ProgramChannelOfFile. FirstOrDefault yields null when no original editor has
                // this channel, and then no process data is copied.
                ProgramEditor foundProgramEditor = _OriginalDocument.Data.ProgramViewModels.First(p => p.File.ProgramChannelOfFile == _ViewModel.File.ProgramChannelOfFile).ProgramParserEditors.FirstOrDefault(pe => pe.ProgramChannel == channel);
                if (foundProgramEditor != null)
                {
                    // The container, HMI program, process state provider and process file data are
                    // shared with the on-screen editor rather than rebuilt.
                    editor.ProgramEditorContainer = foundProgramEditor.ProgramEditorContainer;
                    editor.HmiChannelProgram = foundProgramEditor.HmiChannelProgram;
                    editor.ProcessStateProvider = foundProgramEditor.ProcessStateProvider;
                    editor.ProcessFileData = foundProgramEditor.ProcessFileData;
                    editor.IsProcessFileAvailable = foundProgramEditor.IsProcessFileAvailable;
                }

                result.Add(editor);
            }

            // Storing the editors on the view model lets later calls reuse them through the early
            // return above.
            _ViewModel.ProgramParserEditors = new ObservableCollection<ProgramEditor>(result);
            return result;
        }
        #endregion
        #region Programs
        /// <summary>
        /// Creates a flow document, which contains all data required for printing DNC and G and M programs
        /// </summary>
        /// <param name="_Document">Document to print</param>
        /// <param name="_Configuration">Print configuration</param>
        /// <returns>Returns a flow document</returns>
        public static System.Windows.Documents.FlowDocument CreateFlowDocumentForFile(ProgramDocumentBase _Document, PrintConfiguration _Configuration)
        {
            // All later blocks read from this copy, except the tool image and inspection sheet,
            // which take the original _Document.
            ProgramDocumentBase partialDocument = BuildPrintDocument(_Document, _Configuration);

            FlowDocument flowDocument = new FlowDocument();
            flowDocument.FontFamily = new FontFamily(TISISApplication.HmiFilesService.PrintData.ProgramStyle.FontFamilyString);
            // Page width comes from the program style's page height setting, multiplied by the
            // sheet's millimetre-to-pixel and pixel-to-document-pixel constants.
            int flowDocumentPageHeight = TISISApplication.HmiFilesService.PrintData.ProgramStyle.PageSizeHeight * Data.Sheet.MM_TO_PIXELS_MULTIPLIER * Data.Sheet.PIXELS_TO_DOCUMENT_PIXELS_INTEGER_MULTIPLIER;
            flowDocument.PageWidth = flowDocumentPageHeight;

            // Blocks are appended in this order: file name label, part block, program sheet
            // blocks, programs, optimizer results, tool image, inspection sheet.
            if (_Configuration.PrintOperationSheetHeader)
            {
                flowDocument.Blocks.Add(CreateLabeledValueBlock(partialDocument.FileName, _Configuration));
            }
            if (_Configuration.PrintProgramSheetHeader)
            {
                // The last argument tells the part block whether the original document has any
                // programs.
                flowDocument.Blocks.Add(BuildPartBlock(partialDocument.Data.PartFile.PartProperties, _Configuration, partialDocument.ZoomFactor, _Document.Data.ProgramViewModels.Count != 0));
            }

            if (_Configuration.PrintProgramSheet)
            {
                flowDocument.Blocks.AddRange(BuildDocumentBlocks(partialDocument, partialDocument.Data.PartFile.ProgramList, _Configuration));
            }

            if (_Configuration.PrintProgram)
            {
                PrintPrograms(flowDocument, partialDocument, _Configuration);
            }

            if (_Configuration.PrintProcessOptimizerResults)
            {
                PrintFilteredPrograms(flowDocument, partialDocument, _Configuration);
            }
            
            if (_Configuration.PrintToolPositioner)
            {
                flowDocument.Blocks.Add(CreateImageBlock(_Document));
            }

            if (_Configuration.PrintInspectionSheetHeader)
            {
                flowDocument.Blocks.Add(new InspectionSheetSection(_Document, partialDocument.Data.PartFile.TypeProgramVersion));
            }

            // This runs only after every block is built, because several blocks read
            // partialDocument.Data.PartFile. The copy's part file is then dropped and
            // RebuildOriginal is called on the copy.
            partialDocument.Data.PartFile = null;
            partialDocument.RebuildOriginal();

            return flowDocument;
        }

        /// <summary>
        /// Creates a flow document, which contains all data required for printing DNC and G and M programs
        /// </summary>
        /// <param name="_Document">Document to print</param>
        /// <param name="_Configuration">Print configuration</param>
        /// <returns>Returns a flow document</returns>
        public static System.Windows.Documents.FlowDocument CreateLiteFlowDocumentForFile(ProgramDocumentBase _Document, PrintConfiguration _Configuration)
        {
            ProgramDocumentBase partialDocument = BuildPrintDocument(_Document, _Configuration);
            // A document with no programs gets an empty editor list. Only the editors of the first
            // program are listed.
            ProgramViewModel firstViewModel = partialDocument.Data.ProgramViewModels.FirstOrDefault();
            // Because BuildPrintDocument has already run CreateEditors, the first view model's
            // editor collection is populated before it is copied to a list.
            List<ProgramEditor> programEditors = firstViewModel == null ? new List<ProgramEditor>() : firstViewModel.ProgramParserEditors.ToList();

            FlowDocument flowDocument = new FlowDocument();
            flowDocument.FontFamily = new FontFamily(TISISApplication.HmiFilesService.PrintData.ProgramStyle.FontFamilyString);
            // Page width uses the same calculation as the full document.
            flowDocument.PageWidth = TISISApplication.HmiFilesService.PrintData.ProgramStyle.PageSizeHeight * Data.Sheet.MM_TO_PIXELS_MULTIPLIER * Data.Sheet.PIXELS_TO_DOCUMENT_PIXELS_INTEGER_MULTIPLIER;

            // The lite document leaves out the file name label, optimizer results, tool image and
            // inspection sheet, and uses BuildPrintBlocks for the program sheet instead of
            // BuildDocumentBlocks.
            if (_Configuration.PrintProgramSheetHeader)
            {
                flowDocument.Blocks.Add(BuildPartBlock(partialDocument.Data.PartFile.PartProperties, _Configuration, partialDocument.ZoomFactor, partialDocument.Data.ProgramViewModels.Count != 0));
            }

            if (_Configuration.PrintProgramSheet)
            {
                flowDocument.Blocks.AddRange(BuildPrintBlocks(partialDocument, partialDocument.Data.PartFile.ProgramList, _Configuration));
            }

            // A single program block is added only when the first program produced at least one
            // editor. Unlike the full document, the copy's part file is not cleared afterwards and
            // RebuildOriginal is not called.
            if (_Configuration.PrintProgram && programEditors.Count != 0)
            {
                flowDocument.Blocks.Add(BuildPrintDocument(programEditors, _Configuration, null));
            }

            return flowDocument;
        }
        #endregion
    }
}
