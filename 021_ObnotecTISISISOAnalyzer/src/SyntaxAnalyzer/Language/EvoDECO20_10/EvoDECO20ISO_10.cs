namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

    /// <summary>
    /// The EvoDECO20 ISO programming language.
    /// </summary>
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EvoDECO20ISO_10"/> class.
        /// </summary>
        /// <param name="_NbChannel">
        /// The machine channel index.
        /// </param>
        /// <param name="_Features">
        /// The machine features.
        /// </param>
        public EvoDECO20ISO_10(
            int _NbChannel,
            FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
    }
}
