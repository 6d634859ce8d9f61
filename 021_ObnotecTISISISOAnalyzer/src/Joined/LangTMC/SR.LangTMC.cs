// Resource texts the TMC decoders of the stop approach and the extraction part initialisation (TMCISOLanguageBase.StopAnticipatedAndExtractionPart.cs)
// compare the addresses with and read the configurations under: their texts are not part of the source, so every read
// throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static class SR
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("Text SR." + _Name + " is not available.");
        }

        internal static string AddressX { get { return Missing(nameof(AddressX)); } }
        internal static string AddressY { get { return Missing(nameof(AddressY)); } }
        internal static string AddressZ { get { return Missing(nameof(AddressZ)); } }
        internal static string AddressC { get { return Missing(nameof(AddressC)); } }
        internal static string AddressAnticipation { get { return Missing(nameof(AddressAnticipation)); } }
        internal static string StopApproach { get { return Missing(nameof(StopApproach)); } }
        internal static string ExtractionPartInit { get { return Missing(nameof(ExtractionPartInit)); } }
    }
}
