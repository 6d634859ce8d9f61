/*
 * Expands a block that carries only address words into the function that is currently modal on the
 * interpreted channel. Interprete obtains an instance of the channel's active modal function,
 * copies the block's valued parameters onto it and runs it. For a move it may first run a
 * ToolSetFunction built from two of the parameters, and returns that tool-set result ahead of the
 * move results. For the four tapping and drilling cycles it routes each address to a setter, fills
 * the missing cycle parameters, and then interprets the cycle. PostInterprete later revisits a
 * result whose linear move reports HasChamferRadius, and may replace that result in the shared
 * result list with a resumed move.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Applies its own ParameterValues to whatever function is modal on its channel. Besides
    /// Channel, ParameterValues is the only input Interprete reads from this object. Every branch
    /// skips entries that have no value.
    /// </summary>
    public class ModalFunction : SimpleFunction
    {
        /// <summary>
        /// Maps each address string to its raw parameter. Values are resolved only when a parameter
        /// is copied onto the modal function, through GetFunctionParameterValue. Keys are compared
        /// against string resources by exact equality.
        /// </summary>
        IDictionary<string, FunctionParameter<double>> parameterValues;

        /// <summary>
        /// Starts with an empty map, so a fresh instance, including one built by CreateInstance,
        /// passes no parameters until ParameterValues is filled or replaced.
        /// </summary>
        public ModalFunction()
            : base()
        {
            parameterValues = new Dictionary<string, FunctionParameter<double>>();
        }

        /// <summary>
        /// The setter stores the caller's dictionary reference itself. Interprete later enumerates
        /// that same instance.
        /// </summary>
        public IDictionary<string, FunctionParameter<double>> ParameterValues
        {
            get { return parameterValues; }
            set { parameterValues = value; }
        }

        /// <summary>
        /// Returns results in one of three shapes. A modal move gives an optional tool-set result
        /// followed by one result per move result. A modal tapping or drilling cycle gives whatever
        /// the cycle's own Interprete returns. Any other case gives a single result, which may
        /// carry one exception per valued axis address. The move branch can also return a single
        /// bare result when the block gives nothing to move.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the entry of the channel map whose key equals the interpreted channel index.
            // All modal state read below comes from this channel.
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(
                k =>
                    k.Key == _InterpretationData.InterpretedChannelIndex).Value;

            // In the move branch this result is reused for the tool change. In the cycle branches
            // it is only handed to parameter resolution, and the cycle's own results are returned
            // instead.
            InterpreterResult result = new InterpreterResult();

            result.FunctionInterpreter = this;

            // Without an active modal function none of the typed branches apply, and control drops
            // to the axis-address error loop at the end.
            if (interpretationDataChannel.ActiveModalFunction != null)
            {
                // Asks the active modal function's CreateInstance for an instance bound to its own
                // code element. Every parameter set below goes onto this returned instance.
                SimpleFunction simpleFunction = (SimpleFunction)interpretationDataChannel.ActiveModalFunction.CreateInstance(
                    interpretationDataChannel.ActiveModalFunction.CodeElement);

                // Links the created function to this function's Channel as its Master, the same
                // link the tool set function receives below.
                simpleFunction.Master = this.Channel;

                // Move branch: it seeds the commuted axes, copies the block's values, may insert a
                // tool change, and then interprets the move. Both of its exits return, so the
                // cycle checks below are reached only for modal functions that are not a
                // MoveFunction.
                if (simpleFunction is MoveFunction)
                {
                    MoveFunction moveFunction = simpleFunction as MoveFunction;
                    // These two values start from embedded defaults and are overwritten only when
                    // the block gives the matching keys. They are later compared with the active
                    // tool's Number and SubNumber and passed to SetTool and SetSubTool.
                    int channelNumber = EmbeddedDataReader.ReadInt32(86156);
                    int channelSubNumber = EmbeddedDataReader.ReadInt32(86160);

                    // Each commuted axis gets entries without a value under both its absolute and
                    // relative letters, unless the move already holds them. Their Implicit flags
                    // are true when the embedded integer is non-zero. Such placeholders never
                    // count as values in the empty-block check below unless a block value replaces
                    // them.
                    foreach (var commutedAxis in interpretationDataChannel.CommutedAxes)
                    {
                        if (!moveFunction.FunctionParameters.ContainsKey(commutedAxis.Value.Item2.Letter))
                        {
                            FunctionParameter<double> commutedAxisPositionFunctionParameter =
                                new FunctionParameter<double>(commutedAxis.Value.Item2.Letter);
                            commutedAxisPositionFunctionParameter.Implicit = EmbeddedDataReader.ReadInt32(86164) != 0;

                            moveFunction.FunctionParameters.Add(commutedAxis.Value.Item2.Letter, commutedAxisPositionFunctionParameter);
                        }

                        if (!moveFunction.FunctionParameters.ContainsKey(commutedAxis.Value.Item2.LetterRelative))
                        {
                            FunctionParameter<double> commutedAxisPositionFunctionParameter =
                                new FunctionParameter<double>(commutedAxis.Value.Item2.LetterRelative);
                            commutedAxisPositionFunctionParameter.Implicit = EmbeddedDataReader.ReadInt32(86168) != 0;

                            moveFunction.FunctionParameters.Add(commutedAxis.Value.Item2.LetterRelative, commutedAxisPositionFunctionParameter);
                        }
                    }

                    // Routes every valued block parameter. Axis addresses go into
                    // FunctionParameters, and other keys go to setters that depend on the move
                    // type. The chain is if/else, so a key that matches an earlier test never
                    // reaches the circular or normal-linear tests. The speed check after the chain
                    // is a separate if, and runs for every valued key.
                    foreach (var functionParameter in ParameterValues)
                    {
                        if (functionParameter.Value.HasValue)
                        {
                            if (IsAxisAddress(functionParameter.Key))
                            {
                                FunctionParameter<double> functionParameterNew =
                                    CreateFunctionParameter(functionParameter, _InterpretationData, result);

                                // Adding or overwriting keeps one entry per address. A block value
                                // replaces a commuted-axis placeholder, or any value the move
                                // instance already held, under the same key.
                                if (!moveFunction.FunctionParameters.ContainsKey(functionParameter.Key))
                                {
                                    moveFunction.FunctionParameters.Add(functionParameter.Key, functionParameterNew);
                                }
                                else
                                {
                                    moveFunction.FunctionParameters[functionParameter.Key] = functionParameterNew;
                                }
                            }
                            else if (functionParameter.Key == StringResources.ReadString(8338))
                            {
                                // The feed goes through SetFeed instead of into
                                // FunctionParameters.
                                moveFunction.SetFeed(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                            }
                            else if (functionParameter.Key == StringResources.ReadString(1480))
                            {
                                // The int cast truncates toward zero, so a resolved 12.7 becomes
                                // 12 and -3.9 becomes -3.
                                channelNumber =
                                    (int)GetFunctionParameterValue<double>(functionParameter.Value, _InterpretationData, result);
                            }
                            else if (functionParameter.Key == StringResources.ReadString(9000))
                            {
                                // The sub-number is truncated the same way. Neither this value nor
                                // the number above is written to the move function itself.
                                channelSubNumber =
                                    (int)GetFunctionParameterValue<double>(functionParameter.Value, _InterpretationData, result);
                            }
                            else if (simpleFunction is CircularMoveFunction)
                            {
                                // Keys for I, J, K and radius exist only for circular moves. Any
                                // other valued key that is not an axis address is ignored for a
                                // circular move.
                                CircularMoveFunction circularMoveFunction = simpleFunction as CircularMoveFunction;

                                if (functionParameter.Key == StringResources.ReadString(9101))
                                {
                                    circularMoveFunction.SetI(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                                else if (functionParameter.Key == StringResources.ReadString(9077))
                                {
                                    circularMoveFunction.SetJ(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                                else if (functionParameter.Key == StringResources.ReadString(9080))
                                {
                                    circularMoveFunction.SetK(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                                else if (functionParameter.Key == StringResources.ReadString(9083))
                                {
                                    circularMoveFunction.SetRadius(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                            }
                            else if (simpleFunction is NormalLinearMove)
                            {
                                // Each of two pairs of keys feeds one setter: the first pair feeds
                                // radius and the second feeds angle. If both keys of a pair are
                                // present, the setter is called once for each, in dictionary
                                // enumeration order.
                                NormalLinearMove normalLinearMove = (moveFunction as NormalLinearMove);

                                if (functionParameter.Key == StringResources.ReadString(11358) ||
                                    functionParameter.Key == StringResources.ReadString(11363))
                                {
                                    normalLinearMove.SetRadius(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                                else if (functionParameter.Key == StringResources.ReadString(11370) ||
                                    functionParameter.Key == StringResources.ReadString(11375))
                                {
                                    normalLinearMove.SetAngle(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                            }
                            // This test sits outside the else-if chain, so the speed keys are
                            // checked even when an earlier branch already handled the key.
                            // moveFunction and simpleFunction refer to the same object here.
                            if (simpleFunction is LinearMoveFunction)
                            {
                                LinearMoveFunction linearMoveFunction = moveFunction as LinearMoveFunction;

                                // Either of two keys sets the speed. A speed set here keeps the
                                // move alive in the empty-block check that follows, even when no
                                // FunctionParameters entry has a value.
                                if (functionParameter.Key == StringResources.ReadString(11382) ||
                                    functionParameter.Key == StringResources.ReadString(11387))
                                {
                                    linearMoveFunction.SetSpeed(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                }
                            }
                        }
                    }

                    // Skips the move, and any tool change, when every FunctionParameters entry
                    // lacks a value and the move has no Speed value. A move that is not a
                    // LinearMoveFunction always returns here in that case, because the
                    // null-conditional yields null, which is not true. InterpretationData has not
                    // yet been assigned on the returned result. The tool number and sub-number
                    // read above are dropped.
                    if (!moveFunction.FunctionParameters.Any(v => v.Value.HasValue))
                    {
                        if ((moveFunction as LinearMoveFunction)?.Speed.HasValue != true)
                        {
                            return new List<InterpreterResult> { result };
                        }
                    }

                    // This snapshot is taken before the tool set runs. The result and its snapshot
                    // are kept only if a tool change is emitted; otherwise result is replaced
                    // further down.
                    result.FunctionInterpreter = this;
                    result.InterpretationData = _InterpretationData.Clone();

                    // Holds the tool-change result, if there is one, first, followed by one result
                    // per move result, in that order.
                    List<InterpreterResult> results = new List<InterpreterResult>();

                    // Looks up the interpreted channel through the indexer instead of the earlier
                    // FirstOrDefault search; both use the same interpreted channel index.
                    InterpretationDataChannel interpretedChannel =
                        _InterpretationData.Channels[_InterpretationData.InterpretedChannelIndex];

                    // A tool change is added only when the number reaches the embedded threshold
                    // and the number or the sub-number differs from the active tool. If
                    // both match, no ToolSetFunction is run.
                    if (channelNumber >= EmbeddedDataReader.ReadInt32(86172) &&
                        (interpretedChannel.ActiveTool.Number != channelNumber ||
                        interpretedChannel.ActiveTool.SubNumber != channelSubNumber))
                    {
                        // The tool set is built directly rather than parsed from code. Its tool
                        // and sub-tool parameters are named with the same resource keys the block
                        // used, and carry the truncated numbers.
                        ToolSetFunction toolSetFunction = new ToolSetFunction();

                        toolSetFunction.Master = this.Channel;

                        toolSetFunction.SetTool(
                            new FunctionParameter<int>(StringResources.ReadString(1480), channelNumber, null));

                        toolSetFunction.SetSubTool(
                            new FunctionParameter<int>(StringResources.ReadString(9000), channelSubNumber, null));

                        // Interpreted against the live _InterpretationData, the same object the
                        // move is interpreted against afterwards. Any channel changes the tool set
                        // makes are therefore visible to the move.
                        var toolSetFunctionResult = toolSetFunction.Interprete(_InterpretationData);

                        // Reuses the returned sequence when it already is a list. Otherwise ToList
                        // runs it once, so the two SelectMany passes below do not enumerate a lazy
                        // sequence twice and interpret the tool set twice.
                        IList<InterpreterResult> toolSetFunctionInterpreterResults = toolSetFunctionResult as IList<InterpreterResult>;

                        if (toolSetFunctionInterpreterResults == null)
                            toolSetFunctionInterpreterResults = toolSetFunctionResult.ToList();

                        // Flattens the action blocks of every tool-set result into this one
                        // result.
                        foreach (var actionBlock in toolSetFunctionInterpreterResults.SelectMany(r => r.MachineActionsBlock))
                        {
                            result.MachineActionsBlock.Add(actionBlock);
                        }

                        // Tool-set exceptions are merged as well, so errors from the tool change
                        // sit on the same result as its actions.
                        result.Exceptions.AddRange(
                            toolSetFunctionInterpreterResults.SelectMany(r => r.Exceptions));

                        // InitialInterpretationData is cloned after the tool set was interpreted,
                        // while InterpretationData was cloned before it.
                        result.InitialInterpretationData = _InterpretationData.Clone();

                        results.Add(result);
                    }

                    // Each added result gets its own object. If no tool-change result was added,
                    // the earlier result is simply dropped here.
                    result = new InterpreterResult();

                    // Interpreted against the same shared data the tool set used.
                    var moveFunctionResult = moveFunction.Interprete(_InterpretationData);

                    // The result sequence is materialized once, in the same way as for the tool
                    // set.
                    IList<InterpreterResult> moveFunctionInterpreterResults = moveFunctionResult as IList<InterpreterResult>;

                    if (moveFunctionInterpreterResults == null)
                        moveFunctionInterpreterResults = moveFunctionResult.ToList();

                    // Copies each move result into a result owned by this list. The copy takes
                    // action blocks, exceptions, both data snapshots and the interpreter, which
                    // stays the move's own interpreter rather than this ModalFunction.
                    foreach (var moveFunctionInterpreterResult in moveFunctionInterpreterResults)
                    {
                        foreach (var actionBlock in moveFunctionInterpreterResult.MachineActionsBlock)
                        {
                            result.MachineActionsBlock.Add(actionBlock);
                        }

                        result.Exceptions.AddRange(moveFunctionInterpreterResult.Exceptions);
                        // Both data snapshots are taken from the move result by reference, not
                        // cloned here.
                        result.InterpretationData = moveFunctionInterpreterResult.InterpretationData;
                        result.FunctionInterpreter = moveFunctionInterpreterResult.FunctionInterpreter;
                        result.InitialInterpretationData = moveFunctionInterpreterResult.InitialInterpretationData;

                        results.Add(result);

                        // Prepares the next copy. After the last pass this spare object is
                        // discarded.
                        result = new InterpreterResult();
                    }

                    // If the move yields no results and no tool change was emitted, the returned
                    // list is empty.
                    return results;
                }

                // Cycle branch. All four cycle branches below share one routing scheme driven by
                // embedded values; only the address length, character index, comparison values and
                // base differ. Each branch ends by returning its cycle's own Interprete result.
                if (simpleFunction is FrontTappingCycle)
                {
                    FrontTappingCycle frontTappingCycle = simpleFunction as FrontTappingCycle;

                    frontTappingCycle.Master = this.Channel;

                    // Only valued parameters with a non-null key of the embedded length are used.
                    // One character of each, at an embedded index, selects the setter.
                    foreach (var functionParameter in ParameterValues)
                    {
                        if (!functionParameter.Value.HasValue || functionParameter.Key == null ||
                            functionParameter.Key.Length != EmbeddedDataReader.ReadInt32(86176))
                            continue;

                        char letter = functionParameter.Key[EmbeddedDataReader.ReadInt32(86180)];

                        // Characters up to an embedded bound are matched against two embedded
                        // values, for E and K. A character in that range that matches neither is
                        // ignored. Above the bound, two more values select L and the integer B,
                        // and every other character goes to the switch.
                        if (letter <= EmbeddedDataReader.ReadInt32(86184))
                        {
                            if (letter == EmbeddedDataReader.ReadInt32(86188))
                                frontTappingCycle.SetE(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                            else if (letter == EmbeddedDataReader.ReadInt32(86192))
                                frontTappingCycle.SetK(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86196))
                        {
                            frontTappingCycle.SetL(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86200))
                        {
                            // B, D and A take integer parameters, so their resolved values are
                            // truncated toward zero by CreateIntegerFunctionParameter.
                            frontTappingCycle.SetB(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else
                        {
                            // The character's offset from an embedded base picks the setter.
                            // Offsets 0 and 1 go to the integer setters D and A, and offsets 2, 5,
                            // 7, 8 and 10 go to C, M, X, Z and Y. Any other offset is ignored. For
                            // example, a character seven above the base calls SetX.
                            switch (letter - EmbeddedDataReader.ReadInt32(86204))
                            {
                                case 8:
                                    frontTappingCycle.SetZ(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 5:
                                    frontTappingCycle.SetM(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 10:
                                    frontTappingCycle.SetY(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 7:
                                    frontTappingCycle.SetX(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 2:
                                    frontTappingCycle.SetC(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 0:
                                    frontTappingCycle.SetD(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 1:
                                    frontTappingCycle.SetA(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                            }
                        }
                    }

                    // Every cycle parameter the block left without a value is replaced by a
                    // parameter built from just a resource name. The cycle therefore receives an
                    // object for each of its eleven addresses, whether or not the block gave a
                    // value.
                    if (!frontTappingCycle.Z.HasValue)
                    {
                        frontTappingCycle.SetZ(
                            new FunctionParameter<double>(StringResources.ReadString(2879)));
                    }

                    if (!frontTappingCycle.M.HasValue)
                    {
                        frontTappingCycle.SetM(
                            new FunctionParameter<double>(StringResources.ReadString(8329)));
                    }

                    if (!frontTappingCycle.E.HasValue)
                    {
                        frontTappingCycle.SetE(
                            new FunctionParameter<double>(StringResources.ReadString(2876)));
                    }

                    if (!frontTappingCycle.L.HasValue)
                    {
                        frontTappingCycle.SetL(
                            new FunctionParameter<double>(StringResources.ReadString(9074)));
                    }

                    if (!frontTappingCycle.X.HasValue)
                    {
                        frontTappingCycle.SetX(
                            new FunctionParameter<double>(StringResources.ReadString(8335)));
                    }

                    if (!frontTappingCycle.Y.HasValue)
                    {
                        frontTappingCycle.SetY(
                            new FunctionParameter<double>(StringResources.ReadString(3165)));
                    }

                    if (!frontTappingCycle.K.HasValue)
                    {
                        frontTappingCycle.SetK(
                            new FunctionParameter<double>(StringResources.ReadString(8338)));
                    }

                    if (!frontTappingCycle.C.HasValue)
                    {
                        frontTappingCycle.SetC(
                            new FunctionParameter<double>(StringResources.ReadString(9101)));
                    }

                    if (!frontTappingCycle.D.HasValue)
                    {
                        frontTappingCycle.SetD(
                            new FunctionParameter<int>(StringResources.ReadString(9614)));
                    }

                    if (!frontTappingCycle.A.HasValue)
                    {
                        frontTappingCycle.SetA(
                            new FunctionParameter<int>(StringResources.ReadString(9098)));
                    }

                    if (!frontTappingCycle.B.HasValue)
                    {
                        frontTappingCycle.SetB(
                            new FunctionParameter<int>(StringResources.ReadString(9083)));
                    }

                    // The cycle's results are returned as they are. The result created earlier in
                    // this method is not among them.
                    return frontTappingCycle.Interprete(_InterpretationData);
                }

                // Uses the same routing and defaulting as the front tapping branch, with its own
                // embedded constants. The switch cases are listed in a different order but map
                // offsets to the same setters.
                if (simpleFunction is SideTappingCycle)
                {
                    SideTappingCycle sideTappingCycle = simpleFunction as SideTappingCycle;

                    sideTappingCycle.Master = this.Channel;

                    foreach (var functionParameter in ParameterValues)
                    {
                        if (!functionParameter.Value.HasValue || functionParameter.Key == null ||
                            functionParameter.Key.Length != EmbeddedDataReader.ReadInt32(86208))
                            continue;

                        char letter = functionParameter.Key[EmbeddedDataReader.ReadInt32(86212)];

                        if (letter <= EmbeddedDataReader.ReadInt32(86216))
                        {
                            if (letter == EmbeddedDataReader.ReadInt32(86220))
                                sideTappingCycle.SetE(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                            else if (letter == EmbeddedDataReader.ReadInt32(86224))
                                sideTappingCycle.SetK(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86228))
                        {
                            sideTappingCycle.SetL(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86232))
                        {
                            sideTappingCycle.SetB(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else
                        {
                            switch (letter - EmbeddedDataReader.ReadInt32(86236))
                            {
                                case 10:
                                    sideTappingCycle.SetY(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 7:
                                    sideTappingCycle.SetX(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 8:
                                    sideTappingCycle.SetZ(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 5:
                                    sideTappingCycle.SetM(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 2:
                                    sideTappingCycle.SetC(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 0:
                                    sideTappingCycle.SetD(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 1:
                                    sideTappingCycle.SetA(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                            }
                        }
                    }

                    // The defaults are filled in a different order than in the front cycles, but
                    // each missing address still gets one resource-named parameter.
                    if (!sideTappingCycle.Y.HasValue)
                    {
                        sideTappingCycle.SetY(
                            new FunctionParameter<double>(StringResources.ReadString(3165)));
                    }

                    if (!sideTappingCycle.X.HasValue)
                    {
                        sideTappingCycle.SetX(
                            new FunctionParameter<double>(StringResources.ReadString(8335)));
                    }

                    if (!sideTappingCycle.E.HasValue)
                    {
                        sideTappingCycle.SetE(
                            new FunctionParameter<double>(StringResources.ReadString(2876)));
                    }

                    if (!sideTappingCycle.L.HasValue)
                    {
                        sideTappingCycle.SetL(
                            new FunctionParameter<double>(StringResources.ReadString(9074)));
                    }

                    if (!sideTappingCycle.Z.HasValue)
                    {
                        sideTappingCycle.SetZ(
                            new FunctionParameter<double>(StringResources.ReadString(2879)));
                    }

                    if (!sideTappingCycle.M.HasValue)
                    {
                        sideTappingCycle.SetM(
                            new FunctionParameter<double>(StringResources.ReadString(8329)));
                    }

                    if (!sideTappingCycle.K.HasValue)
                    {
                        sideTappingCycle.SetK(
                            new FunctionParameter<double>(StringResources.ReadString(8338)));
                    }

                    if (!sideTappingCycle.C.HasValue)
                    {
                        sideTappingCycle.SetC(
                            new FunctionParameter<double>(StringResources.ReadString(9101)));
                    }

                    if (!sideTappingCycle.D.HasValue)
                    {
                        sideTappingCycle.SetD(
                            new FunctionParameter<int>(StringResources.ReadString(9614)));
                    }

                    if (!sideTappingCycle.A.HasValue)
                    {
                        sideTappingCycle.SetA(
                            new FunctionParameter<int>(StringResources.ReadString(9098)));
                    }

                    if (!sideTappingCycle.B.HasValue)
                    {
                        sideTappingCycle.SetB(
                            new FunctionParameter<int>(StringResources.ReadString(9083)));
                    }

                    return sideTappingCycle.Interprete(_InterpretationData);
                }

                // Routing and defaulting match the side tapping branch, using this branch's
                // embedded constants.
                if (simpleFunction is DiameterDrillingCycle)
                {
                    DiameterDrillingCycle diameterDrillingCycle = simpleFunction as DiameterDrillingCycle;

                    diameterDrillingCycle.Master = this.Channel;

                    foreach (var functionParameter in ParameterValues)
                    {
                        if (!functionParameter.Value.HasValue || functionParameter.Key == null ||
                            functionParameter.Key.Length != EmbeddedDataReader.ReadInt32(86240))
                            continue;

                        char letter = functionParameter.Key[EmbeddedDataReader.ReadInt32(86244)];

                        if (letter <= EmbeddedDataReader.ReadInt32(86248))
                        {
                            if (letter == EmbeddedDataReader.ReadInt32(86252))
                                diameterDrillingCycle.SetE(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                            else if (letter == EmbeddedDataReader.ReadInt32(86256))
                                diameterDrillingCycle.SetK(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86260))
                        {
                            diameterDrillingCycle.SetL(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86264))
                        {
                            diameterDrillingCycle.SetB(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else
                        {
                            switch (letter - EmbeddedDataReader.ReadInt32(86268))
                            {
                                case 10:
                                    diameterDrillingCycle.SetY(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 7:
                                    diameterDrillingCycle.SetX(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 8:
                                    diameterDrillingCycle.SetZ(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 5:
                                    diameterDrillingCycle.SetM(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 2:
                                    diameterDrillingCycle.SetC(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 0:
                                    diameterDrillingCycle.SetD(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 1:
                                    diameterDrillingCycle.SetA(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                            }
                        }
                    }

                    if (!diameterDrillingCycle.Y.HasValue)
                    {
                        diameterDrillingCycle.SetY(
                            new FunctionParameter<double>(StringResources.ReadString(3165)));
                    }

                    if (!diameterDrillingCycle.X.HasValue)
                    {
                        diameterDrillingCycle.SetX(
                            new FunctionParameter<double>(StringResources.ReadString(8335)));
                    }

                    if (!diameterDrillingCycle.E.HasValue)
                    {
                        diameterDrillingCycle.SetE(
                            new FunctionParameter<double>(StringResources.ReadString(2876)));
                    }

                    if (!diameterDrillingCycle.L.HasValue)
                    {
                        diameterDrillingCycle.SetL(
                            new FunctionParameter<double>(StringResources.ReadString(9074)));
                    }

                    if (!diameterDrillingCycle.Z.HasValue)
                    {
                        diameterDrillingCycle.SetZ(
                            new FunctionParameter<double>(StringResources.ReadString(2879)));
                    }

                    if (!diameterDrillingCycle.M.HasValue)
                    {
                        diameterDrillingCycle.SetM(
                            new FunctionParameter<double>(StringResources.ReadString(8329)));
                    }

                    if (!diameterDrillingCycle.K.HasValue)
                    {
                        diameterDrillingCycle.SetK(
                            new FunctionParameter<double>(StringResources.ReadString(8338)));
                    }

                    if (!diameterDrillingCycle.C.HasValue)
                    {
                        diameterDrillingCycle.SetC(
                            new FunctionParameter<double>(StringResources.ReadString(9101)));
                    }

                    if (!diameterDrillingCycle.D.HasValue)
                    {
                        diameterDrillingCycle.SetD(
                            new FunctionParameter<int>(StringResources.ReadString(9614)));
                    }

                    if (!diameterDrillingCycle.A.HasValue)
                    {
                        diameterDrillingCycle.SetA(
                            new FunctionParameter<int>(StringResources.ReadString(9098)));
                    }

                    if (!diameterDrillingCycle.B.HasValue)
                    {
                        diameterDrillingCycle.SetB(
                            new FunctionParameter<int>(StringResources.ReadString(9083)));
                    }

                    return diameterDrillingCycle.Interprete(_InterpretationData);
                }

                // Routing and defaulting match the front tapping branch, using this branch's
                // embedded constants.
                if (simpleFunction is FrontDrillingCycle)
                {
                    FrontDrillingCycle frontDrillingCycle = simpleFunction as FrontDrillingCycle;

                    frontDrillingCycle.Master = this.Channel;

                    foreach (var functionParameter in ParameterValues)
                    {
                        if (!functionParameter.Value.HasValue || functionParameter.Key == null ||
                            functionParameter.Key.Length != EmbeddedDataReader.ReadInt32(86272))
                            continue;

                        char letter = functionParameter.Key[EmbeddedDataReader.ReadInt32(86276)];

                        if (letter <= EmbeddedDataReader.ReadInt32(86280))
                        {
                            if (letter == EmbeddedDataReader.ReadInt32(86284))
                                frontDrillingCycle.SetE(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                            else if (letter == EmbeddedDataReader.ReadInt32(86288))
                                frontDrillingCycle.SetK(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86292))
                        {
                            frontDrillingCycle.SetL(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else if (letter == EmbeddedDataReader.ReadInt32(86296))
                        {
                            frontDrillingCycle.SetB(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                        }
                        else
                        {
                            switch (letter - EmbeddedDataReader.ReadInt32(86300))
                            {
                                case 8:
                                    frontDrillingCycle.SetZ(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 5:
                                    frontDrillingCycle.SetM(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 10:
                                    frontDrillingCycle.SetY(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 7:
                                    frontDrillingCycle.SetX(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 2:
                                    frontDrillingCycle.SetC(CreateFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 0:
                                    frontDrillingCycle.SetD(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                                case 1:
                                    frontDrillingCycle.SetA(CreateIntegerFunctionParameter(functionParameter, _InterpretationData, result));
                                    break;
                            }
                        }
                    }

                    if (!frontDrillingCycle.Z.HasValue)
                    {
                        frontDrillingCycle.SetZ(
                            new FunctionParameter<double>(StringResources.ReadString(2879)));
                    }

                    if (!frontDrillingCycle.M.HasValue)
                    {
                        frontDrillingCycle.SetM(
                            new FunctionParameter<double>(StringResources.ReadString(8329)));
                    }

                    if (!frontDrillingCycle.E.HasValue)
                    {
                        frontDrillingCycle.SetE(
                            new FunctionParameter<double>(StringResources.ReadString(2876)));
                    }

                    if (!frontDrillingCycle.L.HasValue)
                    {
                        frontDrillingCycle.SetL(
                            new FunctionParameter<double>(StringResources.ReadString(9074)));
                    }

                    if (!frontDrillingCycle.X.HasValue)
                    {
                        frontDrillingCycle.SetX(
                            new FunctionParameter<double>(StringResources.ReadString(8335)));
                    }

                    if (!frontDrillingCycle.Y.HasValue)
                    {
                        frontDrillingCycle.SetY(
                            new FunctionParameter<double>(StringResources.ReadString(3165)));
                    }

                    if (!frontDrillingCycle.K.HasValue)
                    {
                        frontDrillingCycle.SetK(
                            new FunctionParameter<double>(StringResources.ReadString(8338)));
                    }

                    if (!frontDrillingCycle.C.HasValue)
                    {
                        frontDrillingCycle.SetC(
                            new FunctionParameter<double>(StringResources.ReadString(9101)));
                    }

                    if (!frontDrillingCycle.D.HasValue)
                    {
                        frontDrillingCycle.SetD(
                            new FunctionParameter<int>(StringResources.ReadString(9614)));
                    }

                    if (!frontDrillingCycle.A.HasValue)
                    {
                        frontDrillingCycle.SetA(
                            new FunctionParameter<int>(StringResources.ReadString(9098)));
                    }

                    if (!frontDrillingCycle.B.HasValue)
                    {
                        frontDrillingCycle.SetB(
                            new FunctionParameter<int>(StringResources.ReadString(9083)));
                    }

                    // This is the last typed branch. A modal function of any other type falls
                    // through to the axis error loop below.
                    return frontDrillingCycle.Interprete(_InterpretationData);
                }
            }

            // Reached when no modal function is active or when it is none of the handled types.
            // Each valued axis address then adds one exception, positioned at this function's
            // Channel. Non-axis addresses are ignored.
            foreach (var functionParameter in ParameterValues)
            {
                if (functionParameter.Value.HasValue && IsAxisAddress(functionParameter.Key))
                {
                    List<InterpreterException> exceptions = result.Exceptions;

                    InterpreterException exception = new InterpreterException(StringResources.ReadString(16294), null);
                    exception.SetErrorPosition(Channel);

                    exceptions.Add(exception);
                }
            }

            // A block without valued axis addresses returns a single result that holds no
            // exceptions from this loop.
            return new List<InterpreterResult> { result };
        }

        /// <summary>
        /// Returns a new ModalFunction bound to the given code element, starting with the empty
        /// ParameterValues from the constructor.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ModalFunction instance = new ModalFunction();
            instance.SetCodeElement(_FunctionCodeElement);
            return instance;
        }

        public override bool ResumeInterpretation(InterpretationDataChannel _InterpretationData)
        {
            // True only when the function for the channel's first token is a LinearMoveFunction,
            // no last motion function is recorded, and MoveInChamferRadius is set. In every other
            // case it returns false.
            return (_InterpretationData.Interpreter.GetFunction(_InterpretationData.FirstToken) is LinearMoveFunction &&
                _InterpretationData.LastMotionFunction == null) ? _InterpretationData.MoveInChamferRadius : false;
        }

        /// <summary>
        /// Runs after interpretation, with the whole result list. When the active modal function is
        /// linear and a result's linear move reports HasChamferRadius, that move sets its modal
        /// state. _Result may then be replaced in _Results with a resumed move that continues into
        /// a later result, and _Results is changed in place.
        /// </summary>
        public override void PostInterprete(InterpreterResult _Result, List<InterpreterResult> _Results)
        {
            // Works on a clone of the result's data. That clone is what SetModalFunction and
            // ResumeMove receive, and what the later result is finally given.
            InterpretationDataGeneral interpretationDataGeneral = _Result.InterpretationData?.Clone();
            InterpretationDataChannel interpretationDataChannel = interpretationDataGeneral?.Channels.FirstOrDefault(
                k =>
                    k.Key == interpretationDataGeneral.InterpretedChannelIndex).Value;

            // Finds the channel in the result's initial snapshot, using the interpreted channel
            // index from the current snapshot.
            InterpretationDataChannel interpretationDataChannel2 =
                _Result.InitialInterpretationData?.Clone()?.Channels.FirstOrDefault(
                    k =>
                        k.Key == interpretationDataGeneral.InterpretedChannelIndex).Value;

            // The channel's active modal function is recreated only to test its type. A modal
            // function that is not linear leaves the result untouched.
            IInterpretableFunction modalMotionFunction =
                interpretationDataChannel?.ActiveModalFunction?.CreateInstance(interpretationDataChannel.ActiveModalFunction.CodeElement);

            if (modalMotionFunction is LinearMoveFunction)
            {
                foreach (var actionBlock in _Result.MachineActionsBlock)
                {
                    // Only the first linear move action in each block is considered.
                    MachineAction machineAction =
                        actionBlock.MachineActions.FirstOrDefault(ma => ma.SourceFunction is LinearMoveFunction);

                    LinearMoveFunction linearMoveFunction = machineAction?.SourceFunction as LinearMoveFunction;

                    if (linearMoveFunction != null && linearMoveFunction.HasChamferRadius)
                    {
                        // Prefers the initial snapshot's compensation angle, and falls back to the
                        // current channel's angle when the initial snapshot had no matching
                        // channel.
                        double compensationAngle = interpretationDataChannel2 != null
                            ? interpretationDataChannel2.CompensationAngle
                            : interpretationDataChannel.CompensationAngle;

                        // Called for every qualifying block, before the resume step and regardless
                        // of its outcome.
                        linearMoveFunction.SetModalFunction(interpretationDataGeneral, _Result, compensationAngle);

                        // The resume step needs a recorded last motion function on the cloned
                        // channel. Without one, only SetModalFunction has run.
                        if (interpretationDataChannel.LastMotionFunction != null)
                        {
                            var indexResult = _Results.IndexOf(_Result);

                            // Finds the first later result whose interpreter is neither a move
                            // function nor another ModalFunction. That result is where the move is
                            // resumed.
                            var outInterpreterResult =
                                _Results.FirstOrDefault(r => !(r.FunctionInterpreter is MoveFunctionBase ||
                                    r.FunctionInterpreter is ModalFunction) && _Results.IndexOf(r) > indexResult);

                            if (outInterpreterResult != null)
                            {
                                // The resume happens only when that result sits exactly the
                                // embedded offset after _Result; for _Result at index 3 it must be
                                // at index 3 plus that offset. A later result anywhere else adds
                                // an exception to _Result instead, and no later result at all
                                // leaves the list unchanged.
                                if (_Results.IndexOf(outInterpreterResult) == indexResult + EmbeddedDataReader.ReadInt32(86312))
                                {
                                    // Scans the later result's blocks in order and keeps the first
                                    // linear move action found.
                                    foreach (var outActionBlock in outInterpreterResult.MachineActionsBlock)
                                    {
                                        machineAction =
                                            outActionBlock.MachineActions.FirstOrDefault(ma => ma.SourceFunction is LinearMoveFunction);

                                        if (machineAction != null)
                                            break;
                                    }

                                    LinearMoveFunction resumedLinearMoveFunction = machineAction?.SourceFunction as LinearMoveFunction;

                                    if (resumedLinearMoveFunction != null)
                                    {
                                        // Steps the channel master point with the resumed move
                                        // before ResumeMove runs. Both outcomes below then call
                                        // RollbackPositionWithoutSetting on that master point.
                                        interpretationDataChannel.MasterPointOriginInsideChannel.LinearMoveToMasterPoint(resumedLinearMoveFunction);

                                        // ResumeMove receives the cloned current data and the
                                        // later result's own data. A null return resumes nothing
                                        // and leaves the list as it was, apart from the earlier
                                        // SetModalFunction call.
                                        var interpreterResults =
                                            linearMoveFunction.ResumeMove(interpretationDataGeneral, outInterpreterResult.InterpretationData);

                                        if (interpreterResults == null)
                                            interpretationDataChannel.MasterPointOriginInsideChannel.RollbackPositionWithoutSetting();

                                        if (interpreterResults != null)
                                        {
                                            // The resumed results are materialized before the
                                            // rollback, so a lazy sequence is evaluated while the
                                            // master point is still stepped.
                                            List<InterpreterResult> resultActions =
                                                interpreterResults.ToList();

                                            interpretationDataChannel.MasterPointOriginInsideChannel.RollbackPositionWithoutSetting();

                                            // Only the first resumed result takes _Result's index,
                                            // and any further resumed results are dropped. If
                                            // ResumeMove yields an empty sequence, _Result is
                                            // removed with nothing in its place.
                                            _Results.Remove(_Result);

                                            var fIResultAction = resultActions.FirstOrDefault();

                                            if (fIResultAction != null)
                                            {
                                                // Carries _Result's exceptions and warnings onto the
                                                // replacement, so they stay in the list after
                                                // _Result is removed.
                                                fIResultAction.Exceptions.AddRange(_Result.Exceptions);
                                                fIResultAction.Warnings.AddRange(_Result.Warnings);

                                                _Results.Insert(indexResult, fIResultAction);

                                                // The later result now carries the cloned data that
                                                // the resume worked with.
                                                outInterpreterResult.InterpretationData = interpretationDataGeneral;

                                                // If the replacement's final machine action is a
                                                // Movement, its axis end points become the starting
                                                // values of the later result's move.
                                                var mBlock = fIResultAction.MachineActionsBlock.LastOrDefault()?.MachineActions.LastOrDefault();

                                                if (mBlock is Movement)
                                                {
                                                    foreach (var segmentAction in (mBlock as Movement).AxisSegments)
                                                    {
                                                        // The resumed action is cast again on every pass. If
                                                        // it is not a Movement, no segment is changed.
                                                        Movement resumedMovement = machineAction as Movement;

                                                        if (resumedMovement != null)
                                                        {
                                                            var axisSegment =
                                                                resumedMovement.AxisSegments.FirstOrDefault(s => Equals(s.Axis.Name, segmentAction.Axis.Name));

                                                            if (axisSegment != null)
                                                            {
                                                                // An absolute segment with the same axis name gets
                                                                // only its start point moved to the replacement's
                                                                // end; its own end point is kept.
                                                                axisSegment.StartPoint.Coordinate = segmentAction.EndPoint.Coordinate;
                                                                axisSegment.StartPoint.Offset = segmentAction.EndPoint.Offset;
                                                            }
                                                            else
                                                            {
                                                                // When no absolute segment matches, a relative
                                                                // segment on that axis is overwritten: its start and
                                                                // end both take the replacement's end point, and
                                                                // distance and direction are copied from the
                                                                // replacement segment.
                                                                axisSegment =
                                                                    resumedMovement.RelativeAxisSegments.FirstOrDefault(s => Equals(s.Axis.Name, segmentAction.Axis.Name));

                                                                if (axisSegment != null)
                                                                {
                                                                    axisSegment.StartPoint.Coordinate = segmentAction.EndPoint.Coordinate;
                                                                    axisSegment.StartPoint.Offset = segmentAction.EndPoint.Offset;
                                                                    axisSegment.EndPoint.Coordinate = segmentAction.EndPoint.Coordinate;
                                                                    axisSegment.EndPoint.Offset = segmentAction.EndPoint.Offset;
                                                                    axisSegment.Distance = segmentAction.Distance;
                                                                    axisSegment.Direction = segmentAction.Direction;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Adds an exception to _Result, positioned at its
                                    // interpreter's channel, when the next non-move result is not
                                    // at the expected distance.
                                    List<InterpreterException> exceptions = _Result.Exceptions;

                                    InterpreterException exception =
                                        new InterpreterException(StringResources.ReadString(16409), null);

                                    exception.SetErrorPosition(_Result.FunctionInterpreter.Channel);

                                    exceptions.Add(exception);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new double parameter under the same key. It holds the value resolved by
        /// GetFunctionParameterValue against the full interpretation data, along with the source
        /// parameter's negative flag.
        /// </summary>
        private FunctionParameter<double> CreateFunctionParameter(KeyValuePair<string, FunctionParameter<double>> _FunctionParameter,
            InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            return new FunctionParameter<double>(_FunctionParameter.Key,
                GetFunctionParameterValue<double>(_FunctionParameter.Value, _InterpretationData, _Result),
                IsFunctionParameterNegative(_FunctionParameter.Value));
        }

        /// <summary>
        /// Integer variant of the method above. The resolved double is cast to int and truncated
        /// toward zero, so 3.9 gives 3 and -1.5 gives -1.
        /// </summary>
        private FunctionParameter<int> CreateIntegerFunctionParameter(KeyValuePair<string, FunctionParameter<double>> _FunctionParameter,
            InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            return new FunctionParameter<int>(_FunctionParameter.Key,
                (int)GetFunctionParameterValue<double>(_FunctionParameter.Value, _InterpretationData, _Result),
                IsFunctionParameterNegative(_FunctionParameter.Value));
        }

        /// <summary>
        /// True only for an exact, case-sensitive match against one of ten resource strings. The
        /// move branch and the final error loop use it to separate axis words from other addresses.
        /// </summary>
        private static bool IsAxisAddress(string _Address)
        {
            return _Address == StringResources.ReadString(2879) ||
                _Address == StringResources.ReadString(2873) ||
                _Address == StringResources.ReadString(3165) ||
                _Address == StringResources.ReadString(4852) ||
                _Address == StringResources.ReadString(4855) ||
                _Address == StringResources.ReadString(2876) ||
                _Address == StringResources.ReadString(8329) ||
                _Address == StringResources.ReadString(8332) ||
                _Address == StringResources.ReadString(8335) ||
                _Address == StringResources.ReadString(9074);
        }
    }
}
