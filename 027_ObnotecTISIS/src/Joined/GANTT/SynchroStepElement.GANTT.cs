// The names the synchronized step element moves operations by: the channel's
// undo history, the undo step of a text change, the zones' mode and the editor's zone updates.
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using ISOTextEditor.Data;
using ISOTextEditor.Commands;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    /// <summary>
    /// The undo step of a change of an editor's text (<see cref="DocumentUndoOperation"/>), with the
    /// zones' states when they are given.
    /// </summary>
    public class TextChangeCommand : DocumentUndoOperation
    {
        public TextChangeCommand(ProgramEditor _Editor, string _OldText, string _NewText)
            : base(_Editor, _OldText, _NewText)
        {
        }

        public TextChangeCommand(ProgramEditor _Editor, string _OldText, string _NewText, IList<TextZoneState> _OldStates, IList<TextZoneState> _NewStates)
            : base(_Editor, _OldText, _NewText, _OldStates, _NewStates)
        {
        }
    }

    /// <summary>The modes of a zone group under the gantt's names (<see cref="TextZoneGroup.ModeType"/>).</summary>
    internal static class TextZoneMode
    {
        public const TextZoneGroup.ModeType Editable = TextZoneGroup.ModeType.Writable;

        public const TextZoneGroup.ModeType ReadOnly = TextZoneGroup.ModeType.ReadOnly;
    }

    internal static class SynchroStepElementNames
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>The channel's undo history (its <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>).</summary>
            public Obnotec.TISIS.CommandManager.CommandManager History => _Channel.CommandManager;
        }

        extension(Obnotec.TISIS.CommandManager.CommandManager _History)
        {
            /// <summary>Tells the history's listeners that it changed (<see cref="Obnotec.TISIS.CommandManager.CommandManager.Refresh"/>).</summary>
            public void NotifyChanged()
            {
                _History.Refresh();
            }
        }

        extension(TextZoneSegment _Segment)
        {
            /// <summary>Whether the segment holds the whole range of <paramref name="_Length"/> characters from <paramref name="_Offset"/>.</summary>
            public bool Contains(int _Offset, int _Length)
            {
                return _Segment.Offset <= _Offset && _Offset + _Length <= _Segment.EndOffset;
            }
        }

        extension(ProgramEditor.ChannelSynchronizations _Synchronizations)
        {
            /// <summary>Whether a synchronization of the channel stands on line <paramref name="_Line"/>.</summary>
            public bool IsSynchronizationLine(int _Line)
            {
                return _Synchronizations.m_SynchronizationCodeList.Any(_Synchronization => _Synchronization.OriginalLineNumber == _Line);
            }
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>Updates every given zone group from the text (<see cref="ProgramEditor.UpdateTextZoneGroup"/>).</summary>
            public void UpdateTextZones(IEnumerable<TextZoneGroup> _Groups)
            {
                foreach (TextZoneGroup group in _Groups.ToList())
                {
                    _Editor.UpdateTextZoneGroup(group);
                }
            }

            /// <summary>Reloads the editor's zones (<see cref="ProgramEditor.RefreshZones"/>).</summary>
            public void Refresh()
            {
                _Editor.RefreshZones();
            }

            /// <summary>Removes the operation's text from the editor (<see cref="ProgramEditor.DeleteOperation"/>).</summary>
            public void RemoveOperation(Operation _Operation)
            {
                _Editor.DeleteOperation(_Operation);
            }
        }
    }
}
