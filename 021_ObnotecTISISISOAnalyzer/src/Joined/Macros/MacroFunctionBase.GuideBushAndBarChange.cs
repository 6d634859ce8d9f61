using System;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Names src/Macros/MacroFunctionBase.InFeedDeburringAndGuidebush.cs (deburring by in-feed, guide bush retract and
    // re-feed, manual bar change) calls that the base does not declare. None has a target the
    // project determines; each throws NotSupportedException saying so.
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Degrees converted to radians (<see cref="ConvertDegresToRad"/>).</summary>
        private double DegreesToRadians(double _Degrees)
        {
            return this.ConvertDegresToRad(_Degrees);
        }

        private object GetAttribute(MacroConstants _Attribute)
        {
            throw new NotSupportedException("The target of GetAttribute is not determined.");
        }

        private double AttributeModify(object _Attribute)
        {
            throw new NotSupportedException("The target of AttributeModify is not determined.");
        }

        private void AlignSpindleAngle(double _InitialAngle, double _FinalAngle, bool _Option1, bool _Option2)
        {
            throw new NotSupportedException("The target of AlignSpindleAngle is not determined.");
        }

        private void ActivateOpenCollet()
        {
            throw new NotSupportedException("The target of ActivateOpenCollet is not determined.");
        }

        private void DeactivateOpenCollet()
        {
            throw new NotSupportedException("The target of DeactivateOpenCollet is not determined.");
        }

        private void DwellForSync(double _Time)
        {
            throw new NotSupportedException("The target of DwellForSync is not determined.");
        }

        private void IntroductionGuidableBars(double _Distance)
        {
            throw new NotSupportedException("The target of IntroductionGuidableBars is not determined.");
        }

        private void StartCounteClockwiseSpindle(int _Value1, int _Value2, double _Angle, bool _Option)
        {
            throw new NotSupportedException("The target of StartCounteClockwiseSpindle is not determined.");
        }

        private void DeactivateClampSpindle()
        {
            throw new NotSupportedException("The target of DeactivateClampSpindle is not determined.");
        }

        private void CoolantDeactivationMacro()
        {
            throw new NotSupportedException("The target of CoolantDeactivationMacro is not determined.");
        }

        private void CoolantActivationMacro()
        {
            throw new NotSupportedException("The target of CoolantActivationMacro is not determined.");
        }

        private void ActivateFixedDrillingCycleWithDwellCM(int _RevolutionCounter, int _SpindleSpeed)
        {
            throw new NotSupportedException("The target of ActivateFixedDrillingCycleWithDwellCM is not determined.");
        }

        private void PointForDrilling(double _Distance, int _Feedrate, int _SpindleSpeed, int _Option)
        {
            throw new NotSupportedException("The target of PointForDrilling is not determined.");
        }

        private void PointForDrilling(double _Distance, int _Feedrate)
        {
            throw new NotSupportedException("The target of PointForDrilling is not determined.");
        }

        private void CuttingConditionsSpecificationMacro()
        {
            throw new NotSupportedException("The target of CuttingConditionsSpecificationMacro is not determined.");
        }

        private void CancelFixedCycleCM()
        {
            throw new NotSupportedException("The target of CancelFixedCycleCM is not determined.");
        }

        private void ChangeCoordinatesAxis(object _Axis, object _Option, double _Position)
        {
            throw new NotSupportedException("The target of ChangeCoordinatesAxis is not determined.");
        }

        private void ChangeCoordinatesAxisY(object _Axis, object _Option, double _Position)
        {
            throw new NotSupportedException("The target of ChangeCoordinatesAxisY is not determined.");
        }

        private double RevolutionCounterDesiredValueY1
        {
            get { throw new NotSupportedException("The target of RevolutionCounterDesiredValueY1 is not determined."); }
        }

        private double ChangeBar
        {
            get { throw new NotSupportedException("The target of ChangeBar is not determined."); }
        }

        private double TimePause
        {
            get { throw new NotSupportedException("The target of TimePause is not determined."); }
        }

        private double CurrentCoordinateXPositionForChangingGuide
        {
            get { throw new NotSupportedException("The target of CurrentCoordinateXPositionForChangingGuide is not determined."); }
        }

        private double CurrentCoordinateYPositionForChangingGuide
        {
            get { throw new NotSupportedException("The target of CurrentCoordinateYPositionForChangingGuide is not determined."); }
        }

        private double EndStrokeZ_AxisChangingGuide
        {
            get { throw new NotSupportedException("The target of EndStrokeZ_AxisChangingGuide is not determined."); }
        }

        private object XAxis
        {
            get { throw new NotSupportedException("The target of XAxis is not determined."); }
        }

        private object CuttingDeviceZAxis
        {
            get { throw new NotSupportedException("The target of CuttingDeviceZAxis is not determined."); }
        }

        /// <summary>Attributes the deburring reads (MacroFunctionBase.InFeedDeburringAndGuidebush.cs).</summary>
        private enum MacroConstants
        {
            S1,
            S2,
            S3,
            AngleSpindleFinal,
            AngleSpindleInitial
        }

        /// <summary>Coolant modes of the guide bush retract (MacroFunctionBase.InFeedDeburringAndGuidebush.cs).</summary>
        private enum CoolantMode
        {
            On_MN
        }

        /// <summary>Coolant reactivation choices of the bar re-feed (MacroFunctionBase.InFeedDeburringAndGuidebush.cs).</summary>
        private enum CoolantReactivation
        {
            NotActivated
        }
    }

    /// <summary>
    /// Spindle stop as MacroFunctionBase.InFeedDeburringAndGuidebush.cs calls it. A method of that name on the base would
    /// hide the <c>StopSpindle</c> function type the other parts create, so it is an extension.
    /// </summary>
    internal static class MacroPart6SpindleStop
    {
        internal static void StopSpindle(this MacroFunctionBase _Function)
        {
            throw new NotSupportedException("The target of StopSpindle() is not determined.");
        }

        internal static void StopSpindle(this MacroFunctionBase _Function, int _Value)
        {
            throw new NotSupportedException("The target of StopSpindle(int) is not determined.");
        }
    }
}
