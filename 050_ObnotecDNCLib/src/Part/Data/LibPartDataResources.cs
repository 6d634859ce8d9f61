using System;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Stands in for the part-data resources (succession and variable category names, their ids and
    /// the corrector defaults), which are not in the source. Every read throws.
    /// </summary>
    internal static class LibPartDataResources
    {
        private static T Missing<T>()
        {
            throw new NotSupportedException("The part data resources are not available.");
        }

        internal static string EmptyString => Missing<string>();
        internal static int InvalidOperationMachineMode => Missing<int>();
        internal static int CompatibilityDefaultId => Missing<int>();

        internal static string SuccessionDefault => Missing<string>();
        internal static string SuccessionStopEndCycle => Missing<string>();
        internal static string SuccessionEndBar => Missing<string>();
        internal static string SuccessionPrepareEndProduction => Missing<string>();
        internal static string SuccessionEndProduction => Missing<string>();
        internal static string SuccessionWithMaterial => Missing<string>();
        internal static string SuccessionWithoutMaterial => Missing<string>();
        internal static string SuccessionEndPartCounting => Missing<string>();
        internal static string SuccessionEndPartCoountingAndStopEndCycle => Missing<string>();
        internal static string SuccessionResetDuringWithoutMaterial => Missing<string>();
        internal static string SuccessionWithoutGuidebush => Missing<string>();
        internal static string SuccessionUserSocket => Missing<string>();
        internal static string SuccessionConditionIso => Missing<string>();
        internal static string SuccessionStartAtBlock => Missing<string>();

        internal static int SuccessionStopEndCycleId => Missing<int>();
        internal static int SuccessionEndBarId => Missing<int>();
        internal static int SuccessionPrepareEndProductionId => Missing<int>();
        internal static int SuccessionEndProductionId => Missing<int>();
        internal static int SuccessionWithMaterialId => Missing<int>();
        internal static int SuccessionWithoutMaterialId => Missing<int>();
        internal static int SuccessionEndPartCountingId => Missing<int>();
        internal static int SuccessionEndPartCoountingAndStopEndCycleId => Missing<int>();
        internal static int SuccessionResetDuringWithoutMaterialId => Missing<int>();
        internal static int SuccessionWithoutGuidebushId => Missing<int>();
        internal static int SuccessionUserSocketId => Missing<int>();
        internal static int SuccessionConditionIsoId => Missing<int>();
        internal static int SuccessionStartAtBlockId => Missing<int>();

        internal static string SuccessionElementMachine => Missing<string>();
        internal static string SuccessionPart => Missing<string>();
        internal static string SuccessionCut => Missing<string>();
        internal static string SuccessionDwell => Missing<string>();
        internal static string SuccessionMachineBehavior => Missing<string>();
        internal static string SuccessionInitialSpindleSpeed => Missing<string>();
        internal static string EndWhilePosition => Missing<string>();
        internal static string ChangeBar => Missing<string>();
        internal static string IntegratedBarLoader => Missing<string>();
        internal static string SuccessionUser => Missing<string>();
        internal static string SuccessionUserVariable => Missing<string>();

        internal static string Channel => Missing<string>();
        internal static string CorrectorNumber => Missing<string>();
        internal static string WearCorrectionNotActive => Missing<string>();
        internal static int DefaultChannelForCorrector => Missing<int>();
        internal static int WearCorrectionNotActiveOnCorrecorSelectionDefaultValue => Missing<int>();
    }
}
