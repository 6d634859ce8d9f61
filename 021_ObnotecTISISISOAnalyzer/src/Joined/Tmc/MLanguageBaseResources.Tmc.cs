// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties
{
    /// <summary>Resource strings of the M-language functions.</summary>
    internal static partial class Resources
    {
        internal static string AddressPreFix
        {
            get { throw new NotSupportedException("Resource AddressPreFix is not available."); }
        }

        internal static string G_InputOutputStateReadingBlockNumberName
        {
            get { throw new NotSupportedException("Resource G_InputOutputStateReadingBlockNumberName is not available."); }
        }

        internal static string G_InputOutputStateReadingInputAddressName
        {
            get { throw new NotSupportedException("Resource G_InputOutputStateReadingInputAddressName is not available."); }
        }

        internal static string G_InputOutputStateReadingInputOutputStateName
        {
            get { throw new NotSupportedException("Resource G_InputOutputStateReadingInputOutputStateName is not available."); }
        }

        internal static string G_InputOutputStateReadingOutputAddressName
        {
            get { throw new NotSupportedException("Resource G_InputOutputStateReadingOutputAddressName is not available."); }
        }

        internal static string G_InputOutputStateReadingtOutputStateName
        {
            get { throw new NotSupportedException("Resource G_InputOutputStateReadingtOutputStateName is not available."); }
        }

        internal static string I_AddressBitOutOfRange
        {
            get { throw new NotSupportedException("Resource I_AddressBitOutOfRange is not available."); }
        }

        internal static string I_ParameterMissing_Description
        {
            get { throw new NotSupportedException("Resource I_ParameterMissing_Description is not available."); }
        }

        internal static string InvalidBitAddressPreFix
        {
            get { throw new NotSupportedException("Resource InvalidBitAddressPreFix is not available."); }
        }

        internal static string LocationPoint
        {
            get { throw new NotSupportedException("Resource LocationPoint is not available."); }
        }
    }
}
