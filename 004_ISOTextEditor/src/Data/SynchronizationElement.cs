/*
 * Pairs a comment pattern, compiled into a regular expression whenever CommentFormat is set, with
 * a collection of synchronized groups that the constructor starts empty.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace ISOTextEditor.Data
{
    public partial class SynchronizationElement
    {
        // m_CommentFormat
        private string m_CommentFormat;
        // m_RegExCommentCode
        public Regex m_RegExCommentCode;

        // m_SynchronizedGroups
        private ObservableCollection<SynchronizedGroup> m_SynchronizedGroups;


        public SynchronizationElement()
        {
            m_SynchronizedGroups = new ObservableCollection<SynchronizedGroup>();
        }

        public string CommentFormat
        {
            get { return m_CommentFormat; }
            set
            {
                m_CommentFormat = value;
                // Recompiled on each assignment. The text is stored first, so a pattern that the
                // Regex constructor rejects throws after CommentFormat already holds the new text.
                m_RegExCommentCode = new Regex(m_CommentFormat, RegexOptions.Compiled);
            }
        }

        public ObservableCollection<SynchronizedGroup> SynchronizedGroups
        {
            get { return m_SynchronizedGroups; }
            set { m_SynchronizedGroups = value; }
        }
    }
}
