using System;

namespace TISIS.Localization
{
    /// <summary>
    /// Texts of the TISIS localization that this library shows, read by key from the language
    /// files of Obnotec.TISIS.Localization; an untranslated key shows the key itself.
    /// </summary>
    internal static class Strings
    {
        internal static string Machine_Operations => Get(nameof(Machine_Operations));

        internal static string User_MachineOperations => Get(nameof(User_MachineOperations));

        internal static string OperationHistoryGridView_ColumnDate => Get(nameof(OperationHistoryGridView_ColumnDate));

        internal static string OperationHistoryGridView_ColumnComment => Get(nameof(OperationHistoryGridView_ColumnComment));

        internal static string OperationHistoryGridView_ColumnUser => Get(nameof(OperationHistoryGridView_ColumnUser));

        internal static string Format_dMMMyy => Get(nameof(Format_dMMMyy));

        internal static string NoDataLabel => Get(nameof(NoDataLabel));

        private static string Get(string _Key) => Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Key, true);
    }
}
