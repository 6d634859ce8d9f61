// Settings, errors and view-model names the edition view reads, and the
// dictionary and text helpers it calls.
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class EditionSettings
    {
        /// <summary>Height of the edition view's bottom pane (none until the user sized it).</summary>
        public double? BottomPaneHeight { get; set; }
    }
}

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>Rank of the error's level in a sorted list: errors (0) before warnings (1).</summary>
        [XmlIgnore]
        public int PriorityFinal => ErrorLevel == EnumErrorLevel.Error ? 0 : 1;

        /// <summary>Rank of the error within its level: by line.</summary>
        [XmlIgnore]
        public int Priority => Line;
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private bool m_IsUpdatingGraph;

        /// <summary>A graph update is running (announced as "_IsUpdatingGraph").</summary>
        public bool IsUpdatingGraph
        {
            get { return m_IsUpdatingGraph; }
            set
            {
                m_IsUpdatingGraph = value;
                OnPropertyChanged("_IsUpdatingGraph");
            }
        }
    }

    /// <summary>Reads of dictionaries that give the default value for a missing key.</summary>
    internal static class DictionaryValueExtensions
    {
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> _Dictionary, TKey _Key)
        {
            TValue lValue;
            return _Dictionary != null && _Key != null && _Dictionary.TryGetValue(_Key, out lValue) ? lValue : default(TValue);
        }
    }

    /// <summary>Text layout for tool tips.</summary>
    internal static class TextFormatter
    {
        /// <summary>
        /// Breaks the lines of the text at spaces so that none is longer than the length (a word
        /// longer than it stands alone); the length becomes the longest line written.
        /// </summary>
        public static string Wrap(string _Text, ref int _MaxLength)
        {
            if (string.IsNullOrEmpty(_Text) || _MaxLength <= 0)
                return _Text;
            var lResult = new StringBuilder();
            int lLongest = 0;
            string[] lLines = _Text.Replace("\r\n", "\n").Split('\n');
            for (int l = 0; l < lLines.Length; l++)
            {
                if (l > 0)
                    lResult.Append('\n');
                var lLine = new StringBuilder();
                foreach (string lWord in lLines[l].Split(' '))
                {
                    if (lLine.Length > 0 && lLine.Length + 1 + lWord.Length > _MaxLength)
                    {
                        lLongest = System.Math.Max(lLongest, lLine.Length);
                        lResult.Append(lLine).Append('\n');
                        lLine.Clear();
                    }
                    if (lLine.Length > 0)
                        lLine.Append(' ');
                    lLine.Append(lWord);
                }
                lLongest = System.Math.Max(lLongest, lLine.Length);
                lResult.Append(lLine);
            }
            _MaxLength = lLongest;
            return lResult.ToString();
        }
    }
}
