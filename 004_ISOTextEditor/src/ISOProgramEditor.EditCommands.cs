// The main program's edition menu bar runs the clipboard and comment
// commands on the active editor under these names; joined to the editor's own commands.
namespace ISOTextEditor
{
    public partial class ISOProgramEditor
    {
        /// <summary>Copies the selected rows (<see cref="Copy"/>).</summary>
        public void CopySelectedRows() => Copy();

        /// <summary>Cuts the selected rows (<see cref="Cut"/>).</summary>
        public void CutSelectedRows() => Cut();

        /// <summary>Pastes at the selected rows (<see cref="Paste"/>).</summary>
        public void PasteSelectedRows() => Paste();

        /// <summary>Comments the selected rows out (<see cref="CommentSelectedCode"/>).</summary>
        public void CommentSelectedRows() => CommentSelectedCode();

        /// <summary>Uncomments the selected rows (<see cref="UncommentSelectedCode"/>).</summary>
        public void UncommentSelectedRows() => UncommentSelectedCode();
    }
}

namespace ISOTextEditor
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using ICSharpCode.AvalonEdit;

    /// <summary>
    /// The find-and-replace dialog of the main program searches the editors
    /// with these signatures (a start editor, a focus flag and an all-channels flag); joined to the
    /// editor's FindNext/FindPrevious/Replace/ReplaceAll.
    /// </summary>
    public partial class ISOProgramEditor
    {
        /// <summary>The text editor the last search selected in, else the first editor's.</summary>
        public TextEditor CurrentEditor
        {
            get { return m_SelectedEditor ?? ProgramEditors?.FirstOrDefault(e => e.TextEditor != null)?.TextEditor; }
        }

        /// <summary>The text editor being worked in (<see cref="CurrentEditor"/>).</summary>
        public TextEditor ActiveEditor => CurrentEditor;

        /// <summary>The word under the caret of <see cref="CurrentEditor"/>, or an empty string.</summary>
        public string CurrentWord
        {
            get
            {
                TextEditor lEditor = CurrentEditor;
                if (lEditor == null || lEditor.Document == null)
                    return string.Empty;
                string lText = lEditor.Document.Text;
                int lOffset = System.Math.Min(lEditor.CaretOffset, lText.Length);
                int lStart = lOffset;
                while (lStart > 0 && char.IsLetterOrDigit(lText[lStart - 1]))
                    lStart--;
                int lEnd = lOffset;
                while (lEnd < lText.Length && char.IsLetterOrDigit(lText[lEnd]))
                    lEnd++;
                return lText.Substring(lStart, lEnd - lStart);
            }
        }

        /// <summary>Searches forward in the editors (<see cref="FindNext(string, IList{ProgramEditor}, bool, bool, bool, bool)"/>).</summary>
        public bool Find(string _ToFind, IList<ProgramEditor> _Editors, bool _CaseSensitive, bool _WholeWord, bool _DoFocus, bool _AllChannels)
        {
            return FindNext(_ToFind, _Editors, _CaseSensitive, _WholeWord, _DoFocus, _AllChannels);
        }

        /// <summary>Searches forward from the given text editor (<see cref="FindNext(string, TextEditor, IList{ProgramEditor}, bool, bool, bool, bool)"/>).</summary>
        public bool Find(string _ToFind, TextEditor _TextEditor, IList<ProgramEditor> _Editors, bool _CaseSensitive, bool _WholeWord, bool _DoFocus, bool _AllChannels)
        {
            return FindNext(_ToFind, _TextEditor, _Editors, _CaseSensitive, _WholeWord, _DoFocus, _AllChannels);
        }

        /// <summary>Searches backward from the caret of the selected editor (focus and channel flags have no effect backward).</summary>
        public bool FindPrevious(string _ToFind, IList<ProgramEditor> _Editors, bool _CaseSensitive, bool _WholeWord, bool _DoFocus, bool _AllChannels)
        {
            return FindPrevious(_ToFind, _Editors, _CaseSensitive, _WholeWord);
        }

        /// <summary>Searches backward from the caret of the given text editor.</summary>
        public bool FindPrevious(string _ToFind, TextEditor _TextEditor, IList<ProgramEditor> _Editors, bool _CaseSensitive, bool _WholeWord, bool _DoFocus, bool _AllChannels)
        {
            if (_TextEditor != null)
                m_SelectedEditor = _TextEditor;
            return FindPrevious(_ToFind, _Editors, _CaseSensitive, _WholeWord);
        }

        /// <summary>Replaces the selected hit and selects the next one; the flag is set once a replacement was made.</summary>
        public bool Replace(string _ToFind, string _ReplaceWith, IList<ProgramEditor> _Editors, ref bool _Replaced, bool _CaseSensitive, bool _WholeWord, bool _AllChannels)
        {
            bool lChanged;
            bool lFound = Replace(_ToFind, _ReplaceWith, _Editors, out lChanged, _CaseSensitive, _WholeWord);
            _Replaced |= lChanged;
            return lFound;
        }

        /// <summary>Replaces the selected hit of the given text editor and selects the next one.</summary>
        public bool Replace(string _ToFind, string _ReplaceWith, TextEditor _TextEditor, IList<ProgramEditor> _Editors, ref bool _Replaced, bool _CaseSensitive, bool _WholeWord, bool _AllChannels)
        {
            if (_TextEditor != null)
                m_SelectedEditor = _TextEditor;
            return Replace(_ToFind, _ReplaceWith, _Editors, ref _Replaced, _CaseSensitive, _WholeWord, _AllChannels);
        }

        /// <summary>Replaces every hit in one editor.</summary>
        public int ReplaceAll(string _ToFind, string _ReplaceWith, ProgramEditor _Editor, bool _CaseSensitive, bool _WholeWord)
        {
            return ReplaceAll(_ToFind, _ReplaceWith, new List<ProgramEditor> { _Editor }, _CaseSensitive, _WholeWord);
        }

        /// <summary>Replaces every hit in the editors (all of them are searched, whatever the channel flag).</summary>
        public int ReplaceAll(string _ToFind, string _ReplaceWith, IList<ProgramEditor> _Editors, bool _CaseSensitive, bool _WholeWord, bool _AllChannels)
        {
            return ReplaceAll(_ToFind, _ReplaceWith, _Editors, _CaseSensitive, _WholeWord);
        }

        /// <summary>The editor set read as a list (index, count), so it passes where a list of editors is asked.</summary>
        public partial class EditorSet : IList<ProgramEditor>
        {
            private List<ProgramEditor> m_List;

            private List<ProgramEditor> List => m_List ?? (m_List = this.AsEnumerable().ToList());

            public ProgramEditor this[int _Index]
            {
                get { return List[_Index]; }
                set { throw new System.NotSupportedException("The editor set is read-only."); }
            }

            public int Count => List.Count;

            public bool IsReadOnly => true;

            public int IndexOf(ProgramEditor _Item) => List.IndexOf(_Item);

            public bool Contains(ProgramEditor _Item) => List.Contains(_Item);

            public void CopyTo(ProgramEditor[] _Array, int _Index) => List.CopyTo(_Array, _Index);

            public void Add(ProgramEditor _Item) => throw new System.NotSupportedException("The editor set is read-only.");

            public void Insert(int _Index, ProgramEditor _Item) => throw new System.NotSupportedException("The editor set is read-only.");

            public bool Remove(ProgramEditor _Item) => throw new System.NotSupportedException("The editor set is read-only.");

            public void RemoveAt(int _Index) => throw new System.NotSupportedException("The editor set is read-only.");

            public void Clear() => throw new System.NotSupportedException("The editor set is read-only.");
        }
    }
}
