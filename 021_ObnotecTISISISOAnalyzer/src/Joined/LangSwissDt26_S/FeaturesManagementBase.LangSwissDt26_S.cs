// Machine option the SwissDT26NCE_SISO M table (.3) selects its M11162 functions with; the feature
// sets do not declare it, so reading it throws (target not determined).
using System;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class FeaturesManagementNames
    {
        extension(FeaturesManagementBase _Features)
        {
            public bool IsGeometryToolManagement { get { throw new NotSupportedException("FeaturesManagementBase.IsGeometryToolManagement: target not determined"); } }
        }
    }
}
