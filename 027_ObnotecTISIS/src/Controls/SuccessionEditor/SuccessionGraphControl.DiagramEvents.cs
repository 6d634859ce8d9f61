/*
 * Turns mouse, keyboard and undo events from the succession diagram into edits of the view model.
 * Link and node changes become commands on the view model's CommandManager, and each change ends
 * in RefreshDiagram, which resizes, exports, reroutes and rearranges the graph. While
 * _isRebuilding is set, most validation handlers cancel the edit. The key handlers switch how
 * items can be grabbed, and the click handlers manage a per-node tooltip and context menu.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using MindFusion.Diagramming.Wpf;
using Obnotec.TISIS.Controls.SuccessionEditor.Commands;
using Obnotec.TISIS.Controls.SuccessionEditor.Controls;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
  public partial class SuccessionGraphControl : UserControl
  {
    #region Methods

    private void OnLinkModified(object _Sender, LinkEventArgs _E)
    {
      // An entry in eventLinks means a succession link between two programs; no entry means the
      // start link drawn from rootNode.
      var srcLink = eventLinks.FirstOrDefault(_L => _L.Link == _E.Link);
      if (srcLink == null)
      {
        var mainProgram = this.ViewModel.Programs.FirstOrDefault(_P => _P.IsMainProgram);
        // The && stops before the Destination cast unless the link starts at rootNode, so only
        // start links are cast here.
        if (_E.Link.Origin == rootNode && mainProgram == ((ProgramNodeView)_E.Link.Destination).Program)
        { //start link dropped on the same program
          _E.Link.Remove();
          this.ViewModel.CommandManager.Execute(new UpdateSuccessionCommand(diagram.Items));
        }
        else if (_E.Link.Origin == rootNode && mainProgram != null)
        { //start link moved to another program
          // The two flag changes and StartProgramCommand run in one transaction, so they are
          // committed together.
          this.ViewModel.CommandManager.BeginTransaction();
          var dstProgram = ((ProgramNodeView)_E.Link.Destination).Program;
          dstProgram.IsMainProgram = false;
          mainProgram.IsMainProgram = true;
          _E.Link.Remove();
          this.ViewModel.CommandManager.Execute(new StartProgramCommand(mainProgram, dstProgram, diagram.Items, ApplyNodeStyles));
          this.ViewModel.CommandManager.CommitTransaction();
          ReleaseAnalysisHandler();
        }
      }
      else if (srcLink.Link.Origin != rootNode)
      {
        var successionLink = srcLink.SuccessionLink;
        // The clone keeps the link's endpoints from before the edit, because the next two lines
        // overwrite Source and Target with the program numbers now at each end.
        var oldLink = (ProgramSuccessionLink)successionLink.Clone();
        successionLink.Source = ((ProgramNodeView)srcLink.Link.Origin).Program.Number;
        successionLink.Target = ((ProgramNodeView)srcLink.Link.Destination).Program.Number;
        // The dragged diagram link is removed, and ChangeSuccessionLinkCommand gets the diagram
        // and eventLinks along with the old and new link data.
        _E.Link.Remove();
        this.ViewModel.CommandManager.Execute(new ChangeSuccessionLinkCommand(oldLink, (ProgramSuccessionLink)successionLink.Clone(), diagram, eventLinks, false));
        ReleaseAnalysisHandler();
      }
      // Runs on every path, even when no branch above matched.
      RefreshDiagram();
    }
    private void OnNodeModified(object _Sender, NodeEventArgs _E)
    {
      this.ViewModel.CommandManager.Execute(new UpdateSuccessionCommand(diagram.Items));
      this.RefreshDiagram();
    }
    private void DiagramOnActionRedone(object _Sender, UndoEventArgs _RedoEventArgs)
    {
      this.RefreshDiagram();
    }
    private void DiagramOnActionUndone(object _Sender, UndoEventArgs _UndoEventArgs)
    {
      this.RefreshDiagram();
    }

    /// <summary>
    /// When the origin changes, a start link must stay on rootNode and no other link may move its
    /// origin onto rootNode. Destination changes pass through.
    /// </summary>
    private void OnLinkModifying(object _Sender,LinkValidationEventArgs _E)
    {
      if (this._isRebuilding)
      {
        _E.Cancel = true;
        return;
      }
      if (_E.ChangingOrigin)
      {
        if (_E.Link.Origin == rootNode && _E.Origin != rootNode)
        { // do not allow to change the origin center
          _E.Cancel = true;
          return;
        }
      }
      //we want to allow change the destination only, not the origin
      if (_E.ChangingOrigin)
      {
        if (_E.Link.Origin != rootNode && _E.Origin == rootNode)
        {
          _E.Cancel = true;
        }
      }
    }

    private void OnLinkSelected(object _Sender, LinkEventArgs _E)
    {
      // Selected links are drawn at thickness 3 with head size 12. OnLinkDeselected sets them back
      // to 1 and 8.
      _E.Link.StrokeThickness = 3;
      _E.Link.HeadShapeSize = 12;
    }

    private void OnLinkDeselected(object _Sender, LinkEventArgs _E)
    {
      _E.Link.StrokeThickness = 1;
      _E.Link.HeadShapeSize = 8;
    }

    private void DiagramOnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.RefreshDiagram();
    }
    private void RefreshDiagram()
    {
      // The diagram is first fitted to its items with a margin of 20, then exported, then links
      // are rerouted and the graph is arranged.
      diagram.ResizeToFitItems(20);
      this.ExportSuccessionGraph();
      diagram.RouteAllLinks();
      this.ArrangeGraph();
    }
    private void ReleaseAnalysisHandler()
    {
      // Invokes the optional fullAnalysisHandler delegate. Nothing happens when it is null.
      if (fullAnalysisHandler != null)
        fullAnalysisHandler();
    }
    private void OnKeyDown(object _Sender, KeyEventArgs _E)
    {
      if (this._isRebuilding)
        return;

      if (_E.Key == Key.LeftCtrl)
      {
        if (diagram.ActiveItem != null)
          diagram.ActiveItem.Selected = false;
        // While LeftCtrl is held, any item shows its handles. The first ProgramNodeView is
        // selected in place of the active item. OnKeyUp sets SelectedOnly back.
        diagram.ModificationStart = ModificationStart.AutoHandles;
        var dn = diagram.Nodes.FirstOrDefault(_Dn => _Dn is ProgramNodeView);
        if (dn != null)
          dn.Selected = true;
      }
    }
    private void OnKeyUp(object _Sender, KeyEventArgs _E)
    {
      if (this._isRebuilding)
        return;
      if (_E.Key == Key.LeftCtrl)
      {
        diagram.ModificationStart = ModificationStart.SelectedOnly;
        if (diagram.ActiveItem != null)
          diagram.ActiveItem.Selected = false;
      }
    }

    private void OnNodeStartModifying(object _Sender,NodeValidationEventArgs _E)
    {
      if (this._isRebuilding)
      {
        _E.Cancel = true;
      }
    }


    private void OnLinkDeleting(object _Sender, LinkValidationEventArgs _E)
    {
      if (this._isRebuilding)
      {
        _E.Cancel = true;
        return;
      }
      // Deleting a link turns off automatic layout.
      isAutoLayoutEnabled = false;
    }


    private void OnLinkStartModifying(object _Sender, LinkValidationEventArgs _E)
    {
      if (this._isRebuilding)
        _E.Cancel = true;
    }

    private void OnLinkCreating(object _Sender, LinkValidationEventArgs _E)
    {
      if (this._isRebuilding)
      {
        _E.Cancel = true;
        _E.CancelDrag();
      }
      // Stroke, head and fill all use the "LinkUnselectedColor" resource. The `as Brush` cast
      // gives null if the resource is missing or is not a Brush.
      _E.Link.Stroke = Application.Current.TryFindResource("LinkUnselectedColor") as Brush;
      _E.Link.HeadStroke = Application.Current.TryFindResource("LinkUnselectedColor") as Brush;
      _E.Link.Brush = Application.Current.TryFindResource("LinkUnselectedColor") as Brush;
    }
    private void OnLinkSelecting(object _Sender, LinkValidationEventArgs _E)
    {
      if (this._isRebuilding)
        _E.Cancel = true;
    }

    private void OnNodeClicked(object _Sender, NodeEventArgs _E)
    {
      var programNode = _E.Node as ProgramNodeView;
      if (programNode == null)
        return;
      // A right click during a rebuild does nothing. Any other click replaces the open tooltip
      // with a new NodeTooltipControl for the node.
      if (_E.MouseButton == MouseButton.Right)
      {
        if (!this._isRebuilding)
        {
          this.BuildContextMenu(programNode);
          return;
        }
      }
      else
      {
        if (this.ToolTip != null)
          ((ToolTip)this.ToolTip).IsOpen = false;

        var nodeTooltipControl = new NodeTooltipControl(programNode);
        this.ToolTip = new ToolTip
        {
          Content = nodeTooltipControl,
          IsOpen = true
        };
      }
    }
    
    private void OnNodeDeselected(object _Sender, NodeEventArgs _E)
    {
      if (!(_E.Node is ProgramNodeView))
        return;
      // Deselecting a program node closes its tooltip and clears it, so the next click builds a
      // new one.
      if (this.ToolTip != null)
        ((ToolTip)this.ToolTip).IsOpen = false;
      this.ToolTip = null;
    }
    #endregion
  }
}
