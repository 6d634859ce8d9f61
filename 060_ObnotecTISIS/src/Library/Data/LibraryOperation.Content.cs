// The names the main program's gantt (027 OperationPopup, OperationElement)
// uses when it stores an operation in the library and drops a library comment into a program.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    public partial class LibraryOperation
    {
        private string _Comment;

        /// <summary>The comment stored with the operation (inserted as a line when dropped on the gantt).</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string Comment
        {
            get { return _Comment; }
            set
            {
                _Comment = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The operation's program text (<see cref="IsoCode"/>).</summary>
        [XmlIgnore]
        public string Program
        {
            get { return IsoCode; }
            set { IsoCode = value; }
        }

        /// <summary>The tools the operation uses (<see cref="UsedTools"/>).</summary>
        [XmlIgnore]
        public List<LibraryUsedTool> Tools
        {
            get { return UsedTools; }
            set { UsedTools = value; }
        }

        /// <summary>The operation's program text as the gantt inserts it (<see cref="IsoCode"/>).</summary>
        [XmlIgnore]
        public string Text
        {
            get { return IsoCode; }
            set { IsoCode = value; }
        }

        /// <summary>The operation's program text as the gantt builds it (<see cref="IsoCode"/>).</summary>
        [XmlIgnore]
        public string Code
        {
            get { return IsoCode; }
            set { IsoCode = value; }
        }

        /// <summary>The id of the operation the library entry was taken from (<see cref="OriginalOperationId"/>).</summary>
        [XmlIgnore]
        public System.Guid OperationId
        {
            get { return OriginalOperationId; }
            set { OriginalOperationId = value; }
        }
    }
}
