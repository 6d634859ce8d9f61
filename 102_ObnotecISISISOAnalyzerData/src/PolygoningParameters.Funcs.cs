namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Polygoning parameters built from values the analyzer already holds (its own copy of these parameters).
    /// </summary>
    public partial class PolygoningParameters
    {
        /// <summary>Parameters with the given spindles, ratio and dephasing.</summary>
        public PolygoningParameters(MachineStructure.Spindle _MasterSpindle, MachineStructure.Spindle _SlaveSpindle, int _NumeratorRatio, int _DenominatorRatio, double _Dephasing)
        {
            this.MasterSpindle = _MasterSpindle;
            this.SlaveSpindle = _SlaveSpindle;
            this.SpindleToolNumeratorRatio = _NumeratorRatio;
            this.SpindleToolDeniminatorRatio = _DenominatorRatio;
            this.Dephasing = _Dephasing;
        }
    }
}
