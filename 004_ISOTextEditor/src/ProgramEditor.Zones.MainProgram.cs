using System.Collections.Generic;
using System.Linq;

using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Data;

namespace ISOTextEditor
{
    // The gantt's view of the editor's zones as one ordered list (ProgramEditor.Zones).
    public partial class ProgramEditor
    {
        private ProgramZoneList m_Zones;

        /// <summary>The zones of all the editor's zone groups, in text order.</summary>
        public ProgramZoneList Zones => m_Zones ?? (m_Zones = new ProgramZoneList(this));
    }
}

namespace ISOTextEditor.Data
{
    /// <summary>
    /// The zones of an editor's zone groups in the order they stand in the text, read by index, by
    /// line or by offset. BeginUpdate/EndUpdate bracket changes of the text as one update of the
    /// editor's document.
    /// </summary>
    public class ProgramZoneList
    {
        private readonly ProgramEditor m_Editor;

        public ProgramZoneList(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        private List<ProgramZone> Items
        {
            get
            {
                if (m_Editor.TextZoneGroups == null)
                    return new List<ProgramZone>();
                return m_Editor.TextZoneGroups
                    .SelectMany(_Group => _Group.TextZones)
                    .Where(_Zone => _Zone.AnchorSegment != null)
                    .OrderBy(_Zone => _Zone.AnchorSegment.Offset)
                    .Select(_Zone => new ProgramZone(m_Editor, _Zone))
                    .ToList();
            }
        }

        public int Count => Items.Count;

        /// <summary>The zone containing <paramref name="_Offset"/> (as InsertOperation returns it); null if none.</summary>
        public ProgramZone this[int _Offset]
        {
            get { return Items.FirstOrDefault(_Zone => _Zone.StartOffset <= _Offset && _Offset <= _Zone.EndOffset); }
        }

        /// <summary>The zone at position <paramref name="_Index"/> of the list; null out of range.</summary>
        public ProgramZone GetZone(int _Index)
        {
            List<ProgramZone> items = Items;
            return _Index >= 0 && _Index < items.Count ? items[_Index] : null;
        }

        /// <summary>Position in the list of the zone containing line <paramref name="_Line"/> (1-based); -1 if none.</summary>
        public int IndexAtLine(int _Line)
        {
            return Items.FindIndex(_Zone => _Zone.StartLine <= _Line && _Line <= _Zone.EndLine);
        }

        /// <summary>The zone at the caret.</summary>
        public ProgramZone Current => this[m_Editor.CaretOffset];

        public void BeginUpdate()
        {
            m_Editor.Document?.BeginUpdate();
        }

        public void EndUpdate()
        {
            m_Editor.Document?.EndUpdate();
        }
    }

    /// <summary>A zone of an editor with its place in the text (offsets and 1-based lines).</summary>
    public class ProgramZone
    {
        public ProgramZone(ProgramEditor _Editor, TextZone _Zone)
        {
            Editor = _Editor;
            Zone = _Zone;
        }

        public ProgramEditor Editor { get; }

        public TextZone Zone { get; }

        public int StartOffset => Zone.AnchorSegment.Offset;

        public int EndOffset => Zone.AnchorSegment.EndOffset;

        public int StartLine => Editor.Document.GetLineByOffset(StartOffset).LineNumber;

        public int EndLine => Editor.Document.GetLineByOffset(EndOffset).LineNumber;

        /// <summary>True when the zone stands partly outside the lines the editor shows.</summary>
        public bool IsHalfInvisible
        {
            get
            {
                var view = Editor.TextEditor?.TextArea?.TextView;
                if (view == null || view.VisualLines == null || view.VisualLines.Count == 0)
                    return false;
                int first = view.VisualLines.First().FirstDocumentLine.LineNumber;
                int last = view.VisualLines.Last().FirstDocumentLine.LineNumber;
                return StartLine < first || EndLine > last;
            }
        }
    }
}

namespace ISOTextEditor.Data
{
    public partial class TextZoneGroup
    {
        /// <summary>The zones of the group (<see cref="TextZones"/>).</summary>
        public Obnotec.TISIS.CommandManager.ObservableTrackableCollection<TextZone> Zones => TextZones;
    }
}

namespace ISOTextEditor
{
    using Obnotec.DNCLib.Part.Data;

    // The gantt's names for the editor's view position, scrolling, line times and tools.
    public partial class ProgramEditor
    {
        /// <summary>Number (1-based) of the first line the editor shows; 1 when nothing is shown yet.</summary>
        public int FirstVisibleLine
        {
            get
            {
                var view = TextEditor?.TextArea?.TextView;
                if (view == null || view.VisualLines == null || view.VisualLines.Count == 0 || view.VisualLines[0].FirstDocumentLine == null)
                    return 1;
                return view.VisualLines[0].FirstDocumentLine.LineNumber;
            }
        }

        /// <summary>Scrolls the editor so that line <paramref name="_Line"/> (1-based) is shown.</summary>
        public void ScrollToLine(int _Line)
        {
            TextEditor?.ScrollToLine(_Line);
        }

        /// <summary>Scrolls the editor to the first line of <paramref name="_Zone"/>.</summary>
        public void ScrollToZone(ProgramZone _Zone)
        {
            if (_Zone != null)
                ScrollToLine(_Zone.StartLine);
        }

        /// <summary>The line time of each executed line with the line's number (<see cref="LineTimes"/> read the other way).</summary>
        public Dictionary<LineTime, int> ExecutingLineSynchronizedList
        {
            get
            {
                var result = new Dictionary<LineTime, int>();
                if (LineTimes != null)
                {
                    foreach (var item in LineTimes)
                    {
                        if (item.Value != null && !result.ContainsKey(item.Value))
                            result.Add(item.Value, item.Key);
                    }
                }
                return result;
            }
        }

        /// <summary>The tools the operations of the editor's channel use, each once.</summary>
        public IEnumerable<Tool> Tools
        {
            get
            {
                if (ProgramChannel == null)
                    return Enumerable.Empty<Tool>();
                return ProgramChannel.Operations.Where(_Operation => _Operation.UsedTools != null).SelectMany(_Operation => _Operation.UsedTools).Distinct().ToList();
            }
        }
    }
}
