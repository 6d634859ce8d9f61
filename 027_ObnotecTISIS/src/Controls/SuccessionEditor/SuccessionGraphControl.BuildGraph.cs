/*
 * Restores a saved layout from a ProgramSuccessionGraph onto a MindFusion diagram, and keeps the
 * view model's program and succession-link lists in step with the diagram's collections.
 * BuildGraph moves the start node and program node views to their stored coordinates, then gives
 * each diagram link the geometry of a matching stored link. The two collection-changed handlers
 * copy added or removed links and node views into ViewModel and then reapply node styles.
 * CreateNodeView builds a node view whose size and handles depend on the graph mode.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using Obnotec.DNCLib.Part.Data.SuccessionGraph;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document.ViewModel;
using Link = Obnotec.DNCLib.Part.Data.SuccessionGraph.Link;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>
        /// Places the diagram nodes and links at the positions stored in the data graph.
        /// </summary>
        /// <param name="_Diagram">Diagram to lay out.</param>
        /// <param name="_NamedDiagramNode">Start node of the diagram.</param>
        /// <param name="_ProgramSuccessionGraph">Data graph.</param>
        /// <param name="_ProgramSuccessionEventLinks">ObservableCollection SuccessionEventLink-ova.</param>
        /// <returns></returns>
        static bool BuildGraph(Diagram _Diagram, DiagramNode _NamedDiagramNode,
            ProgramSuccessionGraph _ProgramSuccessionGraph,
            ObservableCollection<SuccessionEventLink> _ProgramSuccessionEventLinks)
        {
            // Collects stored links already assigned to a diagram link, so that each stored link
            // is applied at most once.
            var iUsedGraphLinks = new List<Link>();
            // With no stored start node, the start diagram node keeps its current position.
            if (_ProgramSuccessionGraph.StartNode != null)
            {
                _NamedDiagramNode.Move(_ProgramSuccessionGraph.StartNode.X, _ProgramSuccessionGraph.StartNode.Y);
            }

            foreach (var iNode in _ProgramSuccessionGraph.Nodes)
            {
                // Views are matched by reference identity, so a stored node is placed only if a
                // view wraps that same ProgramNode instance; stored nodes with no view are
                // skipped.
                var iProgramNodeView = _Diagram.Nodes.OfType<ProgramNodeView>().FirstOrDefault(_ProgramNodeView =>
                    ReferenceEquals(_ProgramNodeView.ProgramNode, iNode));

                if (iProgramNodeView != null)
                {
                    iProgramNodeView.Move(iNode.X, iNode.Y);
                }
            }

            foreach (var iDiagramLink in _Diagram.Links)
            {
                // A link leaving the start node, or any origin that is not a ProgramNodeView,
                // keeps source id 0 and event None, which is how such links are keyed in the
                // stored graph.
                var iSourceId = 0;
                // Every diagram link's destination must be a ProgramNodeView, or this cast throws.
                var iDestinationId = ((ProgramNodeView)iDiagramLink.Destination).Program.Id;
                var iSuccessionEvent = EnumSuccessionEvent.None;
                if (iDiagramLink.Origin != _NamedDiagramNode && iDiagramLink.Origin is ProgramNodeView)
                {
                    iSourceId = ((ProgramNodeView)iDiagramLink.Origin).Program.Id;
                    // The succession event comes from the SuccessionEventLink that wraps this
                    // diagram link; if none wraps it, None is used.
                    var iSuccessionEventLink = _ProgramSuccessionEventLinks.FirstOrDefault(_SuccessionEventLink =>
                        _SuccessionEventLink.DiagramLink == iDiagramLink);
                    if (iSuccessionEventLink != null)
                    {
                        iSuccessionEvent = iSuccessionEventLink.SuccessionLink.SuccessionEvent;
                    }
                }

                // Two diagram links with the same key (for example program 5 to program 7, event
                // None) take the first and second unused stored links with that key, in order.
                var iGraphLink = _ProgramSuccessionGraph.Links.FirstOrDefault(_GraphLink =>
                    !iUsedGraphLinks.Contains(_GraphLink) &&
                    _GraphLink.SourceId == iSourceId &&
                    _GraphLink.DestinationId == iDestinationId &&
                    _GraphLink.SuccessionEvent == iSuccessionEvent);
                
                if (iGraphLink != null)
                {
                    iUsedGraphLinks.Add(iGraphLink);
                    iDiagramLink.StartPoint = ToPoint(iGraphLink.StartPoint);
                    iDiagramLink.EndPoint = ToPoint(iGraphLink.EndPoint);
                    // Stored control points replace the existing ones rather than being added to
                    // them.
                    iDiagramLink.ControlPoints.Clear();
                    foreach (var iControlPoint in iGraphLink.ControlPoints)
                    {
                        iDiagramLink.ControlPoints.Add(ToPoint(iControlPoint));
                    }
                }
                // Runs for every link, so a link with no stored match keeps its current points but
                // is still refreshed.
                iDiagramLink.UpdateFromPoints();
            }

            return false;
        }

        /// <summary>
        /// Mirrors changes in the SuccessionEventLink collection into ViewModel.Succession.Links;
        /// only Add and Remove are handled.
        /// </summary>
        void SuccessionEventLinksOnCollectionChanged(object _Sender,
            NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            switch (_NotifyCollectionChangedEventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Each added wrapper contributes its underlying SuccessionLink to the view
                    // model.
                    foreach (var iSuccessionEventLink in _NotifyCollectionChangedEventArgs.NewItems.Cast<SuccessionEventLink>().ToList())
                    {
                        ViewModel.Succession.Links.Add(iSuccessionEventLink.SuccessionLink);
                    }

                    // After the lists are synced, node styles are reapplied and
                    // ReleaseAnalysisHandler is called.
                    ApplyNodeStyles();
                    ReleaseAnalysisHandler();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var iSuccessionEventLink in _NotifyCollectionChangedEventArgs.OldItems.Cast<SuccessionEventLink>().ToList())
                    {
                        ViewModel.Succession.Links.Remove(iSuccessionEventLink.SuccessionLink);
                    }

                    ApplyNodeStyles();
                    ReleaseAnalysisHandler();
                    break;
            }
        }

        /// <summary>
        /// Mirrors diagram node view additions and removals into ViewModel.Programs and manages the
        /// property-changed subscription for each view.
        /// </summary>
        void ProgramNodeViewsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            switch (_NotifyCollectionChangedEventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first view in NewItems is handled for each notification.
                    var iProgramNodeView = _NotifyCollectionChangedEventArgs.NewItems.Cast<ProgramNodeView>().First();
                    ViewModel.Programs.Add(iProgramNodeView.Program);
                    // Paired with the unsubscription on removal, so a removed view no longer
                    // raises ProgramViewModelOnPropertyChanged here.
                    iProgramNodeView.ProgramViewModel.PropertyChanged += ProgramViewModelOnPropertyChanged;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    iProgramNodeView = _NotifyCollectionChangedEventArgs.OldItems.Cast<ProgramNodeView>().First();
                    ViewModel.Programs.Remove(iProgramNodeView.Program);
                    iProgramNodeView.ProgramViewModel.PropertyChanged -= ProgramViewModelOnPropertyChanged;
                    // A set, so a link added twice in the loop below is removed only once.
                    var iSuccessionLinksToRemove = new HashSet<ProgramSuccessionLink>();
                    foreach (var iSuccessionLink in ViewModel.Succession.Links)
                    {
                        // A link touching the removed program at either end is dropped.
                        if (iSuccessionLink.Origin == iProgramNodeView.Program.Id || iSuccessionLink.Destination == iProgramNodeView.Program.Id)
                        {
                            iSuccessionLinksToRemove.Add(iSuccessionLink);
                        }
                        if (iSuccessionLink.Destination != iProgramNodeView.Program.Id)
                        {
                            if (iSuccessionLink.Destination != iProgramNodeView.Program.Id)
                            {
                                continue;
                            }
                        }
                        iSuccessionLinksToRemove.Add(iSuccessionLink);
                    }
                    // Links are removed after the scan, which leaves Links unchanged while the
                    // foreach enumerates it.
                    foreach (var iProgramSuccessionLink in iSuccessionLinksToRemove)
                    {
                        ViewModel.Succession.Links.Remove(iProgramSuccessionLink);
                    }
                    break;
            }

            // Runs after every notification, whatever its action.
            ApplyNodeStyles();
        }

        #region Methods



        /// <summary>
        /// Creates a 200 by 70 node view at the origin, tagged with its program id; BuildGraph
        /// later moves it to a stored position.
        /// </summary>
        static ProgramNodeView CreateNodeView(Diagram _GraphDiagram, ProgramViewModel _ProgramViewModel,
            EnumSuccessionGraphMode _SuccessionGraphMode)
        {
            var iProgramNodeView = new ProgramNodeView(_GraphDiagram, _ProgramViewModel);
            iProgramNodeView.Tag = _ProgramViewModel.Program.Id;
            iProgramNodeView.Bounds = new Rect(0, 0, 200, 70);
            iProgramNodeView.AnchorPattern = m_DefaultAnchorPattern;
            // The brush is looked up in the application's resources by key and is null if the
            // resource is not a Brush.
            iProgramNodeView.Brush =
                Application.Current.FindResource(@"MindFusion.Diagramming.LightForeground") as Brush;
            switch (_SuccessionGraphMode)
            {
                case EnumSuccessionGraphMode.Buidling:
                    // Building mode shows square handles for every adjustment; Viewing mode hides
                    // them and allows none; any other mode keeps the view's default handle
                    // settings.
                    iProgramNodeView.AdjustmentHandles = AdjustmentHandles.All;
                    iProgramNodeView.HandlesStyle = HandlesStyle.SquareHandles;
                    break;
                case EnumSuccessionGraphMode.Viewing:
                    iProgramNodeView.AdjustmentHandles = AdjustmentHandles.None;
                    iProgramNodeView.HandlesStyle = HandlesStyle.Invisible;
                    break;
            }
            return iProgramNodeView;
        }

        #endregion
    }
}
