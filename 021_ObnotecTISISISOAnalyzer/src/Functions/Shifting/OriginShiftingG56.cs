using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{    
    /// <summary>
    /// Selects the third origin-table block, laid out exactly like G55 and shifted by 16 entries.
    /// </summary>
    public class OriginShiftingG56 : OriginShiftingBase
    {
        public OriginShiftingG56()
        {
        }

        protected override void InitializeShiftingValue()
        {
            // Written relative to the G55 entries so the two blocks keep the same spacing: X
            // resolves to 8092, type to 8104.
            XShiftingVariable = 8076 + 16;
            ZShiftingVariable = 8080 + 16;
            YShiftingVariable = 8084 + 16;
            ShiftingType = 8088 + 16;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var o = new OriginShiftingG56();
            o.CallBase(_FunctionCodeElement);
            return (o);
        }
    }    
}
