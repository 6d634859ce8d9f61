/*
 * Defines a class based on ISOFanucTypeA that only forwards its constructor arguments to that
 * base.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Both arguments reach the base unchanged, with no checks or extra setup here.
        /// </summary>
        public SwissDT26NCE_SISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
    }
}
