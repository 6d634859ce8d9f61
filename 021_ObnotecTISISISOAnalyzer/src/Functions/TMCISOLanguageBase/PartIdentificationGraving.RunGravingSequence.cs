/*
 * Prepares the machine for engraving by running five sub-functions in a fixed order: stop the main
 * spindle, switch that spindle to axis mode, a special hold, a G52 shift on Z, and a rapid move on
 * Z. Each sub-function gets this function's FunctionCode, and its blocks, exceptions and warnings
 * are appended to the shared InterpreterResult, so block order follows call order. The channel's
 * feed mode is then set to Variable. RapidMoveToPosition builds one rapid move over whichever of
 * X, Y, C, Z and E are given and hands its output to CollectResults.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Function PartIdentificationGraving
    /// </summary>
    public partial class PartIdentificationGraving : SimpleFunction
    {
        #region Methods

        private void RunGravingSequence(Interpreter.Data.InterpretationDataGeneral data, InterpreterResult result)
        {
            // Execution data for Channel's main sub-channel; it is used only at the end, to set
            // the feed mode once every step has been appended.
            var dataChannel = data.ChannelExecutionData(Channel, data.ChannelExecutionData(Channel).MainSubChannel);
            
            // stop spindle
            var stopSpindle = new StopSpindle();
            // Each sub-function gets this function's code, so the blocks it produces carry that
            // code.
            stopSpindle.FunctionCode = FunctionCode;

            // Takes the machine channel being interpreted, so the spindle stopped and switched to
            // axis mode is that channel's main spindle.
            var channel = data.EnvironmentData.EnvironmentData.Machine.GetChannels().FirstOrDefault(x => x.Value.ChannelNumber == data.ActiveChannel).Value;

            stopSpindle.FollowingSpindle(channel.MainSpindle);

            // ToList evaluates GetFunction once, so the block, exception and warning passes below
            // all read the same set of action results.
            var actionBlocks = stopSpindle.GetFunction(data).ToList();

            // Blocks from all returned actions are flattened in order and appended after any
            // blocks already in result.
            foreach (var actionBlock in actionBlocks.SelectMany(action => action.Blocks))
            {
                result.Blocks.Add(actionBlock);
            }

            // Exceptions and warnings from the sub-function are collected into result rather than
            // thrown here, so the sequence continues past them.
            result.Exceptions.AddRange(actionBlocks.SelectMany(x => x.Exceptions));
            result.Warnings.AddRange(actionBlocks.SelectMany(x => x.Warnings));


            // stopSpindle axis activation
            var spindleAxisActivation = new ActivationModeSpindleAxisIso();
            spindleAxisActivation.FunctionCode = FunctionCode;
            // The same main spindle that was just stopped is the one switched to axis mode.
            spindleAxisActivation.FollowingSpindle(channel.MainSpindle);
            
            
            // The variable is reused for each step, so each step's results are read before the
            // next step overwrites it.
            actionBlocks = spindleAxisActivation.GetFunction(data).ToList();
            
            foreach (var action in actionBlocks)
            {
                foreach (var actionBlock in action.Blocks)
                {
                    result.Blocks.Add(actionBlock);
                }
            }

            result.Exceptions.AddRange(actionBlocks.SelectMany(x => x.Exceptions));
            result.Warnings.AddRange(actionBlocks.SelectMany(x => x.Warnings));

            // hold special
            var pause = new PauseFunctionIsoC();
            pause.FunctionCode = FunctionCode;
            // The hold is driven by the HoldSpecial code, with its value read from embedded data.
            pause.HoldSpecial = new VariableAxisValueDouble(
                ExtendedData.GetCode(ExtendedData.Code.HoldSpecial),
                EmbeddedDataReader.GetDouble(92468),
                null);
          
            
            // Blocks, exceptions and warnings are copied from the hold, shift and rapid-move steps
            // into result.
            actionBlocks = pause.GetFunction(data).ToList();
            foreach (var actionBlock in actionBlocks.SelectMany(action => action.Blocks))
            {
                result.Blocks.Add(actionBlock);
            }
            result.Exceptions.AddRange(actionBlocks.SelectMany(x => x.Exceptions));
            result.Warnings.AddRange(actionBlocks.SelectMany(x => x.Warnings));


            // shifting G52
            var shiftingG52 = new AddingShiftingG52();
            shiftingG52.FunctionCode = FunctionCode;
            // The G52 shift applies only to Z, by auxDouble4, a class field whose value comes from
            // elsewhere in the class.
            shiftingG52.Shifting = new VariableAxisValueDouble(
                AxisType.Z.ToString(),
                auxDouble4,
                null);

            actionBlocks = shiftingG52.GetFunction(data).ToList();
            foreach (var actionBlock in actionBlocks.SelectMany(action => action.Blocks))
            {
                result.Blocks.Add(actionBlock);
            }
            result.Exceptions.AddRange(actionBlocks.SelectMany(x => x.Exceptions));
            result.Warnings.AddRange(actionBlocks.SelectMany(x => x.Warnings));

            // traverse
            var rapidMove = new RapidMoveFunction();
            rapidMove.FunctionCode = FunctionCode;
            // Only the Z ending point is set, so this rapid move has a Z target and no other axis.
            rapidMove.EndingPoint[AxisType.Z.ToString()] = new VariableAxisValueDouble(
                AxisType.Z.ToString(),
                EmbeddedDataReader.GetDouble(92476),
                null);

            actionBlocks = rapidMove.GetFunction(data).ToList();
            foreach (var actionBlock in actionBlocks.SelectMany(action => action.Blocks))
            {
                result.Blocks.Add(actionBlock);
            }
            result.Exceptions.AddRange(actionBlocks.SelectMany(x => x.Exceptions));
            result.Warnings.AddRange(actionBlocks.SelectMany(x => x.Warnings));

            // Feed mode switches to Variable only after the stop, activation, hold, shift and move
            // steps have been appended.
            dataChannel.FeedMode = EnumFeedMode.Variable;

        }

        /// <summary>
        /// Every axis parameter defaults to null, and only axes given a value become ending points.
        /// For example, passing x: 10 and z: 5 adds X and Z targets and leaves Y, C and E out of
        /// the move.
        /// </summary>
        private void RapidMoveToPosition(Interpreter.Data.InterpretationDataGeneral data,
            InterpreterResult result,
            double? x = null,
            double? y = null,
            double? c = null,
            double? z = null,
            double? e = null)
        {
            var rapidMove = new RapidMoveFunction();
            rapidMove.FunctionCode = FunctionCode;

            if (x.HasValue)
                rapidMove.EndingPoint[AxisType.X.ToString()] = new VariableAxisValueDouble(
                    AxisType.X.ToString(), x.Value, null);

            if (y.HasValue)
                rapidMove.EndingPoint[AxisType.Y.ToString()] = new VariableAxisValueDouble(
                    AxisType.Y.ToString(), y.Value, null);


            if (c.HasValue)
                rapidMove.EndingPoint[AxisType.C.ToString()] = new VariableAxisValueDouble(
                    AxisType.C.ToString(), c.Value, null);

            if (z.HasValue)
                rapidMove.EndingPoint[AxisType.Z.ToString()] = new VariableAxisValueDouble(
                    AxisType.Z.ToString(), z.Value, null);

            if (e.HasValue)
                rapidMove.EndingPoint[AxisType.E.ToString()] = new VariableAxisValueDouble(
                    AxisType.E.ToString(), e.Value, null);


            // Unlike RunGravingSequence, this passes GetFunction's output straight to
            // CollectResults without copying it into a list first.
            var results = rapidMove.GetFunction(data);
            CollectResults(result, results);
        }

        #endregion
    }
}
