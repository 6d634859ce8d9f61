// What the main program's print helper reads and writes on an operation: the time
// its synchronized step runs over, whether it is the main operation or skipped, its creation and
// modification dates.
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Operation
    {
        /// <summary>Time the operation's synchronized step runs over (written by the print helper's time columns).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public double StepOverTime { get; set; }

        /// <summary>True for the main operation (printed with the main name background).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsMain { get; set; }

        /// <summary>True when the operation is skipped (not printed).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSkipped { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public DateTime CreationDate { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public DateTime ModificationDate { get; set; }
    }
}
