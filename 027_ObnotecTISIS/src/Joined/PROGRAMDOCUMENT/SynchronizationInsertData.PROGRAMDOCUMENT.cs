// The names the program document's synchronization insertion reads on the insert
// data: the End end is the target of the drop, the Linked end is the other (start) end.
using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
    public partial class SynchronizationInsertData
    {
        public ProgramEditor EndEditor { get => EndProgramEditor; set => EndProgramEditor = value; }

        public EnumSynchroPlacement EndType { get => EndOperationSynchroPlacement; set => EndOperationSynchroPlacement = value; }

        public ProgramEditor LinkedEndEditor { get => StartProgramEditor; set => StartProgramEditor = value; }

        public Operation LinkedEndOperation { get => StartOperation; set => StartOperation = value; }

        public EnumSynchroPlacement LinkedEndType { get => StartOperationSynchroPlacement; set => StartOperationSynchroPlacement = value; }

        /// <summary>The synchronization already standing at the target end, joined vertically.</summary>
        public SynchronizationBase VerticalSynchronizer { get => EndSychroGrouping; set => EndSychroGrouping = value; }

        /// <summary>The synchronization already standing at the linked (start) end, joined vertically.</summary>
        public SynchronizationBase LinkedVerticalSynchronizer { get => StartSychroGrouping; set => StartSychroGrouping = value; }

        public ProgramEditor TargetEditor { get => EndProgramEditor; set => EndProgramEditor = value; }

        public Operation TargetMainOperation { get => EndOperation; set => EndOperation = value; }
    }
}
