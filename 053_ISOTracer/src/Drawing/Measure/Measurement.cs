/*
 * Draws a distance measurement between two picked points as a line on the drawing context, with
 * the measured length shown as text near the midpoint. Points arrive one at a time through
 * AddPoint, and nothing is drawn and the length stays 0 until both points exist. The line is drawn
 * from the screen X/Y coordinates of the points, while the displayed length comes from their
 * RealX/RealY values. Select, hover and visibility flags are set by the caller and only choose the
 * pen used in Draw.
 */
using System.Windows;
using System.Windows.Media;
using ISOTracer.Data.System;
using ISOTracer.Drawing.Components;
using ISOTracer.Data.Settings;
using ISOTracer.Data.Types;
using ISOTracer.Utilities;
using Point = ISOTracer.Data.System.Point;

namespace ISOTracer.Drawing.Measure
{
    public class Measurement : IDrawableElement
    {
        private Point m_FirstPoint;
        private Point m_SecondPoint;

        public Measurement()
        {
            m_FirstPoint = null;
            m_SecondPoint = null;
            IsVisible = true;
        }

        public Point FirstPoint
        {
            get { return m_FirstPoint; }
            set { m_FirstPoint = value; }
        }

        public Point SecondPoint
        {
            get { return m_SecondPoint; }
            set { m_SecondPoint = value; }
        }

        public bool IsVisible { get; set; }

        public string Name { get; set; }

        public bool IsMouseHover { get; set; }

        public bool IsSelected { get; set; }

        public void Draw(DrawingComponent _DrawingComponent)
        {
            if (!IsVisible || m_FirstPoint == null || m_SecondPoint == null)
            {
                return;
            }

            Brush color = null;
            double thickness = 0.0;

            // The pen is picked by priority: selected first, then hover, and otherwise the default
            // style.
            if (IsSelected)
            {
                color = _DrawingComponent.Settings.ColorSelectedFunction;
                thickness = _DrawingComponent.Settings.ThicknessSelectedFunction;
            }
            else if (IsMouseHover)
            {
                color = _DrawingComponent.Settings.ColorHoverFunction;
                thickness = _DrawingComponent.Settings.ThicknessSelectedFunction;
            }
            else
            {
                color = _DrawingComponent.Settings.ColorSelectedFunction;
                // The default thickness is read from the global dynamic settings entry "Thickness"
                // as a NumericUpDownData value, so it follows that setting at each redraw.
                thickness = _DrawingComponent.DynamicSettings.GetGlobalSettings<NumericUpDownData>("Thickness", "Thickness").Value;
            }

            LineGeometry line = new LineGeometry();
            line.StartPoint = new System.Windows.Point(m_FirstPoint.X, m_FirstPoint.Y);
            line.EndPoint = new System.Windows.Point(m_SecondPoint.X, m_SecondPoint.Y);

            _DrawingComponent.DrawingContext.DrawGeometry(Brushes.Transparent, new Pen(color, thickness), line);

            // The length is formatted with three decimals and the invariant culture, so the
            // decimal separator is always '.' whatever the user's locale is.
            FormattedText text = new FormattedText(this.Measure().ToString("F3"), System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), _DrawingComponent.Settings.TitleFontSize, _DrawingComponent.Settings.TextColor, 0);
            // This works out to the midpoint of the two points; for example, (0,0) and (200,100)
            // give a label anchor of (100,50).
            double x = m_FirstPoint.X - (m_FirstPoint.X - m_SecondPoint.X) / 2;
            double y = m_FirstPoint.Y - (m_FirstPoint.Y - m_SecondPoint.Y) / 2;

            // This keeps the label inside the canvas near the right and bottom edges. With Width
            // 800 and x 750, the gap of 50 is under 100, so the label moves left to 650. Likewise,
            // a y within 30 of the bottom moves the label up by 30.
            if (_DrawingComponent.Width - x < 100) {
                x = x -100;
                }
            if (_DrawingComponent.Height - y < 30) {
                y = y - 30;
            }
            _DrawingComponent.DrawingContext.DrawText(text, new System.Windows.Point(x, y));
        }
        public void Hover()
        {
            IsMouseHover = true;
        }

        public void Unhover()
        {
            IsMouseHover = false;
        }

        public void Select()
        {
            IsSelected = true;
        }

        public void Unselect()
        {
            IsSelected = false;
        }

        public void Show()
        {
            IsVisible = true;
        }

        public void Hide()
        {
            IsVisible = false;
        }

        public bool Intersect(Point _MousePoint)
        {
            return false;
        }

        /// <summary>
        /// Returns 0 while either point is missing. Otherwise it returns the length that
        /// MathUtilities.GetLength gives for the RealX/RealY coordinates, not for the screen
        /// coordinates used when drawing.
        /// </summary>
        public double Measure()
        {
            if (m_FirstPoint == null || m_SecondPoint == null)
            {
                return 0;
            }

            return MathUtilities.GetLength(m_FirstPoint.RealX, m_FirstPoint.RealY, m_SecondPoint.RealX, m_SecondPoint.RealY);
        }

        /// <summary>
        /// Fills the first point and then the second. After that, each new point slides the pair
        /// forward: after adding A, B and C, the points are (B, C).
        /// </summary>
        public void AddPoint(Point _Point)
        {
            if (m_FirstPoint == null)
            {
                m_FirstPoint = _Point;
                return;
            }

            if (m_SecondPoint == null)
            {
                m_SecondPoint = _Point;
                return;
            }

            m_FirstPoint = m_SecondPoint;
            m_SecondPoint = _Point;
        }
    }
}
