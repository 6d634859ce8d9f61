/*
 * Counter-clockwise spindle-rotation function, registered under help identifier M004. It shares
 * all the base spindle-speed handling and differs from the clockwise variant only in reporting the
 * speed with its sign flipped. The direction is therefore carried by the sign of the returned
 * value.
 */
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    [Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute(
            Name = "ISOAnalyzerSetSpindleRotationSpeedCounterClockWiseName", 
            HelpIdent = "M004")]
    public class SetSpindleRotationSpeedCounterClockWise : SetSpindleRotationSpeed
    {
        // constructor
        public SetSpindleRotationSpeedCounterClockWise()
        {
        }
                
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets a separate instance, bound to that element through
            // SetFunctionService before it is returned.
            SetSpindleRotationSpeedCounterClockWise Function = new SetSpindleRotationSpeedCounterClockWise();
            Function.SetFunctionService(_FunctionCodeElement);
            return Function;
        }

        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            if (this.IsFunctionParameterSet(this.Speed))
            {
                // Negating the speed encodes the counter-clockwise direction. For example, speed
                // 500 returns -500. An unset Speed parameter still returns null, so a missing
                // speed is not mistaken for zero.
                return -1 * this.GetFunctionParameterValue<double>(this.Speed, _InterpretationData, _Result);
            }
            
            return null;
        }
    }
}
