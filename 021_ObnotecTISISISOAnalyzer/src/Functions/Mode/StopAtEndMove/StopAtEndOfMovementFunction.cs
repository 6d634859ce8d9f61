/*
 * Functions that set whether moves on the current channel stop at their end. The base Interprete
 * finds the channel for the current channel key, sets StopAtEndOfMovement from an embedded flag,
 * and returns one result. That result's parameters are set before and after the change.
 * StopAtEndMovementIso keeps this behaviour. StopAtEndMovementPto replaces it: it reads a
 * different embedded flag and computes an acceleration factor from the machine's acceleration
 * ratio. An optional AccelerationTuning parameter overrides that factor when it lies strictly
 * between two embedded bounds; otherwise an error is added to the result.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.StopAtEndMove
{
    public abstract class StopAtEndMovementBase : SimpleFunction
    {
        protected StopAtEndMovementBase()
        {

        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.Channels
                .FirstOrDefault(keyValuePair => keyValuePair.Key == _InterpretationData.Channel).Value;

            InterpreterResult result = new InterpreterResult();
            result.SetCreatedByFunction(this);
            result.SetResultParameters(_InterpretationData.ResultParameters);
            // The flag is read on every call, so each interpretation writes the channel field
            // explicitly rather than relying on its previous value.
            interpretationDataChannel.StopAtEndOfMovement = EmbeddedDataReader.GetInt(122608) != 0;
            result.SetFinalResultParameters(_InterpretationData.ResultParameters);

            List<InterpreterResult> resultToReturn = new List<InterpreterResult>();
            resultToReturn.Add(result);

            return resultToReturn;
        }
    }

    [Function(Name = "ISOAnalyzerG09StopAtEnd")]
    public partial class StopAtEndMovementPto : StopAtEndMovementBase
    {
        public StopAtEndMovementPto()
        {
            // Only the label comes from string resources here. Whether a value was given is
            // checked later through IsSpecified.
            AccelerationTuning = new FunctionParameter<int>(StringResources.GetMessage(9614));
        }

        [FunctionParameter(UnitType = EnumUnitType.ACCELERATION, Name = nameof(ISOAnalyzerResources.ISOAnalyzerStopEndMovementTuningName), 
            IsOptional = true, Description = nameof(ISOAnalyzerResources.ISOAnalyzerStopEndMovementTuningDescription), LineOrder = 1)]
        public FunctionParameter<int> AccelerationTuning { get; set; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.Channels
                .FirstOrDefault(keyValuePair => keyValuePair.Key == _InterpretationData.Channel).Value;

            InterpreterResult result = new InterpreterResult();
            result.SetCreatedByFunction(this);
            result.SetResultParameters(_InterpretationData.ResultParameters);
            interpretationDataChannel.StopAtEndOfMovement = EmbeddedDataReader.GetInt(122612) != 0;

            // The default factor is an embedded base minus Acceleration/MaximumAcceleration times
            // an embedded scale, and the int cast truncates it toward zero. For example, with a
            // ratio of 0.5 the factor is the base minus half the scale.
            interpretationDataChannel.AccelerationFactor = (int)(EmbeddedDataReader.GetDouble(122616) - (_InterpretationData.MachineParameters.Acceleration / _InterpretationData.MachineParameters.MaximumAcceleration * EmbeddedDataReader.GetDouble(122624)));

            // If the tuning parameter is unspecified, the computed default stays in place.
            if (AccelerationTuning.IsSpecified)
            {
                int accelerationTuning = GetFunctionParameterValue(AccelerationTuning, _InterpretationData, result);
                // Both bounds are exclusive, so a value equal to either bound goes to the error
                // branch.
                if (accelerationTuning > EmbeddedDataReader.GetInt(122632) && accelerationTuning < EmbeddedDataReader.GetInt(122636))
                {
                    interpretationDataChannel.AccelerationFactor = accelerationTuning;
                }
                else
                {
                    // An out-of-range value keeps the default factor. An exception with the
                    // rejected value as its only argument, tied to this code element, is added to
                    // the result instead of being thrown. The result is still returned.
                    List<object> arguments = new List<object>();
                    arguments.Add(accelerationTuning);
                    List<InterpreterException> exceptions = result.Exceptions;
                    InterpreterException exception = new InterpreterException(StringResources.GetMessage(32509), arguments.ToArray());
                    exception.RelatedCodeElement = CodeElement;
                    exceptions.Add(exception);
                }
            }

            // Final parameters are set after the factor and flag changes, matching the order in
            // the base Interprete.
            result.SetFinalResultParameters(_InterpretationData.ResultParameters);

            List<InterpreterResult> resultToReturn = new List<InterpreterResult>();
            resultToReturn.Add(result);

            return resultToReturn;
        }

        /// <summary>
        /// A new instance per code element keeps AccelerationTuning values from being shared
        /// between code elements.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            StopAtEndMovementPto function = new StopAtEndMovementPto();
            function.InitializeInstance(_FunctionCodeElement);
            return function;
        }
    }

    [Function(Name = "ISOAnalyzerG09StopAtEnd")]
    public class StopAtEndMovementIso : StopAtEndMovementBase
    {
        public StopAtEndMovementIso()
        {

        }

        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            StopAtEndMovementIso function = new StopAtEndMovementIso();
            function.InitializeInstance(_FunctionCodeElement);
            return function;
        }
    }
}
