/*
 * Declares the import-catalog mode flags and the tool article and synchronizer states.
 */
using System;

namespace Obnotec.TISIS.Controls.ImportCatalog.Enums
{
    [Flags]
    public enum EnumImportCatalogMode
    {
        Normal = 1,
        ToolExtended = 2,
        Import = 4,
        New = 8,
        /// <summary>
        /// Value 18 is ToolExtended (2) plus bit 16, which no member names.
        /// </summary>
        ToolExtendedAndKeep = 18,
        /// <summary>
        /// 5 is Normal | Import.
        /// </summary>
        Default = 5,
    }

    public enum EnumToolArticleState
    {
        None = 0,
        Current = 1,
        Other = 2,
    }

    public enum EnumToolSynchronizerState
    {
        None = 0,
        Left = 1,
        Right = 2,
        Indeterminate = 3,
    }
}
