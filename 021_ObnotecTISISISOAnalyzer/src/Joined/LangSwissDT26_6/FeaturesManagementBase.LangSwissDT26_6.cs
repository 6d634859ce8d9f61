// Machine options the SwissDT26_6 and CT20V2CE_5 dialects read that the feature sets do not declare. Throwing (target not
// determined): FeaturesManagementBase.HasNewToolManager, FeaturesManagementBase.Has3rdSided.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    internal static class SwissDT26_6FeatureNames
    {
        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Option of SwissDT26_6NCEISO (new tool manager): not declared by the feature sets.</summary>
            public bool HasNewToolManager() { throw new NotSupportedException("Machine option HasNewToolManager: target not determined"); }

            /// <summary>Option of CT20V2CE_5_ISO (third side loading): not declared by the feature sets.</summary>
            public bool Has3rdSided { get { throw new NotSupportedException("Machine option Has3rdSided: target not determined"); } }
        }
    }
}
