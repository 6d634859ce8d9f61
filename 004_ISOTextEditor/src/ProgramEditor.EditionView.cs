// The main program's edition view reads and drives a channel editor under
// these names (editor use, reference text, zone groups, caret, locked lines, shown channels).
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Editing;
using ISOTextEditor.Data;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        private bool m_IsMainChannelVisible = true;
        private bool m_IsRenishawChannelVisible;

        /// <summary>What the editor is used for.</summary>
        public EditorType Type { get; set; }

        /// <summary>The text the editor's changes are compared with (set after a regeneration).</summary>
        public string ReferenceText { get; private set; }

        /// <summary>Stores the text the editor's changes are compared with.</summary>
        public void SetReferenceText(string _Text)
        {
            ReferenceText = _Text;
        }

        /// <summary>Rebuilds the read-only sections of every zone group.</summary>
        public void RefreshZones()
        {
            PendingZoneGroups = TextZoneGroups;
            UpdateReadOnlySections();
        }

        /// <summary>Adds the zone group to the editor's groups and rebuilds its sections.</summary>
        public void AddTextZoneGroup(TextZoneGroup _TextZoneGroup)
        {
            if (_TextZoneGroup == null)
                return;
            if (!TextZoneGroups.Contains(_TextZoneGroup))
                TextZoneGroups.Add(_TextZoneGroup);
            RefreshZoneGroup(_TextZoneGroup);
        }

        /// <summary>Rebuilds the read-only sections of the zone group (<see cref="RefreshZoneGroup"/>).</summary>
        public void UpdateTextZoneGroup(TextZoneGroup _TextZoneGroup)
        {
            RefreshZoneGroup(_TextZoneGroup);
        }

        /// <summary>The caret of the text editor (null before the editor is shown).</summary>
        public Caret Caret => TextEditor?.TextArea?.Caret;

        /// <summary>Numbers (1-based) of the lines a read-only zone covers.</summary>
        public HashSet<int> LockedLines
        {
            get
            {
                var lLines = new HashSet<int>();
                if (Document == null || TextZoneGroups == null)
                    return lLines;
                foreach (TextZone lZone in TextZoneGroups.SelectMany(_G => _G.TextZones).Where(_Z => _Z.IsReadOnly && _Z.AnchorSegment != null))
                {
                    int lFirst = Document.GetLineByOffset(lZone.AnchorSegment.Offset).LineNumber;
                    int lLast = Document.GetLineByOffset(System.Math.Min(lZone.AnchorSegment.EndOffset, Document.TextLength)).LineNumber;
                    for (int i = lFirst; i <= lLast; i++)
                        lLines.Add(i);
                }
                return lLines;
            }
        }

        /// <summary>Place of the editor among the channels of its control; -1 outside a control.</summary>
        public int Index => IsoProgramEditor?.ProgramEditors?.IndexOf(this) ?? -1;

        /// <summary>The main channel is shown.</summary>
        public bool IsMainChannelVisible
        {
            get { return m_IsMainChannelVisible; }
            set
            {
                m_IsMainChannelVisible = value;
                NotifyPropertyChanged(nameof(IsMainChannelVisible));
            }
        }

        /// <summary>The measuring (Renishaw) channel is shown.</summary>
        public bool IsRenishawChannelVisible
        {
            get { return m_IsRenishawChannelVisible; }
            set
            {
                m_IsRenishawChannelVisible = value;
                NotifyPropertyChanged(nameof(IsRenishawChannelVisible));
            }
        }
    }
}

namespace ISOTextEditor.Data
{
    public partial class TextZoneGroup
    {
        /// <summary>The name of the group (<see cref="GroupName"/>).</summary>
        public string Name
        {
            get { return GroupName; }
            set { GroupName = value; }
        }

        /// <summary>Id of the CAM operation whose blocks the group holds.</summary>
        public int OperationId { get; set; }
    }
}

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        public partial class LineTime
        {
            /// <summary>The document line the time is for (set by who builds the line times).</summary>
            public ICSharpCode.AvalonEdit.Document.DocumentLine Line { get; set; }
        }
    }
}

namespace ISOTextEditor
{
    using System.Collections.Generic;
    using System.Linq;
    using ICSharpCode.AvalonEdit.Document;
    using ISOTextEditor.Data;

    public partial class ProgramEditor
    {
        /// <summary>The zones of the editor, updated in one batch (<see cref="EditorTextZones"/>).</summary>
        public EditorTextZones TextZones => new EditorTextZones(this);

        /// <summary>The states of the editor's zones (<see cref="GetTextZoneStates"/>).</summary>
        public IList<Commands.TextZoneState> TextZoneStates => GetTextZoneStates();

        /// <summary>Removes the zones from their groups (<see cref="RequestReadOnlyZonesRemoval"/>).</summary>
        public void RemoveTextZones(IList<TextZone> _TextZones)
        {
            RequestReadOnlyZonesRemoval(_TextZones);
        }

        /// <summary>The selected text of the text editor as a segment (empty without selection).</summary>
        public SimpleSegment SelectedSegment => new SimpleSegment(SelectionStart, SelectionLength);
    }

    /// <summary>The zones of an editor: batch updates of its document and its read-only zones.</summary>
    public sealed class EditorTextZones
    {
        private readonly ProgramEditor m_Editor;

        public EditorTextZones(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        /// <summary>Starts a batch of changes in the editor's document.</summary>
        public void BeginUpdate() => m_Editor.Document?.BeginUpdate();

        /// <summary>Ends the batch of changes in the editor's document.</summary>
        public void EndUpdate() => m_Editor.Document?.EndUpdate();

        /// <summary>The read-only zones of every group of the editor.</summary>
        public IList<TextZone> GetReadOnlyZones()
        {
            return m_Editor.TextZoneGroups == null
                ? new List<TextZone>()
                : m_Editor.TextZoneGroups.SelectMany(_G => _G.TextZones).Where(_Z => _Z.IsReadOnly).ToList();
        }
    }
}
