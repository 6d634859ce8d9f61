using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using GongSolutions.Wpf.DragDrop;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The commands of the tools view the drag and drop handlers raise; they run where a view binds
    /// them (CanExecute is false otherwise).
    /// </summary>
    public static class ToolCommands
    {
        public static readonly RoutedCommand RefreshToolsView = new RoutedCommand(nameof(RefreshToolsView), typeof(ToolCommands));

        /// <summary>Records the undo step of a paste onto a tool list (raised on the list before the paste).</summary>
        public static readonly RoutedCommand PasteUndo = new RoutedCommand(nameof(PasteUndo), typeof(ToolCommands));

        /// <summary>Replaces the spindle of the target tool with the dragged one (parameter: the target tool).</summary>
        public static readonly RoutedCommand ReplaceSpindle = new RoutedCommand(nameof(ReplaceSpindle), typeof(ToolCommands));
    }

    /// <summary>A tool opened in the tool editor: the only tools the tool lists let the user drag.</summary>
    public class EditingTool : Tool
    {
    }

    /// <summary>The drop handler's requests to a tool list, raised as the tool commands on the list.</summary>
    internal static class ToolListDropCommands
    {
        /// <summary>Asks the list's view to record the undo step of the coming paste.</summary>
        public static void OnPasteUndo(this ListView _ListView)
        {
            if (ToolCommands.PasteUndo.CanExecute(null, _ListView))
            {
                ToolCommands.PasteUndo.Execute(null, _ListView);
            }
        }

        /// <summary>Asks the list's view to replace the spindle of the target tool with the dragged one.</summary>
        public static void ReplaceSpindle(this ListView _ListView, Tool _Target)
        {
            if (ToolCommands.ReplaceSpindle.CanExecute(_Target, _ListView))
            {
                ToolCommands.ReplaceSpindle.Execute(_Target, _ListView);
            }
        }
    }

    public partial class ToolDropHandler
    {
        /// <summary>
        /// The drop is handled only for a tool dragged onto a list (the tool lists of the view);
        /// anything else (text dragged from a box, a drop beside the lists) is left to the default.
        /// </summary>
        private bool CheckDragConditions(IDropInfo _DropInfo)
        {
            return _DropInfo != null && _DropInfo.DragInfo != null
                && _DropInfo.DragInfo.SourceItem is Tool
                && _DropInfo.TargetCollection != null;
        }
    }

    /// <summary>
    /// The drop log of a tool list: the item last dragged out of it (Set_Drop_Log_Id), so that the
    /// list can tell whether a drag started from it is pending (Has_Drop_Log_Id).
    /// </summary>
    internal static class ToolListDropLog
    {
        private static readonly ConditionalWeakTable<ListView, StrongBox<object>> s_DropLog = new ConditionalWeakTable<ListView, StrongBox<object>>();

        public static bool Has_Drop_Log_Id(this ListView _ListView)
        {
            StrongBox<object> l_Box;
            return s_DropLog.TryGetValue(_ListView, out l_Box) && l_Box.Value != null;
        }

        public static void Set_Drop_Log_Id(this ListView _ListView, object _Item)
        {
            s_DropLog.GetOrCreateValue(_ListView).Value = _Item;
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The tool commands the drag handler raises under the application commands' name (a move or
    /// copy of the dragged tools, the edit of a generic tool's article); they run where a view binds
    /// them.
    /// </summary>
    internal static class ToolApplicationCommands
    {
        private static readonly RoutedUICommand s_DragMoveTool = new RoutedUICommand("DragMoveTool", "DragMoveTool", typeof(ToolApplicationCommands));
        private static readonly RoutedUICommand s_DragCopyTool = new RoutedUICommand("DragCopyTool", "DragCopyTool", typeof(ToolApplicationCommands));
        private static readonly RoutedUICommand s_EditGenericTool = new RoutedUICommand("EditGenericTool", "EditGenericTool", typeof(ToolApplicationCommands));

        extension(ApplicationCommands)
        {
            public static RoutedUICommand DragMoveTool => s_DragMoveTool;

            public static RoutedUICommand DragCopyTool => s_DragCopyTool;

            public static ICommand EditGenericTool => s_EditGenericTool;
        }
    }
}
