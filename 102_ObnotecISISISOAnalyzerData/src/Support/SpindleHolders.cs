// One-method helpers through which the Spindle constructor sets its starting values.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Support
{
    internal static class Holder034
    {
        internal static void Invoke(Spindle _Spindle, string _Value) { _Spindle.Name = _Value; }
    }

    internal static class Unpacker
    {
        internal static void Invoke(Spindle _Spindle, string _Value) { _Spindle.UsualName = _Value; }
    }

    internal static class SingletonHolder26
    {
        internal static void Invoke(Spindle _Spindle, string _Value) { _Spindle.SpindleTableName = _Value; }
    }

    internal static class Bumper
    {
        internal static void Invoke(Spindle _Spindle, double _Value) { _Spindle.MaximumRotationSpeed = _Value; }
    }

    internal static class Holder118
    {
        internal static void Invoke(Spindle _Spindle, double _Value) { _Spindle.MinimumRotationSpeed = _Value; }
    }

    internal static class SingletonHolder59
    {
        internal static void Invoke(Spindle _Spindle, int _Value) { _Spindle.Number = _Value; }
    }

    internal static class SingletonHolder004
    {
        internal static void Invoke(Spindle _Spindle, string _Value) { _Spindle.AssociateRotaryAxisName = _Value; }
    }

    internal static class TypeChecker
    {
        internal static void Invoke(Spindle _Spindle, Func<double, double, double> _Value) { _Spindle.SpindleSpeedingDurationFunction = _Value; }
    }

    internal static class SingletonHolder40
    {
        internal static void Invoke(Spindle _Spindle, EnumSpindleType _Value) { _Spindle.SpindleType = _Value; }
    }

    internal static class Kernel
    {
        internal static void Invoke(Spindle _Spindle, bool _Value) { _Spindle.IsPresent = _Value; }
    }

    internal static class SingletonHolder51
    {
        internal static void Invoke(Spindle _Spindle, EnumMotorSpindleType _Value) { _Spindle.MotorType = _Value; }
    }

    internal static class FlagDecoder
    {
        internal static void Invoke(Spindle _Spindle, EnumCoderSpindleType _Value) { _Spindle.CoderType = _Value; }
    }

    internal static class Holder108
    {
        internal static void Invoke(Spindle _Spindle, LimitUsingSpeedSpindle _Value) { _Spindle.LimitUsingSpeedSpindle = _Value; }
    }

    internal static class SingletonHolder55
    {
        internal static double Invoke(double _First, double _Second) { return Math.Max(_First, _Second); }
    }

    internal static class SingletonHolder109
    {
        internal static double Invoke(double _Value) { return Math.Abs(_Value); }
    }
}
