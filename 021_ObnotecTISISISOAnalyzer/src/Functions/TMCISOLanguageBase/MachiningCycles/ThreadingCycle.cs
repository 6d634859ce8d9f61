/*
 * Expands one threading-cycle block into a series of rapid and linear moves and reports them as a
 * single interpreter result. Interprete reads the bound parameters and fills defaults for the
 * optional ones. It then derives four corner points A, B, C and D from the current X position.
 * From these it emits repeated feed moves through B, C and D, each followed by a rapid return to
 * A, for the rough, finish and empty passes. Each move is built as its own move function and
 * interpreted through AddActions, which appends its actions to the shared result in the order
 * generated. CompleteResult stamps the final state, and a missing or inconsistent parameter yields
 * an exception entry in place of moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{

    /// <summary>
    /// Function G933 - Threading cycle
    /// </summary>
    [FunctionAttribute(Name = "ISOAnalyzerG933_ThreadingCycle", HelpIdent = "G933")]
    public partial class ThreadingCycle : SimpleFunction
    {
        /// <summary>
        /// Gives each instance its own parameter objects. Pitch and the end point reuse the P, X
        /// and Z addresses, while the other parameters are keyed by resource names.
        /// </summary>
        public ThreadingCycle() : base()
        {
            StartThreadingZ = new FunctionParameter<double>(Properties.Resources.Parameter_StartThreadingZ);
            DraftPassHeight = new FunctionParameter<double>(Properties.Resources.Parameter_DraftPassHeight);
            FinishPassHeight = new FunctionParameter<double>(Properties.Resources.Parameter_FinishPassHeight);
            NumberFinishPass = new FunctionParameter<int>(Properties.Resources.Parameter_NumberFinishPass);
            NumberEmptyPass = new FunctionParameter<int>(Properties.Resources.Parameter_NumberEmptyPass);
            Pitch = new FunctionParameter<double>(AddressParameters.P);
            Height = new FunctionParameter<double>(Properties.Resources.Parameter_Height);
            InputAngle = new FunctionParameter<double>(Properties.Resources.Parameter_InputAngle);
            OutputAngle = new FunctionParameter<double>(Properties.Resources.Parameter_OutputAngle);
            StartDiameter = new FunctionParameter<double>(Properties.Resources.Parameter_StartDiameter);
            EndThreadingX = new FunctionParameter<double>(AddressParameters.X);
            EndThreadingZ = new FunctionParameter<double>(AddressParameters.Z);
        }

        /// <summary>
        /// Z start of threading
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleStartZName",  UnitType = EnumUnitType.Length, LineOrder = 1, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_A_ALL.png")]
        public FunctionParameter<double> StartThreadingZ { get; set; }
        /// <summary>
        /// Draft pass height
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleDraftPassHeightName",  UnitType = EnumUnitType.Length, LineOrder = 2, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_B_ALL.png")]
        public FunctionParameter<double> DraftPassHeight { get; set; }
        /// <summary>
        /// Finish pass height
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleFinishPassHeightName", IsOptional = true,  UnitType = EnumUnitType.Length, LineOrder = 3, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_C_ALL.png")]
        public FunctionParameter<double> FinishPassHeight { get; set; }
        /// <summary>
        /// Number of finish pass
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleNumberFinishPassName", IsOptional = true, LineOrder = 4, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_D_ALL.png")]
        public FunctionParameter<int> NumberFinishPass { get; set; }
        /// <summary>
        /// Number of empty pass
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleNumberEmptyPassName",  IsOptional = true, LineOrder = 5, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_E_ALL.png")]
        public FunctionParameter<int> NumberEmptyPass { get; set; }
        /// <summary>
        /// Pitch
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCyclePitchName", UnitType = EnumUnitType.Length, LineOrder = 6, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_F_ALL.png")]
        public FunctionParameter<double> Pitch { get; set; }
        /// <summary>
        ///  Height 
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleHeightName", IsOptional = true, UnitType = EnumUnitType.Length, LineOrder = 7, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_H_ALL.png")]
        public FunctionParameter<double> Height { get; set; }
        /// <summary>
        /// Input angle
        /// </summary>  
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleInputAngleName", IsOptional = true, UnitType = EnumUnitType.Angle, LineOrder = 8, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_I_ALL.png")]
        public FunctionParameter<double> InputAngle { get; set; }
        /// <summary>
        /// Output angle
        /// </summary>       
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleOutputAngleName", IsOptional = true, UnitType = EnumUnitType.Angle, LineOrder = 9, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_J_ALL.png")]
        public FunctionParameter<double> OutputAngle { get; set; }
        /// <summary>
        /// Start diameter
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleStartDiameterName", UnitType = EnumUnitType.Length, LineOrder = 10, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_M_ALL.png")]
        public FunctionParameter<double> StartDiameter { get; set; }
        /// <summary>
        /// End of threading  on X axis
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleEndThrteadingXName",  IsOptional = true, UnitType = EnumUnitType.Length, LineOrder = 11, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_X_ALL.png")]
        public FunctionParameter<double> EndThreadingX { get; set; }
        /// <summary>
        /// Z end threading
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerFunctionThreadingCycleEndThreadingZName",  UnitType = EnumUnitType.Length, LineOrder = 12, Image = "pack://application:,,,/PELDANIX.Base;component/Images/ISOAssistants/TMCISO/G933_Z_ALL.png")]
        public FunctionParameter<double> EndThreadingZ { get; set; }

        /// <summary>
        /// Do the interpreter calculations
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the data of the active channel; it is used only to look up the X axis further
            // down.
            var interpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(c => c.Key == _InterpretationData.ChannelNumber).Value;

            var result = new InterpreterResult();
            result.Function = this;
            // The initial state is captured before any generated move is interpreted, and
            // CompleteResult captures the final state after them.
            result.InitialState = _InterpretationData.GetCurrentState();

            // With no explicit count, one finish pass is assumed, so the check below then also
            // demands FinishPassHeight.
            var numberFinishPass = 1;
            if (NumberFinishPass.IsBound())
            {
                numberFinishPass = GetFunctionParameterValue(NumberFinishPass, _InterpretationData, result);
            }
            // The finish height defaults to 0, which is also what makes the finish offsets further
            // down vanish when it is unbound.
            var finishPassHeight = 0.0;
            if (FinishPassHeight.IsBound())
            {
                finishPassHeight = GetFunctionParameterValue(FinishPassHeight, _InterpretationData, result);
            }

            // Start Z, draft pass height, pitch, start diameter and end Z are required; if any is
            // unbound, control drops to the shared error at the end.
            if (StartThreadingZ.IsBound())
            {
                if (DraftPassHeight.IsBound())
                {
                    if (Pitch.IsBound())
                    {
                        if (StartDiameter.IsBound() && EndThreadingZ.IsBound())
                        {
                            // A finish height is needed unless finish passes were explicitly set
                            // to 0; because the count defaults to 1, an unbound count also
                            // requires it.
                            if (numberFinishPass == 0 || FinishPassHeight.IsBound())
                            {
                                var startThreadingZ = GetFunctionParameterValue(StartThreadingZ, _InterpretationData, result);
                                var draftPassHeight = GetFunctionParameterValue(DraftPassHeight, _InterpretationData, result);
                                // A zero draft height is replaced by 0.1, which keeps the
                                // pass-count division below from dividing by zero.
                                if (draftPassHeight == 0)
                                {
                                    draftPassHeight = 0.1;
                                }

                                // The sign of the pitch is dropped; the value becomes the feed of
                                // every linear move the cycle emits.
                                var pitch = Math.Abs(GetFunctionParameterValue(Pitch, _InterpretationData, result));

                                var startDiameter = GetFunctionParameterValue(StartDiameter, _InterpretationData, result);
                                var endThreadingZ = GetFunctionParameterValue(EndThreadingZ, _InterpretationData, result);

                                // The default thread height is half the pitch over tan 20°; for
                                // example, pitch 2 gives 1 / 0.364 ≈ 2.747.
                                var height = pitch / 2 / Math.Tan(20 * Math.PI / 180);
                                if (Height.IsBound())
                                {
                                    height = Math.Abs(GetFunctionParameterValue(Height, _InterpretationData, result));
                                }

                                // Entry and exit angles default to 90°, whose tangent is so large
                                // that the Z offsets of points A and D are close to zero, giving a
                                // square entry and exit.
                                var input = 90.0;
                                if (InputAngle.IsBound())
                                {
                                    input = GetFunctionParameterValue(InputAngle, _InterpretationData, result);
                                }

                                var output = 90.0;
                                if (OutputAngle.IsBound())
                                {
                                    output = GetFunctionParameterValue(OutputAngle, _InterpretationData, result);
                                }

                                // Empty passes default to none.
                                var numberEmptyPass = 0;
                                if (NumberEmptyPass.IsBound())
                                {
                                    numberEmptyPass = GetFunctionParameterValue(NumberEmptyPass, _InterpretationData, result);
                                }

                                // End X defaults to the start diameter, so C and D keep the same
                                // diameter as B; a different value makes them follow a taper.
                                var endThreadingX = startDiameter;
                                if (EndThreadingX.IsBound())
                                {
                                    endThreadingX = GetFunctionParameterValue(EndThreadingX, _InterpretationData, result);
                                }

                                // Current X position, as a diameter
                                var currentDiameter = 0.0;
                                // With no X axis in the channel, the current diameter stays 0.
                                // Doubling puts the axis position on the diameter scale that every
                                // X value in this method uses.
                                var xAxis = interpretationDataChannel.GetAxis(EnumAxisDirection.X);
                                if (xAxis != null)
                                {
                                    currentDiameter = Convert.ToDouble(_InterpretationData.GetAxisPosition(xAxis.Item2, EnumAxisDirection.X).Position) * 2;
                                }

                                // direction is +1 when the tool starts at or above the start
                                // diameter, so each deeper pass lowers X, and -1 when it starts
                                // below, so each pass raises X.
                                var direction = currentDiameter >= startDiameter ? 1 : -1;
                                // zDirection is -1 when threading toward lower Z. It puts A before
                                // the start Z and D beyond the end Z along the threading
                                // direction.
                                var zDirection = startThreadingZ > endThreadingZ ? -1 : 1;

                                // This is the radial depth left for roughing once the finish
                                // passes take their share; for example, height 2.4 with one finish
                                // pass of 0.2 leaves 2.2.
                                var draftDepth = height - numberFinishPass * finishPassHeight;
                                // Rounds draftDepth / draftPassHeight up, with a 1e-6 margin so an
                                // exact multiple gets no extra pass. For example, 2.2 / 0.5 = 4.4
                                // gives floor(5.399999) = 5, while 2.0 / 0.5 = 4 gives
                                // floor(4.999999) = 4.
                                var numberDraftPass = Math.Floor(draftDepth / draftPassHeight + 1 - 0.000001);

                                // p is the diameter offset of the first pass, chosen so that after
                                // numberDraftPass steps of 2 * draftPassHeight the last rough pass
                                // lands at radial depth draftDepth, with any remainder taken by
                                // the shallower first pass. For 2.2 / 0.5, (5 - 1 - 4.4) * 0.5 * 2
                                // = -0.4 on the diameter, giving radial depths 0.2, 0.7, 1.2, 1.7
                                // and 2.2.
                                var p = (numberDraftPass - 1 - draftDepth / draftPassHeight) * draftPassHeight * 2 * direction;

                                // A is the retract point at the current diameter and B the thread
                                // start at startThreadingZ. C is the thread end at endThreadingZ,
                                // and D the exit point at clearance. All four share the offset p,
                                // and only their X values change between passes.
                                var xTrajA = currentDiameter + p;
                                // A's Z is shifted from the start Z by half of (xTrajA -
                                // startDiameter) over the tangent of the input angle, on the side
                                // opposite the threading direction.
                                var zTrajA = startThreadingZ - (xTrajA - startDiameter) * direction / 2 / Math.Tan(input * Math.PI / 180) * zDirection;
                                var xTrajB = startDiameter + p;
                                var zTrajB = startThreadingZ;
                                var xTrajC = endThreadingX + p;
                                var zTrajC = endThreadingZ;
                                // D keeps A's clearance but follows the same diameter change as B
                                // to C, so a tapered thread exits parallel to its taper.
                                var xTrajD = xTrajA + (endThreadingX - startDiameter);
                                // D's Z is offset past the end Z in the same way using the output
                                // angle. The Z values of A and D are computed once from the first
                                // pass and stay fixed for every pass.
                                var zTrajD = endThreadingZ + (xTrajA - startDiameter) * direction / 2 / Math.Tan(output * Math.PI / 180) * zDirection;

                                // xTrajA - xTrajB equals currentDiameter - startDiameter, so this
                                // rejects a start position whose radial clearance is below the
                                // thread height. For example, diameter 24 against a start diameter
                                // of 20 gives a clearance of 2, which is under a height of 2.747,
                                // so no moves are produced.
                                if (height > Math.Abs(xTrajA - xTrajB) / 2)
                                {
                                    var depthException = new InterpreterException("ISOAnalyzerG33InvalidValueError", null);
                                    depthException.CodeElement = CodeElement;
                                    result.Exceptions.Add(depthException);
                                    return CompleteResult(result, _InterpretationData);
                                }

                                // A single rapid to A comes before the passes; each pass then ends
                                // with a rapid back to A, so the next pass starts from there.
                                AddRapidMove(result, _InterpretationData, xTrajA, zTrajA);

                                var i = 0;
                                // In each rough pass the tool feeds through B, C and D at the
                                // pitch and rapids back to A. All four X values then shift one
                                // draft step deeper.
                                for (; i < numberDraftPass; i += 1)
                                {
                                    AddLinearMove(result, _InterpretationData, xTrajB, zTrajB, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajC, zTrajC, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajD, zTrajD, pitch);
                                    AddRapidMove(result, _InterpretationData, xTrajA, zTrajA);

                                    xTrajA -= draftPassHeight * 2 * direction;
                                    xTrajB -= draftPassHeight * 2 * direction;
                                    xTrajC -= draftPassHeight * 2 * direction;
                                    xTrajD -= draftPassHeight * 2 * direction;
                                }

                                // The loop leaves X one draft step past the last rough pass.
                                // Adding that step back and taking one finish step places the
                                // first finish pass finishPassHeight deeper than the last rough
                                // pass.
                                xTrajA = xTrajA + draftPassHeight * 2 * direction - finishPassHeight * 2 * direction;
                                xTrajB = xTrajB + draftPassHeight * 2 * direction - finishPassHeight * 2 * direction;
                                xTrajC = xTrajC + draftPassHeight * 2 * direction - finishPassHeight * 2 * direction;
                                xTrajD = xTrajD + draftPassHeight * 2 * direction - finishPassHeight * 2 * direction;

                                i = 0;
                                // Finish passes deepen by finishPassHeight each, so the last one
                                // reaches draftDepth + numberFinishPass * finishPassHeight, which
                                // equals the height; with a count of 0, none run.
                                for (; i < numberFinishPass; i += 1)
                                {
                                    AddLinearMove(result, _InterpretationData, xTrajB, zTrajB, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajC, zTrajC, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajD, zTrajD, pitch);
                                    AddRapidMove(result, _InterpretationData, xTrajA, zTrajA);

                                    xTrajA -= finishPassHeight * 2 * direction;
                                    xTrajB -= finishPassHeight * 2 * direction;
                                    xTrajC -= finishPassHeight * 2 * direction;
                                    xTrajD -= finishPassHeight * 2 * direction;
                                }

                                // Undoes the step taken after the last finish pass, so the empty
                                // passes repeat the deepest pass already cut.
                                xTrajA += finishPassHeight * 2 * direction;
                                xTrajB += finishPassHeight * 2 * direction;
                                xTrajC += finishPassHeight * 2 * direction;
                                xTrajD += finishPassHeight * 2 * direction;

                                i = 0;
                                // Empty passes retrace B, C, D and A without changing X.
                                for (; i < numberEmptyPass; i += 1)
                                {
                                    AddLinearMove(result, _InterpretationData, xTrajB, zTrajB, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajC, zTrajC, pitch);
                                    AddLinearMove(result, _InterpretationData, xTrajD, zTrajD, pitch);
                                    AddRapidMove(result, _InterpretationData, xTrajA, zTrajA);
                                }

                                return CompleteResult(result, _InterpretationData);
                            }
                        }
                    }
                }
            }
            // Reached when a required parameter is unbound or the finish-height rule fails. It
            // uses the same message key as the clearance error, and no moves have been added at
            // this point.
            var exception = new InterpreterException("ISOAnalyzerG33InvalidValueError", null);
            exception.CodeElement = CodeElement;
            result.Exceptions.Add(exception);

            return CompleteResult(result, _InterpretationData);
        }

        /// <summary>
        /// Stores the final state and wraps the result in a list
        /// </summary>
        private List<InterpreterResult> CompleteResult(InterpreterResult result, InterpretationDataGeneral interpretationData)
        {
            // The final state is read after all generated moves were interpreted. Both exits of
            // Interprete return their result through this method.
            result.FinalState = interpretationData.GetCurrentState();
            var values = new List<InterpreterResult>();
            values.Add(result);
            return values;
        }

        /// <summary>
        /// Adds the actions of a rapid move to the given point
        /// </summary>
        private void AddRapidMove(InterpreterResult result, InterpretationDataGeneral interpretationData, double x, double z)
        {
            // Each rapid is a fresh move function tagged with this cycle's code element and given
            // only X and Z, then interpreted through AddActions.
            var rapidMove = new RapidMoveFunction();
            rapidMove.CodeElement = CodeElement;
            rapidMove.FunctionParameters[AddressParameters.X] = new FunctionParameter<double>(AddressParameters.X, x, null);
            rapidMove.FunctionParameters[AddressParameters.Z] = new FunctionParameter<double>(AddressParameters.Z, z, null);
            AddActions(rapidMove, result, interpretationData);
        }

        /// <summary>
        /// Adds the actions of a linear move to the given point with the given feed
        /// </summary>
        private void AddLinearMove(InterpreterResult result, InterpretationDataGeneral interpretationData, double x, double z, double feed)
        {
            // Linear moves carry X, Z and a feed, which this cycle always sets to the pitch.
            var linearMove = new NormalLinearMove();
            linearMove.CodeElement = CodeElement;
            linearMove.FunctionParameters[AddressParameters.X] = new FunctionParameter<double>(AddressParameters.X, x, null);
            linearMove.FunctionParameters[AddressParameters.Z] = new FunctionParameter<double>(AddressParameters.Z, z, null);
            linearMove.Feed = new FunctionParameter<double>(AddressParameters.P, feed, null);
            AddActions(linearMove, result, interpretationData);
        }

        /// <summary>
        /// Interpretes a move and copies its actions into the result
        /// </summary>
        private void AddActions(IInterpretableFunction move, InterpreterResult result, InterpretationDataGeneral interpretationData)
        {
            // The move is interpreted against the same interpretation data as the cycle. Only the
            // actions of its results are appended, in order, to this cycle's result; nothing else
            // from those results is copied.
            foreach (var val in move.Interprete(interpretationData).SelectMany(cc => cc.Actions))
            {
                result.Actions.Add(val);
            }
        }

        /// <summary>
        /// Creates a new function instance
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each call returns a new ThreadingCycle with its own constructor-made parameter
            // objects, filled from the given code element.
            var func = new ThreadingCycle();
            FillFunctionInstance(func, _FunctionCodeElement);
            return func;
        }
    }
}
