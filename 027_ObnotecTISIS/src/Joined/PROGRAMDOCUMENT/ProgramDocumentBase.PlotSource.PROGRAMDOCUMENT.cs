// The view model of the root program the program document's plot reads
// (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: ProgramDocumentViewModels.FirstOrDefault(vm =>
// IsProgramRoot(vm.SourceCode.File)), its IsoAnalyzerOutput and CamResult): the document's program view
// models, the program a view model shows, and its analysis and generation results.
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The program view models of the document (<see cref="ProgramViewModels"/>).</summary>
        protected ObservableCollection<ProgramViewModel> ProgramDocumentViewModels
        {
            get { return ProgramViewModels; }
        }

        /// <summary>True for the part's main (root) program.</summary>
        protected static bool IsProgramRoot(Program _Program)
        {
            return _Program != null && _Program.IsMainProgram;
        }
    }

    public static class ProgramViewModelPlotSourceExtensions
    {
        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>The source of the view model's code: the view model itself (its File is the program it shows).</summary>
            public ProgramViewModel SourceCode => _ViewModel;

            /// <summary>The analysis output of the view model's program (<see cref="ProgramViewModel.Interpreter"/>).</summary>
            public ISOAnalyzerOutput IsoAnalyzerOutput => _ViewModel.Interpreter;

            /// <summary>The CAM generation result of the view model (<see cref="ProgramViewModel.GeneratorResult"/>).</summary>
            public global::TISIS.Generator.Data.GeneratorResult CamResult => _ViewModel.GeneratorResult;
        }
    }
}
