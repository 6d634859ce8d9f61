namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) read and write the axis
    /// register declared in AxisRegister.cs.
    /// </summary>
    public partial class AxisRegister
    {
        /// <summary>Program position of the axis (<see cref="GetValue"/>, <see cref="SetValue"/>).</summary>
        public double AbsolutPosition
        {
            get { return this.GetValue(); }
            set { this.SetValue(value); }
        }

        /// <summary>Additional (G52) origin shift of the axis (<see cref="AddingOriginShifting"/>).</summary>
        public double BasicShift
        {
            get { return this.AddingOriginShifting; }
            set { this.AddingOriginShifting = value; }
        }

        /// <summary>Sets the additional (G52) origin shift of the axis (<see cref="AddingOriginShifting"/>).</summary>
        public void SetShift(double _Shift)
        {
            this.AddingOriginShifting = _Shift;
        }

        /// <summary>Programmed figure a shift was derived from, before any spindle conversion.</summary>
        public double RawValue { get; set; }

        /// <summary>Offset of the axis (<see cref="GetOffset"/>).</summary>
        public double? Offset
        {
            get { return this.GetOffset(); }
        }

        /// <summary>This register, whose total amount the functions read.</summary>
        public AxisRegister AxisValue
        {
            get { return this; }
        }

        /// <summary>Program position of the axis (<see cref="GetValue"/>).</summary>
        public double AmountTotal()
        {
            return this.GetValue();
        }

        /// <summary>Park position of the axis.</summary>
        public double ParkPosition { get; set; }

        /// <summary>Sets <see cref="ParkPosition"/>.</summary>
        public void SetAxisParkPosition(double _Position)
        {
            this.ParkPosition = _Position;
        }

        /// <summary>Sets the position of the axis to a copy of the given coordinates.</summary>
        public void SetValue(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.IAxisCoordinateValue _Value)
        {
            this.m_Value = new Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue() { ProgramCoordinate = _Value.ProgramCoordinate, MachineCoordinate = _Value.MachineCoordinate };
        }

        /// <summary>Copy of the register (<see cref="Clone"/>).</summary>
        public object GetCopy()
        {
            return this.Clone();
        }

        /// <summary>Program position of the axis before the inclined plane is switched off (<see cref="GetValue"/>).</summary>
        public double? AnteriorPosition
        {
            get { return this.GetValue(); }
        }

        /// <summary>Offset between the axis's program and machine positions (<see cref="GetOffset"/>).</summary>
        public double GetAxisValue()
        {
            return this.GetOffset();
        }

        /// <summary>Makes the offset of the axis (<see cref="GetOffset"/>) equal to the given value by adjusting its origin shifting.</summary>
        public void SetAxisValue(double _Offset)
        {
            this.OriginShifting += _Offset - this.GetOffset();
        }

        /// <summary>Offset of the axis rotated into the inclined plane.</summary>
        public double RotatedAxisValue { get; set; }

        /// <summary>Sets <see cref="RotatedAxisValue"/>.</summary>
        public void SetRotatedAxisValue(double _Value)
        {
            this.RotatedAxisValue = _Value;
        }

        /// <summary>Conversion factor of the axis value.</summary>
        public double ConversionType { get; set; }

        /// <summary>Sets <see cref="ConversionType"/>.</summary>
        public void SetConversionType(double _Conversion)
        {
            this.ConversionType = _Conversion;
        }

        /// <summary>Conversion factor of the axis position.</summary>
        public double StateConversionType { get; set; }

        /// <summary>Sets <see cref="StateConversionType"/>.</summary>
        public void SetStateConversionType(double _Conversion)
        {
            this.StateConversionType = _Conversion;
        }

        /// <summary>Sets the program position of the axis in the given channel (<see cref="SetAbsoluteCoordinate"/>).</summary>
        public void SetState(double _Position, InterpretationDataChannel _InterpretationData)
        {
            this.SetAbsoluteCoordinate(_Position, _InterpretationData);
        }
    }
}
