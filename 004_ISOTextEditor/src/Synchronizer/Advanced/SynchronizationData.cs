/*
 * Holds synchronization records keyed by string, each pairing an AvalonEdit text anchor with a
 * length, flags, a line offset, path numbers and stored code text. The classes only store values;
 * callers fill and read them.
 */
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;
using System.Collections.Generic;

namespace ISOTextEditor.Synchronizer.Advanced
{
    public partial class SynchronizationData
    {
        /// <summary>
        /// Assigning through the indexer replaces any record under the same key, while Add with a
        /// duplicate key throws.
        /// </summary>
        IDictionary<string, Synchronization> m_SynchroAnchors;

        public partial class Synchronization
        {
            /// <summary>
            /// An AvalonEdit anchor moves its offset as text is inserted or removed before it, so
            /// the position stays valid across edits.
            /// </summary>
            TextAnchor m_Anchor;
            List<int> m_SynchonizedPaths;
            int m_Length;
            bool m_SameCode;
            EnumSynchronizedCodeType m_SynchronizedType;
            SynchronizedGroup m_SynchronizedGroup;
            bool m_Treated;
            int m_LineOffset;
            string m_TrueCode;

            /// <summary>
            /// Leaves every field at its default: the anchor, path list, group and code are null,
            /// Length and LineOffset are zero, and both flags are false.
            /// </summary>
            public Synchronization()
            {

            }

            public TextAnchor Anchor
            {
                get { return m_Anchor; }
                set { m_Anchor = value; }
            }

            public int Length
            {
                get { return m_Length; }
                set { m_Length = value; }
            }

            public bool SameCode
            {
                get { return m_SameCode; }
                set { m_SameCode = value; }
            }

            public EnumSynchronizedCodeType SynchronizedType
            {
                get { return m_SynchronizedType; }
                set { m_SynchronizedType = value; }
            }

            public SynchronizedGroup SynchronizedGroup
            {
                get { return m_SynchronizedGroup; }
                set { m_SynchronizedGroup = value; }
            }

            public List<int> SynchonizedPaths
            {
                get { return m_SynchonizedPaths; }
                set { m_SynchonizedPaths = value; }
            }

            public bool Treated
            {
                get { return m_Treated; }
                set { m_Treated = value; }
            }

            public int LineOffset
            {
                get { return m_LineOffset; }
                set { m_LineOffset = value; }
            }

            public string TrueCode
            {
                get { return m_TrueCode; }
                set { m_TrueCode = value; }
            }
        }

        public SynchronizationData()
        {
            // Starts empty so lookups work before any record is added.
            m_SynchroAnchors = new Dictionary<string, Synchronization>();
        }

        public IDictionary<string, Synchronization> SynchroAnchors
        {
            get { return m_SynchroAnchors; }
            // Replaces the whole dictionary, so references held to the old one no longer match
            // this object.
            set { m_SynchroAnchors = value; }
        }
    }
}
