// Members of G973_NumericalEngraving that its character dispatchers (parts .ProcessNumberBlocks and .EngraveText) call but that no part
// of the class declares. EmitDigitCycle is the reversed-sense branch for the digit zero, which part .EngraveDigitZero
// draws as EngraveDigitZero (declared, and called from nowhere else). The three emitters the dispatchers
// call for the digit eight are not in the source: they throw.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving
    {
        private void EmitDigitCycle() { EngraveDigitZero(); }

        private void BuildDigitSequence() { throw new NotSupportedException("The part of G973_NumericalEngraving that draws this digit (BuildDigitSequence) is not in the source."); }

        private void EngraveNumber() { throw new NotSupportedException("The part of G973_NumericalEngraving that draws this digit (EngraveNumber) is not in the source."); }

        private void BuildEngravingCycle2() { throw new NotSupportedException("The part of G973_NumericalEngraving that draws this digit (BuildEngravingCycle2) is not in the source."); }
    }
}
