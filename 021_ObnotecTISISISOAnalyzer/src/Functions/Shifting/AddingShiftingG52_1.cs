/*
 * Applies G52_1 reference-point shiftings to the axis registers of the current channel and reports
 * the call as one interpreter result. Interprete looks up the X, Y, Z and C registers for the
 * current channel. It overwrites an axis's position only when that register exists and its
 * shifting parameter is filled. The result records the position before and after the registers are
 * written. CreateInstance builds a fresh, initialized instance from a code element for each call.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;



    /// <summary>
    /// Determines the nominal position of G52_1 as a function of previous shiftings
    /// </summary>
    public partial class AddingShiftingG52_1 : SimpleFunction
    {
        /// <summary xml:lang="en">
        /// Gets or sets the x-shifting of the reference point.
        /// </summary>
        public FunctionParameter<double> XShifting { get; set; }

        /// <summary xml:lang="en">
        /// Gets or sets the y-shifting of the reference point.
        /// </summary>
        public FunctionParameter<double> YShifting { get; set; }

        /// <summary xml:lang="en">
        /// Gets or sets the z-shifting of the reference point.
        /// </summary>
        public FunctionParameter<double> ZShifting { get; set; }

        /// <summary xml:lang="en">
        /// Gets or sets the c-shifting of the reference point.
        /// </summary>
        public FunctionParameter<double> CShifting { get; set; }

        /// <summary>
        /// Each parameter is created with only its resource title; its value is filled later when
        /// Initialize reads the code element.
        /// </summary>
        public AddingShiftingG52_1()
        {
            XShifting = new FunctionParameter<double>(Properties.Resources.G52_1_ShiftingErrorXTitle);
            YShifting = new FunctionParameter<double>(Properties.Resources.G52_1_ShiftingErrorYTitle);
            ZShifting = new FunctionParameter<double>(Properties.Resources.G52_1_ShiftingErrorZTitle);
            CShifting = new FunctionParameter<double>(Properties.Resources.G52_1_ShiftingErrorCTitle);
        }


        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // If no channel key matches, FirstOrDefault yields a default pair whose Value is null.
            // The pair is passed by reference so AdjustContext can replace it.
            KeyValuePair<int, InterpretationDataChannel> main = _InterpretationData.InterpretionDataChannels.Where(x => x.Key == _InterpretationData.CurrentChannel).FirstOrDefault();
            Functions.Store_Restore.AdjustContext(ref main);

            List<InterpreterResult> ret = new List<InterpreterResult>();

            InterpreterResult internalResult = InterpreterResult.CreateNew();
            internalResult.WriteCall(this);
            // This is written before any register changes, so the result holds the entry position
            // alongside the one written at the end.
            internalResult.WriteStartPosition(_InterpretationData.CurrentPosition);

            AxisRegister axisRegister;
            axisRegister = _InterpretationData.SearchAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.X);
            if (axisRegister != null)
            {
                // An empty parameter leaves the register's position as it was. The X value is
                // divided by 1000 before it is stored, while Y and Z below are stored as read.
                if (XShifting.IsNotEmpty())
                    axisRegister.AbsolutPosition = GetFunctionParameterValue<double>(XShifting, _InterpretationData, internalResult) / 1000.0;
            }
            axisRegister = _InterpretationData.SearchAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.Y);
            if (axisRegister != null)
            {
                if (YShifting.IsNotEmpty())
                    axisRegister.AbsolutPosition = GetFunctionParameterValue<double>(YShifting, _InterpretationData, internalResult);
            }
            axisRegister = _InterpretationData.SearchAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.Z);
            if (axisRegister != null)
            {
                if (ZShifting.IsNotEmpty())
                    axisRegister.AbsolutPosition = GetFunctionParameterValue<double>(ZShifting, _InterpretationData, internalResult);
            }
            axisRegister = _InterpretationData.SearchAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.C);
            if (axisRegister != null)
            {
                if (CShifting.IsNotEmpty())
                {
                    // RawValue is stored whenever C is given, but AbsolutPosition changes only if
                    // a spindle with a matching axis name is found.
                    axisRegister.RawValue = GetFunctionParameterValue<double>(CShifting, _InterpretationData, internalResult);
                    // With no matching spindle, the default pair's Value is null, so the
                    // conversion below is skipped.
                    SpindleRegister spindle = _InterpretationData.SpindleRegisters.Where(element => Equals(element.Key.AxisName, axisRegister.Axis.Name)).FirstOrDefault().Value;
                    if (spindle != null)
                    {
                        // The position is converted through the transmission ratio when the
                        // spindle maps to C, or when it is synchronized with a positive ratio. For
                        // example, raw 500 and ratio 2 give 500 * 360 * 2 / 1000 = 360. Otherwise
                        // the raw value is copied unchanged.
                        if (spindle.CorrespondingAxisType == EnumAxisDirection.C || (_InterpretationData.SynchronizedSpindles.Contains(spindle) && spindle.TransmissionRatio > 0.0))
                            axisRegister.AbsolutPosition = axisRegister.RawValue * 360.0 * spindle.TransmissionRatio / 1000.0;
                        else
                            axisRegister.AbsolutPosition = axisRegister.RawValue;
                    }
                }
            }

            // This closing position pairs with the start position written before the register
            // updates.
            internalResult.WritePosition(_InterpretationData.CurrentPosition);

            ret.Add(internalResult);

            return ret;
        }

        /// <summary>
        /// Returns a new instance initialized from the code element, leaving this instance's
        /// parameters untouched.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            AddingShiftingG52_1 ret = new AddingShiftingG52_1();
            ret.Initialize(_FunctionCodeElement);
            return ret;
        }
    }
    
}
