using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.Components;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
    // The names the operation elements' drag and drop code uses for the two ends of the insertion:
    // the source (where the drag started) is the Start end, the target (where it is dropped) the End end.
    public partial class SynchronizationInsertData
    {
        /// <summary>
        /// Creates the insert data of a drag starting on an operation.
        /// </summary>
        public static SynchronizationInsertData CreateNewSynchronizationInsertData()
        {
            return new SynchronizationInsertData();
        }

        public ProgramEditor ProgramEditor { get => StartProgramEditor; set => StartProgramEditor = value; }

        public ProgramEditor ISOCode { get => StartProgramEditor; set => StartProgramEditor = value; }

        public Operation Operation { get => StartOperation; set => StartOperation = value; }

        public Operation StartPos { get => StartOperation; set => StartOperation = value; }

        public EnumSynchroPlacement Placement { get => StartOperationSynchroPlacement; set => StartOperationSynchroPlacement = value; }

        public EnumSynchroPlacement SourcePlacement { get => StartOperationSynchroPlacement; set => StartOperationSynchroPlacement = value; }

        public EnumSynchroPlacement ElementPlacement { get => StartOperationSynchroPlacement; set => StartOperationSynchroPlacement = value; }

        public EnumSynchroPlacement SynchroPlacement { get => StartOperationSynchroPlacement; set => StartOperationSynchroPlacement = value; }

        public FrameworkElement OriginElement { get => StartGraphicalElement; set => StartGraphicalElement = value; }

        public FrameworkElement Anchor { get => StartGraphicalElement; set => StartGraphicalElement = value; }

        public FrameworkElement AnchorElement { get => StartGraphicalElement; set => StartGraphicalElement = value; }

        public ProgramEditor TargetProgramEditor { get => EndProgramEditor; set => EndProgramEditor = value; }

        public Operation TargetOperation { get => EndOperation; set => EndOperation = value; }

        public EnumSynchroPlacement TargetPlacement { get => EndOperationSynchroPlacement; set => EndOperationSynchroPlacement = value; }

        public FrameworkElement InsertPoint { get => EndGraphicalElement; set => EndGraphicalElement = value; }

        /// <summary>
        /// The operation element the drag started on.
        /// </summary>
        public OperationElement Element { get; set; }

        /// <summary>
        /// The step of the source operation.
        /// </summary>
        public object Step { get; set; }

        /// <summary>
        /// The synchronization moved by the insertion (source side).
        /// </summary>
        public SynchronizationBase BeingMoved { get => StartSychroGrouping; set => StartSychroGrouping = value; }

        /// <summary>
        /// The synchronization following the target while the insertion is made.
        /// </summary>
        public SynchronizationBase TemporaryNextNode { get => EndSychroGrouping; set => EndSychroGrouping = value; }
    }
}
