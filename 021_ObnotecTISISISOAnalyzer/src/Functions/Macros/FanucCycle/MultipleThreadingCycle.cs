/*
 * Interprets a multiple threading cycle block and expands it into rapid and threading linear
 * moves. A block with no set entry in Parameters only records the cycle settings from P, Q and R
 * in a MultipleThreadingData object. That object is kept in the channel's FunctionsData. A block
 * carrying P, Q and F reads that object back and emits the passes. Home must run before
 * InversingParameter, because the target calculation divides by the axis signs and adds the start
 * positions that Home sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;
    /// <summary>
    /// This class represents the Fanuc multiple threading cycle ISO Function.
    /// </summary>
    [Function(Description = ("ISOAnalyzerMultipleThreadingCycleeFunctionDescription"), Name = ("ISOAnalyzerMultipleThreadingCycleFunctionName"), ShortName = ("ISOAnalyzerMultipleThreadingCycleFunctionShortName"))]
    public partial class MultipleThreadingCycle : MoveFunction
    {
        #region Constructors

        /// <summary>
        /// Creates the P and Q parameters as integers and R as a double, and seeds the target
        /// coordinates and InversingFactor from embedded data. InversingParameter later overwrites
        /// the targets only for the addresses actually set in the block.
        /// </summary>
        public MultipleThreadingCycle()
        {
            PParameterValue = new FunctionParameter<int>(Resources.ISOAnalyzerMultipleThreadingCycleParameterP);
            QParameterValue = new FunctionParameter<int>(Resources.ISOAnalyzerMultipleThreadingCycleParameterQ);
            RParameterValue = new FunctionParameter<double>(Resources.ISOAnalyzerMultipleThreadingCycleParameterR);
            // These seeds stay in effect for any axis whose address is absent from the block.
            // InversingParameter compares the targets against embedded values to decide whether a
            // target was supplied.
            targetX = EmbeddedDataReader.ReadDouble(125508);
            targetZ = EmbeddedDataReader.ReadDouble(125516);
            InversingFactor = EmbeddedDataReader.ReadInt32(125524);

        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Obtiene o establece el factor que se aplica a la coordenada Z
        /// </summary>
        public int InversingFactor { get; set; }


        /// <summary>
        /// Obtiene o establece el valor del parámetro P
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerMultipleThreadingCycleParameterPDescription", Name = "ISOAnalyzerMultipleThreadingCycleParameterPName")]
        public FunctionParameter<int> PParameterValue { get; set; }


        /// <summary>
        /// Obtiene o establece el valor del parámetro Q
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerMultipleThreadingCycleParameterQDescription", Name = "ISOAnalyzerMultipleThreadingCycleParameterQName")]
        public FunctionParameter<int> QParameterValue { get; set; }

        /// <summary>
        /// Obtiene o establece el valor del parámetro R
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerMultipleThreadingCycleParameterRDescription", Name = "ISOAnalyzerMultipleThreadingCycleParameterRName")]
        public FunctionParameter<double> RParameterValue { get; set; }

        #endregion Properties
        /// <summary>
        /// The start and target positions are instance state shared between Home,
        /// InversingParameter and Interprete. Each block gets a fresh instance from CreateInstance,
        /// so they do not carry over between blocks.
        /// </summary>
        private double initialX;
        private double initialZ;
        private double targetX;
        private double targetZ;
        /// <summary>
        /// Per-axis sign from the axis IsInverted flag. Targets are divided by it on input and
        /// every emitted coordinate is multiplied by it again.
        /// </summary>
        private int xAxisSign;
        private int zAxisSign;

        /// <summary>
        /// Returns a single InterpreterResult. The action blocks of every generated sub-move are
        /// appended to it, and any errors are added to its Errors instead of being thrown.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the data of the current channel; the cycle settings stored and read below live
            // in this channel's FunctionsData.
            InterpretationDataChannel InterpretationData = _InterpretationData.Channels.FirstOrDefault(Channel => Channel.Key == _InterpretationData.CurrentChannel).Value;


            List<InterpreterResult> Results = new List<InterpreterResult>();
            InterpreterResult Result = new InterpreterResult();
            Results.Add(Result);
            Result.Function = this;
            // StartWorkPoint is taken before any sub-move is interpreted, while EndWorkPoint is
            // read only after all of them.
            Result.StartWorkPoint = _InterpretationData.WorkPoint;

            // A block with no set entry in Parameters is treated as the settings block. It only
            // stores values and produces no moves.
            if (Parameters.Count(Parameter => Parameter.Value.IsParameterSet) == 0)
            {
                //Comprobamos que no exista el objeto con los datos del mecanizado sino lo creamos y lo inicializamos
                if (!InterpretationData.FunctionsData.ContainsKey(typeof(MultipleThreadingData)))
                {
                    // Created on first use so that later threading blocks in the same channel find
                    // the stored settings under the same type key.
                    InterpretationData.FunctionsData[typeof(MultipleThreadingData)] = new MultipleThreadingData();
                }

                MultipleThreadingData Data = InterpretationData.GetFunctionData<MultipleThreadingData>();

                //Pasamos a calcular el número de pasadas y el remanente
                if (PParameterValue.IsParameterSet)
                {
                    int ParameterVal = GetFunctionParameterValue<int>(PParameterValue, _InterpretationData, Result);
                    // P is a packed integer. The remainder by the first embedded divisor becomes
                    // ThreadAngle. The quotient's next remainder becomes ChamferAmount. What is
                    // left after the second division becomes FinishingRepetitions. Integer
                    // division truncates, so any remainder digits are simply dropped at each step.
                    Data.ThreadAngle = ParameterVal % EmbeddedDataReader.ReadInt32(125260);
                    ParameterVal = ParameterVal / EmbeddedDataReader.ReadInt32(125264);
                    Data.ChamferAmount = ParameterVal % EmbeddedDataReader.ReadInt32(125268);
                    ParameterVal = ParameterVal / EmbeddedDataReader.ReadInt32(125272);
                    Data.FinishingRepetitions = ParameterVal;
                }

                if (QParameterValue.IsParameterSet)
                {
                    Data.MinDepth = GetFunctionParameterValue<int>(QParameterValue, _InterpretationData, Result);
                }

                if (RParameterValue.IsParameterSet)
                {
                    // In this settings block R is the finishing allowance, while in the threading
                    // block below R is read as the taper instead.
                    Data.FinishingAllowance = GetFunctionParameterValue<double>(RParameterValue, _InterpretationData, Result);
                }
            }
            else if (PParameterValue.IsParameterSet && QParameterValue.IsParameterSet && FParameterValue.IsParameterSet)
            {
                // The threading block needs P, Q and F. The settings object is created here too,
                // so a threading block without a preceding settings block runs with a freshly
                // constructed MultipleThreadingData.
                if (!InterpretationData.FunctionsData.ContainsKey(typeof(MultipleThreadingData)))
                {
                    InterpretationData.FunctionsData[typeof(MultipleThreadingData)] = new MultipleThreadingData();
                }

                MultipleThreadingData Data = InterpretationData.GetFunctionData<MultipleThreadingData>();

                // Taper starts from an embedded default and is replaced only when R is set.
                double Taper = EmbeddedDataReader.ReadDouble(125276);
                if (RParameterValue.IsParameterSet)
                {
                    Taper = GetFunctionParameterValue<double>(RParameterValue, _InterpretationData, Result);
                }

                Home(_InterpretationData);

                // When a target is missing, InversingParameter has already recorded an error, and
                // no moves are emitted.
                if (InversingParameter(_InterpretationData, Result))
                {
                    // In this block P is the thread height, converted with a divisor that depends
                    // on whether the configured unit is millimetres.
                    double ThreadHeight = _InterpretationData.Configuration.Unit == EnumUnit.mm ? GetFunctionParameterValue<int>(PParameterValue, _InterpretationData, Result) / EmbeddedDataReader.ReadDouble(125292) : GetFunctionParameterValue<int>(PParameterValue, _InterpretationData, Result) / EmbeddedDataReader.ReadDouble(125284);

                    // The sign of the Z travel from start to target, compared against an embedded
                    // threshold. It decides which way each pass is shifted along Z by the flank
                    // offset.
                    int ZDirection = targetZ - initialZ > EmbeddedDataReader.ReadDouble(125300) ? EmbeddedDataReader.ReadInt32(125312) : EmbeddedDataReader.ReadInt32(125308);

                    int XDirection = targetX - initialX > EmbeddedDataReader.ReadDouble(125316) ? EmbeddedDataReader.ReadInt32(125328) : EmbeddedDataReader.ReadInt32(125324);

                    // The infeed reference sits one embedded multiple of XDirection times
                    // ThreadHeight beyond the tapered target. Pass depths are measured from here.
                    double ApproachX = targetX + Taper + EmbeddedDataReader.ReadInt32(125332) * XDirection * ThreadHeight;

                    double ApproachZ = initialZ;

                    // Used only by the last pass, which starts at the tapered target itself rather
                    // than at an offset reference.
                    double FinalApproachX = targetX + Taper;

                    double FinalApproachZ = initialZ;

                    // ThreadAngle is scaled by three embedded factors, and the result is passed to
                    // Math.Tan as radians to get the Z shift per unit of depth.
                    double HalfAngle = Data.ThreadAngle * EmbeddedDataReader.ReadDouble(125336) / EmbeddedDataReader.ReadDouble(125344) / EmbeddedDataReader.ReadDouble(125352);

                    double FirstDepth;
                    if (_InterpretationData.Configuration.Unit != EnumUnit.mm)
                    {
                        // The first cut depth comes from this block's Q. The increment below comes
                        // from the stored MinDepth of the settings block.
                        FirstDepth = GetFunctionParameterValue<int>(QParameterValue, _InterpretationData, Result) / EmbeddedDataReader.ReadDouble(125360);
                    }
                    else
                    {
                        FirstDepth = GetFunctionParameterValue<int>(QParameterValue, _InterpretationData, Result) / EmbeddedDataReader.ReadDouble(125368);
                    }

                    double MinimumDepth = _InterpretationData.Configuration.Unit == EnumUnit.mm ? Data.MinDepth / EmbeddedDataReader.ReadDouble(125384) : Data.MinDepth / EmbeddedDataReader.ReadDouble(125376);

                    // The absolute value is used, so a negative Q gives the same first depth as a
                    // positive one.
                    double Depth = Math.Abs(FirstDepth);

                    // A zero MinDepth would make MinimumDepth zero. Depth would then never grow
                    // and the roughing loop would not end, so that case is reported as an error
                    // instead.
                    if (Data.MinDepth != 0)
                    {
                        // Roughing continues until the finishing stock is left. For example, with
                        // ThreadHeight 1.0, two finishing repetitions and allowance 0.05, the
                        // limit is 0.9. With a first depth of 0.3 and an increment of 0.1, passes
                        // run at 0.3, 0.4 and so on up to 0.8, which is six passes. If the first
                        // depth already reaches the limit, no roughing pass runs.
                        while (Depth < ThreadHeight - Data.FinishingRepetitions * Data.FinishingAllowance)
                        {
                            RapidMoveFunction FirstRapidMove = new RapidMoveFunction();
                            FirstRapidMove.Block = Block;
                            // Each value is multiplied back by the axis sign, because the targets
                            // and start positions were worked out in sign-corrected coordinates.
                            FirstRapidMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, (ApproachX + XDirection * Depth) * xAxisSign);
                            // The Z start moves by depth times tan of HalfAngle in ZDirection, so
                            // each deeper pass starts further along the flank.
                            FirstRapidMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, (ApproachZ + ZDirection * Math.Abs(Depth * Math.Tan(HalfAngle))) * zAxisSign);
                            foreach (ActionBlock Action in FirstRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            ThreadingLinearMove ThreadingMove = new ThreadingLinearMove();
                            ThreadingMove.Block = Block;
                            ThreadingMove.FParameterValue = FParameterValue;
                            // Cuts to the target Z at an X that is ThreadHeight minus Depth away
                            // from targetX, scaled by an embedded multiple and XDirection. The
                            // result reaches targetX only when Depth equals ThreadHeight.
                            ThreadingMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, (targetX + EmbeddedDataReader.ReadInt32(125396) * XDirection * (ThreadHeight - Depth)) * xAxisSign);
                            ThreadingMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, targetZ * zAxisSign);
                            foreach (ActionBlock Action in ThreadingMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            RapidMoveFunction SecondRapidMove = new RapidMoveFunction();
                            SecondRapidMove.Block = Block;
                            // Retracts X to the start position first and Z afterwards, so the tool
                            // leaves the thread before it travels back along Z.
                            SecondRapidMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, initialX * xAxisSign);
                            foreach (ActionBlock Action in SecondRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            RapidMoveFunction ThirdRapidMove = new RapidMoveFunction();
                            ThirdRapidMove.Block = Block;
                            ThirdRapidMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, initialZ * zAxisSign);
                            foreach (ActionBlock Action in ThirdRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            // The increment is fixed, so pass depths grow linearly rather than by
                            // a constant cut area.
                            Depth = Depth + MinimumDepth;
                        }

                        int FinishingPass = EmbeddedDataReader.ReadInt32(125404);
                        // The loop exits one increment past the last cut, so this step restores
                        // the last roughing depth. In the example above, 0.9 goes back to 0.8. If
                        // no roughing pass ran, this leaves FirstDepth minus the increment.
                        Depth = Depth - MinimumDepth;

                        // Each finishing pass adds FinishingPass times the allowance to the last
                        // roughing depth. For example, pass 1 with 0.8 and 0.05 cuts at 0.85. If
                        // FinishingRepetitions is below the embedded starting pass number, no
                        // finishing pass runs.
                        while (FinishingPass <= Data.FinishingRepetitions)
                        {
                            RapidMoveFunction FirstRapidMove = new RapidMoveFunction();
                            FirstRapidMove.Block = Block;
                            // Uses the same approach, flank shift and retract pattern as the
                            // roughing passes, but with the finishing depth in place of Depth.
                            FirstRapidMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, (ApproachX + XDirection * (Depth + FinishingPass * Data.FinishingAllowance)) * xAxisSign);
                            FirstRapidMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, (ApproachZ + ZDirection * Math.Abs((Depth + FinishingPass * Data.FinishingAllowance) * Math.Tan(HalfAngle))) * zAxisSign);
                            foreach (ActionBlock Action in FirstRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            ThreadingLinearMove ThreadingMove = new ThreadingLinearMove();
                            ThreadingMove.Block = Block;
                            ThreadingMove.FParameterValue = FParameterValue;
                            ThreadingMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, (targetX + EmbeddedDataReader.ReadInt32(125408) * XDirection * (ThreadHeight - (Depth + FinishingPass * Data.FinishingAllowance))) * xAxisSign);
                            ThreadingMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, targetZ * zAxisSign);
                            foreach (ActionBlock Action in ThreadingMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            RapidMoveFunction SecondRapidMove = new RapidMoveFunction();
                            SecondRapidMove.Block = Block;
                            SecondRapidMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, initialX * xAxisSign);
                            foreach (ActionBlock Action in SecondRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            RapidMoveFunction ThirdRapidMove = new RapidMoveFunction();
                            ThirdRapidMove.Block = Block;
                            ThirdRapidMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, initialZ * zAxisSign);
                            foreach (ActionBlock Action in ThirdRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                            {
                                Result.ActionBlocks.Add(Action);
                            }

                            // The step between finishing passes is read from embedded data.
                            FinishingPass = FinishingPass + EmbeddedDataReader.ReadInt32(125412);
                        }

                        // The last pass does not use the depth offsets. It starts at the tapered
                        // target X with the Z shift for the full ThreadHeight.
                        RapidMoveFunction FinalRapidMove = new RapidMoveFunction();
                        FinalRapidMove.Block = Block;
                        FinalRapidMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, FinalApproachX * xAxisSign);
                        // Uses FinalApproachZ, which equals initialZ, plus the flank shift of the
                        // full height in ZDirection.
                        FinalRapidMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, (FinalApproachZ + ZDirection * Math.Abs(ThreadHeight * Math.Tan(HalfAngle))) * zAxisSign);
                        foreach (ActionBlock Action in FinalRapidMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                        {
                            Result.ActionBlocks.Add(Action);
                        }

                        // Cuts exactly to targetX and targetZ, so this is the only pass that
                        // reaches the programmed end point.
                        ThreadingLinearMove FinalThreadingMove = new ThreadingLinearMove();
                        FinalThreadingMove.Block = Block;
                        FinalThreadingMove.FParameterValue = FParameterValue;
                        FinalThreadingMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, targetX * xAxisSign);
                        FinalThreadingMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, targetZ * zAxisSign);
                        foreach (ActionBlock Action in FinalThreadingMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                        {
                            Result.ActionBlocks.Add(Action);
                        }

                        // The tool ends back at the start position, X first and then Z, as after
                        // every other pass.
                        RapidMoveFunction FinalXRetractMove = new RapidMoveFunction();
                        FinalXRetractMove.Block = Block;
                        FinalXRetractMove.Parameters[Resources.ISOAnalyzerAddressX] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressX, initialX * xAxisSign);
                        foreach (ActionBlock Action in FinalXRetractMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                        {
                            Result.ActionBlocks.Add(Action);
                        }

                        RapidMoveFunction FinalZRetractMove = new RapidMoveFunction();
                        FinalZRetractMove.Block = Block;
                        FinalZRetractMove.Parameters[Resources.ISOAnalyzerAddressZ] = new FunctionParameter<double>(Resources.ISOAnalyzerAddressZ, initialZ * zAxisSign);
                        foreach (ActionBlock Action in FinalZRetractMove.Interprete(_InterpretationData).SelectMany(MoveResult => MoveResult.ActionBlocks))
                        {
                            Result.ActionBlocks.Add(Action);
                        }
                    }

                    else
                    {
                        // Reached only when the stored MinDepth is zero. No moves are added in
                        // that case.
                        Result.Errors.Add(new InterpreterException(Resources.ISOAnalyzerFanucFunctionFFunctionName, Block));
                    }
                }
            }
            else
            {
                // Any block that sets some parameters but lacks P, Q or F ends here with an error
                // and no moves.
                List<InterpreterException> Errors = Result.Errors;
                InterpreterException Exception = new InterpreterException(Resources.ISOAnalyzerMultipleThreadingCycleParameterNotSpecified);
                Exception.ProcessInformation(Block);
                Errors.Add(Exception);
            }

            // Read after all sub-moves have been interpreted against the same interpretation data.
            Result.EndWorkPoint = _InterpretationData.WorkPoint;
            return Results;
        }

        /// <summary>
        /// Sets initialX, initialZ and both axis signs. For each axis it uses the current register
        /// position when the channel has a register for it, and otherwise the axis home position
        /// divided by a unit-dependent divisor.
        /// </summary>
        private void Home(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel InterpretationData = _InterpretationData.Channels.FirstOrDefault(Channel => Channel.Key == _InterpretationData.CurrentChannel).Value;

            // The divisor is replaced when the configured unit matches an embedded unit value, and
            // it is applied only to home positions, never to register positions.
            double Divisor = EmbeddedDataReader.ReadDouble(125416);
            if ((int)_InterpretationData.Configuration.Unit == EmbeddedDataReader.ReadInt32(125424))
            {
                Divisor = EmbeddedDataReader.ReadDouble(125428);
            }

            // The register lookup and the axis lookup take separate embedded direction values. The
            // sign always comes from the axis IsInverted flag, whichever source gives the
            // position.
            AxisRegister Register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannel, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(125436));
            Tuple<int, Axis> DiameterPosition = InterpretationData.GetAxis((EnumAxisDirection)EmbeddedDataReader.ReadInt32(125440));
            if (Register != null)
            {
                // The signs chosen for the register case and the home case are read from different
                // offsets.
                xAxisSign = DiameterPosition.Item2.IsInverted ? EmbeddedDataReader.ReadInt32(125448) : EmbeddedDataReader.ReadInt32(125444);
                initialX = Register.Position.Value;
            }
            else
            {
                xAxisSign = DiameterPosition.Item2.IsInverted ? EmbeddedDataReader.ReadInt32(125456) : EmbeddedDataReader.ReadInt32(125452);
                // Without a register, the start X is the configured home position divided by the
                // unit divisor.
                initialX = DiameterPosition.Item2.HomePosition / Divisor;
            }

            // The Z axis follows the same pattern as X, using the generatrix axis in place of the
            // diameter axis.
            Register = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannel, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(125460));
            Tuple<int, Axis> GeneratrixPosition = InterpretationData.GetAxis((EnumAxisDirection)EmbeddedDataReader.ReadInt32(125464));
            if (Register != null)
            {
                zAxisSign = GeneratrixPosition.Item2.IsInverted ? EmbeddedDataReader.ReadInt32(125472) : EmbeddedDataReader.ReadInt32(125468);
                initialZ = Register.Position.Value;
                // Returns early so that the home-position fallback below is used only when no Z
                // register exists.
                return;
            }

            zAxisSign = GeneratrixPosition.Item2.IsInverted ? EmbeddedDataReader.ReadInt32(125480) : EmbeddedDataReader.ReadInt32(125476);
            initialZ = GeneratrixPosition.Item2.HomePosition / Divisor;
        }
        /// <summary>
        /// Reads the target coordinates from the block's X, I, Z and K parameters and returns
        /// whether the cycle may proceed. If an address appears more than once, the last one
        /// enumerated in Parameters wins, because each match overwrites the same field.
        /// </summary>
        private bool InversingParameter(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // The flag starts from an embedded value and is replaced only when a target check
            // fails.
            bool result = EmbeddedDataReader.ReadInt32(125484) != 0;
            foreach (KeyValuePair<string, FunctionParameter<double>> Parameter in Parameters)
            {
                if (Parameter.Value.IsParameterSet)
                {
                    if (Parameter.Key == Resources.ISOAnalyzerAddressX)
                    {
                        // X is absolute and is divided by the axis sign into the same
                        // sign-corrected frame as initialX.
                        targetX = GetFunctionParameterValue<double>(Parameter.Value, _InterpretationData, _Result) / xAxisSign;
                    }
                    else if (Parameter.Key == Resources.ISOAnalyzerAddressI)
                    {
                        targetX = initialX + GetFunctionParameterValue<double>(Parameter.Value, _InterpretationData, _Result) / xAxisSign;
                    }
                    else if (Parameter.Key == Resources.ISOAnalyzerAddressZ)
                    {
                        // An absolute Z is also multiplied by InversingFactor, which the
                        // incremental K below does not apply.
                        targetZ = GetFunctionParameterValue<double>(Parameter.Value, _InterpretationData, _Result) / zAxisSign * InversingFactor;
                    }
                    else if (Parameter.Key == Resources.ISOAnalyzerAddressK)
                    {
                        // K is incremental from the start Z found by Home.
                        targetZ = initialZ + GetFunctionParameterValue<double>(Parameter.Value, _InterpretationData, _Result) / zAxisSign;
                    }
                }
            }

            // A target still equal to the embedded check value counts as not supplied. The error
            // is recorded on the shared result and the returned flag is replaced.
            if (targetX == EmbeddedDataReader.ReadDouble(125488) || targetZ == EmbeddedDataReader.ReadDouble(125496))
            {
                List<InterpreterException> Errors = _Result.Errors;
                InterpreterException Exception = new InterpreterException(Resources.ISOAnalyzerFanucFunctionFFunctionError);
                Exception.ProcessInformation(Block);
                Errors.Add(Exception);
                result = EmbeddedDataReader.ReadInt32(125504) != 0;
            }

            return result;
        }
        /// <summary>
        /// Builds a fresh instance for each code element, so the start and target fields never leak
        /// between blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            MultipleThreadingCycle FanucF = new MultipleThreadingCycle();
            // Parameter values come from the code element through TakeDataFromTokenExpression
            // before the instance is interpreted.
            FanucF.TakeDataFromTokenExpression(_FunctionCodeElement);
            return FanucF;
        }
    }
}
