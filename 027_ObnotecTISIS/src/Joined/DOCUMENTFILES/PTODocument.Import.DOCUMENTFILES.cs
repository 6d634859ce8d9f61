// The TTFTX import as the PTO document calls it on its part
// (PartFile.ImportCustomData: the TTFTX feature of the open document that holds the part), and the
// errors of an editor (the analysis errors its program view model holds for the editor's channel).
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    internal static class PTODocumentImportExtensions
    {
        extension(PartFile _File)
        {
            /// <summary>
            /// Imports the TTFTX data into the open PTO document of the part; empty on success, else
            /// the error text (also when no open document holds the part).
            /// </summary>
            public string ImportCustomData(TTFTXFile _TTFTXFile, bool _RequireFullAnalysis)
            {
                MainViewModel mainViewModel = DocumentHost.MainViewModel;
                PTODocument document = mainViewModel == null || mainViewModel.Documents == null ? null
                    : mainViewModel.Documents.OfType<PTODocument>().FirstOrDefault(d => d.PartFile == _File);
                if (document == null || document.TxTxFeature == null)
                {
                    return "The part is not open in a document.";
                }
                return document.TxTxFeature.ImportTTFTX(_TTFTXFile, _RequireFullAnalysis);
            }
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>True when the analysis of the editor's channel (in its program view model) reported errors.</summary>
            public bool HasErrors
            {
                get
                {
                    MainViewModel mainViewModel = DocumentHost.MainViewModel;
                    if (mainViewModel == null || mainViewModel.Documents == null || _Editor.CurrentChannel == null)
                    {
                        return false;
                    }
                    ProgramViewModel viewModel = mainViewModel.Documents.OfType<ProgramDocumentBase>()
                        .SelectMany(d => d.ProgramViewModels)
                        .FirstOrDefault(v => v.RelatedEditors != null && v.RelatedEditors.Contains(_Editor));
                    if (viewModel == null || viewModel.IsoAnalyzerResults == null)
                    {
                        return false;
                    }
                    System.Collections.Generic.List<ISOTextEditor.Data.IsoAnalyzerResult> results;
                    return viewModel.IsoAnalyzerResults.TryGetValue(_Editor.CurrentChannel.Number, out results)
                        && results != null && results.Any(r => r.Errors != null && r.Errors.Count > 0);
                }
            }
        }
    }
}
