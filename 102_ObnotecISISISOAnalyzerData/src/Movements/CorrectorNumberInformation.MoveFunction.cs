using System.Xml.Serialization;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Values the analyzer's moves keep on a corrector number (021 MoveFunction.AxesAndQuadrant.cs, InitCorrectorNumberUsualAxis).</summary>
    public partial class CorrectorNumberInformation
    {
        /// <summary>Index of the tool and shift the corrector number was allocated for (tool number times the shift block size plus the shift).</summary>
        [XmlIgnore]
        public int ShiftIndex { get; set; }

        /// <summary>Applicative information the register of the axis held before the move.</summary>
        [XmlIgnore]
        public object PreviousInformation { get; set; }
    }
}
