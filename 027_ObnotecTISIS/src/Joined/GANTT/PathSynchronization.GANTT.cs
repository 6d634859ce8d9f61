// The path items of a multi-channel synchronization and the path keys of an
// editor, as the operation element's synchronization drop reads them. A synchronization may carry
// the items that begin or end an attached path; an editor holds the blocks of the steps the path
// being moved begins and ends at.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Controls.AdvancedGantt;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
    /// <summary>An item a synchronization carries.</summary>
    public abstract class SynchronizationItem
    {
    }

    /// <summary>The item of a synchronization that begins an attached path.</summary>
    public sealed class BeginPathSynchronization : SynchronizationItem
    {
    }

    /// <summary>The item of a synchronization that ends an attached path.</summary>
    public sealed class EndPathSynchronization : SynchronizationItem
    {
    }

    internal static class SynchronizationItemsExtensions
    {
        private static readonly ConditionalWeakTable<SynchronizationBase, List<SynchronizationItem>> s_Items = new ConditionalWeakTable<SynchronizationBase, List<SynchronizationItem>>();

        extension(SynchronizationBase _Synchronization)
        {
            /// <summary>The items the synchronization carries (begin/end of an attached path).</summary>
            public List<SynchronizationItem> SynchronizationItems => s_Items.GetValue(_Synchronization, _Key => new List<SynchronizationItem>());
        }
    }
}

namespace ISOTextEditor
{
    /// <summary>The blocks of the steps an editor's moved path begins and ends at.</summary>
    public sealed class ProgramEditorPathDetails
    {
        /// <summary>Block of the step (or of the last operation of the step) the path begins after.</summary>
        public ISOStepBlock BeginPathKey { get; set; }

        /// <summary>Block of the step (or of the first operation of the step) the path ends before.</summary>
        public ISOStepBlock EndPathKey { get; set; }
    }

    internal static class ProgramEditorPathDetailsExtensions
    {
        private static readonly ConditionalWeakTable<ProgramEditor, ProgramEditorPathDetails> s_Details = new ConditionalWeakTable<ProgramEditor, ProgramEditorPathDetails>();

        extension(ProgramEditor _Editor)
        {
            /// <summary>The path keys of the editor.</summary>
            public ProgramEditorPathDetails Details => s_Details.GetValue(_Editor, _Key => new ProgramEditorPathDetails());
        }
    }
}
