// Names G935_PP_WaveTurning calls on the ServiceLocator helpers; each forwards to the helper's member that
// G935_WaveTurning calls at the same place.
namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class SelfInstanceHolder012
        {
            internal static string Invoke(object _First, object _Second, object _Third) { return Concat(_First, _Second, _Third); }
        }

        internal static partial class SingletonHolder23
        {
            internal static double Invoke(double _Angle) { return Sine(_Angle); }
        }

        internal static partial class SingletonHolder1224
        {
            internal static double Invoke(double _Value) { return Round(_Value); }
        }

        internal static partial class MotionEnder
        {
            internal static void Invoke(Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase _Function) { Apply(_Function); }
        }

        internal static partial class JobHolder
        {
            internal static double Invoke(double _Value) { return Compute(_Value); }
        }

        internal static partial class InstanceHolder0083
        {
            internal static double Invoke(double _Value) { return Compute(_Value); }
        }
    }
}
