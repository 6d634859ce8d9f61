/*
 * Interprets a G52 block for the current channel by writing the parsed X, Y, Z and C values into
 * that channel's axis registers as basic shifts. It returns a single result tagged with the
 * current row. Each axis is handled on its own, so a missing register or an unset parameter leaves
 * that axis untouched. In a milling channel the block is still applied, but the result carries an
 * error. The C shift is also rescaled through the spindle register whose associated axis is the C
 * axis.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    [Function(Name = "ISOAnalyzerAddingShiftingG52")]
    public partial class AddingShiftingG52 : SimpleFunction
    {
        /// <summary>
        /// There is one parameter per shiftable axis, and the constructor creates each one, so none
        /// is null when Interprete reads HasValue.
        /// </summary>
        private FunctionParameter<double> _XShifting;
        private FunctionParameter<double> _YShifting;
        private FunctionParameter<double> _ZShifting;
        private FunctionParameter<double> _CShifting;

        #region - Properties -

        [FunctionParameter(LineOrder = 1, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerAddingShiftingG52XShiftingName")]
        public FunctionParameter<double> XShifting
        {
            get => _XShifting;
            set => _XShifting = value;
        }

        [FunctionParameter(LineOrder = 2, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerAddingShiftingG52YShiftingName")]
        public FunctionParameter<double> YShifting
        {
            get => _YShifting;
            set => _YShifting = value;
        }

        [FunctionParameter(LineOrder = 3, UnitType = EnumUnitType.Length, Name = "ISOAnalyzerAddingShiftingG52ZShiftingName")]
        public FunctionParameter<double> ZShifting
        {
            get => _ZShifting;
            set => _ZShifting = value;
        }

        /// <summary>
        /// LineOrder puts the parameters in the order X, Y, Z, C; only C is an angle, and the other
        /// three are lengths.
        /// </summary>
        [FunctionParameter(LineOrder = 4, UnitType = EnumUnitType.Angle, Name = "ISOAnalyzerAddingShiftingG52CShiftingName")]
        public FunctionParameter<double> CShifting
        {
            get => _CShifting;
            set => _CShifting = value;
        }
        #endregion

        #region - Constructor -
        public AddingShiftingG52()
        {
            XShifting = new FunctionParameter<double>("8050");
            YShifting = new FunctionParameter<double>("8049");
            ZShifting = new FunctionParameter<double>("8051");
            CShifting = new FunctionParameter<double>("8047");
        }
        #endregion

        #region - Public region -
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var ChannelData = _InterpretationData.ChannelsData.FirstOrDefault(c => c.Key == _InterpretationData.Channel).Value;
            AxisRegister CurrentAxisRegister;
            var _Results = new List<InterpreterResult>();
            var Result = new InterpreterResult();
            Result.AddFunction(this);
            Result.SetLine(_InterpretationData.currentRow);

            // The milling check runs only when machine channel data exists, and it only records an
            // exception, so the shifts below are still applied.
            if (_InterpretationData.GetMachineDataChannels().Any())
            {
                if (ChannelData.Configuration.Mode == EnumChannelMode.Milling)
                {
                    Result.Exceptions.Add(new InterpreterException(Functions.Resources.AddingShifting.ErrorG52InMilling, new List<object> { "PLACEHOLDER" }.ToArray()) { CodeElement = FunctionCodeElement });
                }
            }

            CurrentAxisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.Channel, EnumAxisDirection.X);
            if (CurrentAxisRegister != null)
            {
                // X is stored at half the programmed value, so X40 gives a basic shift of 20; Y
                // and Z below are stored unchanged.
                if (XShifting.HasValue) CurrentAxisRegister.BasicShift = GetFunctionParameterValue(XShifting, _InterpretationData, Result) / 2;
            }
            CurrentAxisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.Channel, EnumAxisDirection.Y);
            if (CurrentAxisRegister != null)
            {
                if (YShifting.HasValue) CurrentAxisRegister.BasicShift = GetFunctionParameterValue(YShifting, _InterpretationData, Result);
            }
            CurrentAxisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.Channel, EnumAxisDirection.Z);
            if (CurrentAxisRegister != null)
            {
                if (ZShifting.HasValue) CurrentAxisRegister.BasicShift = GetFunctionParameterValue(ZShifting, _InterpretationData, Result);
            }
            CurrentAxisRegister = _InterpretationData.GetAxisRegister(_InterpretationData.Channel, EnumAxisDirection.C);
            // Unlike the other axes, an unset C also skips the spindle lookup and rescaling.
            if (CurrentAxisRegister != null && CShifting.HasValue)
            {
                CurrentAxisRegister.SetShift(GetFunctionParameterValue(CShifting, _InterpretationData, Result));
                // The spindle is found by comparing its associated axis with the C axis name; with
                // no match, the shift stays as SetShift left it.
                var SpindleRegister = _InterpretationData.SpindleRegisters
                    .FirstOrDefault(_Spindle => Equals(_Spindle.Key.AxisAssociated, CurrentAxisRegister.Axis.Name)).Value;
                if (SpindleRegister != null)
                {
                    // The shift is rescaled by 360 × gear ratio / 1000 when the spindle is in
                    // position mode, or when it is active with a positive ratio; for example, a
                    // shift of 10 with ratio 500 becomes 10 × 360 × 500 / 1000 = 1800.
                    if (SpindleRegister.Mode == EnumSpindleMode.Position
                    || (_InterpretationData.ActiveSpindles.Contains(SpindleRegister) && SpindleRegister.GearRatio > 0))
                        CurrentAxisRegister.BasicShift = CurrentAxisRegister.BasicShift * 360 * SpindleRegister.GearRatio / 1000;
                    else CurrentAxisRegister.BasicShift = CurrentAxisRegister.BasicShift;
                }
            }
            // Exactly one result is returned, even when no register was changed.
            Result.ActiveMachineConfiguration(_InterpretationData.currentRow);
            _Results.Add(Result);
            return _Results;
        }

        /// <summary>
        /// Builds a new instance instead of reusing this one, so each parsed block gets its own
        /// parameter objects bound to its code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var o = new AddingShiftingG52();
            o.CallBase(_FunctionCodeElement);
            return (o);
        }
        #endregion
    }
}
