namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage
{
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.Functions;

    /// <summary>
    ///     Class that implements a TMC language in the Swiss-type machine
    /// </summary>
    public partial class TMCISOLanguageSwissMachine : TMCISOLanguageBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="TMCISOLanguageSwissMachine" /> class.
        /// </summary>
        /// <param name="_NbChannel">Number of channel for current language</param>
        /// <param name="_Features">Reference of the collection of all the features</param>
        public TMCISOLanguageSwissMachine(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Return specific list of G auxiliary functions for the language.
        /// </summary>
        /// <param name="_NbChannel">Number of channel for current language</param>
        /// <returns>List of G auxiliary functions</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            var ret = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // Fetched once, so every channel receives the same function instances rather than its
            // own copies.
            var lGeneralFunctions = ISOLanguageSpecificFunctions.GetSpecialGFunctions();

            // Channels are numbered from 1 to _NbChannel inclusive, so the base result must hold
            // an entry for each of those keys or the indexer throws.
            for (var channel = 1; channel <= _NbChannel; channel += 1)
            {
                foreach (var rule in lGeneralFunctions)
                {
                    // Throws if a special G function code is already present in that channel's
                    // set, so codes must not overlap with the base functions.
                    ret[channel].Add(rule);
                }
            }

            return ret;
        }
    }
}
