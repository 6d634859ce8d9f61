// The size check before a synchronized analysis (RunIsoSynchroAnalysis): the
// document's program view model, its data model and its number of ISO lines.
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The view model of the document's main program (<see cref="MainProgramViewModel"/>).</summary>
        public ProgramViewModel ViewModel => MainProgramViewModel;
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class AnalysisSizeNames
    {
        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>The program the view model shows (the declared Program).</summary>
            public Program ToDataModel()
            {
                return _ViewModel.Program;
            }
        }

        extension(Program _Program)
        {
            /// <summary>Number of ISO lines of the program: the lines of all its channels.</summary>
            public int CurrentStepNumber =>
                _Program?.ProgramChannels == null
                    ? 0
                    : _Program.ProgramChannels.Sum(_Channel => string.IsNullOrEmpty(_Channel.ISOCode) ? 0 : _Channel.ISOCode.Split('\n').Length);
        }
    }
}
