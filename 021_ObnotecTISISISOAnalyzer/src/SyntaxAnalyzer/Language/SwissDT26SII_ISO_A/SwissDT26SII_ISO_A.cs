/*
 * Declares a language class whose behaviour here comes entirely from its ISOFanucTypeA base.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    /// <summary>
    /// LanguageSwissDT26SII_ISO_A
    /// </summary>
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Passes the channel count and features object unchanged to the base constructor, with no
        /// further setup.
        /// </summary>
        public SwissDT26SII_ISO_A(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        { }
    }
}
