// Throwing (target not determined): TMCISOLanguageSwissMachine2Channel.FI (the machine the language runs for: the
// language keeps no such information).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>Information on the machine the language runs for (SwissNano10ISO reads its type): not determined.</summary>
        protected FeatureInformation FI { get { throw new NotSupportedException("FI: target not determined"); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Information on the machine a language runs for, as SwissNano10ISO reads it.</summary>
    public class FeatureInformation
    {
        /// <summary>Machine types SwissNano10ISO compares with.</summary>
        public enum EnumTMCMachineType
        {
            Swissnano10
        }

        /// <summary>Type of the machine.</summary>
        public EnumTMCMachineType CurrentMachineType { get; set; }
    }
}
