using ISOTracer.Functions.Movement;

namespace ISOTracer.Drawing.Anchors
{
    using System.Windows;

    /// <summary>
    /// Anchor that changes the radius of a circular move function when moved.
    /// </summary>
    internal class RadiusAnchorPoint : AnchorPointBase
    {
        /// <summary>
        /// Vector
        /// </summary>
        private Vector m_Vector;

        /// <summary>
        /// Circular function
        /// </summary>
        private CircularMoveFunction m_Function => (CircularMoveFunction) Function;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_X"></param>
        /// <param name="_Y"></param>
        /// <param name="_Vector"></param>
        public RadiusAnchorPoint(CircularMoveFunction _Function, double _X, double _Y, Vector _Vector) : base(_Function)
        {
            m_Vector = _Vector;
            // The base Move is called so building the anchor does not change the function's
            // radius.
            base.Move(_X, _Y);
        }

        /// <summary>
        /// Move
        /// </summary>
        /// <param name="_X"></param>
        /// <param name="_Y"></param>
        public override void Move(double _X, double _Y)
        {
            var _NewX = _X;
            var _NewY = _Y;

            if (m_Function != null)
            {
                // The radius changes by the part of the move that lies along the stored vector.
                if (m_Vector.Length > 0)
                {
                    var _Direction = m_Vector;
                    _Direction.Normalize();
                    var _Delta = new Vector(_X - m_EllipseGeometry.Center.X, _Y - m_EllipseGeometry.Center.Y);
                    m_Function.Radius += _Delta * _Direction;
                }
            }

            base.Move(_NewX, _NewY);
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The clone keeps the current centre and the same vector, with a cloned function.
            return new RadiusAnchorPoint((CircularMoveFunction) Function.Clone(), m_EllipseGeometry.Center.X, m_EllipseGeometry.Center.Y, m_Vector);
        }
    }
}
