/*
 * Helpers for macros that find axis and spindle registers by name in the interpretation data and
 * read their positions, speeds and states. Axis lookups scan every channel's axis map and stop at
 * the first exact name match. AbsoluePosition adjusts the stored absolute position for diameter
 * axes and for axes that the active tool inverts. MemoCurrentMaterialSpindleState combines the
 * spindle lookup, state and axis position to write the current material's spindle state and a
 * temperature into interpreter variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace   Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase: Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction
    {
        /// <summary>
        /// A commanded piece count of zero switches the machine to single-bar mode with the
        /// test-configuration defaults and sets the default test part length; any other count
        /// leaves both unchanged.
        /// </summary>
        protected void CheckLenghtPartWithBarloader()
        {
            if (ComandNuberOfPiecesToExecute == 0)
            {
                SetMachineWorkingMode(MachineTestConfiguration.DefaultComandNuberOfPiecesToExecute, MachineWorkConfiguration.SingleBar, MachineTestConfiguration.DefaultSelectedBar, null);
                LenghtPart = MachineTestConfiguration.DefaultTestPart;
            }
        }

        /// <summary>
        /// Checks channels in dictionary order and returns the first axis whose name matches
        /// exactly, so an axis name present in two channels resolves to the first channel
        /// enumerated; with no match it falls back to CreateDummyAxisRegister.
        /// </summary>
        protected AxisRegister SearchAxisRegister(String _AxisName)
        {
            AxisRegister result = null;

            foreach (KeyValuePair<int, InterpretationDataChannel> channel in InterpretationData.Channels)
            {
                foreach (KeyValuePair<Axis, AxisRegister> axis in channel.Value.Axis)
                    if (axis.Key.Name == _AxisName)
                    {
                        result = axis.Value;
                        // This break leaves only the inner loop, so the null check after it is
                        // what stops the channel loop.
                        break;
                    }

                if (result != null) break;
            }

            if (result == null)
                result = CreateDummyAxisRegister(_AxisName);

            return result;
        }

        /// <summary>
        /// Same search as SearchAxisRegister, but a missing axis yields null, so callers must check
        /// the result.
        /// </summary>
        protected AxisRegister AxisInfo(String _AxisName)
        {
            AxisRegister result = null;

            foreach (KeyValuePair<int, InterpretationDataChannel> channel in InterpretationData.Channels)
            {
                foreach (KeyValuePair<Axis, AxisRegister> axis in channel.Value.Axis)
                    if (axis.Key.Name == _AxisName)
                    {
                        result = axis.Value;
                        break;
                    }

                if (result != null) break;
            }

            return result;
        }

        public double MachinePosition(AxisRegister _AxisInfo)
        {
            return _AxisInfo.Position.MachinePosition;
        }

        public double LastMachinePositionForG920(AxisRegister _AxisInfo)
        {
            // The default is the axis position recorded in the G920 start positions; an axis
            // listed in G920Axes reports its current machine position instead.
            double lastMachinePosition = InterpretationData.G920Data.StartPositions.PositionOf(_AxisInfo.Axis);

            if (InterpretationData.G920Axes.Contains(_AxisInfo.Axis))
                lastMachinePosition = _AxisInfo.Position.MachinePosition;

            return lastMachinePosition;
        }

        public double AbsoluePosition(AxisRegister _AxisInfo)
        {
            // A null axis is reported and read as 0.0 rather than throwing.
            if (_AxisInfo == null)
            {
                DisplayMessage("MacroFunctionBase::AbsoluePosition no axis defined!!!", null);
                return 0.0;
            }

            double p = 1.0;
            double positionMultiplier = 1.0;
            // Key of the active tool and its corrector
            int activeToolNumber = InterpretationData.Channels[InterpretationData.CurrentChannel].ActiveTool.Number;
            int activeToolCorrector = InterpretationData.Channels[InterpretationData.CurrentChannel].ActiveTool.Corrector;
            // Tool and corrector form one key, e.g. tool 12 with corrector 3 gives 12 * 10 + 3 =
            // 123.
            int toolKey = activeToolNumber * 10 + activeToolCorrector;

            if (InterpretationData.ToolTable.Tools.ContainsKey(toolKey))
            {
                // When the active tool lists this axis type as inverted, the sign of the returned
                // position is flipped.
                if (InterpretationData.ToolTable.Tools[toolKey].InvertedAxes.Contains(_AxisInfo.Axis.AxisType))
                {
                    positionMultiplier = -1.0;
                }
            }

            // Diameter axes are doubled; for example 15.0 on a diameter axis with an inverting
            // tool returns 15.0 * 2.0 * -1.0 = -30.0.
            if (_AxisInfo.Axis.IsDiameter)
            {
                p = 2.0;
            }

            return _AxisInfo.Position.AbsolutePosition * p * positionMultiplier;
        }

        public double OriginShiftingValue(AxisRegister _AxisInfo)
        {
            return _AxisInfo.OriginShiftingValue;
        }

        public double AddingOriginShiftingValue(AxisRegister _AxisInfo)
        {
            return _AxisInfo.AddingOriginShiftingValue;
        }

        /// <summary>
        /// Returns the first spindle with an exactly matching name, or null when none matches.
        /// </summary>
        protected SpindleRegister SpindleInfo(String _SpindleName)
        {
            SpindleRegister result = null;

            foreach (KeyValuePair<Spindle, SpindleRegister> spindle in InterpretationData.Spindle)
                if (spindle.Key.Name == _SpindleName)
                {
                    result = spindle.Value;
                    break;
                }

            return result;
        }

        public double SpindleSpeed(SpindleRegister _SpindleInfo)
        {
            return _SpindleInfo.CurrentVelocity;
        }

        public EnumRotaryAxisState SpindleState(SpindleRegister _SpindleInfo)
        {
            // A spindle not in ActiveSpindles reads as UNITIALIZED whatever state its register
            // holds.
            if (!InterpretationData.ActiveSpindles.Contains(_SpindleInfo))
                return EnumRotaryAxisState.UNITIALIZED;

            return _SpindleInfo.SpindleState;
        }

        public void MemoCurrentMaterialSpindleState()
        {
            EnumRotaryAxisState state;
            double position;
            double temperature;
            double maximunTemperature;
            // Parameter 1 holds the material number; the int cast truncates, so 2.7 selects
            // material 2.
            int currentMaterial = (int)InterpretationData.Parameter(1, 0.0, false, false);
            String currentMaterialSpindleName = String.Format(VariableNames.SPINDLE_NAME_FORMAT, currentMaterial);
            SpindleRegister spindle = SpindleInfo(currentMaterialSpindleName);

            state = SpindleState(spindle);

            // The state variable is written before branching, so it is stored whether the later
            // steps record a temperature or not.
            InterpretationData.SetVariable(new VariableValue(VariableNames.SPINDLE_CURRENT_MATERIAL_STATE, (int)state), true);

            // While cooling, only the maximum temperature is recorded and the axis position is not
            // read.
            if (state == EnumRotaryAxisState.COOLING)
            {
                maximunTemperature = CalculateMaximunTemperature(spindle);

                InterpretationData.SetVariable(new VariableValue(VariableNames.SPINDLE_CURRENT_MATERIAL_MAXIMUM_TEMPERATURE, maximunTemperature), true);

                return;
            }

            AxisRegister axisInfo = InterpretationData.FindAxisRegister(spindle.Spindle.AxisName);

            if (axisInfo != null)
            {
                position = axisInfo.Position.AbsolutePosition;
                // The spindle axis's absolute position is converted to a temperature using
                // parameter 2.
                temperature = PositionToTemperature(position, InterpretationData.Parameter(2, 0.0, false, false));

                InterpretationData.SetVariable(new VariableValue(VariableNames.SPINDLE_CURRENT_MATERIAL_TEMPERATURE, temperature), true);

                return;
            }

            // Reached only when no axis register exists for the spindle's axis name.
            DisplayMessage("MacroFunctionBase::MemoCurrentMaterialSpindleState invalid spindle name", null);
        }
    }
}
