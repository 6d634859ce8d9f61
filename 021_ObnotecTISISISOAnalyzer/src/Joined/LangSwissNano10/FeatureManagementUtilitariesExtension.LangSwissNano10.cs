// Throwing (target not determined): FeatureManagementUtilitariesExtension.IsSwisspingPinkOption (a machine option the
// feature sets do not declare).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    /// <summary>Machine options read from the feature sets.</summary>
    public static class FeatureManagementUtilitariesExtension
    {
        /// <summary>Whether the machine has the option that selects the M151 to M153 functions of SwissNano10ISO: not determined.</summary>
        public static bool IsSwisspingPinkOption(this FeaturesManagementBase _Features)
        {
            throw new NotSupportedException("IsSwisspingPinkOption: target not determined");
        }
    }
}
