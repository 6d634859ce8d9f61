namespace ArticleEditor.Commands
{
    #region Using

    using System.Windows.Input;

    #endregion Using

    /// <summary>
    /// The editor's commands under the name the views bind them with; each field is the same
    /// command object as in Commands.
    /// </summary>
    public static class EditorCommands
    {
        public static readonly RoutedUICommand ImportThp = Commands.ImportThp;
        public static readonly RoutedUICommand ImportTspk = Commands.ImportTspk;
        public static readonly RoutedUICommand ExportThp = Commands.ExportThp;
        public static readonly RoutedUICommand ExportAllThp = Commands.ExportAllThp;
        public static readonly RoutedUICommand ExportTspk = Commands.ExportTspk;
        public static readonly RoutedUICommand ExportCsv = Commands.ExportCsv;
        public static readonly RoutedUICommand ExportAllCsv = Commands.ExportAllCsv;
        public static readonly RoutedUICommand ExportList = Commands.ExportList;
        public static readonly RoutedUICommand Settings = Commands.Settings;
        public static readonly RoutedUICommand Duplicate = Commands.Duplicate;
        public static readonly RoutedUICommand CopyFixationPointValuesTo = Commands.CopyFixationPointValuesTo;
    }
}
