/*
 * Interprets the command that ends rotary-axis (polar) mode for the active channel and returns a
 * single result. It finds the machine's X axis and the register of the spindle attached to it. If
 * that spindle is in rotary-axis mode, it turns the rotary state off and restores the previous
 * plane. It then converts X back from polar form, using the stored center and the current X and C
 * positions, and zeroes the spindle axis. Finally it emits a pause, a spindle-stop block and the
 * blocks of a nested StopSpindle interpretation. Missing axes or spindles are reported as
 * exceptions in the result rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

    /// <summary>
    /// Factory and interpreter for the polar-coordinate switch-off function; CreateInstance must
    /// bind a code element before Interprete, because reported exceptions copy CodeElement.
    /// </summary>
    [Function(Name = nameof(Resources.ISOAnalyzerPolarCoordinateFunctionOffName))]
    public class PolarCoordinateFunctionOff : SimpleFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarCoordinateFunctionOff"/> class.
        /// </summary>
        public PolarCoordinateFunctionOff() { }

        /// <summary>
        /// Interprets the specified _ interpretation data.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <returns></returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // ActiveChannel is expected to be a key of ChannelData; with no match, the default
            // pair gives a null Value and the axis lookup below fails.
            var interpretationPlanesData = _InterpretationData.ChannelData.FirstOrDefault(p => p.Key == _InterpretationData.ActiveChannel);

            InterpretationDataChannel interpretationData = interpretationPlanesData.Value;
            List<InterpreterResult> interpreterResults = new List<InterpreterResult>();
            InterpreterResult interpreterResult = new InterpreterResult();
            interpreterResult.Function = this;
            interpreterResult.StartTime = _InterpretationData.CurrentTime;

            // The spindle to switch out of rotary mode is the one attached to the X axis.
            Tuple<int, Axis> lAxisAux = interpretationData.GetMachineAxisByLetter(EnumAxisDirection.X);

            if (lAxisAux != null)
            {
                Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle lSpindle = lAxisAux.Item2.Spindle;
                // The register is matched by spindle name rather than by reference; with no match,
                // Value is null and the missing-spindle error below is reported.
                SpindleRegister spindleData = _InterpretationData.ChannelSpindlesRegister.FirstOrDefault(p => Equals(p.Key.Name, lSpindle.Name)).Value;
                // All of the switch-off work, including the emitted actions, happens only when
                // this spindle is currently in rotary-axis mode.
                if (spindleData != null && spindleData.RotaryAxisMode == Data.EnumSpindleRotaryAxisMode.RotaryAxisOn)
                {
                    // State None means rotary mode was never switched on; this is recorded as an
                    // exception, but processing continues and still forces the state off.
                    if (interpretationData.RotaryAxisRegister.State == EnumRotaryAxisState.None)
                    {
                        InterpreterException lException = new InterpreterException(Resources.ISOAnalyzerMachineWithoutRotatingAxisName, null);
                        lException.CodeElement = CodeElement;
                        interpreterResult.Exceptions.Add(lException);
                    }

                    interpretationData.RotaryAxisRegister.State = EnumRotaryAxisState.RotaryAxisOff;
                    spindleData.RotaryAxis = EnumRotaryAxisState.RotaryAxisOff;
                    // The plane saved when the mode was switched on is restored, while the
                    // configuration mode is reset to XY.
                    interpretationData.ISOPlane = interpretationData.PreviousISOPlane;
                    interpretationData.ConfigurationMode = EnumISOPlane.XYPlane;

                    if (interpretationData.PolarCoordinateCenter != null)
                    {
                        Tuple<int, Axis> lXAxisData = interpretationData.GetMachineAxisByLetter(EnumAxisDirection.X);
                        Tuple<int, Axis> lCAxisData = interpretationData.GetMachineAxisByLetter(EnumAxisDirection.C);

                        if (lXAxisData != null && lCAxisData != null)
                        {
                            // X is read through GetAxisRegister, whereas C is read from the
                            // physical axis positions of the channel that owns the C axis.
                            AxisRegister lXAxisRegister = _InterpretationData.GetAxisRegister(lXAxisData.Item1, lXAxisData.Item2.Name);
                            AxisRegister lCAxisRegister = _InterpretationData.ChannelData[lCAxisData.Item1].PhysicalAxesPosition[lCAxisData.Item2];

                            // Restores the offsets and direction that were saved in the polar
                            // center, so that X returns to its Cartesian settings.
                            lXAxisRegister.WorkOffset = interpretationData.PolarCoordinateCenter.WorkOffset;
                            lXAxisRegister.ToolOffset = interpretationData.PolarCoordinateCenter.ToolOffset;
                            lXAxisRegister.Direction = interpretationData.PolarCoordinateCenter.Direction;
                            lXAxisRegister.CoordinateOffset = interpretationData.PolarCoordinateCenter.CoordinateOffset;

                            // The radius is the X/C vector length carrying the sign of the stored
                            // center position. For example, X=3, C=4 and center -10 give -5; a
                            // center of 0 gives a radius of 0.
                            double lRadius = Math.Sign(interpretationData.PolarCoordinateCenter.Position.Value) * Math.Sqrt(lXAxisRegister.Position.Value * lXAxisRegister.Position.Value + lCAxisRegister.Position.Value * lCAxisRegister.Position.Value);

                            lXAxisRegister.SetPosition(lRadius, interpretationData);
                            // Clears the polar state so that later blocks are no longer
                            // interpreted as polar moves; this runs only when both axes were
                            // found.
                            interpretationData.PolarCoordinateCenter = null;
                            interpretationData.PolarCoordinateAxis = null;
                            interpretationData.PolarCoordinateAngle = 0;
                        }
                    }

                    // The spindle's axis is looked up by name in this channel first. If it is not
                    // there, the channel given by the spindle's Configuration is searched instead.
                    Tuple<int, Axis> lSpindleAxisData = interpretationData.GetMachineAxisByName(spindleData.Spindle.AxisName);
                    if (lSpindleAxisData != null)
                    {
                        AxisRegister lSpindleAxisRegister = _InterpretationData.ChannelData[lSpindleAxisData.Item1].PhysicalAxesPosition[lSpindleAxisData.Item2];
                        lSpindleAxisRegister.WorkOffset = 0;
                        lSpindleAxisRegister.ToolOffset = 0;
                        lSpindleAxisRegister.SetPosition(0, interpretationData);
                    }
                    else
                    {
                        // Configuration is used as a ChannelData key; if no axis has the name,
                        // Value is null and nothing is reset.
                        AxisRegister lSpindleAxisRegister = _InterpretationData.ChannelData[spindleData.Spindle.Configuration].PhysicalAxesPosition.FirstOrDefault(p => Equals(p.Key.Name, spindleData.Spindle.AxisName)).Value;
                        if (lSpindleAxisRegister != null)
                        {
                            lSpindleAxisRegister.WorkOffset = 0;
                            lSpindleAxisRegister.ToolOffset = 0;
                            lSpindleAxisRegister.SetPosition(0, interpretationData);
                        }
                    }

                    // The pause and the spindle-stop block below both use the current block
                    // number; the counter is incremented only after both are created.
                    MachinePause lMachinePause = new MachinePause();
                    lMachinePause.SetNameValue(0);
                    lMachinePause.SetParent(this);
                    lMachinePause.SetBlockNumber(_InterpretationData.BlockCounter);
                    interpreterResult.ActionBlocks.Add(lMachinePause.GetActionBlock());

                    SpindleFunction lSpindleFunction = new SpindleFunction();
                    lSpindleFunction.SetNameValue(0);
                    lSpindleFunction.SetParent(this);
                    lSpindleFunction.SetBlockNumber(_InterpretationData.BlockCounter);
                    lSpindleFunction.SetSpindle(lSpindle);
                    lSpindleFunction.SetSpindleState(EnumSpindleState.Stop);
                    // The spindle is stopped with zero values, matching the Stop state set just
                    // above.
                    lSpindleFunction.SetSIsAGValue(0);
                    lSpindleFunction.SetAGValue(0);

                    ActionBlock lActionBlock = lSpindleFunction.GetActionBlock();

                    _InterpretationData.BlockCounter = _InterpretationData.BlockCounter + 1;
                    interpreterResult.ActionBlocks.Add(lActionBlock);

                    StopSpindle lStopSpindle = new StopSpindle();
                    lStopSpindle.CodeElement = CodeElement;
                    lStopSpindle.SetSO(spindleData.Spindle.Name);

                    // StopSpindle runs against the same interpretation data. Only its action
                    // blocks are copied, so any exceptions in its results are not added to this
                    // result.
                    IEnumerable<ActionBlock> lStopSpindleActionBlocks = lStopSpindle.Interprete(_InterpretationData).SelectMany(p => p.ActionBlocks);

                    foreach (var lStopSpindleActionBlock in lStopSpindleActionBlocks)
                        interpreterResult.ActionBlocks.Add(lStopSpindleActionBlock);
                }
                else
                {
                    InterpreterException lException = new InterpreterException(Resources.ISOAnalyzerMachineWithoutSpindelName, null);
                    lException.CodeElement = CodeElement;
                    interpreterResult.Exceptions.Add(lException);
                }
            }
            else
            {
                InterpreterException lException = new InterpreterException(Resources.ISOAnalyzerMachineWithoutXAxisName, null);
                lException.CodeElement = CodeElement;
                interpreterResult.Exceptions.Add(lException);
            }

            // The end time is read again after the nested StopSpindle interpretation has run.
            interpreterResult.EndTime = _InterpretationData.CurrentTime;
            interpreterResults.Add(interpreterResult);
            return interpreterResults;
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="_FunctionCodeElement">The _ function code element.</param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance per code element keeps CodeElement separate between calls.
            var result = new PolarCoordinateFunctionOff();
            result.SetFunctionBaseValues(_FunctionCodeElement);
            return result;
        }
    }
}
