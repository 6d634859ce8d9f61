// Stand-in for MindFusion.Diagramming.Wpf's diagram (MindFusion.Diagramming.Wpf: Diagram, its item
// collections, factory, selection and undo manager), not served here. The diagram keeps its nodes
// and links, and a link its origin and destination, for real; nothing is drawn and no user
// interaction raises the interaction events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MindFusion.Diagramming.Wpf
{
    /// <summary>When anchor points are shown.</summary>
    public enum ShowAnchors
    {
        Never,
        Auto
    }

    /// <summary>How items start being modified with the mouse.</summary>
    public enum ModificationStart
    {
        SelectedOnly,
        AutoHandles
    }

    /// <summary>The nodes of a diagram.</summary>
    public class DiagramNodeCollection : Collection<DiagramNode>
    {
        private readonly Diagram m_Diagram;

        internal DiagramNodeCollection(Diagram diagram)
        {
            m_Diagram = diagram;
        }

        protected override void InsertItem(int index, DiagramNode item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            item.Parent = m_Diagram;
        }

        /// <summary>Removing a node removes its links too.</summary>
        protected override void RemoveItem(int index)
        {
            DiagramNode node = this[index];
            base.RemoveItem(index);
            foreach (DiagramLink link in m_Diagram.Links.Where(l => l.Origin == node || l.Destination == node).ToList())
                m_Diagram.Links.Remove(link);
            node.Parent = null;
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    /// <summary>The links of a diagram.</summary>
    public class DiagramLinkCollection : Collection<DiagramLink>
    {
        private readonly Diagram m_Diagram;

        internal DiagramLinkCollection(Diagram diagram)
        {
            m_Diagram = diagram;
        }

        protected override void InsertItem(int index, DiagramLink item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            base.InsertItem(index, item);
            item.Parent = m_Diagram;
        }

        protected override void RemoveItem(int index)
        {
            DiagramLink link = this[index];
            base.RemoveItem(index);
            link.Parent = null;
        }
    }

    /// <summary>The selected items of a diagram.</summary>
    public class Selection
    {
        private readonly Diagram m_Diagram;

        internal Selection(Diagram diagram)
        {
            m_Diagram = diagram;
        }

        public ReadOnlyCollection<DiagramItem> Items
        {
            get { return m_Diagram.Items.Where(i => i.Selected).ToList().AsReadOnly(); }
        }
    }

    /// <summary>Creates items and adds them to the diagram.</summary>
    public class Factory
    {
        private readonly Diagram m_Diagram;

        internal Factory(Diagram diagram)
        {
            m_Diagram = diagram;
        }

        public DiagramLink CreateDiagramLink(DiagramNode origin, DiagramNode destination)
        {
            var link = new DiagramLink(m_Diagram, origin, destination);
            m_Diagram.Links.Add(link);
            return link;
        }
    }

    /// <summary>The actions recorded for undo.</summary>
    public class CommandHistory
    {
        private readonly List<object> m_Commands = new List<object>();

        public int Count { get { return m_Commands.Count; } }

        public void Clear()
        {
            m_Commands.Clear();
        }
    }

    /// <summary>An undone or redone action.</summary>
    public class UndoEventArgs : EventArgs
    {
    }

    /// <summary>Undoes and redoes the recorded actions. No user action is recorded here, so there is
    /// nothing to undo or redo.</summary>
    public class UndoManager
    {
        private readonly CommandHistory m_History = new CommandHistory();

        public CommandHistory History { get { return m_History; } }

        /// <summary>Whether the diagram records its actions for undo.</summary>
        public bool UndoEnabled { get; set; }

        public void Undo()
        {
        }

        public void Redo()
        {
        }
    }

    /// <summary>A diagram of nodes and links. Compile-only for the UI: nothing is drawn.</summary>
    public class Diagram : Control
    {
        private readonly DiagramNodeCollection m_Nodes;
        private readonly DiagramLinkCollection m_Links;
        private readonly Selection m_Selection;
        private readonly Factory m_Factory;
        private readonly UndoManager m_UndoManager = new UndoManager();

        public Diagram()
        {
            m_Nodes = new DiagramNodeCollection(this);
            m_Links = new DiagramLinkCollection(this);
            m_Selection = new Selection(this);
            m_Factory = new Factory(this);
            Bounds = new Rect(0, 0, 210, 297);
        }

        public DiagramNodeCollection Nodes { get { return m_Nodes; } }

        public DiagramLinkCollection Links { get { return m_Links; } }

        /// <summary>All nodes and links.</summary>
        public ReadOnlyCollection<DiagramItem> Items
        {
            get { return m_Nodes.Cast<DiagramItem>().Concat(m_Links).ToList().AsReadOnly(); }
        }

        public Selection Selection { get { return m_Selection; } }

        /// <summary>The last selected item still selected, or null.</summary>
        public DiagramItem ActiveItem
        {
            get { return Items.Where(i => i.Selected).OrderBy(i => i.SelectionOrder).LastOrDefault(); }
        }

        public Factory Factory { get { return m_Factory; } }

        public UndoManager UndoManager { get { return m_UndoManager; } }

        public Rect Bounds { get; set; }

        public bool AllowInplaceEdit { get; set; }

        public bool AllowSelfLoops { get; set; }

        /// <summary>What the mouse does while a modifier key is held.</summary>
        public ModifierKeyActions ModifierKeyActions { get; } = new ModifierKeyActions();

        /// <summary>The shape of the nodes the user draws.</summary>
        public Shape DefaultShape { get; set; }

        public ShowAnchors ShowAnchors { get; set; }

        public ModificationStart ModificationStart { get; set; }

        public event EventHandler<NodeEventArgs> NodeClicked;
        public event EventHandler<NodeEventArgs> NodeDoubleClicked;
        public event EventHandler<NodeEventArgs> NodeCreated;
        public event EventHandler<NodeValidationEventArgs> NodeCreating;
        public event EventHandler<NodeEventArgs> NodeDeleted;
        public event EventHandler<NodeValidationEventArgs> NodeDeleting;
        public event EventHandler<NodeEventArgs> NodeDeselected;
        public event EventHandler<NodeEventArgs> NodeModified;
        public event EventHandler<NodeValidationEventArgs> NodeStartModifying;
        public event EventHandler<LinkEventArgs> LinkCreated;
        public event EventHandler<LinkValidationEventArgs> LinkCreating;
        public event EventHandler<LinkEventArgs> LinkDeleted;
        public event EventHandler<LinkValidationEventArgs> LinkDeleting;
        public event EventHandler<LinkEventArgs> LinkDeselected;
        public event EventHandler<LinkEventArgs> LinkDoubleClicked;
        public event EventHandler<LinkEventArgs> LinkModified;
        public event EventHandler<LinkValidationEventArgs> LinkModifying;
        public event EventHandler<LinkEventArgs> LinkSelected;
        public event EventHandler<LinkValidationEventArgs> LinkSelecting;
        public event EventHandler<LinkValidationEventArgs> LinkStartModifying;
        public event EventHandler SelectionChanged;
        public event EventHandler<UndoEventArgs> ActionUndone;
        public event EventHandler<UndoEventArgs> ActionRedone;

        /// <summary>Removes all nodes and links.</summary>
        public void ClearAll()
        {
            m_Links.Clear();
            m_Nodes.Clear();
        }

        /// <summary>Sets the bounds to the items' bounding box grown by the margin (nodes only, as links
        /// run between them).</summary>
        /// <summary>Zooms the view so every item fits it (nothing is drawn here).</summary>
        public void ZoomToFit()
        {
            InvalidateVisual();
        }

        public void ResizeToFitItems(double margin)
        {
            if (m_Nodes.Count == 0) return;
            Rect box = m_Nodes[0].Bounds;
            foreach (DiagramNode node in m_Nodes) box.Union(node.Bounds);
            box.Inflate(margin, margin);
            Bounds = box;
        }

        /// <summary>Routes the links around the nodes; links are not routed in this stand-in.</summary>
        public void RouteAllLinks()
        {
        }

        internal void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
