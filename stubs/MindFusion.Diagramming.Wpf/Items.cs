// Stand-in for MindFusion.Diagramming.Wpf's items (MindFusion.Diagramming.Wpf: DiagramItem,
// DiagramNode, ShapeNode, TemplatedNode, DiagramLink, anchors, shapes, handles and the event
// arguments), not served here, and for MindFusion.Diagramming.Label. Items hold their properties;
// nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace MindFusion.Diagramming
{
    /// <summary>A text label of a diagram item.</summary>
    public class Label
    {
        public string Text { get; set; }
    }
}

namespace MindFusion.Diagramming.Wpf
{
    /// <summary>How anchor points are marked.</summary>
    public enum MarkStyle
    {
        None,
        Center
    }

    /// <summary>How the selection handles of a node look.</summary>
    public enum HandlesStyle
    {
        Invisible,
        SquareHandles
    }

    /// <summary>Which handles of a node can be used.</summary>
    [Flags]
    public enum AdjustmentHandles
    {
        None = 0,
        Move = 256,
        All = 1023
    }

    /// <summary>A point of a node where links may attach, in fractions of the node's size.</summary>
    public class AnchorPoint
    {
        public AnchorPoint(double x, double y, bool allowIncoming, bool allowOutgoing, MarkStyle markStyle)
        {
            X = x;
            Y = y;
            AllowIncoming = allowIncoming;
            AllowOutgoing = allowOutgoing;
            MarkStyle = markStyle;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public bool AllowIncoming { get; set; }
        public bool AllowOutgoing { get; set; }
        public MarkStyle MarkStyle { get; set; }
    }

    /// <summary>The anchor points of a node.</summary>
    public class AnchorPattern
    {
        public AnchorPattern(AnchorPoint[] points)
        {
            if (points == null) throw new ArgumentNullException(nameof(points));
            Points = new List<AnchorPoint>(points);
        }

        public List<AnchorPoint> Points { get; private set; }
    }

