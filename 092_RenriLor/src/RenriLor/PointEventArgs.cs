using System;

namespace RenriLor
{
    /// <summary>
    /// The point of the path nearest to the mouse, in the values of the horizontal and vertical
    /// axes.
    /// </summary>
    public class PointEventArgs : EventArgs
    {
        public PointEventArgs(float horizontalValue, float verticalValue)
        {
            HorizontalValue = horizontalValue;
            VerticalValue = verticalValue;
        }

        public float HorizontalValue { get; private set; }

        public float VerticalValue { get; private set; }
    }
}
