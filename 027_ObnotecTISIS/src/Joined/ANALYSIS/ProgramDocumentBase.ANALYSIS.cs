using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Right;
using ISOTextEditor;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Names under which the document analyzers, generator and post-processing read and set the
    /// document's analysis state.
    /// </summary>
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The undo history of the document (its <see cref="CommandManager"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager History => CommandManager;

        /// <summary>The synchronization codes and groups of the document (<see cref="SynchronizedCodeElement"/>).</summary>
        public ISOTextEditor.Data.SynchronizationElement Synchronizer => SynchronizedCodeElement;

        /// <summary>The declared <see cref="ProgramViewModels"/>.</summary>
        public ObservableCollection<ProgramViewModel> ProgramsViewModel => ProgramViewModels;


        /// <summary>Timings of the document's analyses.</summary>
        public DocumentStatistics Statistics { get; } = new DocumentStatistics();

        /// <summary>Id of the analysis the document waits for (<see cref="IsoAnalyzeID"/>).</summary>
        public Guid CurrentGuid => IsoAnalyzeID;

        /// <summary>True while the ISO text is being parsed for clashes.</summary>
        public bool ClashIsoParsing { get; set; }

        /// <summary>When the last analysis started.</summary>
        public DateTime AnalyzeStartTime { get; set; }

        /// <summary>False once an analysis failed: the program can no longer be analysed.</summary>
        public bool CanAnalyzeProgram { get; set; } = true;

        /// <summary>False once an analysis failed: the program can no longer be simulated.</summary>
        public bool CanSimulate { get; set; } = true;

        /// <summary>Errors of the last ISO analysis.</summary>
        public List<ISOAnalyzerException> ExceptionsAnalyze { get; set; }

        /// <summary>True when the main program has more than one channel.</summary>
        public bool IsMultiChannel => MainProgramViewModel?.Program != null && MainProgramViewModel.Program.IsMultiChannel;

        /// <summary>The operations of each channel of the main program.</summary>
        public Dictionary<ProgramChannel, ObservableCollection<Operation>> Operations
        {
            get
            {
                Program program = MainProgramViewModel?.Program;
                return program?.ProgramChannels == null
                    ? new Dictionary<ProgramChannel, ObservableCollection<Operation>>()
                    : program.ProgramChannels.ToDictionary(_Channel => _Channel, _Channel => _Channel.Operations);
            }
        }

        /// <summary>True when the user's rights grant the option (the rights manager).</summary>
        public bool CanAccess(EnumApplicationOption _Option)
        {
            return Singletons.SingletonHolder0353.Get(_Option);
        }
    }

    /// <summary>Timings of a document's analyses.</summary>
    public class DocumentStatistics
    {
        /// <summary>How long the last analysis took (zero when one is queued).</summary>
        public TimeSpan AnalyzeDuration { get; set; }
    }
}
