/*
 * Defines a language analyzer that reuses ISOFanucTypeA behavior, adding nothing beyond its
 * constructor.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// Passes the channel count and features to the base unchanged.
        /// </summary>
        public SwissDT13_EISO(int _NbChannel, FeaturesManagementBase _Features)
        : base(_NbChannel, _Features)
        {
        }
    }
}
