/*
 * Keeps an ISO program's full text alongside a line array derived from it. Setting the text
 * rebuilds that array, so TextLines and Length, the line count, follow Text.
 */
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.IsoDiff.Document
{
    public class IsoProgram: TrackableBase
    {
        private int _Length;
        private string _Text;
        private string[] _TextLines;

        /// <summary>
        /// The field is written directly, so no change is reported, but the line array is still
        /// built; a null text would make Split throw.
        /// </summary>
        public IsoProgram(string _Text)
        {
            this._Text = _Text;
            UpdateLength();
        }

        public void UpdateText(string _Text)
        {
            Text = _Text;
            UpdateLength();
        }

        private void UpdateLength()
        {
            TextLines = AddString(Text.Split('\n'));
            Length = TextLines.Length;
        }

        /// <summary>
        /// Every piece from the split on '\n' ends in '\r': pieces already ending in it are kept,
        /// and others, including empty ones, get one appended. For "G01\r\nX10\n" the pieces
        /// "G01\r", "X10" and "" become "G01\r", "X10\r" and "\r", so Length is 3.
        /// </summary>
        private string[] AddString(string[] _Strings)
        {
            if (_Strings != null)
                for (int i = 0; i < _Strings.Length; i++)
                {
                    string lString = _Strings[i];
                    if (lString.LastIndexOf('\r') == lString.Length - 1)
                    {
                        if (lString.Equals("") == false)
                            continue;
                    }
                    _Strings[i] += "\r";
                }
            return _Strings;
        }
        #region Variable

        public int Length
        {
            get
            {
                return _Length;
            }
            set
            {
                _Length = value;
            }
        }

        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                var oldValue = _Text;
                _Text = value;
                UpdateLength();
                OnPropertyChanged("Text", oldValue, value);
            }
        }

        /// <summary>
        /// Text in Line format
        /// </summary>
        public string[] TextLines
        {
            get { return _TextLines; }
            set { _TextLines = value; }
        }

        #endregion
    }
}
