using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace ISOTextEditor.Data
{
    // The names the synchronizers read the synchronization settings by, joined to the declared
    // properties (the synchronizers' names on the left).

    public partial class SynchronizationElement
    {
        /// <summary>The declared SynchronizedGroups.</summary>
        public ObservableCollection<SynchronizedGroup> SynchronizedGroup
        {
            get { return SynchronizedGroups; }
        }
    }

    public partial class SynchronizedGroup
    {
        /// <summary>The declared SynchronizedType.</summary>
        public EnumSynchronizedCodeType Type
        {
            get { return SynchronizedType; }
            set { SynchronizedType = value; }
        }

        /// <summary>The declared SynchronizedType.</summary>
        public EnumSynchronizedCodeType SynchronizedCodeType
        {
            get { return SynchronizedType; }
            set { SynchronizedType = value; }
        }

        /// <summary>The declared SynchronizedCodes.</summary>
        public ObservableCollection<SynchronizedCode> SynchronizedCode
        {
            get { return SynchronizedCodes; }
        }

        /// <summary>All codes of the group are the same code, so they pair on equal text (the declared SameCode).</summary>
        public bool IsSymmetric
        {
            get { return SameCode; }
            set { SameCode = value; }
        }

        /// <summary>Codes pair only on equal names (the declared SameCode).</summary>
        public bool NameDependent
        {
            get { return SameCode; }
            set { SameCode = value; }
        }
    }

    public partial class SynchronizedCode
    {
        /// <summary>Channel (path) of the code (the declared PathNumber).</summary>
        public int Channel
        {
            get { return PathNumber; }
            set { PathNumber = value; }
        }

        /// <summary>The declared RegExSynchronizedCode.</summary>
        public Regex Regex
        {
            get { return RegExSynchronizedCode; }
        }

        /// <summary>Operation of the program whose code this code is written from (null: none).</summary>
        public Obnotec.DNCLib.Part.Data.Operation SourceOperation { get; set; }

        /// <summary>Template the code of the source operation is written into ("{0}": the code).</summary>
        public string formattedText { get; set; }

        /// <summary>The declared Code.</summary>
        public string Text
        {
            get { return Code; }
            set { Code = value; }
        }
    }

    public partial class SwitchZone
    {
        /// <summary>The declared StartLineNumber.</summary>
        public int Line
        {
            get { return StartLineNumber; }
            set { StartLineNumber = value; }
        }

        /// <summary>The declared EndLineNumber (negative: open to the end of the document).</summary>
        public int EndLine
        {
            get { return EndLineNumber; }
            set { EndLineNumber = value; }
        }

        /// <summary>The declared EndLineNumber.</summary>
        public int End
        {
            get { return EndLineNumber; }
            set { EndLineNumber = value; }
        }
    }
}
