using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// What the main program's gantt (027 OperationElement) reads of where
    /// an operation comes from (the ready element and part it was made from, the file it refers to)
    /// and whether its tooltip shows it.
    /// </summary>
    public partial class Operation
    {
        /// <summary>The id of the ready element the operation was made from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int IdReadyElement { get; set; }

        /// <summary>The part the operation was taken from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid PartId { get; set; }

        /// <summary>The full path of the file the operation refers to.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ReferenceFile { get; set; }

        /// <summary>Whether the operation's details are shown in its tooltip.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool DisplayInTooltip { get; set; }
    }
}
