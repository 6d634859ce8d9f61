/*
 * A WPF Shape drawn as a small circle that marks an editable point of a function. Subclasses
 * decide how Move changes their own data and how they clone.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ISOTracer.Functions;

namespace ISOTracer.Drawing.Anchors
{
    public abstract class AnchorPointBase : Shape, ICloneable
    {
        /// <summary>
        /// Geometry
        /// </summary>
        protected EllipseGeometry m_EllipseGeometry;

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function"></param>
        protected AnchorPointBase(FunctionBase _Function)
        {
            Function = _Function;
            // A circle of radius 3 with a black outline and blue fill. DefiningGeometry returns
            // this same geometry, so changing its Center moves the rendered shape.
            m_EllipseGeometry = new EllipseGeometry {RadiusX = 3, RadiusY = 3};

            Stroke = Brushes.Black;
            StrokeThickness = .7;
            Fill = Brushes.DodgerBlue;
        }

        /// <summary>
        /// Function
        /// </summary>
        public FunctionBase Function { get; set; }

        /// <summary>
        /// Move
        /// </summary>
        /// <param name="_X"></param>
        /// <param name="_Y"></param>
        public virtual void Move(double _X, double _Y)
        {
            // Only the drawn position changes here; overrides update their own data and then call
            // this.
            m_EllipseGeometry.Center = new Point(_X, _Y);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            // A vertical resize cursor shows while the pointer is over the anchor.
            Cursor = Cursors.SizeNS;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseEnter(e); 
            Cursor = Cursors.Arrow;
        }

        protected override Geometry DefiningGeometry => m_EllipseGeometry;
    }
}
