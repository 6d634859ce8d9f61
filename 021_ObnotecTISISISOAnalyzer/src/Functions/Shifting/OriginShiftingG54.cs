/*
 * Gives OriginShiftingBase the four variable numbers of the G54 origin block through
 * InitializeShiftingValue, and provides a factory that creates a fresh G54 instance for each code
 * element.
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
    public class OriginShiftingG54 : OriginShiftingBase
    {
        public OriginShiftingG54()
        {
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var o = new OriginShiftingG54();
            o.CallBase(_FunctionCodeElement);
            return (o);
        }

        /// <summary>
        /// The entries are X 8052, Z 8056, Y 8060 and type 8064; the G55 block starts 24 later, at
        /// 8076.
        /// </summary>
        protected override void InitializeShiftingValue()
        {
            XShiftingVariable = 8052;
            ZShiftingVariable = 8056;
            YShiftingVariable = 8060;
            ShiftingType = 8064;
        }
    }
}
