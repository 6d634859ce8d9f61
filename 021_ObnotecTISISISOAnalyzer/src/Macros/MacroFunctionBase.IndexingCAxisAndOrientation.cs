/*
 * Supplies macro helpers that index an axis for a repetition cycle, orient the current spindle,
 * clear per-axis registers, check whether a slave axis is used by any block, and read a double
 * macro parameter. Indexing and orientation work the same way. Each builds a semantic code from a
 * prefix, the channel number and an axis letter. Unless the clamp axis rules it out, each wraps
 * its register work in a decision segment opened with DecisionControlGoToNextQ and closed with
 * DecisionControlExit. Between those calls, the angle goes into one positional slot of
 * AxisRegisterControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Base class for all macros (both vertical and horizontal)
    /// </summary>
    public abstract partial class MacroFunctionBase : SimpleFunction
    {

        #region Protected methods

        /// <summary>
        /// Indexing of C axis for repetition cycle
        /// </summary>
        /// <param name="_Angle">Angle to set under <see cref="AxisRegister.IndexingTheoreticalAngle"/></param>
        protected void IndexingCAxisForRepetitionCycle(double _Angle)
        {
            var zChannel = this.InterpreterActualData.ChannelNumber;

            bool zAxisA = this.IsAxisTypeInChannel(zChannel, AxisIdentificationType.A, true);
            bool zAxisB = this.IsAxisTypeInChannel(zChannel, AxisIdentificationType.B, true);
            // The clamp axis falls into one of two groups: A or B, which counts as a clamp, or C,
            // which counts as a hold; the two flags below choose the branch when both A and B
            // exist in the channel.
            bool zAxisIsClamp = this.InterpreterActualData.ClampAxis == ClampAxis.A || this.InterpreterActualData.ClampAxis == ClampAxis.B;
            bool zAxisHoldC = this.InterpreterActualData.ClampAxis == ClampAxis.C;
            char zClampAxisName = this.InterpreterActualData.ClampAxis.GetName();

            char zAxisIndexing;

            // With both A and B present, the indexing letter is the clamp axis name for an A/B
            // clamp or 'E' otherwise. A C hold is an error. With only A or only B, that letter is
            // used. With neither, the clamp axis name is used.
            if (zAxisA == true && zAxisB == true)
            {
                if (zAxisIsClamp)
                {
                    zAxisIndexing = zClampAxisName;
                }
                else if (zAxisHoldC)
                {
                    // Returning here skips both segment calls and AxisRegisterControl, so nothing
                    // is indexed for this cycle.
                    Common.Logger.Instance.Log(this, Messages.T555.UnableToDetermineIndexingAxisForRepetition, Common.Logger.Severity.InternalError);
                    return;
                }
                else
                {
                    zAxisIndexing = 'E';
                }
            }
            else if (zAxisA == true)
            {
                zAxisIndexing = 'A';
            }
            else if (zAxisB == true)
            {
                zAxisIndexing = 'B';
            }
            else
            {
                zAxisIndexing = zClampAxisName;
            }

            // For example, channel 1 with indexing axis 'A' gives "XG071A".
            string SegmentVariable1 = String.Format("XG07{0}{1}", Convert.ToString(zChannel), zAxisIndexing);

            // The segment opens only for a clamp axis other than A or B, and the matching check
            // before DecisionControlExit must use the same condition so that every opened segment
            // is closed.
            if (zClampAxisName != 'A' && zClampAxisName != 'B')
            {
                this.DecisionControlGoToNextQ(SegmentVariable1);
            }

            // This code uses the clamp axis name, not the chosen indexing letter, so channel 2
            // with clamp C gives "XG252C".
            string SegmentVariable2 = String.Format("XG25{0}{1}", Convert.ToString(zChannel), zClampAxisName);
            SpindleRegister zSpindle = this.GetSpindleFromSemanticCode(SegmentVariable2);

            // When the register's ZeroSet is 0, null is passed as the register for this code
            // before the angle is applied.
            if (this.AxisRegister(SegmentVariable2).ZeroSet == 0)
            {
                this.AxisRegister(SegmentVariable2, null);
            }

            // _Angle is passed in the eleventh argument; every other slot is null and the last is
            // an empty string.
            this.AxisRegisterControl(null, null, null, null, null, null, null, null, null, null, _Angle, null, null, null, string.Empty);

            if (zClampAxisName != 'A' && zClampAxisName != 'B')
            {
                this.DecisionControlExit(SegmentVariable1);
            }
        }

        /// <summary>
        /// Orientation of current spindle
        /// </summary>
        /// <param name="_Angle">Oriented angle data, by default 0</param>
        protected void OrientationCurrentSpindle(double _Angle = 0.0)
        {
            var zChannel = this.InterpreterActualData.ChannelNumber;
            // The channel's spindle selected with 'C' supplies the axis name, so channel 1 with
            // spindle axis S gives "XG271S".
            var zSpindleAxisName = this.GetSpindleFromChannelAndSelection(zChannel, 'C').Axis.Name;
            var zClampAxisName = this.InterpreterActualData.ClampAxis.GetName();
            string zSegmentVariable = string.Concat("XG27", Convert.ToString(zChannel), Convert.ToString(zSpindleAxisName));

            // C# remainder keeps the sign, so 450 becomes 90 and -450 becomes -90; exactly 360 is
            // not reduced here.
            if (_Angle > 360.0 || _Angle < 0.0)
            {
                _Angle = _Angle % 360.0;
            }
            // Anything at or beyond ±90 after reduction falls back to 0, so 450 ends as 0 and 45
            // or -30 pass through unchanged.
            if (_Angle >= 90.0 || _Angle <= -90.0)
            {
                _Angle = 0.0;
            }

            // Unlike indexing, the segment is also skipped when the clamp axis is C.
            if (zClampAxisName != 'A' && zClampAxisName != 'B' && zClampAxisName != 'C')
            {
                this.DecisionControlGoToNextQ(zSegmentVariable);
            }

            // A new AxisRegister is stored under the code before the angle is written through
            // AxisRegisterControl.
            this.AxisRegister(zSegmentVariable, new AxisRegister(this));

            // Here the angle goes into the sixth argument of AxisRegisterControl.
            this.AxisRegisterControl(null, null, null, null, null, _Angle, null, null, null, null, null, null, null, null, string.Empty);

            if (zClampAxisName != 'A' && zClampAxisName != 'B' && zClampAxisName != 'C')
            {
                this.DecisionControlExit(zSegmentVariable);
            }
        }

        /// <summary>
        /// Clears all axes in current channel.
        /// </summary>
        protected void ClearAllAxesInCurrentChannel()
        {
            // Only registers of the current channel that have an Axis contribute a name.
            var zAxisNames = from ax in this.InterpreterActualData.Channels[this.InterpreterActualData.ChannelNumber].AxisRegisters.Where(ax => ax.Value.Axis != null) select ax.Value.Axis.Name;
            foreach (string zAxisName in zAxisNames)
            {
                // For every axis name, the registers at SP17 through SP21 followed by that name
                // have their parameters nulled.
                AxisRegister zRegister17 = this.AxisRegister(string.Format("SP17{0}", zAxisName, null));
                zRegister17.NullParameters();
                AxisRegister zRegister18 = this.AxisRegister(string.Format("SP18{0}", zAxisName, null));
                zRegister18.NullParameters();
                AxisRegister zRegister19 = this.AxisRegister(string.Format("SP19{0}", zAxisName, null));
                zRegister19.NullParameters();
                AxisRegister zRegister20 = this.AxisRegister(string.Format("SP20{0}", zAxisName, null));
                zRegister20.NullParameters();
                AxisRegister zRegister21 = this.AxisRegister(string.Format("SP21{0}", zAxisName, null));
                zRegister21.NullParameters();
            }
        }

        /// <summary>
        /// Returns true when any block of any enabled channel has ZAxisSlave equal to _ZAxisSlave
        /// under ==; all blocks are scanned even after a match, and it returns false when there are
        /// no enabled channels or blocks.
        /// </summary>
        protected bool ShiftingCalcualtionNecessary(Axis _ZAxisSlave)
        {
            var zValue = false;

            var zChannel = this.InterpreterActualData.Channels.Where((KeyValuePair<int, InterpretationDataChannel> cha) => cha.Value.Enabled);
            foreach (var zCha in zChannel)
            {
                foreach (var zBlo in zCha.Value.Blocks)
                {
                    if (zBlo.ZAxisSlave == _ZAxisSlave)
                    {
                        zValue = true;
                    }
                }
            }

            return zValue;
        }

        /// <summary>
        /// Prepares double parameter of language.
        /// </summary>
        /// <param name="Value">Variable to set to value, can be even already set value</param>
        /// <param name="Letter">Letter of parameter to take value of, if <code>null</code> an error is logged</param>
        /// <param name="Optional">Boolean value if parameter is optional</param>
        /// <param name="Abso">Boolean value if parameter is set as absolute or relative</param>
        /// <param name="Inch">Boolean value if parameter is set as inch or metric</param>
        /// <param name="Round">Boolean value if parameter is set to be rounded (to 3 positions)</param>
        /// <param name="DefaultValue">Default value if <paramref name="Optional"/> is set to <code>true</code> and
        /// value is not set</param>
        /// <param name="MinimalValue">Minimal allowed value of the parameter, default value is -9 999 999.00</param>
        /// <param name="MaximalValue">Maximal allowed value of the parameter, default value is 9 999 999.00</param>
        protected void DoubleArgumentInitialyzer(ref double Value, string Letter = null,
            bool? Optional = false, bool? Abso = false, bool? Inch = true, bool? Round = false,
            double? DefaultValue = null, double? MinimalValue = -9999999.00, double? MaximalValue = +9999999.00)
        {
            // A null letter is only logged; execution continues and the null letter is still
            // passed to ParameterExists and ParameterValue.
            if (Letter is null)
            {
                Common.Logger.Instance.Log(this, Messages.T555.UnableToDetermineNameOfVariableFiveFiveFive, Common.Logger.Severity.InternalError);
            }

            // The default path is taken only when the parameter is missing and Optional is true; a
            // missing required parameter, or a null Optional, goes on to the ParameterValue read.
            if (this.ParameterExists(Letter) == false && Optional == true)
            {
                // Without a default, the missing letter is logged and Value keeps whatever the
                // caller passed in by ref.
                if (DefaultValue is null)
                {
                    var zValueList = new List<object>();
                    zValueList.Add(Letter);

                    Common.Logger.Instance.Log(this, Messages.T555.OptionalParameterVariableNotSetPassingForNowVariableOfMacroDefaultValue, Common.Logger.Severity.InternalError, zValueList);
                    return;
                }
                else
                {
                    Value = (double)DefaultValue;
                    return;
                }
            }
            else
            {
                // Because of lifted comparisons, a null MinimalValue or MaximalValue makes that
                // bound's test false, which disables that side of the range check.
                Value = this.ParameterValue<double>(Letter);

                // When out of range, Value already holds the read value. The error is recorded in
                // PartialResults and logged, and the absolute and rounding steps are skipped.
                if (Value < MinimalValue || Value > MaximalValue)
                {
                    var zValueList = new List<object>();
                    // The first message argument joins letter and value, for example "X12.5".
                    zValueList.Add(string.Concat(Letter, Value));
                    zValueList.Add(MinimalValue);
                    zValueList.Add(MaximalValue);
                    var zException = new InterpreterException(Messages.T555.ValueOfVariableOfMacroOutOfValidRange, zValueList.ToArray());
                    zException.OccurrencePlace(this.CallingFunction);
                    this.InterpreterActualData.PartialResults.InterpreterExceptions.Add(zException);

                    Common.Logger.Instance.Log(this, zException);

                    return;
                }

                // Absolute alignment runs before rounding, so rounding applies to the aligned
                // value.
                if (Abso == true)
                {
                    Value = this.AbsoluteAlignment(Value);
                }

                if (Round == true)
                {
                    Value = this.Decimals(Value);
                }
            }
        }

        #endregion
    }
}
