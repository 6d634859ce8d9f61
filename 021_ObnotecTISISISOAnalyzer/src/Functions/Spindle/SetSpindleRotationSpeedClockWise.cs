/*
 * Clockwise spindle-rotation function, registered under help identifier M003. It reuses the base
 * spindle-speed handling and adds only a factory and a speed read. The speed read passes the Speed
 * parameter through with its sign unchanged.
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
                Name = "ISOAnalyzerSetSpindleRotationSpeedClockWiseName", 
                HelpIdent = "M003")]
    public class SetSpindleRotationSpeedClockWise : SetSpindleRotationSpeed
    {
        public SetSpindleRotationSpeedClockWise():base()
        {
        }

        /// <summary>
        /// Each code element gets its own fresh instance, bound to that element through
        /// SetFunctionService, so parsed parameters are not shared between program lines.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetSpindleRotationSpeedClockWise Function = new SetSpindleRotationSpeedClockWise();
            Function.SetFunctionService(_FunctionCodeElement);
            return Function;
        }

        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // An unset Speed parameter yields null rather than zero. For example, a line with
            // speed 800 returns 800, and a line without one returns null.
            if (this.IsFunctionParameterSet(this.Speed))
            {
                return this.GetFunctionParameterValue<double>(this.Speed, _InterpretationData, _Result);
            }
            
            return null;     
        }
    }
}
