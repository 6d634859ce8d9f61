/*
 * Helpers shared by macro functions for turning interpreter state into machine values. They pick a
 * default barloader torque from the cylinder length CL, and a maximum thrust length from the
 * cutter selected in SOPT. They also set the G920 shift position for eight numbered cases and
 * convert a decimal into a fraction. Other helpers resolve usual axis names per channel through
 * the machine configuration, map axis numbers to channels, convert angles, and split T into a
 * cutter index and a tool. Several read system variables on the `_Channel` field and write results
 * into interpreter variables rather than returning them.
 */
using System;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    //**************************************************************************
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected double DefaultTorqueBarloader()
        {
            double retour;
            // The multiple depends on the unit mode: Standard takes the millimetre multiple, and
            // any other mode takes the inch multiple. Thresholds from the machine tables are
            // divided by it before being compared.
            double unitConvert = GetUnitConversion() == EnumUnit.Standard
                ? EnumUnitProperties.MilliMeter.GetConversionMultiple()
                : EnumUnitProperties.Inch.GetConversionMultiple();
            double cLCycle = GetNumVariable(EnumSystemVariables.CL, _Channel).Value;
            // The branches are tested in order and the first bound that CL does not exceed
            // decides. The value returned is the raw table property, not divided by `unitConvert`,
            // so only the comparison is unit-adjusted.
            if (cLCycle <= EnumPushRodTorqueDependencyOnCylinderLength.Middle_6L.GetProperty()/unitConvert )
            {
                retour = EnumPushRodTorqueDependencyOnCylinderLength.Middle_6L.GetProperty();
            }
            else if (cLCycle <= EnumPushRodTorqueDependencyOnCylinderLength.Long_8L.GetProperty()/unitConvert)
            {
                retour = EnumPushRodTorqueDependencyOnCylinderLength.Long_8L.GetProperty();
            }
            else if (cLCycle <= EnumPushRodTorqueDependencyOnCylinderLength.Big_10L.GetProperty()/unitConvert)
            {
                retour = EnumPushRodTorqueDependencyOnCylinderLength.Big_10L.GetProperty();
            }
            else if (cLCycle <= EnumPushRodTorqueDependencyOnCylinderLength.Very_Big_12L.GetProperty() / unitConvert)
            {
                retour = EnumPushRodTorqueDependencyOnCylinderLength.Very_Big_12L.GetProperty();
            }
            else
            {
                // Reached only when CL is above the Very_Big_12L bound, so every longer cylinder
                // falls into this single class.
                retour = EnumPushRodTorqueDependencyOnCylinderLength.Largest.GetProperty();
            }
            return retour;
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected double LenghtMaximumThrust()
        {
            double retour;
            // Same unit selection as in DefaultTorqueBarloader.
            double unitConvert = GetUnitConversion() == EnumUnit.Standard
                ? EnumUnitProperties.MilliMeter.GetConversionMultiple()
                : EnumUnitProperties.Inch.GetConversionMultiple();
            // The cast truncates toward zero, so a SOPT value of 1.7 still selects cutter 1.
            int cutterToUse = 
                (int)GetNumVariable(EnumSystemVariables.SOPT, _Channel).Value;
            if (cutterToUse == 1)
            {
                // For cutter 1 only the barloader part is divided by `unitConvert`; the front
                // cutter length and the rear cutter length are added as stored.
                retour = EnumMachineElementsLengthToCutterException.CutterFront.GetProperty()
                         + (EnumMachineElementsLengthToCutterException.Barloader.GetProperty()/
                            unitConvert);
            }
            else
            {
                retour = EnumMachineElementsLengthToCutterException.CutterRear.GetProperty();
            }
            return retour;
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected void ShiftingG920(int _NumberCase)
        {
            // This barloader length is only a fallback; it is replaced below when the current axis
            // has an L axis.
            double LongueurMachine = EnumMachineElementsLengthToCutterException.Barloader.GetProperty();
            double numPorteOutilFrontal = 
                GetNumVariable(EnumSystemVariables.OPA, _Channel).Value;
            // Both indices are read before the switch because the register lookups below depend on
            // them, whatever case is requested.
            int numAxeOppose = GetOppositeAxisIndex();
            int numAxe = GetAxisIndex();
            string axisLName = GetUsualCurrentAxisName(EnumInterpreterAxisName.L.GetAxisName(), numAxe);
            // An empty name means no L axis exists on this axis index, so the fallback length
            // stays in use.
            if (axisLName != "")
            {
                AxisRegister axisDescription = GetAxisRegister(axisLName);
                LongueurMachine = GetMinimalPosAxis(axisDescription);
            }
            // Z is looked up on index 1 first. When the current axis index is not 1, the current
            // register for that name is used instead.
            string axisName = GetUsualCurrentAxisName(EnumInterpreterAxisName.Z.GetAxisName(), 1);
            AxisRegister axisDescriptionZ = GetAxisRegister(axisName);
            if (numAxe != 1)
            {
                axisDescriptionZ = GetCurrentAxisRegister(axisName);
            }
            // C is always looked up on index 2, and Y on the opposite axis index.
            axisName = GetUsualCurrentAxisName(EnumInterpreterAxisName.C.GetAxisName(), 2);
            AxisRegister axisDescriptionC = GetAxisRegister(axisName);
            axisName = GetUsualCurrentAxisName(EnumInterpreterAxisName.Y.GetAxisName(), numAxeOppose);
            AxisRegister axisDescriptionY = GetAxisRegister(axisName);
            // Each case stores a G920Position and then calls a matching off routine. Case 0 uses
            // the length variant, case 3 uses the diameter variant, and the other cases use plain
            // G920Off. The true flag is passed on every G920Position write here.
            switch (_NumberCase)
            {
                case 0:
                    SetVariableValue(
                        new VariableValue(EnumInterpreterData.G920Position, this.GetPieceSpindle()), true);
                    this.G920OffLength();
                    break;
                case 1:
                    // For example, a piece spindle position of 50 and a minimal L position of 10
                    // give a G920 position of 40.
                    double newPos = this.GetPieceSpindle() - LongueurMachine;
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, newPos), true);
                    this.G920Off();
                    break;
                case 2:
                    // Machine length minus the piece diameter position on Z, minus the front tool
                    // holder number OPA, minus the piece spindle offset.
                    newPos = GetMachineLength() -
                             this.GetPieceDiameterG920Position(axisDescriptionZ) -
                             numPorteOutilFrontal -
                             GetPieceSpindleOffset();
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, newPos), true);
                    this.G920Off();
                    break;
                case 3:
                    SetVariableValue(
                        new VariableValue(EnumInterpreterData.G920Position, GetMinimalPieceDiameter()), true);
                    this.G920OffDiameter();
                    break;
                case 4:
                    newPos = this.GetPieceDiameterG920Position(axisDescriptionY) - GetMinimalPieceDiameter();
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, newPos), true);
                    this.G920Off();
                    break;
                case 5:
                    newPos = this.GetPieceDiameterG920Position(axisDescriptionC) + GetMinimalPieceDiameter();
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, newPos), true);
                    this.G920Off();
                    break;
                case 6:
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, 
                        GetMinimalPosAxis(axisDescriptionY) - GetMinimalPieceDiameter()), true);
                    this.G920Off();
                    break;
                case 7:
                    newPos = GetMinimalPieceDiameter();
                    SetVariableValue(new VariableValue(EnumInterpreterData.G920Position, newPos), true);
                    this.G920Off();
                    break;
                default:
                    // Any case outside 0 to 7 raises ErrorShiftingG920 and sets no position.
                    this.RaiseError(EnumEvalError.ErrorShiftingG920);
                    break;
            }
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected void ConvertValueToFraction(
            double _Value, double _ToleratedError = 0.000001)
        {
            VariableValue newValue;
            int stop = 0;
            // Math.Floor makes the fractional part lie in [0, 1) even for negatives: -2.5 gives -3
            // and 0.5.
            double naturalValue = Math.Floor(_Value);
            double decimalValue = _Value - naturalValue;
            double num = 0;
            double den = 1;
            double despMoins = 1;
            double numMoins = 0;
            double despPlus = 1;
            double numPlus = 0;
            double proposedValue, proposedDen;
            // Fractional parts within the tolerance of 0 or 1 round to a whole number. In that
            // case 0 is written as the denominator.
            if (decimalValue < _ToleratedError)
            {
                proposedValue = naturalValue;
                proposedDen = 0;
            }
            else if (1 - _ToleratedError < decimalValue)
            {
                proposedValue = naturalValue + 1;
                proposedDen = 0;
            }
            else
            {
                // Mediant search between a lower bound num/den (starting 0/1) and an upper bound
                // despMoins/numMoins (starting 1/0). Each pass forms the mediant despPlus/numPlus
                // and narrows one bound until the mediant lies within the tolerance of the
                // fractional part.
                while (stop == 0)
                {
                    despPlus = num + despMoins;
                    numPlus = den + numMoins;
                    // A mediant above value plus tolerance becomes the new upper bound. A mediant
                    // not below value minus tolerance is inside the window and ends the loop.
                    // Otherwise it is too small and becomes the new lower bound.
                    if (numPlus * (decimalValue + _ToleratedError) < despPlus)
                    {
                        despMoins = despPlus;
                        numMoins = numPlus;
                    }
                    else if (despPlus >= (decimalValue - _ToleratedError) * numPlus)
                    {
                        stop = 1;
                    }
                    else
                    {
                        num = despPlus;
                        den = numPlus;
                    }
                }
                // Builds an improper fraction. For 2.5 the first mediant 1/1 is too big and the
                // second, 1/2, fits, giving 2*2+1 = 5 over 2. For -2.5 the result is -3*2+1 = -5
                // over 2.
                proposedValue = naturalValue * numPlus + despPlus;
                proposedDen = numPlus;
            }
            //Mise en variables des resultats.
            newValue = CreateVariableValue(EnumInterpreterData.params1, proposedValue);
            // The numerator goes to params1 and the denominator to params2.
            SetVariableValue(newValue, false);
            newValue = CreateVariableValue(EnumInterpreterData.params2, proposedDen);
            SetVariableValue(newValue, false);
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected string GetUsualAxisName(string _Name, int _Channel)
        {
            string retour = "";
            // The `_Channel` parameter hides the field of the same name, so the configuration of
            // the given channel is searched. InterpreterAxisName is compared case-insensitively
            // through ToUpper.
            var axisFound = MachineConfiguration.GetInstance().GetMachine(
                    IdentificationManager.GetInstance().GetIdentification(GetIdentificationUID()))
                .AccessoryConfigurations[_Channel].Axes
                .FirstOrDefault(_Kp => _Kp.Value.InterpreterAxisName.ToUpper() == _Name.ToUpper()).Value;
            // When no axis matches, FirstOrDefault yields a default pair whose Value is null, and
            // an empty string is returned.
            if (axisFound != null)
            {
                retour = axisFound.UsualAxisName;
            }
            return retour;
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected string GetUsualCurrentAxisName(string _UsualName, int _Channel)
        {
            string retour = "";
            // GetAxisFromUsualName returns a tuple or null; this method keeps only the axis's
            // usual name and returns an empty string when none is found.
            Tuple<int, Axis> axisFound = MachineConfiguration.GetInstance().GetMachine(
                    IdentificationManager.GetInstance().GetIdentification(GetIdentificationUID())).AccessoryConfigurations[_Channel].
                 GetAxisFromUsualName(_UsualName);
            if (axisFound != null)
            {
                retour = axisFound.Item2.UsualAxisName;
            }
            return retour;
        }

        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected int GetChannelNumberOfAxisNumber(int _NumberOfAxis)
        {
            int retour;
            // In hardware channel mode, numbers of 100 and above carry the channel in their
            // hundreds: 205 gives channel 2. Smaller numbers, including 0, are returned unchanged.
            if (GetChannelModeHardware())
            {
                if (_NumberOfAxis >= 100)
                {
                    retour = (int)Math.Floor((double)_NumberOfAxis/100);
                }
                else
                {
                    retour = _NumberOfAxis;
                }
            }
            else if (_NumberOfAxis == 0)
            {
                // Outside hardware mode, axis number 0 maps to channel 1; every other number is
                // returned as the channel.
                retour = 1;
            }
            else
            {
                retour = _NumberOfAxis;
            }
            return retour;
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected double ConvertToRad(double _DegresValue)
        {
            // Gives the same result as ConvertDegresToRad; only the order of operations differs.
            return Math.PI*_DegresValue/180;
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected double ConvertRadToDegres(double _RadValue)
        {
            return _RadValue/Math.PI*180;
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected double ConvertDegresToRad(double _DegresValue)
        {
            return _DegresValue*Math.PI/180;
        }
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        protected int CutterTool()
        {
            int cutterPos = 
                (int)GetNumVariable(EnumSystemVariables.T, _Channel).Value;
            // The T value is divided by the tool count of a tool holder section to get the holder
            // index. For example, if that count were 100, T = 1203 would give index 12.
            int cutterIndex = (int)Math.Floor((cutterPos / EnumToolStructure.PortOutilSectionToolCount.GetProperty()));
            // The tool number is what remains after taking away the index times a fixed 100: in
            // the example, 1203 - 1200 = 3.
            int tool = cutterPos - (cutterIndex * 100);
            SetCutterToUse(cutterIndex, tool);
            // The raw T value is returned; the split index and tool are only passed to
            // SetCutterToUse.
            return cutterPos;
        }
    }
}
