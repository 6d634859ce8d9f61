using System.Collections.Generic;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Views.Tools.Lite
{
    /// <summary>
    /// Forms in which the lite tools view calls the command manager and builds its row collections:
    /// Execute()/EndExecute() open and close one undo group around an edit (BeginGroup/EndGroup),
    /// ToObservableCollection copies a sequence into a new trackable collection.
    /// </summary>
    public static class CommandManagerLiteExtensions
    {
        public static void Execute(this CommandManager.CommandManager _CommandManager)
        {
            _CommandManager.BeginGroup();
        }

        public static void EndExecute(this CommandManager.CommandManager _CommandManager)
        {
            _CommandManager.EndGroup();
        }

        public static ObservableTrackableCollection<T> ToObservableCollection<T>(this IEnumerable<T> _Items)
        {
            return new ObservableTrackableCollection<T>(_Items);
        }
    }

    public partial class ToolsLiteMainView
    {
        /// <summary>
        /// The name under which the menu bar's sort button asks for the rows sorted by article number.
        /// </summary>
        public void SortToolArticle()
        {
            SortByArticleNumber();
        }
    }
}
