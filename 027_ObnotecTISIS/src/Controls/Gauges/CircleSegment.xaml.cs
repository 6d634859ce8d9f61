/*
 * Draws a ring segment as a WPF arc whose sweep is EndAngle minus StartAngle, starting at the top
 * of a box twice Radius wide and running clockwise. Changes to Radius, StrokeThickness or either
 * angle call RenderArc through one shared callback, which resizes ArcPath and rewrites ArcFigure
 * and ArcCurve.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.Gauges
{
    /// <summary>
    /// Interaction logic for CircleSegment.xaml
    /// </summary>
    public partial class CircleSegment : UserControl
    {
        public CircleSegment()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates ArcPath, ArcFigure and ArcCurve; with
            // all defaults at zero the arc collapses to a point.
            RenderArc();
        }

        #region Dependency properties
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(int), typeof(CircleSegment), new PropertyMetadata(0, OnPropertyChanged));

        public static readonly DependencyProperty SegmentColorProperty =
            DependencyProperty.Register("SegmentColor", typeof(Brush), typeof(CircleSegment), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(int), typeof(CircleSegment), new PropertyMetadata(0, OnPropertyChanged));

        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register("StartAngle", typeof(double), typeof(CircleSegment), new PropertyMetadata(0.0, OnPropertyChanged));

        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register("EndAngle", typeof(double), typeof(CircleSegment), new PropertyMetadata(0.0, OnPropertyChanged));

        #endregion

        public int Radius
        {
            get { return (int)GetValue(RadiusProperty); }
            set { SetValue(RadiusProperty, value); }
        }

        public Brush SegmentColor
        {
            get { return (Brush)GetValue(SegmentColorProperty); }
            set { SetValue(SegmentColorProperty, value); }
        }

        public int StrokeThickness
        {
            get { return (int)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        /// <summary>
        /// Registered for Radius, the angles and StrokeThickness; colour and thickness reach the
        /// Path itself through bindings.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as CircleSegment).RenderArc();
        }

        public void RenderArc()
        {
            // Only the difference is used, so the arc always begins at the top; StartAngle 30 and
            // EndAngle 120 give a 90° sweep.
            double sweepAngle = EndAngle - StartAngle;

            Point startPoint = new Point(Radius, 0);
            Point endPoint = PolarToCartesian(sweepAngle, Radius);
            // Moves the point from centre-relative to box coordinates: Radius 50 and sweep 90 give
            // (50,0), then (100,50), the middle of the right edge.
            endPoint.X += Radius;
            endPoint.Y += Radius;

            // Adding StrokeThickness to the size leaves room for the stroke around the 2×Radius
            // circle.
            ArcPath.Width = Radius * 2 + StrokeThickness;
            ArcPath.Height = Radius * 2 + StrokeThickness;
            ArcPath.Margin = new Thickness(StrokeThickness, StrokeThickness, 0, 0);

            // Above 180° the arc must take the long way round; at exactly 180° the two points are
            // opposite, so either half matches.
            bool largeArc = sweepAngle > 180.0;

            Size outerArcSize = new Size(Radius, Radius);

            ArcFigure.StartPoint = startPoint;

            // A sweep of 0 or 360 puts the end on the start, and WPF draws no arc between
            // identical points, so nudging X by 0.01 keeps a nearly full circle.
            if (startPoint.X == Math.Round(endPoint.X))
            {
                if (startPoint.Y == Math.Round(endPoint.Y))
                {
                    endPoint.X -= 0.01;
                }
            }

            ArcCurve.Point = endPoint;
            ArcCurve.Size = outerArcSize;
            ArcCurve.IsLargeArc = largeArc;
        }

        private Point PolarToCartesian(double polarAngleInDegrees, double polarRadius)
        {
            const double degreesToRadiansFactor = Math.PI / 180;
            // Subtracting 90° puts 0° at the top, and with WPF's downward Y axis positive angles
            // run clockwise.
            double angleInRadians = degreesToRadiansFactor * (polarAngleInDegrees - 90);
            double x = polarRadius * Math.Cos(angleInRadians);
            double y = polarRadius * Math.Sin(angleInRadians);

            return new Point(x, y);
        }
    }
}
