using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    // The main program's document analyzer (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal) gives the
    // machine definition the Z-C counts of the analysed program, per tool (cumulated with the active
    // programs of the part for the first validation).
    public partial class MachineDefinition
    {
        /// <summary>Cumulated Z-C count per tool number.</summary>
        public Dictionary<int, int> DicCummulNbZCsTool { get; set; } = new Dictionary<int, int>();
    }
}
