// The values the main program's program document gives a corrector it memorizes
// from the analysis (ProgramDocumentBase.MemorizeCorrectorNumber): the corrector's value and its two
// priority marks. Kept in memory only, like the other added values.
using System;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class CorrectorValue
    {
        /// <summary>The value memorized for the corrector number.</summary>
        [XmlIgnore]
        public Int32 Value { get; set; }

        /// <summary>The corrector is the first priority one of its geometry.</summary>
        [XmlIgnore]
        public Boolean IsPriority1 { get; set; }

        /// <summary>The corrector is the second priority one of its geometry.</summary>
        [XmlIgnore]
        public Boolean IsPriority2 { get; set; }
    }
}
