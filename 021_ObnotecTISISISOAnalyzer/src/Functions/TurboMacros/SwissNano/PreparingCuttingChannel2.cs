/*
 * Interprete turns one G940 macro call into a single InterpreterResult by running other function
 * objects in a fixed order and merging their action blocks into that result. The order is tool
 * selection, counter-clockwise spindle start, one of four approach sequences, and then collet
 * closing. The approach is chosen from G145VALR, which is computed from the absolute positions of
 * the channel's main axis and its XZ axis. Each helper is bound to this instance and interpreted
 * against the same _InterpretationData, so channel state changed here is visible to the helpers
 * that run later.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.SwissNano
{
    [FunctionAttribute(HelpIdent = "G940")]
    public class PreparingCuttingChannel2 : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel channelData = _InterpretationData.GetChannelInterpretationData(_InterpretationData.CurrentChannel);
            InterpreterResult finalResult = PluginTemplateFunction3.CreateResult();
            finalResult.GenFunction = this;

            // The result starts with the program-to-machine axis mappings of the current channel,
            // and every later block is added after them.
            finalResult.ActionBlocks.UnionWith(_InterpretationData.GetPrgToMachAxisMappings(_InterpretationData.CurrentChannel));

            // The parameter indexer yields doubles, so these casts truncate toward zero.
            Int32 G145VALAH = (Int32)_InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALAH];
            Int32 G145VALAC = (Int32)_InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALAC];
            Int32 G910MATER = (Int32)_InterpretationData[TOR._CHANBAR.G910MATER];
            Int32 G910TIPMA = (Int32)_InterpretationData[TOR._CHANBAR.G910TIPMA];

            #region Obtenemos el eje del eje principal del canal
            /// Se asume que no es posible hacer el mecanizado del canal en dos o mas ejes primarios del canal
            /// por lo tanto se cogera el primer eje que sea el principal del canal
            IDictionary<Axis, AxisRegister> axisList = channelData.AssociatedAxes;
            var mainAxis = axisList.FirstOrDefault(_Entry => _Entry.Value.AxisCategory == (Int32)TOK._AXISCATEGORY.ASPRINC);
            // The XZ axis is picked like the main axis, as the first entry whose category is ASXZ.
            // Its absolute position minus the G145VALR parameter is the threshold tested below.
            var axisXZ = channelData.AssociatedAxes.FirstOrDefault(_Entry => (Int32)_Entry.Value.AxisCategory == (Int32)TOK._AXISCATEGORY.ASXZ);
            #endregion

            double G145VALH = _InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALH];

            double G145VALR;
            // The scaled value is used only when the main axis is at or below the threshold. For
            // example, with main = 10, XZ = 30 and parameter = 5, the threshold is 25 and the main
            // axis is below it.
            if (mainAxis.Value.GetTransformedValue(SpecificPosition.ABSOLUTE)
                <= axisXZ.Value.GetTransformedValue(SpecificPosition.ABSOLUTE)
                - _InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALR])
            {
                // Tracing that example with G910MATER = 2 and G910TIPMA = 1 gives 25 * 2 / (1 *
                // 10) = 5. The division is done in double arithmetic because the main axis
                // position is a double.
                G145VALR = (axisXZ.Value.GetTransformedValue(SpecificPosition.ABSOLUTE)
                    - _InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALR]) * G910MATER / (G910TIPMA * mainAxis.Value.GetTransformedValue(SpecificPosition.ABSOLUTE));
            }
            else
            {
                // If the main axis is past the threshold (main = 30 against 25 in that example),
                // its raw absolute position becomes G145VALR, here 30.
                G145VALR = mainAxis.Value.GetTransformedValue(SpecificPosition.ABSOLUTE);
            }

            ToolSetFunction functionT = new ToolSetFunction();
            functionT.BindTo(this);
            // The tool function gets two raw parameters whose values are the integers read above.
            // The constant keys are passed through unchanged.
            functionT.CreateRawParameter(functionT.ExpressionFactory.CreateSingleConstant("1480"), G145VALAH, null);
            functionT.CreateRawParameter(functionT.ExpressionFactory.CreateSingleConstant("9000"), G145VALAC, null);

            /// T de plaqueta
            var results = functionT.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
            foreach (var item in results)
            {
                finalResult.ActionBlocks.Add(item);
            }

            SetSpindleRotationSpeedCounterClockWise spindleFunc = new SetSpindleRotationSpeedCounterClockWise();
            spindleFunc.BindTo(this);
            spindleFunc.CreateRawParameter(spindleFunc.ExpressionFactory.CreateSingleConstant("G145VALACa"));
            // The spindle value comes from G145VALAV, converted to text so that it can be wrapped
            // as a constant expression.
            spindleFunc.CreateRawParameter(spindleFunc.ExpressionFactory.CreateSingleConstant("9003"), spindleFunc.ExpressionFactory.CreateSingleConstant(_InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALAV].ToString()), null);
            spindleFunc.CreateRawParameter(spindleFunc.ExpressionFactory.CreateSingleConstant("9020"));

            results = spindleFunc.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
            foreach (var item in results)
            {
                finalResult.ActionBlocks.Add(item);
            }

            // There are four paths. With G910DIAME = 20 and G145VALH = 3: G145VALR = 25 gives a
            // circular move and then a linear move carrying G145VALH; 18 gives a linear move only,
            // because 18 > 17; 10 gives a rapid move.
            if (G145VALR > _InterpretationData[TOR._SYNTHCUTCHANNEL.G910DIAME])
            {
                // The plane, reference type and feed mode are written to the shared channel data
                // before the circular move is built, and they stay changed after this call
                // returns.
                channelData.Plane = (EnumISOPlane)_InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALAK];
                channelData.ReferenceType = _InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALV] != 0;
                channelData.Mode = (EnumFeedMode)_InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALAJ];
                CCWCircularMoveFunction circular2 = new CCWCircularMoveFunction();
                circular2.BindTo(this);
                // The radius is given as the constant text "G910DIAME", and the centre uses the
                // computed G145VALR. The two missing axes get expressions made from the axis name
                // followed by a parameter name.
                circular2.CreateRawParameter(CodeElement.CIRCLE_RADIUS, circular2.ExpressionFactory.CreateSingleConstant("G910DIAME"), null);
                circular2.CreateRawParameter(CodeElement.CENTRAL_POINTO, G145VALR, null);
                circular2.CreateRawParameter(circular2.MissingAxis[0], circular2.ExpressionFactory.CreateSingleConstant($"{circular2.MissingAxis[0]}G145VALAY"), null);
                circular2.CreateRawParameter(circular2.MissingAxis[1], circular2.ExpressionFactory.CreateSingleConstant($"{circular2.MissingAxis[1]}G145VALAZ"), null);

                // The results are kept as a list because they are enumerated twice: once for
                // action blocks and once for programmed axes.
                var resultss = circular2.Interprete(_InterpretationData).ToList();
                results = resultss.SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
                foreach (var item in results)
                {
                    finalResult.ActionBlocks.Add(item);
                }

                foreach (var yy in resultss)
                {
                    // First() needs at least one MoveAxisAction in each circular result, or it
                    // throws. The axis of that first move is the one whose absolute positions are
                    // copied into finalResult.
                    AxisRegister axis2 = yy.ActionBlocks.OfType<MoveAxisAction>().First().Axis;
                    finalResult.ProgrammedAxes[axis2].AbsolutePositions = yy.ProgrammedAxes[axis2].AbsolutePositions;
                }

                if (G145VALR > _InterpretationData[TOR._SYNTHCUTCHANNEL.G910DIAME] - G145VALH)
                {
                    NormalLinearMove lineal = new NormalLinearMove();
                    lineal.BindTo(this);
                    lineal.CreateRawParameter(CodeElement.CIRCLE_RADIUS, G145VALH, null);
                    lineal.CreateRawParameter(lineal.MissingAxis[1], lineal.ExpressionFactory.CreateSingleConstant($"{lineal.MissingAxis[1]}G145VALAZ"), null);

                    results = lineal.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
                    foreach (var item in results)
                    {
                        finalResult.ActionBlocks.Add(item);
                    }
                }
                else
                {
                    NormalLinearMove lineal = new NormalLinearMove();
                    lineal.BindTo(this);
                    lineal.CreateRawParameter(lineal.MissingAxis[1], lineal.ExpressionFactory.CreateSingleConstant($"{lineal.MissingAxis[1]}G145VALAZ"), null);

                    results = lineal.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
                    foreach (var item in results)
                    {
                        finalResult.ActionBlocks.Add(item);
                    }
                }
            }
            else
            {
                // Unlike the circular path, this path only updates the reference type and leaves
                // the plane and feed mode as they were.
                channelData.ReferenceType = _InterpretationData[TOR._SYNTHCUTCHANNEL.G145VALV] != 0;
                if (G145VALR > _InterpretationData[TOR._SYNTHCUTCHANNEL.G910DIAME] - G145VALH)
                {
                    /// Aproximación normal
                    NormalLinearMove lineal = new NormalLinearMove();
                    lineal.BindTo(this);
                    lineal.CreateRawParameter(CodeElement.CIRCLE_RADIUS, G145VALH, null);
                    lineal.CreateRawParameter(lineal.MissingAxis[1], lineal.ExpressionFactory.CreateSingleConstant($"{lineal.MissingAxis[1]}G145VALAZ"), null);

                    results = lineal.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
                    foreach (var item in results)
                    {
                        finalResult.ActionBlocks.Add(item);
                    }
                }
                else
                {
                    // A rapid move is used when G145VALR is at or below G910DIAME - G145VALH. It
                    // targets the same second missing axis as the linear variants.
                    RapidMoveFunction rapidMove = new RapidMoveFunction();
                    rapidMove.BindTo(this);
                    rapidMove.CreateRawParameter(rapidMove.MissingAxis[1], rapidMove.ExpressionFactory.CreateSingleConstant($"{rapidMove.MissingAxis[1]}G145VALAZ"), null);

                    results = rapidMove.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
                    foreach (var item in results)
                    {
                        finalResult.ActionBlocks.Add(item);
                    }
                }
            }

            // Closing the collet runs on every path, after whichever approach was taken.
            CloseColletFunction close = new CloseColletFunction();
            close.BindTo(this);
            results = close.Interprete(_InterpretationData).ToList().SelectMany(_InterpretationDataResult => _InterpretationDataResult.ActionBlocks);
            foreach (var item in results)
            {
                finalResult.ActionBlocks.Add(item);
            }

            // The block counts as completed only when no token sequence remains to be interpreted.
            finalResult.BlockCompleted = (_InterpretationData.GetRemainingTokensSequence() == null);
            // The returned list always holds exactly one result, the merged finalResult.
            List<InterpreterResult> lakaka = new List<InterpreterResult>();
            lakaka.Add(finalResult);
            return lakaka;
        }

        /// <summary>
        /// Creates a fresh macro instance positioned at the given code element. That instance is
        /// the one whose Interprete builds the result.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var f = new PreparingCuttingChannel2();

            f.DefinePosition(_FunctionCodeElement);
            return f;
        }
    }
}
