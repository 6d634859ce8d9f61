// Name of an axis register of the NC program (G935_PP_WaveTurning): the axis letter followed by the reference
// axis number, as G935_WaveTurning builds the same register names (SingletonHolder1074.Format).
namespace CNLibrary
{
    internal static class NCProgram
    {
        internal static string AxisBracket(string _AxisIdentifier, object _ReferenceAxis)
        {
            return string.Concat(_AxisIdentifier, _ReferenceAxis);
        }
    }
}
