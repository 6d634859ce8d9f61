using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MindFusion.Diagramming;
using MindFusion.Diagramming.Wpf;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.UserRight;


namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// Interaction logic for SuccessionGraphControl.xaml
    /// </summary>
    public partial class SuccessionGraphControl : UserControl, IDisposable
    {
        #region Methods (public)

        public void Dispose()
        {
            // A null diagram means Dispose already ran, so the node and link cleanup runs at most
            // once. The property resets below run on every call.
            if (diagram != null)
            {
                foreach (var _PrgmNodeView in programNodes)
                {
                    // The tag, the property-changed handler and the part are cleared first, so the
                    // node view no longer holds or hears the view model or part when it is
                    // disposed.
                    _PrgmNodeView.Tag = null;
                    _PrgmNodeView.ViewModel.PropertyChanged -= ProgramViewModelOnPropertyChanged;
                    _PrgmNodeView.Part = null;

                    _PrgmNodeView.Dispose();
                }

                foreach (var _SuccessionEventLink in eventLinks)
                {
                    _SuccessionEventLink.Model = null;
                    _SuccessionEventLink.DiagramLink.Dispose();
                }

                diagram = null;
            }

            Document = null;
            Part = null;
            SelectedProgram = null;
            SelectedLink = null;
        }


        /// <summary>
        /// Determine if it is the possible to delete the selected links and nodes
        /// </summary>
        private void UpdateSelectionState()
        {
            // When Items is null the delete state keeps its last value.
            if (diagram.Selection.Items != null)
            {
                // Delete is enabled only when the selection holds at least one link. A selection
                // of only nodes leaves delete disabled.
                Command.DeleteSelectedItemsCommand.CanExecuteValue = diagram.Selection.Items.Any(_Item => _Item is DiagramLink);               
            }
        }


        /// <summary>
        /// Redraw the graph 
        /// </summary>
        /// <param name="_Document"></param>
        public void Redraw(PTODocument _Document)
        {
            if (diagram != null)
            {
                Initialize(_Document.DNCIdentifier, _Document);
            }

            // These subscriptions are refreshed on every Redraw, even when diagram is null, so
            // OnAfterRedo runs once per undo or redo.
            Document.DNCIdentifier.CommandManager.AfterRedo -= OnAfterRedo;
            Document.DNCIdentifier.CommandManager.AfterRedo += OnAfterRedo;
            Document.DNCIdentifier.CommandManager.AfterUndo -= OnAfterRedo;
            // Undo shares the redo handler because both only need the graph rebuilt from the
            // document's current state.
            Document.DNCIdentifier.CommandManager.AfterUndo += OnAfterRedo;
        }


        private void OnAfterRedo(object _Sender, CommandManagerEventArgs _CommandManagerEventArgs)
        {
            PTODocument _Document = Document as PTODocument;

            if (_Document != null)
            {
                // Sync is paused while the graph is rebuilt, so the nodes and links that
                // Initialize recreates are not written back to the document as new user edits.
                SuspendEvents();

                RedrawWhenSuccessionsChanged(_Document);

                ActivateEvents();
            }
        }


        /// <summary>
        /// From now the drawing dont generate events that Document/Parts must be notified
        /// </summary>
        public void SuspendEvents()
        {
            // Detaches only the handlers that turn diagram edits into document changes.
            // ActionUndone, ActionRedone and SizeChanged stay attached, so undo, redo and resizing
            // still reach their handlers while sync is paused.
            this.programNodes.CollectionChanged -= ProgramNodeViewsOnCollectionChanged;
            eventLinks.CollectionChanged -= SuccessionEventLinksOnCollectionChanged;
            diagram.LinkDeleted -= OnLinkDeleted;
            diagram.LinkCreating -= OnLinkCreating;
            diagram.LinkCreated -= OnLinkCreated;
            diagram.NodeDeleting -= OnNodeDeleting;
            diagram.NodeDeleted -= OnNodeDeleted;
        }


        /// <summary>
        /// From now the drawing generate events that Document/Parts must be notified
        /// </summary>
        public void ActivateEvents()
        {
            // Initialize attaches the collection handlers again in edition mode, so they are
            // removed before being added. The diagram's link and node-deleting handlers are added
            // without removing them first; calling this twice without SuspendEvents in between
            // makes those run twice.
            this.programNodes.CollectionChanged -= ProgramNodeViewsOnCollectionChanged;
            this.programNodes.CollectionChanged += ProgramNodeViewsOnCollectionChanged;
            eventLinks.CollectionChanged -= SuccessionEventLinksOnCollectionChanged;
            eventLinks.CollectionChanged += SuccessionEventLinksOnCollectionChanged;
            diagram.LinkDeleted += OnLinkDeleted;
            diagram.LinkCreating += OnLinkCreating;
            diagram.LinkCreated += OnLinkCreated;
            // ActionUndone, ActionRedone and SizeChanged are not removed by SuspendEvents, so
            // they are removed here before being added to keep a single copy of each handler.
            diagram.ActionUndone -= DiagramOnActionUndone;
            diagram.ActionUndone += DiagramOnActionUndone;
            diagram.ActionRedone -= DiagramOnActionRedone;
            diagram.ActionRedone += DiagramOnActionRedone;
            diagram.SizeChanged -= DiagramOnSizeChanged;
            diagram.SizeChanged += DiagramOnSizeChanged;
            diagram.NodeDeleting += OnNodeDeleting;
            diagram.NodeDeleted += OnNodeDeleted;
        }

        #endregion


        #region Methods (private)

        private void AttachDiagramEvents()
        {
            diagram.NodeCreating += OnNodeCreating;
            diagram.NodeCreated += NodeCreated;
            diagram.NodeDeleting += OnNodeDeleting;
            diagram.NodeDeleted += OnNodeDeleted;
            diagram.NodeStartModifying += OnNodeStartModifying;
            diagram.NodeModified += OnNodeModified;
            diagram.NodeDoubleClicked += OnNodeDoubleClicked;
            diagram.NodeClicked += OnNodeClicked;
            diagram.NodeDeselected += OnNodeDeselected;
            diagram.LinkCreating += OnLinkCreating;
            diagram.LinkCreated += OnLinkCreated;
            diagram.LinkDeleting += OnLinkDeleting;
            diagram.LinkDeleted += OnLinkDeleted;
            diagram.LinkStartModifying += OnLinkStartModifying;
            diagram.LinkModifying += OnLinkModifying;
            diagram.LinkModified += OnLinkModified;
            diagram.LinkDoubleClicked += OnLinkDoubleClicked;
            diagram.LinkSelecting += OnLinkSelecting;
            diagram.LinkSelected += OnLinkSelected;
            diagram.LinkDeselected += OnLinkDeselected;
            diagram.LostFocus += OnLostFocus;
            diagram.Loaded += OnLoaded;
            diagram.SelectionChanged += DiagramOnSelectionChanged;
        }


        private void OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            ApplyNodeStyles();
            UpdateNodeAppearance();
            UpdateSelectionState();
        }


        /// <summary>
        /// Redraw graph afer event In / Out changed without stopping notification synchronisation
        /// </summary>
        /// <param name="_Document"></param>
        public void RedrawWhenSuccessionsChanged(PTODocument _Document)
        {
            this.Document = _Document;
            // The first Initialize builds the graph from the current successions. Then the links
            // and unused flags are recomputed, and the second Initialize draws the updated result.
            // The order is needed because the second pass shows what the update changed.
            Initialize(_Document.DNCIdentifier, _Document);

            _Document.UpdateAllSuccessionLinks();
            _Document.UpdateUnused();
            Initialize(_Document.DNCIdentifier, _Document);
        }


        private void DiagramOnSelectionChanged(object _Sender, EventArgs _E)
        {
            UpdateSelectionState();
        }


        private void RebuildDiagram()
        {
            ApplyNodeStyles();
        }


        private bool IsDocumentNode(ProgramNodeView _ProgramNodeView)
        {
            // Uses reference equality, so an equal but separate program instance does not count as
            // the document node.
            return ReferenceEquals(_ProgramNodeView.Program, CurrentProgram);
        }

        #endregion
    }
}
