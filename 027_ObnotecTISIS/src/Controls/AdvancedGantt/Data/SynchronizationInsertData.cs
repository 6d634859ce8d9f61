/*
 * Holds the start and end points of a synchronization insertion, each given by its program editor,
 * operation, placement, graphical element and grouping.
 */
using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using System.Windows;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Data
{
    /// <summary>
    /// Reperesente la position d'une opération dans un synchronization Insertion
    /// </summary>
    public partial class SynchronizationInsertData
    {
        #region Properties

        public ProgramEditor StartProgramEditor { get; set; }

        public Operation StartOperation { get; set; }

        public EnumSynchroPlacement StartOperationSynchroPlacement { get; set; }

        /// <summary>
        /// IsAnchorInDragDropSynchronizationConverter returns true for a control that is this same
        /// reference or EndGraphicalElement.
        /// </summary>
        public FrameworkElement StartGraphicalElement { get; set; }

        public SynchronizationBase StartSychroGrouping { get; set; }

        public ProgramEditor EndProgramEditor { get; set; }

        public Operation EndOperation { get; set; }

        public EnumSynchroPlacement EndOperationSynchroPlacement { get; set; }

        /// <summary>
        /// Compared by reference, so a different control instance never counts as the end anchor.
        /// </summary>
        public FrameworkElement EndGraphicalElement { get; set; }

        public SynchronizationBase EndSychroGrouping { get; set; }

        #endregion Properties
    }
}
