using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// M3
    /// </summary>
    [Function(HelpIdent = "M003", Name = "ISOAnalyzerSetSpindleRotationSpeedClockWiseName")]
    public class SetSpindleRotationSpeedClockWisePTO : SetSpindleRotationSpeed
    {
        /// <summary>
        /// Creates a new instance of <see cref="SetSpindleRotationSpeedClockWisePTO"/>
        /// </summary>
        public SetSpindleRotationSpeedClockWisePTO()
        {
        }

        /// <summary>
        /// Creates an instance
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each program occurrence gets its own instance, so parameter values read from one
            // code element never leak into another.
            var function = new SetSpindleRotationSpeedClockWisePTO();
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

            // Without a programmed speed parameter the method returns null instead of zero, so
            // callers can tell "no speed given" from a speed of zero.
            if (FunctionIsDefined(this.RotationSpeedParameter))
            {
                t_Value = GetFunctionParameterValue<double>(this.RotationSpeedParameter, _InterpretationData, _Result);

                //convert the rpm in to unit/s 
                t_SpindleSpeed = ConvertRotationSpeedFunction(_InterpretationData, this.FunctionCodeElement, t_Value);

                // The result is recorded only after the converted speed is computed, and only when
                // a speed was programmed.
                interpreterResult_Result(this, _InterpretationData);

                return t_SpindleSpeed;
            }

            // Null means this block set no spindle speed.
            return null;
        }
    }
}
