using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5
{
    public partial class FeaturesManagementSwissDT13_5
    {
        /// <summary>
        /// Whether the machine has the gripper wave change manager (SwissDT13_5ISO.cs chooses its M4079..M4238 functions with
        /// it). No feature of the feature sets stands for it, so the answer is not determined.
        /// </summary>
        public static bool WithWaveChangeManager(FeaturesManagementBase _Features)
        {
            throw new NotSupportedException("FeaturesManagementSwissDT13_5.WithWaveChangeManager: target not determined");
        }
    }
}
