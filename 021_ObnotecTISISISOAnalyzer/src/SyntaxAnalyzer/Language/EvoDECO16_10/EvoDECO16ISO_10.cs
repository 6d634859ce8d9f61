/*
 * Defines a language type that extends the four-channel Swiss machine ISO language and relies on
 * its base for setup.
 */
using System.Windows;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Passes the channel count and features object unchanged to the base constructor and does
        /// no further initialization of its own.
        /// </summary>
        public EvoDECO16ISO_10(int _NbChannel, FeaturesManagementBase _Features)
                : base(_NbChannel, _Features)
        {            
        }
    }
}
