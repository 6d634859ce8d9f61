using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference
{
    /// <summary>
    /// Moves axes to the second reference position
    /// </summary>
    [Function(Name = "ISOAnalyzerMoveAxesToSecondReferenceFunctionName")]
    public partial class MoveAxesToSecondReferenceFunction : MoveFunctionBase
    {
        #region Attributes

        #endregion

        #region Properties

        /// <summary>
        /// The modal function
        /// </summary>
        public IInterpretableFunction ModalFunction { get; set; }

        #endregion

        #region Methods

        #region Interpretation methods

        /// <summary>
        /// Method used to interpret the function if it is the function of the code line
        /// </summary>
        /// <param name="_InterpretationData">Interpretation data</param>
        /// <returns>Returns if the function could be interpreted</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //We look for the channel
            var firstChannelData = _InterpretationData.Channels.FirstOrDefault(cfc => cfc.Key == _InterpretationData.ActiveChannel);
            // The active channel must be present in Channels. Otherwise FirstOrDefault yields a
            // default pair, and the channel used further down is null.
            var interpretationDataChannel = firstChannelData.Value;

            //We create the result
            var result = new InterpreterResult();

            //We annotate the function
            this.AnnotateFunction(this, _InterpretationData, result);

            //We check the exceptions from the result
            this.CheckExceptions(_InterpretationData, result);

            //If there are errors, we stop the interpretation
            if (result.Exceptions.Count > 0)
            {
                //We compute the library filename
                result.Library = ComputeLibraryName(_InterpretationData);

                //We add the result
                List<InterpreterResult> resultsToReturn = new List<InterpreterResult>();
                resultsToReturn.Add(result);
                return resultsToReturn;
            }

            //If the reference axes parameters are not ok, we show an error
            if ((int)this.CheckRotaryReferenceType(_InterpretationData, result) == (int)ExceptionCode.OtherFunctionError)
            {
                this.CheckReferenceAxesParameters(_InterpretationData, result);
            }

            //We compute the library filename
            result.Library = ComputeLibraryName(_InterpretationData);

            //If there are errors, we stop the interpretation
            if (result.Exceptions.Count > 0)
            {
                result.Library = ComputeLibraryName(_InterpretationData);
                List<InterpreterResult> resultsToReturn = new List<InterpreterResult>();
                resultsToReturn.Add(result);
                return resultsToReturn;
            }

            //We state that a rapid movement has been launched in order to remove any feedrate speed that has been set
            interpretationDataChannel.IsRapidMovement = true;

            //We launch a rapid movement with the arguments of the function
            RapidMoveFunction rapidMoveFunctionSecondPart = new RapidMoveFunction();
            rapidMoveFunctionSecondPart.FunctionCaption = this.FunctionCaption;
            rapidMoveFunctionSecondPart.Arguments = this.Arguments;
            rapidMoveFunctionSecondPart.FunctionCodeElement = new CodeElement(FunctionCodes.G_00, 0, null);

            //We interprete the rapid movement
            IEnumerable<InterpreterResult> returnListReferenceAxesUtil = rapidMoveFunctionSecondPart.Interprete(_InterpretationData);
            // The results are materialised once because the sequence is read twice below, once for
            // the action blocks and once for the exceptions.
            IList<InterpreterResult> returnListReferenceAxesUtilList = returnListReferenceAxesUtil as IList<InterpreterResult> ??
                                                                       returnListReferenceAxesUtil.ToList();

            //We add all the action blocks of the rapid movement, without correctors
            foreach (ActionBlock actionBlock in returnListReferenceAxesUtilList.SelectMany(resultItem => resultItem.MachineActionActionBlockList))
            {
                result.MachineActionActionBlockList.Add(actionBlock);

                foreach (MachineAction machineAction in actionBlock.MachineActions.Where(action => action is Movement))
                {
                    Movement movement = machineAction as Movement;
                    if (movement != null)
                    {
                        // Every corrector number is set to 0, so the movements towards the
                        // reference carry no tool correction. The loop runs over a copy of the
                        // dictionary and writes through the original by key.
                        foreach (KeyValuePair<Axis, CorrectorNumberInformation> axisCorrector in new Dictionary<Axis, CorrectorNumberInformation>(movement.AxesCorrectors))
                        {
                            movement.AxesCorrectors[axisCorrector.Key].CorrectorNumber = 0;
                        }
                    }
                }
            }

            // The blocks of the sub-move are kept even when it reports errors. Its errors are
            // merged here and checked together with the axis lookups further down.
            result.Exceptions.AddRange(returnListReferenceAxesUtilList.SelectMany(resultItem => resultItem.Exceptions));

            //We add a rapid movement to compute the dynamics of the movement
            List<Axis> movableAxes = new List<Axis>();

            // Only arguments that carry a value are turned into axes to move. Arguments without a
            // value are ignored.
            var referenceSecondPoints = this.Arguments.Where(argument => argument.Value.HasValue).ToList();

            foreach (var referenceSecondPoint in referenceSecondPoints)
            {
                //We create the current reference second point and we compare it with the ones that we have just computed to see if any of the axes must be moved
                string aux;

                // For the five POSITIONREF2 words, the lookup name is "P" followed by the word
                // without its first character. Any other word is looked up by its own name.
                if (referenceSecondPoint.Key == WordToken.POSITIONREF2_I)
                {
                    aux = string.Format("P{0}", referenceSecondPoint.Key.Substring(1));
                }
                else if (referenceSecondPoint.Key == WordToken.POSITIONREF2_J)
                {
                    aux = string.Format("P{0}", referenceSecondPoint.Key.Substring(1));
                }
                else if (referenceSecondPoint.Key == WordToken.POSITIONREF2_K)
                {
                    aux = string.Format("P{0}", referenceSecondPoint.Key.Substring(1));
                }
                else if (referenceSecondPoint.Key == WordToken.POSITIONREF2_U)
                {
                    aux = string.Format("P{0}", referenceSecondPoint.Key.Substring(1));
                }
                else if (referenceSecondPoint.Key == WordToken.POSITIONREF2_V)
                {
                    aux = string.Format("P{0}", referenceSecondPoint.Key.Substring(1));
                }
                else
                {
                    aux = referenceSecondPoint.Key;
                }

                // A name that does not resolve to an axis of the channel adds an error instead of
                // a movable axis. All arguments are still examined, so every unknown word is
                // reported.
                var axis = interpretationDataChannel.GetAxis(aux);
                if (axis != null)
                {
                    movableAxes.Add(axis.Item2);
                }
                else
                {
                    var exceptions = result.Exceptions;
                    var exception = new InterpreterException(Messages.InterpreterException.ISOAnalyzerExceptionPositionAxisNotDefined, null);
                    // The message parameter is the argument's value, not its word.
                    exception.AddParameter(referenceSecondPoint.Value.ToString());
                    exceptions.Add(exception);
                }
            }

            interpretationDataChannel.IsRapidMovement = false;

            //We disable the functions during the movement to the reference
            bool disabledFunctions = interpretationDataChannel.DisabledFunctions;
            interpretationDataChannel.DisabledFunctions = true;

            //If there are errors, we stop the interpretation
            if (result.Exceptions.Count > 0)
            {
                interpretationDataChannel.DisabledFunctions = disabledFunctions;
                interpretationDataChannel.IsRapidMovement = false;
                result.Library = ComputeLibraryName(_InterpretationData);
                List<InterpreterResult> resultsToReturn = new List<InterpreterResult>();
                resultsToReturn.Add(result);
                return resultsToReturn;
            }

            //The declared axes are moved as a rapid movement
            RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
            rapidMoveFunction.FunctionCaption = this.FunctionCaption;
            rapidMoveFunction.FunctionCodeElement = new CodeElement(FunctionCodes.G_00, 0, null);

            //The corresponding movement is added to the current actions
            double orgFeedrateValue1 = 1.0;
            if (_InterpretationData.FeedRateFunction.FeedRateType == FeedRateType.RPM_PER_THREAD)
            {
                orgFeedrateValue1 = 99;
            }
            foreach (Axis aux2 in movableAxes)
            {
                //Rotary axes are converted in a different way than linear ones
                if (rapidMoveFunction.Arguments.ContainsKey(aux2.AxisName))
                {
                    // A rotary axis value is multiplied by 180 before the division, a linear one
                    // is only divided. With divisor 1.0, a rotary value of 0.5 gives 90 and a
                    // linear value of 25 stays 25.
                    rapidMoveFunction.Arguments[aux2.AxisName] = new FunctionParameter<double>(aux2.AxisName, aux2.IsRotary ? aux2.Value * 180.0 / orgFeedrateValue1 : aux2.Value / orgFeedrateValue1, null);
                }
                else
                {
                    rapidMoveFunction.Arguments.Add(aux2.AxisName, new FunctionParameter<double>(aux2.AxisName, aux2.IsRotary ? aux2.Value * 180.0 / orgFeedrateValue1 : aux2.Value / orgFeedrateValue1, null));
                }
            }

            // The second rapid move goes to the current values of the resolved axes, again without
            // correctors.
            var rapidInterpreteResults = rapidMoveFunction.Interprete(_InterpretationData);
            IList<InterpreterResult> rapidInterpreterResultsList = rapidInterpreteResults as IList<InterpreterResult> ??
                                                                   rapidInterpreteResults.ToList();
            foreach (ActionBlock actionBlock in rapidInterpreterResultsList.SelectMany(resultItem => resultItem.MachineActionActionBlockList))
            {
                result.MachineActionActionBlockList.Add(actionBlock);

                foreach (MachineAction machineAction in actionBlock.MachineActions.Where(action => action is Movement))
                {
                    Movement movement = machineAction as Movement;
                    if (movement != null)
                    {
                        foreach (KeyValuePair<Axis, CorrectorNumberInformation> axisCorrector in new Dictionary<Axis, CorrectorNumberInformation>(movement.AxesCorrectors))
                        {
                            movement.AxesCorrectors[axisCorrector.Key].CorrectorNumber = 0;
                        }
                    }
                }
            }

            result.Exceptions.AddRange(rapidInterpreterResultsList.SelectMany(resultItem => resultItem.Exceptions));

            //We restore the state of the channel
            interpretationDataChannel.DisabledFunctions = disabledFunctions;
            interpretationDataChannel.IsRapidMovement = false;

            //We set the modal function, if needed
            if (this.ModalFunction != null)
            {
                interpretationDataChannel.ModalFunction = this.ModalFunction;
            }

            //We compute the library filename
            result.Library = ComputeLibraryName(_InterpretationData);

            //We set the result as the current
            List<InterpreterResult> interpreterResults = new List<InterpreterResult>();
            interpreterResults.Add(result);

            //Output
            return interpreterResults;
        }

        /// <summary>
        /// Method used to create an instance of the function
        /// </summary>
        /// <param name="_FunctionCodeElement">Code element identifying the function</param>
        /// <returns>Returns the new instance of the function</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance is returned. ModalFunction is not carried over and stays null until
            // it is set.
            MoveAxesToSecondReferenceFunction extendedCharamFunction = new MoveAxesToSecondReferenceFunction();

            //We set the main attributes of the function
            extendedCharamFunction.SetInterpretableFunctionFromCodeElement(_FunctionCodeElement);

            //Output
            return extendedCharamFunction;
        }

        /// <summary>
        /// Computation of the C axix cilindric interpolation
        /// </summary>
        /// <param name="_InterpretationData">Interpretation data</param>
        /// <param name="_Result">Result</param>
        public override void ComputeCAxisCylindricInterpolation(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // This function always reports an error when combined with cylindric interpolation of
            // the C axis. It adds no movement in that case.
            var mateExceptions = _Result.Exceptions;
            var ex = new InterpreterException(Messages.InterpreterException.ISOAnalyzerExceptionLinearFunctionCAxisAndInterpolationCylindric, null);
            ex.AddParameter(this.FunctionCaption);

            mateExceptions.Add(ex);
        }

        #endregion

        #endregion
    }
}
