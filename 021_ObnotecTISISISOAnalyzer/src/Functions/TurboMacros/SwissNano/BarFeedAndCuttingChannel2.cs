/*
 * Expands one macro call into a single interpreter result by running other interpreter functions
 * in turn and collecting their action blocks. Its R parameters come from the interpretation data:
 * R217 and R231 pick the tool and its offset, R213 the spindle speed, and R214, R216, R228 and
 * R240 the cut-off path. Before each group of sub-functions, the channel data for the current
 * GeneralID is switched to absolute positioning and a feed mode. When the method ends, the channel
 * is left in the ZX plane with per-minute feed. CreateInstance gives each parsed code element its
 * own instance, linked to that element as parent.
 */
#region Using Directives

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

using System;
using System.Linq;
using System.Collections.Generic;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.SwissNano
{

    #region CanalAlimentacionBarraCorteWF

    /// <summary>
    /// Turbo Make Macro Define SwissNano
    /// "Cut off workpiece and move outside of the one cut"
    /// "G941"
    /// </summary>
    [FunctionAttribute(HelpIdent = "G941")]
    public class BarFeedAndCuttingChannel2 : SimpleFunction
    {

        #region Constructores

        public BarFeedAndCuttingChannel2()
        {
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Blocks are appended in a fixed order: tool selection, spindle start, then either the
        /// linear move plus arc or a single rapid Y move. The returned list always holds exactly
        /// one result.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {

            #region Inicializaciones

            InterpretationDataChannel InterpretationDataChannel = _InterpretationData.InterpretationDataAssistant.InterpretationDataMachine.GetInterpretationDataChannel(_InterpretationData.InterpretationDataAssistant.GeneralID);
            InterpreterResult InterpreterResult = InterpreterResult.Create();
            InterpreterResult.SetParent(this);
            InterpreterResult.AddMacroParameterDependency(_InterpretationData.InterpretationDataAssistant.MacroParameters);

            // The cast to Int32 drops any fraction, so an R217 of 12.7 selects tool 12. The same
            // holds for R231 on the next line.
            Int32 ToolChangeNumberForCutoffOperation = (Int32)_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R217"); // Tool number required to make o cutoff operation
            Int32 SubTool = (Int32)_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R231"); // Sub tool number assigned to cut the piece with a strong rebound of the cutoff plate

            // Per-revolution feed is in effect while the tool and spindle functions below run. The
            // Cut Backward section then switches to per-minute feed before any move is built.
            InterpretationDataChannel.AbsolutePositioning = true;
            InterpretationDataChannel.FeedMode = EnumFeedMode.Revolution;

            // Read once and reused as the Y target of both the arc and the rapid move. The linear
            // move reads R240 again on its own.
            Double YOperationCutoff = (Double)_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R240"); // Y World Reference Point

            #endregion

            #region Fast Backward

            OriginShiftingG57 originShiftingG57 = OriginShiftingG57.Create();
            originShiftingG57.SetParent(this);
            IEnumerable<InterpreterResult> originShiftingG57Results = originShiftingG57.Execute(_InterpretationData);

            ToolSetFunction toolSetFunctionForCutoffOperation = ToolSetFunction.Create(); // Cut tool selection
            toolSetFunctionForCutoffOperation.SetParent(this);
            toolSetFunctionForCutoffOperation.SetToolNumber(new FunctionParameter("T", ToolChangeNumberForCutoffOperation, null));
            toolSetFunctionForCutoffOperation.SetToolOffset(new FunctionParameter("D", SubTool, null));
            IEnumerable<InterpreterResult> toolSetFunctionForCutoffOperationResults = toolSetFunctionForCutoffOperation.Execute(_InterpretationData);

            List<InterpreterResult> myToolChangeResults = toolSetFunctionForCutoffOperationResults.ToList();
            // Only action blocks are taken from the tool and spindle results, so their messages
            // are not copied into the combined result.
            foreach (ActionBlock toolOperationAction in myToolChangeResults.SelectMany(cc => cc.ActionBlocks))
            {
                InterpreterResult.ActionBlocks.Add(toolOperationAction);
            }

            SetSpindleRotationSpeedClockWise setSpindleRotationSpeedClockWise = SetSpindleRotationSpeedClockWise.Create(); // Set RPM
            setSpindleRotationSpeedClockWise.SetParent(this);
            setSpindleRotationSpeedClockWise.SetSpindleNumber(1);
            // Math.Abs makes the speed positive whatever the sign of R213, so an R213 of -1500
            // gives S = 1500.
            setSpindleRotationSpeedClockWise.SetSpeed(new FunctionParameter("S", Math.Abs(_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R213")), null));
            setSpindleRotationSpeedClockWise.SetCode("9020");
            IEnumerable<InterpreterResult> setSpindleRotationSpeedClockWiseResults = setSpindleRotationSpeedClockWise.Execute(_InterpretationData);

            foreach (ActionBlock spindleFastForwardAction in setSpindleRotationSpeedClockWiseResults.SelectMany(cc => cc.ActionBlocks))
            {
                InterpreterResult.ActionBlocks.Add(spindleFastForwardAction);
            }

            #endregion

            #region Cut Backward

            InterpretationDataChannel.AbsolutePositioning = true;
            InterpretationDataChannel.FeedMode = EnumFeedMode.Minute;

            // A nonzero R216 chooses the cutting path. For R216 = -2.5, |-2.5| = 2.5 > 0, so the
            // XY approach and arc run. For R216 = 0, the else branch runs and only moves Y.
            if (Math.Abs(_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R216")) > 0)
            {
                // XY is set only for this branch's moves. After the branch, the plane is set to ZX
                // whichever branch ran.
                InterpretationDataChannel.Plane = EnumISOPlane.XY;

                NormalLinearMove normalLinearMove = NormalLinearMove.Create();
                normalLinearMove.SetParent(this);
                normalLinearMove.SetXValue(new FunctionParameter("XVALUE", _InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R214"), null));
                normalLinearMove.Parameters["Y"] = new FunctionParameter("Y", (Double)_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R240"), null);
                IEnumerable<InterpreterResult> normalLinearMoveResults = normalLinearMove.Execute(_InterpretationData);
                foreach (ActionBlock normalLinearMoveAction in normalLinearMoveResults.SelectMany(cc => cc.ActionBlocks))
                {
                    InterpreterResult.ActionBlocks.Add(normalLinearMoveAction);
                }

                CCWCircularMoveFunction cutCircularFunctionWF = CCWCircularMoveFunction.Create(); // Cut all workpiece with WF settings
                cutCircularFunctionWF.SetParent(this);
                cutCircularFunctionWF.SetZValue(new FunctionParameter("ZVALUE", _InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R216"), null));
                cutCircularFunctionWF.Parameters["I"] = new FunctionParameter("I", (Double)_InterpretationData.GetParameterValueWithoutIncludingDefinitionRange("R228"), null);
                cutCircularFunctionWF.Parameters["Y"] = new FunctionParameter("Y", YOperationCutoff, null);
                IEnumerable<InterpreterResult> firstCCWCircularMvResults = cutCircularFunctionWF.Execute(_InterpretationData);
                // Materialized once, so both loops below walk the same results instead of
                // enumerating the Execute sequence twice.
                List<InterpreterResult> firstCCWCircularMvList = firstCCWCircularMvResults.ToList();
                foreach (ActionBlock firstCCWActionCircularMv in firstCCWCircularMvList.SelectMany(cc => cc.ActionBlocks))
                {
                    InterpreterResult.ActionBlocks.Add(firstCCWActionCircularMv);
                }

                // Unlike the other sub-functions, the arc also has its messages merged into the
                // combined result.
                foreach (InterpreterResult firstCCWCircularMvResult in firstCCWCircularMvList)
                {
                    InterpreterResult.Messages.AddRange(firstCCWCircularMvResult.Messages);
                }
            }
            else
            {
                // With R216 at zero, no cutting move is made; only Y is moved to R240 at rapid.
                RapidMoveFunction rapidMoveFunction = RapidMoveFunction.Create();
                rapidMoveFunction.SetParent(this);
                rapidMoveFunction.Parameters["Y"] = new FunctionParameter("Y", YOperationCutoff, null);
                IEnumerable<InterpreterResult> rapidMoveResults = rapidMoveFunction.Execute(_InterpretationData);
                foreach (ActionBlock rapidMoveAction in rapidMoveResults.SelectMany(cc => cc.ActionBlocks))
                {
                    InterpreterResult.ActionBlocks.Add(rapidMoveAction);
                }
            }

            // These settings stay on the channel data after the macro returns, leaving the channel
            // in the ZX plane with per-minute feed.
            InterpretationDataChannel.Plane = EnumISOPlane.ZX;
            InterpretationDataChannel.FeedMode = EnumFeedMode.Minute;

            #endregion

            // The current macro parameters are stored on the result only after all blocks have
            // been added.
            InterpreterResult.SetMacroParameters(_InterpretationData.InterpretationDataAssistant.MacroParameters);

            return new List<InterpreterResult> { InterpreterResult };
        }

        /// <summary>
        /// Each call creates a fresh instance parented to the given code element, so parent links
        /// are never shared between code elements.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            BarFeedAndCuttingChannel2 barFeedAndCuttingChannel = new BarFeedAndCuttingChannel2();
            barFeedAndCuttingChannel.SetParent(_FunctionCodeElement);
            return barFeedAndCuttingChannel;
        }

        #endregion

    }

    #endregion

}
