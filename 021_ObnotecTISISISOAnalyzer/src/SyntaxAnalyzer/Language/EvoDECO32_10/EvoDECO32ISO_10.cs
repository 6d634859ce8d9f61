/*
 * Defines a language class that inherits its parsing behavior from the four-channel Swiss machine
 * ISO language and forwards its constructor arguments to it.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The channel count and features manager go unchanged to the base constructor, and this
        /// class sets no state of its own.
        /// </summary>
        public EvoDECO32ISO_10 (int _NbChannel , FeaturesManagementBase _Features)
            : base(_NbChannel , _Features)
        { }
    }
}
