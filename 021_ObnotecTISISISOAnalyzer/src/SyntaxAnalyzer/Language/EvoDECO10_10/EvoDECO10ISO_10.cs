/*
 * Derives a language class from the four-channel Swiss machine base, adding here only a
 * constructor.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        

        /// <summary>
        /// Both arguments pass unchanged to the base constructor, and no other setup happens here.
        /// </summary>
        public EvoDECO10ISO_10(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
            
        }
    }
}
