/*
 * Draws a gauge whose arcs and value text are positioned from four numeric dependency properties:
 * Value, Minimum, Limit and Maximum. A change to any of those four runs the same callback pattern,
 * which funnels into RedrawElements; the redraw also runs from the loaded handler. RedrawElements
 * recomputes ValueOverLimit, shows or hides BaseSegment and ValueText, and sets the start and end
 * angles of the named segments declared in the XAML. The brush and title properties have no
 * callback and only mark the control for re-rendering. ValueOverLimit is exposed through
 * INotifyPropertyChanged rather than as a dependency property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Obnotec.TISIS.Controls.Gauges
{
    /// <summary>
    /// Interaction logic for OverrideGauge.xaml
    /// </summary>
    public partial class OverrideGauge : UserControl, INotifyPropertyChanged
    {
        public OverrideGauge()
        {
            InitializeComponent();

            // A fixed width of 150 pairs with the constant 75 used when ValueText is placed in
            // RedrawElements: 75 is half this width, so a point measured from the centre becomes a
            // margin from the left edge.
            this.Width = 150;
        }

        #region Properties

        #region Value

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register
            (
                "Value",
                typeof(double),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange, ValueChangedCallback)
            );

        /// <summary>
        /// Runs on every change to Value, including the first assignment from a binding. The `as`
        /// cast with a null check means a DependencyObject of another type is ignored rather than
        /// causing an exception.
        /// </summary>
        static void ValueChangedCallback
            (
                DependencyObject _DependencyObject,
                DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs
            )
        {
            OverrideGauge overrideGauge = _DependencyObject as OverrideGauge;
            if (overrideGauge != null)
            {
                overrideGauge.RedrawElements();
            }
        }

        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        #endregion // Value

        #region Minimum

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register
            (
                "Minimum",
                typeof(double),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange, MinimumChangedCallback)
            );

        /// <summary>
        /// Same redraw path as Value, so changing Minimum moves BaseSegment and can toggle
        /// visibility. The same applies when Minimum is set to Limit or Maximum.
        /// </summary>
        static void MinimumChangedCallback
            (
                DependencyObject _DependencyObject,
                DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs
            )
        {
            OverrideGauge overrideGauge = _DependencyObject as OverrideGauge;
            if (overrideGauge != null)
            {
                overrideGauge.RedrawElements();
            }
        }

        public double Minimum
        {
            get
            {
                return (double)GetValue(MinimumProperty);
            }

            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        #endregion // Minimum


        #region Limit

        public static readonly DependencyProperty LimitProperty = DependencyProperty.Register
            (
                "Limit",
                typeof(double),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange, LimitChangedCallback)
            );

        /// <summary>
        /// Limit feeds both the over-limit flag and the divisor of the angle scale, so a change
        /// here can alter every segment.
        /// </summary>
        static void LimitChangedCallback
            (
                DependencyObject _DependencyObject,
                DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs
            )
        {
            OverrideGauge overrideGauge = _DependencyObject as OverrideGauge;
            if (overrideGauge != null)
            {
                overrideGauge.RedrawElements();
            }
        }

        public double Limit
        {
            get
            {
                return (double)GetValue(LimitProperty);
            }

            set
            {
                SetValue(LimitProperty, value);
            }
        }

        #endregion // Limit

        #region Maximum

        /// <summary>
        /// The default of 100 with Limit defaulting to 0 gives a 100-unit range, or 2.25 degrees
        /// per unit.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register
            (
                "Maximum",
                typeof(double),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsArrange, MaximumChangedCallback)
            );

        static void MaximumChangedCallback
            (
                DependencyObject _DependencyObject,
                DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs
            )
        {
            OverrideGauge overrideGauge = _DependencyObject as OverrideGauge;
            if (overrideGauge != null)
            {
                overrideGauge.RedrawElements();
            }
        }

        public double Maximum
        {
            get
            {
                return (double)GetValue(MaximumProperty);
            }

            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        #endregion // Maximum

        #region Color

        /// <summary>
        /// The default brush object in metadata is one instance, shared by every gauge that does
        /// not set its own Color.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register
            (
                "Color",
                typeof(Brush),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata
                    (
                        new SolidColorBrush(System.Windows.Media.Color.FromRgb(70, 70, 70)),
                        FrameworkPropertyMetadataOptions.AffectsRender
                    )
            );

        public Brush Color
        {
            get
            {
                return (Brush)GetValue(ColorProperty);
            }

            set
            {
                SetValue(ColorProperty, value);
            }
        }

        #endregion // Color

        #region OverLimitColor

        public static readonly DependencyProperty OverLimitColorProperty = DependencyProperty.Register
            (
                "OverLimitColor",
                typeof(Brush),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata
                    (
                        new SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 20, 20)),
                        FrameworkPropertyMetadataOptions.AffectsRender
                    )
            );

        public Brush OverLimitColor
        {
            get
            {
                return (Brush)GetValue(OverLimitColorProperty);
            }

            set
            {
                SetValue(OverLimitColorProperty, value);
            }
        }

        #endregion // OverLimitColor

        #region Foreground

        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register
            (
                "Foreground",
                typeof(Brush),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata
                    (
                        new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        FrameworkPropertyMetadataOptions.AffectsRender
                    )
            );

        public Brush Foreground
        {
            get
            {
                return (Brush)GetValue(ForegroundProperty);
            }

            set
            {
                SetValue(ForegroundProperty, value);
            }
        }

        #endregion // Foreground

        #region OverLimitForeground

        public static readonly DependencyProperty OverLimitForegroundProperty = DependencyProperty.Register
            (
                "OverLimitForeground",
                typeof(Brush),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata
                    (
                        new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        FrameworkPropertyMetadataOptions.AffectsRender
                    )
            );

        public Brush OverLimitForeground
        {
            get
            {
                return (Brush)GetValue(OverLimitForegroundProperty);
            }

            set
            {
                SetValue(OverLimitForegroundProperty, value);
            }
        }

        #endregion // OverLimitForeground

        #region Title

        /// <summary>
        /// No callback: changing Title triggers no RedrawElements, only a re-render.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register
            (
                "Title",
                typeof(string),
                typeof(OverrideGauge),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender)
            );

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        #endregion // Title

        #region ValueOverLimit

        /// <summary>
        /// Backing field for ValueOverLimit. It is written only through the private setter from
        /// RedrawElements.
        /// </summary>
        bool valueOverLimit;
        public bool ValueOverLimit
        {
            get
            {
                return valueOverLimit;
            }

            // There is no equality check, so PropertyChanged fires on every redraw even when the
            // flag keeps the same value.
            private set
            {
                valueOverLimit = value;
                OnPropertyChanged();
            }
        }

        #endregion // ValueOverLimit

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Reads all four numeric properties, updates the over-limit flag, and lays out the arcs
        /// and text. It takes one of two paths. The scaled layout is used only when the range
        /// Maximum - Limit is at least 10 and the clamped value reaches half of that range. Every
        /// other case falls through to fixed 0 to 45 degree arcs.
        /// </summary>
        void RedrawElements()
        {
            // Strictly greater: a Value equal to Limit is not over the limit.
            if (Value > Limit)
            {
                ValueOverLimit = true;
            }
            else
            {
                ValueOverLimit = false;
            }

            double tempValue = Value;
            // Clamped only from above; a value below Minimum or negative passes through unchanged.
            if (tempValue > Maximum) tempValue = Maximum;

            // A zero-width range between Minimum and Maximum or between Minimum and Limit hides
            // the base arc and text. The angles below are still assigned.
            if (Minimum == Maximum || Minimum == Limit)
            {
                BaseSegment.Visibility = System.Windows.Visibility.Hidden;
                ValueText.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                BaseSegment.Visibility = System.Windows.Visibility.Visible;
                ValueText.Visibility = System.Windows.Visibility.Visible;
            }

            // Degrees per unit over the span from Limit to Maximum. For Limit 0 and Maximum 100
            // this is 225 / 100 = 2.25. When Maximum equals Limit, double division yields infinity
            // or NaN instead of throwing. The range test below is then false, so that value is not
            // used for angles.
            double angleForValue = 225.0 / (Maximum - Limit);

            if (Maximum - Limit >= 10)
            {
                // The ratio divides the clamped value by the range, not by its offset from Limit.
                // For Value 60, Limit 0 and Maximum 100: 60 / 100 = 0.6, which takes this branch.
                // For Value 40: 0.4, which takes the fallback.
                if (tempValue / (Maximum - Limit) >= 0.5)
                {
                    // For Minimum 0 the base arc spans -45 to 180 degrees, which is 225 degrees in
                    // total, matching the scale numerator.
                    BaseSegment.StartAngle = Minimum * angleForValue - 45;
                    BaseSegment.EndAngle = Minimum * angleForValue + 180;
                    ValueSegment.StartAngle = 180;
                    // Uses Value rather than the clamped tempValue. For Value 60 at 2.25 degrees
                    // per unit this is 135, so the arc runs from 180 down to 135.
                    ValueSegment.EndAngle = angleForValue * Value;
                    MarkerSegment.StartAngle = 180;
                    MarkerSegment.EndAngle = angleForValue * Value;
                    // The limit arc covers the rest of the sweep from the marker back to 180. For
                    // Value 60 that is 135 to 180.
                    LimitSegment.StartAngle = MarkerSegment.EndAngle;
                    LimitSegment.EndAngle = 180;

                    // Adding 90 to the base start angle puts the label on the base arc's radius
                    // plus 10. For a start of -45 the angle passed is 45, which GetPointFromAngle
                    // maps up and to the left of the centre.
                    Point center = GetPointFromAngle(BaseSegment.StartAngle + 90, BaseSegment.Radius + 10);
                    // Offsets by half the text's measured size so the text is centred on the
                    // computed point rather than anchored at its top-left corner.
                    ValueText.Margin = new Thickness(center.X + 75 - ValueText.ActualWidth / 2, center.Y + 75 - ValueText.ActualHeight / 2, 0, 0);
                    // Returning here skips the fallback assignments below, so the scaled angles
                    // persist.
                    return;
                }
            }

            // Fallback layout: all three arcs get the same fixed 45 degree span. LimitSegment and
            // the ValueText margin keep whatever values they last had.
            BaseSegment.StartAngle = 0;
            BaseSegment.EndAngle = 45;
            ValueSegment.StartAngle = 0;
            ValueSegment.EndAngle = 45;
            MarkerSegment.StartAngle = 0;
            MarkerSegment.EndAngle = 45;
        }

        /// <summary>
        /// Returns a point relative to the centre for an angle in degrees. Subtracting 180 puts
        /// angle 0 at (-r, 0) on the left and 180 at (r, 0) on the right. Angle 90 gives (0, -r),
        /// which is upward in screen coordinates where y grows down, so increasing angles sweep
        /// clockwise across the top.
        /// </summary>
        Point GetPointFromAngle(double _Angle, double _Radius)
        {
            double realAngle = Math.PI / 180 * (_Angle - 180);
            double newX = _Radius * Math.Cos(realAngle);
            double newY = _Radius * Math.Sin(realAngle);

            return new Point(newX, newY);
        }

        #endregion // Methods

        /// <summary>
        /// Draws from the current values without waiting for a change callback. A gauge whose
        /// numeric properties all stay at their defaults never fires those callbacks, so this is
        /// its only redraw.
        /// </summary>
        void OverrideGauge_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            RedrawElements();
        }

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local means the null check and the invocation use the same
            // reference, even if a handler is removed in between.
            var changed = PropertyChanged;
            // CallerMemberName fills in the calling property's name, so the call from the
            // ValueOverLimit setter reports "ValueOverLimit".
            changed?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion // INotifyPropertyChanged Interface
    }
}
