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
    /// Selects the third origin-table block, laid out exactly like G55 and shifted by 24 entries.
    /// </summary>
    public class OriginShiftingG56 : OriginShiftingBase
    {
        public OriginShiftingG56()
        {
        }

        protected override void InitializeShiftingValue()
        {
            // Written relative to the G55 entries so the two blocks keep the same spacing: X
            // resolves to 8100, type to 8112.
            XShiftingVariable = 8076 + 24;
            ZShiftingVariable = 8080 + 24;
            YShiftingVariable = 8084 + 24;
            ShiftingType = 8088 + 24;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var o = new OriginShiftingG56();
            o.CallBase(_FunctionCodeElement);
            return (o);
        }
    }    
}
