// Axis letters G935_PP_WaveTurning builds its register names from: the same string-table entries G935_WaveTurning
// and G920_AxesUsingBase read for X, Y and Z.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G935_PP_WaveTurning
    {
        private static class Utility
        {
            internal static string XAxisIdentifier { get { return ServiceLocator.StringResources.ReadString(2879); } }
            internal static string YAxisIdentifier { get { return ServiceLocator.StringResources.ReadString(2873); } }
            internal static string ZAxisIdentifier { get { return ServiceLocator.StringResources.ReadString(3165); } }
        }
    }
}
