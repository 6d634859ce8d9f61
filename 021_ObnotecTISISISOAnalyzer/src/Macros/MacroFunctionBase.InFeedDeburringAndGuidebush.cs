/*
 * These methods build bar-handling sequences from collet, spindle, dwell and fixed-drilling-cycle
 * calls inherited from MacroFunctionBase. DeburringByInFeed reads the S1, S2, S3 and spindle-angle
 * attributes, aligns the spindle, feeds the bar with the collet open, then closes it and turns the
 * spindle counterclockwise through the computed angle. It then pulls the bar back through
 * RetractMaterialOfGuidebush and pushes it forward again through IntroductionNewBarInGuidebush.
 * Both helpers start a fixed drilling cycle with the Y1 revolution-counter value, then choose a
 * spindle-speed move when the feedrate is zero or a feedrate move otherwise.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using System;
    using Obnotec.TISIS.ISOAnalyzer.Functions;

    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        protected void DeburringByInFeed(double _DwellBeforeClosingCollet, double _DistanceDeburring)
        {
            double num = AttributeModify(this.GetAttribute(MacroConstants.S2));
            double _S1 = AttributeModify(this.GetAttribute(MacroConstants.S1));
            double _S3 = AttributeModify(this.GetAttribute(MacroConstants.S3));
            double _FinalAngleOfSpindle = AttributeModify(this.GetAttribute(MacroConstants.AngleSpindleFinal));
            double _InitialAngleOfSpindle = AttributeModify(this.GetAttribute(MacroConstants.AngleSpindleInitial));
            // Any nonzero S3 or S1 value converts to true and adds 45 degrees to the matching
            // angle.
            if (Convert.ToBoolean(_S3))
            {
                _FinalAngleOfSpindle += 45.0;
            }
            if (Convert.ToBoolean(_S1))
            {
                _InitialAngleOfSpindle += 45.0;
            }
            // Only one 360-degree wrap is applied, so the swept angle is not negative for inputs
            // within one turn. For example, initial 300 and final 90 become final 450, which gives
            // _Angle 150.
            if (_InitialAngleOfSpindle > _FinalAngleOfSpindle)
            {
                _FinalAngleOfSpindle += 360.0;
            }
            double _Angle = _FinalAngleOfSpindle - _InitialAngleOfSpindle;
            this.AlignSpindleAngle(_InitialAngleOfSpindle, _FinalAngleOfSpindle, false, false);
            this.ActivateOpenCollet();
            this.DwellForSync(_DwellBeforeClosingCollet);
            this.IntroductionGuidableBars(num + _DistanceDeburring);
            this.DeactivateOpenCollet();
            this.StartCounteClockwiseSpindle(1500, 25, _Angle, false);
            this.DwellForSync(2);
            // The distance is negated here and negated again inside the retract helper, so the
            // drilling point receives num plus _DistanceDeburring.
            this.RetractMaterialOfGuidebush(-(num + _DistanceDeburring), 1500, 25, 0);
            this.StopSpindle(25);
            this.DeactivateClampSpindle();
            this.ActivateOpenCollet();
            // The re-feed adds the deburring distance times tan 20°. For example, a distance of 1
            // gives about 1.364, applied through the zero-feedrate branch at speed 2000.
            this.IntroductionNewBarInGuidebush(_DistanceDeburring + _DistanceDeburring * Math.Tan(this.DegreesToRadians(20.0)), 0, 2000, 0);
        }

        protected void RetractMaterialOfGuidebush(double _DistanceRetract, int _Feedrate, int _SpindleSpeed, int _CoolantMode)
        {
            int RevolutionCounterDesiredValue = Convert.ToInt32(RevolutionCounterDesiredValueY1);
            // Coolant is switched off for every mode except On_MN.
            if (_CoolantMode != (int)CoolantMode.On_MN)
            {
                CoolantDeactivationMacro();
            }
            ActivateFixedDrillingCycleWithDwellCM(RevolutionCounterDesiredValue, _SpindleSpeed);
            if (_Feedrate == 0)
            {
                // With no feedrate, -1 and the spindle speed are passed, and the method returns
                // before the cancel call used by the feedrate branch.
                PointForDrilling(-_DistanceRetract, -1, _SpindleSpeed, 0);
                return;
            }
            CuttingConditionsSpecificationMacro();
            PointForDrilling(-_DistanceRetract, _Feedrate);
            CancelFixedCycleCM();
        }

        protected void IntroductionNewBarInGuidebush(double _DistanceIntroduction, int _Feedrate, int _SpindleSpeed, int _CoolantReactivation)
        {
            int RevolutionCounterDesiredValue = Convert.ToInt32(RevolutionCounterDesiredValueY1);
            ActivateFixedDrillingCycleWithDwellCM(RevolutionCounterDesiredValue, _SpindleSpeed);
            if (_Feedrate == 0)
            {
                PointForDrilling(-_DistanceIntroduction, -1, _SpindleSpeed, 0);
            }
            else
            {
                CuttingConditionsSpecificationMacro();
                PointForDrilling(-_DistanceIntroduction, _Feedrate);
                CancelFixedCycleCM();
            }
            // Coolant is turned back on for every value except NotActivated.
            if (_CoolantReactivation != (int)CoolantReactivation.NotActivated)
            {
                CoolantActivationMacro();
            }
        }

        protected void ManagementChangeBarMannually()
        {
            int changeGuidebush = Convert.ToInt32(ChangeBar);
            double pauseTime = Convert.ToDouble(TimePause);
            // The spindle stops before X, Y and Z move to the guide-change positions, and the
            // collet opens only after the pause.
            this.StopSpindle();
            ChangeCoordinatesAxis(XAxis, null, CurrentCoordinateXPositionForChangingGuide);
            ChangeCoordinatesAxisY(XAxis, null, CurrentCoordinateYPositionForChangingGuide);
            ChangeCoordinatesAxis(CuttingDeviceZAxis, null, EndStrokeZ_AxisChangingGuide);
            DwellForSync(pauseTime);
            ActivateOpenCollet();
        }
    }
}