    /// <summary>The outline of a shape node.</summary>
    public class Shape
    {
        internal Shape(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    /// <summary>The predefined shapes.</summary>
    public static class Shapes
    {
        public static readonly Shape Rectangle = new Shape("Rectangle");
        public static readonly Shape Ellipse = new Shape("Ellipse");
    }

    /// <summary>Base of nodes and links.</summary>
    public abstract class DiagramItem : FrameworkElement, IDisposable
    {
        private static long s_SelectionCounter;
        private bool m_Selected;

        protected DiagramItem()
        {
        }

        protected DiagramItem(Diagram parent)
        {
            Parent = parent;
        }

        /// <summary>The diagram the item belongs to.</summary>
        public new Diagram Parent { get; internal set; }

        public string Text { get; set; }

        public Brush Brush { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }

        public bool Selected
        {
            get { return m_Selected; }
            set
            {
                if (m_Selected == value) return;
                m_Selected = value;
                if (value) SelectionOrder = ++s_SelectionCounter;
                if (Parent != null) Parent.OnSelectionChanged();
            }
        }

        internal long SelectionOrder { get; private set; }

        /// <summary>Removes the item from the diagram it belongs to (the succession graph's Link.Remove()).</summary>
        public void Remove()
        {
            if (Parent == null) return;
            if (this is DiagramLink link) Parent.Links.Remove(link);
            else if (this is DiagramNode node) Parent.Nodes.Remove(node);
        }

        /// <summary>Releases the item; it holds no resources here.</summary>
        public virtual void Dispose()
        {
        }
    }

    /// <summary>A node: a rectangle of the diagram that links connect.</summary>
    public abstract class DiagramNode : DiagramItem
    {
        protected DiagramNode()
        {
            AllowIncomingLinks = true;
            EnabledHandles = AdjustmentHandles.All;
            HandlesStyle = HandlesStyle.SquareHandles;
        }

        protected DiagramNode(Diagram parent) : this()
        {
            Parent = parent;
        }

        public Rect Bounds { get; set; }

        public AnchorPattern AnchorPattern { get; set; }

        public bool AllowIncomingLinks { get; set; }

        public AdjustmentHandles EnabledHandles { get; set; }

        public HandlesStyle HandlesStyle { get; set; }

        /// <summary>Moves the node's top left corner to (x, y), keeping its size.</summary>
        public virtual void Move(double x, double y)
        {
            Bounds = new Rect(x, y, Bounds.Width, Bounds.Height);
        }
    }

    /// <summary>A node drawn as a shape with a text.</summary>
    public class ShapeNode : DiagramNode
    {
        public ShapeNode()
        {
            Shape = Shapes.Rectangle;
        }

        public ShapeNode(Diagram parent) : base(parent)
        {
            Shape = Shapes.Rectangle;
        }

        public Shape Shape { get; set; }
    }

    /// <summary>A node drawn from a data template.</summary>
    public class TemplatedNode : DiagramNode
    {
        public TemplatedNode()
        {
        }

        public TemplatedNode(Diagram parent) : base(parent)
        {
        }
    }

    /// <summary>A link from an origin node to a destination node.</summary>
    public class DiagramLink : DiagramItem
    {
        private readonly PointCollection m_ControlPoints = new PointCollection();

        public DiagramLink(Diagram parent) : base(parent)
        {
        }

        public DiagramLink(Diagram parent, DiagramNode origin, DiagramNode destination) : base(parent)
        {
            Origin = origin;
            Destination = destination;
            if (origin != null) StartPoint = new Point(origin.Bounds.X + origin.Bounds.Width / 2, origin.Bounds.Y + origin.Bounds.Height / 2);
            if (destination != null) EndPoint = new Point(destination.Bounds.X + destination.Bounds.Width / 2, destination.Bounds.Y + destination.Bounds.Height / 2);
        }

        public DiagramNode Origin { get; set; }

        public DiagramNode Destination { get; set; }

        public Brush HeadStroke { get; set; }

        public Brush HeadBrush { get; set; }

        public Brush TextBrush { get; set; }

        public double HeadShapeSize { get; set; }

        /// <summary>Redraws the link after its brushes or sizes changed (nothing is drawn here).</summary>
        public void Repaint()
        {
            InvalidateVisual();
        }

        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        /// <summary>The points the link runs through, from StartPoint to EndPoint.</summary>
        public PointCollection ControlPoints { get { return m_ControlPoints; } }

        /// <summary>Takes the link's ends from its control points after they were set directly.</summary>
        public void UpdateFromPoints()
        {
            if (m_ControlPoints.Count == 0) return;
            StartPoint = m_ControlPoints[0];
            EndPoint = m_ControlPoints[m_ControlPoints.Count - 1];
        }
    }

    /// <summary>A node event, with the mouse button that caused it.</summary>
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(DiagramNode node, MouseButton mouseButton = MouseButton.Left)
        {
            Node = node;
            MouseButton = mouseButton;
        }

        public DiagramNode Node { get; private set; }
        public MouseButton MouseButton { get; private set; }
    }

    /// <summary>A link event.</summary>
    public class LinkEventArgs : EventArgs
    {
        public LinkEventArgs(DiagramLink link)
        {
            Link = link;
        }

        public DiagramLink Link { get; private set; }
    }

    /// <summary>A node action that the handler may cancel.</summary>
    public class NodeValidationEventArgs : EventArgs
    {
        public NodeValidationEventArgs(DiagramNode node)
        {
            Node = node;
        }

        public DiagramNode Node { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>A link action that the handler may cancel; Origin and Destination are the nodes the
    /// link is being connected to.</summary>
    public class LinkValidationEventArgs : EventArgs
    {
        public LinkValidationEventArgs(DiagramLink link, DiagramNode origin, DiagramNode destination, bool changingOrigin)
        {
            Link = link;
            Origin = origin;
            Destination = destination;
            ChangingOrigin = changingOrigin;
        }

        public DiagramLink Link { get; private set; }
        public DiagramNode Origin { get; private set; }
        public DiagramNode Destination { get; private set; }
        public bool ChangingOrigin { get; private set; }
        public bool Cancel { get; set; }

        /// <summary>Stops the mouse drag that is changing the link.</summary>
        public void CancelDrag()
        {
            Cancel = true;
        }
    }
}
