using System;
using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Tool data the ISO analyzer (021) reads.
    /// </summary>
    public partial class ToolInformation
    {
        /// <summary>
        /// Correctors of the tool as (corrector type, corrector number) pairs.
        /// </summary>
        public List<Tuple<int, int>> CorrectorData { get; set; } = new List<Tuple<int, int>>();
    }
}
