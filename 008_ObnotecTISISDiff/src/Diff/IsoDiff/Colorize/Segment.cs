/*
 * Describes one colored span of editor text produced by a comparison: a start offset, end offset
 * and length in the ISegment shape AvalonEdit uses, plus the editor line number, visibility and
 * empty-line flags, and a brush chosen from the diff result. The constructor fills everything at
 * once and picks the brush from the result kind. Afterwards the offset and length setters pass
 * their old and new values to OnPropertyChanged from the tracked base class. The flag, line number
 * and color setters only store the value.
 */
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.TISISDiff.Compare;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.IsoDiff.Colorize
{
    public class Segment : TrackableBase, ISegment
    {
        private int _Offset;
        private int _EndOffset;
        private int _Length;
        private bool _IsVisible;
        private bool _IsEmptyLine;
        private int _LineNumber;
        private SolidColorBrush _Color;


        /// <summary>
        /// Length is derived here once as end minus start, so offsets 10 and 25 give 15; the Offset
        /// and EndOffset setters do not recompute it. The two offsets go straight into fields,
        /// while Length and LineNumber go through their setters.
        /// </summary>
        public Segment(int _Offset, int _EndOffset, int _LineNumber, EnumTypeResultDiff _Style, bool _IsEmptyLine, bool _IsVisible)
        {
            this._Offset = _Offset;
            this._EndOffset = _EndOffset;
            this.Length = _EndOffset - _Offset;
            this.LineNumber = _LineNumber;
            this._IsEmptyLine = _IsEmptyLine;
            this._IsVisible = _IsVisible;
            DefineStyle(_Style);
        }

        /// <summary>
        /// Each call makes a new brush: Insert gets light green, Equal is transparent so unchanged
        /// text shows no tint, and Delete gets the RGB color (255, 180, 170). Any other result
        /// leaves Color as it was, which is null for a new segment.
        /// </summary>
        private void DefineStyle(EnumTypeResultDiff _Style)
        {
            switch (_Style)
            {
                case EnumTypeResultDiff.Insert:
                    Color = new SolidColorBrush(Colors.LightGreen);
                    break;
                case EnumTypeResultDiff.Equal:
                    Color = new SolidColorBrush(Colors.Transparent);
                    break;
                case EnumTypeResultDiff.Delete:
                    Color = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255,180,170));
                    break;
                default:
                    break;
            }
        }

        #region Variable

        /// <summary>
        /// Implements ISegment Offset
        /// </summary>
        public int Offset
        {
            get
            {
                return _Offset;
            }
            set
            {
                var oldValue = _Offset;
                _Offset = value;
                OnPropertyChanged("Offset", oldValue, value);
            }
        }

        /// <summary>
        /// Implements ISegment EndOffset
        /// </summary>
        public int EndOffset
        {
            get
            {
                return _EndOffset;
            }
            set
            {
                var oldValue = _EndOffset;
                _EndOffset = value;
                OnPropertyChanged("EndOffset", oldValue, value);
            }
        }

        /// <summary>
        /// Implements ISegment Length
        /// </summary>
        public int Length
        {
            get
            {
                return _Length;
            }
            set
            {
                var oldValue = _Length;
                _Length = value;
                OnPropertyChanged("Length", oldValue, value);
            }
        }

        /// <summary>
        /// Just to know state off item
        /// </summary>
        public bool IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; }
        }

        public bool IsEmptyLine
        {
            get { return _IsEmptyLine; }
            set { _IsEmptyLine = value; }
        }
        /// <summary>
        /// Line Number in the editor text
        /// </summary>
        public int LineNumber
        {
            get
            {
                return _LineNumber;
            }
            set { _LineNumber = value; }
        }

        /// <summary>
        /// Color who represent the state comparaison
        /// </summary>
        public SolidColorBrush Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        #endregion    
    }
}
