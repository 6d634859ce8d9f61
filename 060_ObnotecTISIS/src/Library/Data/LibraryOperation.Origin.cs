// What the main program's gantt (027 OperationElement, OperationPopup)
// stores with an operation it puts in the library or drags: where it comes from (part, program
// file, ready element, machine, turning units) and the operation itself.
using System;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Library.Data
{
    public partial class LibraryOperation
    {
        /// <summary>The program operation the entry was made from (not stored).</summary>
        [XmlIgnore]
        public Operation Operation { get; set; }

        /// <summary>The kind of the operation (<see cref="Icon"/>).</summary>
        [XmlIgnore]
        public EnumOperationIcon OperationType
        {
            get { return Icon; }
            set { Icon = value; }
        }

        /// <summary>The turning unit (channel) the operation runs on.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int TurningUnitNo { get; set; }

        /// <summary>The sub turning unit the operation runs on.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int TurningUnitNoSub { get; set; }

        /// <summary>The version of the machine the operation was written for.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public EnumMachineSubtype MachineVersion { get; set; }

        /// <summary>The id of the machine the operation was written for.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int IdMachine { get; set; }

        /// <summary>The id of the kind of the operation.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int IdOperationType { get; set; }

        /// <summary>The id of the ready element the operation belongs to.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int IdReadyElement { get; set; }

        /// <summary>The part the operation was taken from (only operations of the same part are dropped back).</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public Guid PartId { get; set; }

        /// <summary>The full path of the file the operation was taken from.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string CompleteFilePath { get; set; }

        /// <summary>The text of the program the operation was taken from.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public string SourceProgram { get; set; }

        /// <summary>The operation's number in its program.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public int OperationNumber { get; set; }
    }
}
