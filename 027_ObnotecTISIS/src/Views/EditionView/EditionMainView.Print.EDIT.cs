// How the edition view prints the tool data of inserted operations: with tool
// indices (PrintedToolsIndex) and level indices (PrintedLevelIndex) or with plain numbers, and the
// two-way choice helpers the formatting uses.
using System;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        private bool m_PrintedToolsIndex;
        private bool m_PrintedLevelIndex;

        /// <summary>True: tool data is printed with its indices instead of the plain numbers.</summary>
        public bool PrintedToolsIndex
        {
            get { return m_PrintedToolsIndex; }
            set { m_PrintedToolsIndex = value; OnPropertyChanged("PrintedToolsIndex"); }
        }

        /// <summary>True (with <see cref="PrintedToolsIndex"/>): the spindle level index is printed too.</summary>
        public bool PrintedLevelIndex
        {
            get { return m_PrintedLevelIndex; }
            set { m_PrintedLevelIndex = value; OnPropertyChanged("PrintedLevelIndex"); }
        }
    }

    internal static class EditionReturnExtensions
    {
        /// <summary>The first value when the flag is true, else the second.</summary>
        public static T Return<T>(this bool _Flag, T _WhenTrue, T _WhenFalse)
        {
            return _Flag ? _WhenTrue : _WhenFalse;
        }

        /// <summary>The text built from the value when it is not empty, else the default.</summary>
        public static string Return(this string _Value, Func<string, string> _Selector, string _Default)
        {
            return string.IsNullOrEmpty(_Value) ? _Default : _Selector(_Value);
        }
    }
}
