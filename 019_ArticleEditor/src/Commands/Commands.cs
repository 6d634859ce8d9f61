/*
 * Declares the application's routed UI commands as static readonly fields, so every menu, button
 * or key binding that refers to one of them shares the same instance. A RoutedUICommand carries no
 * behaviour of its own: when it is invoked, WPF routes CanExecute and Executed up the element tree
 * until a CommandBinding for that instance handles them, and if none does, the command stays
 * disabled. Each is built from two strings and the owner type Commands.
 */
namespace ArticleEditor.Commands
{
    #region Using

    using System.Windows.Input;

    #endregion Using

    /// <summary>
    /// Static class holding only the shared command instances; the fields are readonly, so a
    /// binding made against one is never left pointing at a replaced instance.
    /// </summary>
    public static class Commands
    {
        #region Commands

        /// <summary>
        /// Both strings come from nameof, so they read "ImportThp" and follow the field if it is
        /// renamed.
        /// </summary>
        public static readonly RoutedUICommand ImportThp = new RoutedUICommand(nameof(ImportThp),
                                                                               nameof(ImportThp),
                                                                               typeof(Commands));
        public static readonly RoutedUICommand ImportTspk = new RoutedUICommand(nameof(ImportTspk),
                                                                                nameof(ImportTspk),
                                                                                typeof(Commands));
        public static readonly RoutedUICommand ExportThp = new RoutedUICommand(nameof(ExportThp),
                                                                               nameof(ExportThp),
                                                                               typeof(Commands));
        /// <summary>
        /// The second string is interpolated from the ExportThp field's name and becomes "ExportThp
        /// (all articles)"; the first stays "ExportAllThp".
        /// </summary>
        public static readonly RoutedUICommand ExportAllThp = new RoutedUICommand(nameof(ExportAllThp),
                                                                                  $"{nameof(ExportThp)} (all articles)",
                                                                                  typeof(Commands));

        public static readonly RoutedUICommand ExportTspk = new RoutedUICommand(nameof(ExportTspk),
                                                                                nameof(ExportTspk),
                                                                                typeof(Commands));

        public static readonly RoutedUICommand ExportCsv = new RoutedUICommand(nameof(ExportCsv),
                                                                               nameof(ExportCsv),
                                                                               typeof(Commands));

        /// <summary>
        /// Built like ExportAllThp, giving "ExportAllCsv" and "ExportCsv (all articles)".
        /// </summary>
        public static readonly RoutedUICommand ExportAllCsv = new RoutedUICommand(nameof(ExportAllCsv),
                                                                                  $"{nameof(ExportCsv)} (all articles)",
                                                                                  typeof(Commands));

        public static readonly RoutedUICommand ExportList = new RoutedUICommand(nameof(ExportList),
                                                                                nameof(ExportList),
                                                                                typeof(Commands));

        /// <summary>
        /// Unlike the nameof pairs, the second string here is a literal, "Increment T-Counts", so
        /// renaming the field leaves it unchanged.
        /// </summary>
        public static readonly RoutedUICommand IncrementToolsCount = new RoutedUICommand(nameof(IncrementToolsCount),
                                                                                         "Increment T-Counts",
                                                                                         typeof(Commands));

        /// <summary>
        /// Mirrors IncrementToolsCount, with the literal "Decrement T-Counts".
        /// </summary>
        public static readonly RoutedUICommand DecrementToolsCount = new RoutedUICommand(nameof(DecrementToolsCount),
                                                                                         "Decrement T-Counts",
                                                                                         typeof(Commands));

        public static readonly RoutedUICommand Settings = new RoutedUICommand(nameof(Settings),
                                                                              nameof(Settings),
                                                                              typeof(Commands));

        public static readonly RoutedUICommand Duplicate = new RoutedUICommand(nameof(Duplicate),
                                                                               nameof(Duplicate),
                                                                               typeof(Commands));

        /// <summary>
        /// The first argument becomes the command's Text, here "CopyFixationPointValuesTo", the
        /// same as its second string.
        /// </summary>
        public static readonly RoutedUICommand CopyFixationPointValuesTo = new RoutedUICommand(nameof(CopyFixationPointValuesTo),
                                                                                               nameof(CopyFixationPointValuesTo),
                                                                                               typeof(Commands));

        /// <summary>
        /// Follows the nameof pattern; like every command here, it needs a CommandBinding to do
        /// anything.
        /// </summary>
        public static readonly RoutedUICommand Help = new RoutedUICommand(nameof(Help),
                                                                          nameof(Help),
                                                                          typeof(Commands));

        #endregion Commands
    }
}
