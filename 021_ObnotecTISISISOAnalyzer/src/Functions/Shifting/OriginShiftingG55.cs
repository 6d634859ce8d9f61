/*
 * Sets the G55 origin block's variable numbers for OriginShiftingBase and provides a factory for
 * fresh G55 instances. The block sits 24 entries after G54's, moving from 8052 to 8076, and 24
 * entries before G56's.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{    
    public class OriginShiftingG55 : OriginShiftingBase
    {
        public OriginShiftingG55()
        {
        }

        /// <summary>
        /// Same layout as G54: X, Z, Y, then type, 4 apart. G56 offsets every entry here by 24.
        /// </summary>
        protected override void InitializeShiftingValue()
        {
            XShiftingVariable = 8076;
            ZShiftingVariable = 8080;
            YShiftingVariable = 8084;
            ShiftingType = 8088;
        }

        /// <summary>
        /// Returns a new OriginShiftingG55 instead of this one, so each parsed block has its own
        /// instance bound to its code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var o = new OriginShiftingG55();
            o.CallBase(_FunctionCodeElement);
            return (o);
        }
    }    
}
