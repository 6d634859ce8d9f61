using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// M4
    /// </summary>
    [Function(HelpIdent = "M004", Name = "ISOAnalyzerSetSpindleRotationSpeedCounterClockWiseName")]
    public class SetSpindleRotationSpeedCounterClockWisePTO : SetSpindleRotationSpeed
    {
        /// <summary>
        /// Creates a new instance of <see cref="SetSpindleRotationSpeedCounterClockWisePTO"/>
        /// </summary>
        public SetSpindleRotationSpeedCounterClockWisePTO()
        {
        }

        /// <summary>
        /// Creates an instance
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance per code element keeps parameter state separate between program
            // lines.
            var function = new SetSpindleRotationSpeedCounterClockWisePTO();
            function.InitializeFunction(_FunctionCodeElement);

            return function;
        }

        /// <summary>
        /// Returns the spindle rotation speed for creating the spindle movement
        /// </summary>
        public override double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            double t_Value;
            double t_SpindleSpeed;

            // Returns null when no speed was programmed, keeping "not given" distinct from zero.
            if (FunctionIsDefined(this.RotationSpeedParameter))
            {
                t_Value = GetFunctionParameterValue<double>(this.RotationSpeedParameter, _InterpretationData, _Result);

                //convert the rpm in to unit/s 
                t_SpindleSpeed = ConvertRotationSpeedFunction(_InterpretationData, this.FunctionCodeElement, t_Value);

                //rounds are negative values
                t_SpindleSpeed *= (-1);

                //execute the interpreter
                interpreterResult_Result(this, _InterpretationData);

                // Counter-clockwise speeds leave this method as negative values, for example 500
                // converted units become -500, so callers read direction from the sign alone.
                return t_SpindleSpeed;
            }

            // Null means no speed was set, so no spindle direction is implied either.
            return null;
        }
    }
}
