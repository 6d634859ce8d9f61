using GongSolutions.Wpf.DragDrop;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Class defining the behaviour of the drop handling of spindles. 
  /// </summary>
  /// <seealso cref="GongSolutions.Wpf.DragDrop.DefaultDropHandler" />
  public partial class ToolDropHandler : DefaultDropHandler
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ToolDropHandler"/> class.
    /// </summary>
    public ToolDropHandler()
    {
    }

    /// <summary>
    /// Method invoked if the drag and drop operation is hovering over an item in a list view
    /// </summary>
    /// <param name="_DropInfo">Drop Info object passed by the drag and drop framework</param>
    public override void DragOver(IDropInfo _DropInfo)
    {
      // First perform sanity checks (Drag coming from an ExtendedTextBox droped into a ListView containing toolGroups)
      if (!CheckDragConditions(_DropInfo))
      {
        return;
      }

      // Either side may not be a Tool; both casts give null then, and the article lookups below
      // guard against it.
      Tool sourceObject = _DropInfo.DragInfo.SourceItem as Tool;
      Tool targetObject = _DropInfo.TargetItem as Tool;
      ToolArticle sourceObjectArticle = sourceObject != null ? sourceObject.ToolArticle : null;
      ToolArticle targetObjectArticle = targetObject != null ? targetObject.ToolArticle : null; 

      // Effects and adorner are only set over a Tool, so hovering elsewhere leaves the default of
      // no drop.
      if (targetObject != null)
      {
        // Refresh the drop location to show an error if same article and spindle
        if (sourceObjectArticle != targetObjectArticle || sourceObject.Spindle != targetObject.Spindle)
        {
          // Reference comparison of the articles: the drop is allowed unless source and target
          // share both the same article instance and the same spindle.
          _DropInfo.Effects = _DropInfo.DragInfo.Effects;
          _DropInfo.DropTargetAdorner = DropTargetAdorners.Insert;
        }
      }
    }

    /// <summary>
    /// Method called if the drag and drop operation dropped over a list view.
    /// </summary>
    /// <param name="_DropInfo">Drop Info object passed by the drag and drop framework</param>
    public override void Drop(IDropInfo _DropInfo)
    {
      // Perform sanity checks to see if area is correct
      ListView targetListView = _DropInfo.TargetCollection as ListView;
      Tool targetTool = _DropInfo.TargetItem as Tool;
      if (targetListView == null || targetTool == null)
        return;

      // The undo snapshot is taken before the spindle is replaced so the replacement can be
      // undone.
      targetListView.OnPasteUndo();
      targetListView.ReplaceSpindle(targetTool);

      // The view refresh runs only when the command can currently execute; with nothing to
      // refresh, the drop still succeeds.
      if (ToolCommands.RefreshToolsView.CanExecute(null, null))
      {
        ToolCommands.RefreshToolsView.Execute(null, null);
      }
    }
  }
}
