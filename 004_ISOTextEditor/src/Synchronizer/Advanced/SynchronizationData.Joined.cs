using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;

namespace ISOTextEditor.Synchronizer.Advanced
{
    // The names AdvancedSynchronizer reads its data by, joined to the declared properties.
    public partial class SynchronizationData
    {
        /// <summary>The declared SynchroAnchors.</summary>
        public IDictionary<string, Synchronization> Synchronizations
        {
            get { return SynchroAnchors; }
            set { SynchroAnchors = value; }
        }

        public partial class Synchronization
        {
            /// <summary>Document line where the code's match starts.</summary>
            public DocumentLine StartLine { get; set; }

            /// <summary>Length of the code's name.</summary>
            public int NameLength { get; set; }

            /// <summary>Already paired with codes of the other programs (the declared Treated).</summary>
            public bool IsSynchronized
            {
                get { return Treated; }
                set { Treated = value; }
            }

            /// <summary>Name of the code (the declared TrueCode).</summary>
            public string Name
            {
                get { return TrueCode; }
                set { TrueCode = value; }
            }

            /// <summary>The declared SameCode.</summary>
            public bool NameDependent
            {
                get { return SameCode; }
                set { SameCode = value; }
            }

            /// <summary>The declared SynchronizedType.</summary>
            public EnumSynchronizedCodeType SynchronizedCodeType
            {
                get { return SynchronizedType; }
                set { SynchronizedType = value; }
            }
        }
    }
}
