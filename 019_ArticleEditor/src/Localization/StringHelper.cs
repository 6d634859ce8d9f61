// Stand-in for the shared table of string keys (Localization.Strings.StringHelper: localization
// keys and machine parameter names), whose values are not part of the source: every read throws
// NotSupportedException.
using System;

namespace Localization.Strings
{
    internal static class StringHelper
    {
        internal static string GenericTerms_Attributes => throw NotAvailable(nameof(GenericTerms_Attributes));

        internal static string MachineSetup_LowestChannelNumber => throw NotAvailable(nameof(MachineSetup_LowestChannelNumber));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("String key " + _Name + " is not available.");
        }
    }
}
