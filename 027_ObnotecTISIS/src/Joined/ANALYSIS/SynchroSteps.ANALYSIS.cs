// What the building of the synchronized steps (ComputeSynchroSteps) calls: the
// document that hosts the editors and the filters on the editors' synchronizations.
using System.Linq;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The analysed document (<see cref="Document"/>).</summary>
        public ProgramDocumentBase ParentDocument => Document;

        /// <summary>True for a synchronization linked to at least one synchronization of another channel.</summary>
        private static bool HasSynchronizedChannel(SynchronizationBase _Synchronization)
        {
            return _Synchronization?.LinkedSynchronizations != null
                && _Synchronization.LinkedSynchronizations.Any(_Linked => _Linked?.Editor != null && _Linked.Editor != _Synchronization.Editor);
        }

        /// <summary>True for a linked synchronization of another channel than the step's.</summary>
        private static bool MatchesSynchroStep(ISOSynchroStep _Step, SynchronizationBase _Linked)
        {
            return _Linked?.Editor?.Channel != null && _Linked.Editor.Channel.Number != _Step.ChannelNumber;
        }
    }

    internal static class SynchronizationNames
    {
        extension(SynchronizationBase)
        {
            /// <summary>True for the kinds that really wait for other channels (not markers of zones, blocks or steps).</summary>
            public static bool IsReal(EnumSynchronizedCodeType _Kind)
            {
                return _Kind == EnumSynchronizedCodeType.Synchronized
                    || _Kind == EnumSynchronizedCodeType.Synchro
                    || _Kind == EnumSynchronizedCodeType.Switch;
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The program view model that hosts the channel editors (<see cref="Frame"/>).</summary>
        public ProgramViewModel EditorHost => Frame;
    }
}
