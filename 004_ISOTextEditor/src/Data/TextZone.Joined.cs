using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// The names the editor reads a text zone by, joined to the declared members (callers' name on
    /// the left), and the zone's place in its document.
    /// </summary>
    public partial class TextZone
    {
        /// <summary>Document the zone lies in (given by the editor holding the zone's group).</summary>
        public TextDocument Document { get; set; }

        /// <summary>The declared AnchorSegment.</summary>
        public AnchorSegment TextAnchor { get => AnchorSegment; set => AnchorSegment = value; }

        /// <summary>The declared AnchorSegment.</summary>
        public AnchorSegment TextZoneSection { get => AnchorSegment; set => AnchorSegment = value; }

        /// <summary>The declared AnchorSegment, by offsets.</summary>
        public TextZoneSegment Segment
        {
            get { return AnchorSegment == null ? null : new TextZoneSegment(AnchorSegment); }
            set { AnchorSegment = value == null ? null : value.Anchor; }
        }

        /// <summary>The declared AnchorSegment, by offsets.</summary>
        public TextZoneSegment AreaX => Segment;

        /// <summary>The declared Name.</summary>
        public string TextZoneName { get => Name; set => Name = value; }

        /// <summary>The declared IsReadOnly.</summary>
        public bool ReadOnly => IsReadOnly;

        /// <summary>The declared TextZoneGroup.</summary>
        public TextZoneGroup Group { get => TextZoneGroup; set => TextZoneGroup = value; }

        /// <summary>The declared TextZoneGroup.</summary>
        public TextZoneGroup ZoneGroup => TextZoneGroup;

        /// <summary>The declared TextZoneGroup.</summary>
        public TextZoneGroup GetGroup()
        {
            return TextZoneGroup;
        }

        /// <summary>State of the zone's read-only mark.</summary>
        public EnumReadOnlyZoneStatus ReadOnlyZoneStatus { get; set; }

        /// <summary>Operation of the program the zone holds (null: none).</summary>
        public Obnotec.DNCLib.Part.Data.Operation _Operation { get; set; }

        /// <summary>Complex operation the zone was made for (null: none).</summary>
        public TextZoneOperation Operation { get; set; }

        /// <summary>The zone may be unlocked by the user.</summary>
        public bool IsUnlockable { get; set; }

        /// <summary>The zone holds no text.</summary>
        public bool IsEmpty => AnchorSegment == null || AnchorSegment.Length == 0;

        /// <summary>Text of the zone.</summary>
        public string Text => Document == null || AnchorSegment == null ? string.Empty : Document.GetText(AnchorSegment.Offset, AnchorSegment.Length);

        /// <summary>Line of the zone's start, 0-based.</summary>
        public int StartLineInDocument => Document.GetLineByOffset(AnchorSegment.Offset).LineNumber - 1;

        /// <summary>Column of the zone's start in its line, 0-based.</summary>
        public int StartColumnInDocument => AnchorSegment.Offset - Document.GetLineByOffset(AnchorSegment.Offset).Offset;

        /// <summary>Length of the zone's text.</summary>
        public int LengthInDocument => AnchorSegment.Length;

        /// <summary>Marks the range of the editor's document as the zone and redraws the editor.</summary>
        public void AddTextMarkerToTextArea(TextEditor _TextEditor, int _Offset, int _Length)
        {
            Document = _TextEditor.Document;
            AnchorSegment = new AnchorSegment(_TextEditor.Document, _Offset, _Length);
            _TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }
    }

    /// <summary>A zone's range by its offsets.</summary>
    public class TextZoneSegment : ISegment
    {
        private readonly ISegment m_Segment;

        public TextZoneSegment(ISegment _Segment)
        {
            m_Segment = _Segment;
        }

        /// <summary>The anchor segment the offsets are read from (null when built from another segment).</summary>
        public AnchorSegment Anchor => m_Segment as AnchorSegment;

        /// <summary>An anchor segment given where a zone segment is set (TextZone.Segment = new AnchorSegment(...)).</summary>
        public static implicit operator TextZoneSegment(AnchorSegment _Segment)
        {
            return _Segment == null ? null : new TextZoneSegment(_Segment);
        }

        public int Offset => m_Segment.Offset;
        public int StartOffset => m_Segment.Offset;
        public int Length => m_Segment.Length;
        public int EndOffset => m_Segment.EndOffset;
    }

    /// <summary>The complex operation a zone was made for.</summary>
    public partial class TextZoneOperation
    {
        public int Id { get; set; }
        public EOperationType Type { get; set; }
    }

    /// <summary>Kinds of operations a zone may be made for.</summary>
    public enum EOperationType
    {
        Simple,
        Complex
    }

    /// <summary>Names of the zone groups.</summary>
    public static class TextZoneGroupNames
    {
        /// <summary>The groups of zones the user made.</summary>
        public const string ManualZones = "ManualZones";
    }

    /// <summary>Kinds of zone groups.</summary>
    public enum TextZoneType
    {
        ReadOnly,
        Highlight_List,
        // Zones of the gantt's data steps (a movement, the settings of a data step) and synchronizations; appended with values no member has.
        Movement = 100,
        DataStepSettings = 101,
        Synchronization = 102
    }

    /// <summary>
    /// The names the editor reads a zone group by, joined to the declared members; the group lists
    /// its zones.
    /// </summary>
    public partial class TextZoneGroup : IEnumerable<TextZone>
    {
        /// <summary>Whether the zones of the group may be written.</summary>
        public enum ModeType
        {
            ReadOnly,
            Writable
        }

        /// <summary>The declared Id.</summary>
        public int ID { get => Id; set => Id = value; }

        /// <summary>The declared TextZones.</summary>
        public ObservableTrackableCollection<TextZone> SubZones => TextZones;

        /// <summary>The declared TextZones.</summary>
        public ObservableTrackableCollection<TextZone> TextZoneList => TextZones;

        public string GroupName { get; set; }

        public ModeType Mode { get; set; }

        public TextZoneType Type { get; set; }

        // Kept as ARGB so the group stays free of WPF types until its colour is read.
        private uint m_ColorArgb;

        /// <summary>Colour of the group's borders (the colour of its channel).</summary>
        public Color Color
        {
            get => Color.FromArgb((byte)(m_ColorArgb >> 24), (byte)(m_ColorArgb >> 16), (byte)(m_ColorArgb >> 8), (byte)m_ColorArgb);
            set => m_ColorArgb = ((uint)value.A << 24) | ((uint)value.R << 16) | ((uint)value.G << 8) | value.B;
        }

        /// <summary>Range from the start of the first zone to the end of the last one.</summary>
        public TextSegment TextSegment
        {
            get
            {
                var lSegments = TextZones.Where(z => z.AnchorSegment != null).Select(z => z.AnchorSegment).ToList();
                var lSegment = new TextSegment();
                if (lSegments.Count > 0)
                {
                    lSegment.StartOffset = lSegments.Min(s => s.Offset);
                    lSegment.EndOffset = lSegments.Max(s => s.EndOffset);
                }
                return lSegment;
            }
        }

        /// <summary>Gives the zones back to the user: none stays read-only.</summary>
        public void RestoreAllZones()
        {
            foreach (TextZone lZone in TextZones)
                lZone.IsReadOnly = false;
        }

        public IEnumerator<TextZone> GetEnumerator()
        {
            return TextZones.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Colour of the zone groups of a channel.</summary>
    public static class TextZoneGroupCollectionExtensions
    {
        /// <summary>Gives every group the colour (a null colour changes nothing).</summary>
        public static void SetColor(this ObservableTrackableCollection<TextZoneGroup> _Groups, Color? _Color)
        {
            if (_Color == null)
                return;
            foreach (TextZoneGroup lGroup in _Groups)
                lGroup.Color = _Color.Value;
        }
    }

    public partial class RestartPoint
    {
        /// <summary>Where the restart point lies (the anchor's location).</summary>
        public TextLocation Location => Anchor.Location;

        /// <summary>The declared IsEnabled.</summary>
        public bool IsInRestart => IsEnabled;

        /// <summary>The restart point now stands for the NC line.</summary>
        public void UpdateRestartPoint(int _NCLine)
        {
            NCLine = _NCLine;
        }

        /// <summary>Enables or disables the restart point.</summary>
        public void Enable(bool _IsEnabled)
        {
            IsEnabled = _IsEnabled;
        }
    }
}

namespace ISOTextEditor.Commands
{
    public partial class TextZoneState
    {
        /// <summary>The declared TextZone.</summary>
        public ISOTextEditor.Data.TextZone Content { get => TextZone; set => TextZone = value; }

        /// <summary>The declared StartOffset.</summary>
        public int FirstLine { get => StartOffset; set => StartOffset = value; }

        /// <summary>The declared EndOffset.</summary>
        public int LastLine { get => EndOffset; set => EndOffset = value; }
    }
}
