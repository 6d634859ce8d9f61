using System;

namespace Obnotec.DNCLib
{
    /// <summary>
    /// Stands in for the language resources the Part.ISO writers take their comment lines and
    /// clause formats from; the resources are not in the source. Every read throws.
    /// </summary>
    internal static class ObnotecLang
    {
        private static string Missing()
        {
            throw new NotSupportedException("The ISO writer language resources are not available.");
        }

        internal static string ISO_Comment_Program_ident => Missing();
        internal static string ISO_Comment_PartInfos_ident => Missing();
        internal static string ISO_Comment_PartInfos_Drawing => Missing();
        internal static string ISO_Comment_PartInfo_PartName => Missing();
        internal static string ISO_Comment_PartInfo_Designer => Missing();
        internal static string ISO_Comment_PartInfo_AmmendNum => Missing();
        internal static string ISO_Comment_PartInfo_ProcessStageRef => Missing();
        internal static string ISO_Comment_PartInfo_PartDescription => Missing();
        internal static string ISO_Comment_PartInfo_MaterialMatter => Missing();
        internal static string ISO_Comment_PartInfo_MaterialStandard => Missing();
        internal static string ISO_Comment_PartInfo_MaterialDimensions => Missing();
        internal static string ISO_Comment_PartInfo_MaterialOthers => Missing();
        internal static string ISO_Comment_PartInfo_NCProgramType => Missing();
        internal static string ISO_Comment_ToolDataClause => Missing();
        internal static string ToolDataClause_SubDiameter => Missing();
        internal static string CWValue => Missing();
        internal static string RadiusClauseFinished => Missing();
        internal static string RadiusClauseSemiFinished => Missing();
    }
}
