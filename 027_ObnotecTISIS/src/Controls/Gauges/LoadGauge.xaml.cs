/*
 * A WPF user control that draws a load gauge over a 180 degree arc. Changing Value, Minimum,
 * Limit1, Limit2 or Maximum fires a property-changed callback that calls UpdateGauge. UpdateGauge
 * sets two flags that say whether Value is above each limit, then maps the Minimum to Maximum
 * range onto 180 degrees. It splits that span into three bands at Limit1 and Limit2, and also sets
 * a value arc and the rest of the span after it. The flags are plain properties that raise
 * INotifyPropertyChanged, and brush properties hold the normal and over-limit colours. The
 * Loaded-style handler runs the same update once so the arcs are correct even when no property
 * ever changed.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls.Gauges
{
    public partial class LoadGauge :
                     UserControl,
                     INotifyPropertyChanged
    {
        /// <summary>
        /// InitializeComponent loads the XAML and connects the named segment fields, so it must run
        /// before UpdateGauge touches firstSegment through fifthSegment.
        /// </summary>
        public LoadGauge()
        {
            InitializeComponent();
        }

        public Brush Color
        {
            get => (Brush) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary>
        /// A single default brush instance lives in the metadata and is returned by every LoadGauge
        /// with no value of its own. AffectsMeasure makes any new brush invalidate the control's
        /// measure pass.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(100,
                                                                                100,
                                                                                100)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Brush for the first over-limit state. It follows the same metadata pattern as Color,
        /// with a yellowish default in place of grey.
        /// </summary>
        public Brush OverLimit1Color
        {
            get => (Brush) GetValue(OverLimit1ColorProperty);
            set => SetValue(OverLimit1ColorProperty, value);
        }

        public static readonly DependencyProperty OverLimit1ColorProperty =
            DependencyProperty.Register("OverLimit1Color",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(255,
                                                                                255,
                                                                                100)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Brush for the second over-limit state, with a reddish default.
        /// </summary>
        public Brush OverLimit2Color
        {
            get => (Brush) GetValue(OverLimit2ColorProperty);
            set => SetValue(OverLimit2ColorProperty, value);
        }

        public static readonly DependencyProperty OverLimit2ColorProperty =
            DependencyProperty.Register("OverLimit2Color",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(255,
                                                                                 100,
                                                                                 100)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Because this member is declared on LoadGauge, code that holds a LoadGauge reference
        /// reaches this property and not the Foreground member inherited from Control.
        /// </summary>
        public Brush Foreground
        {
            get => (Brush) GetValue(ForegroundProperty);
            set => SetValue(ForegroundProperty, value);
        }

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(50,
                                                                                50,
                                                                                50)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        public Brush OverLimit1Foreground
        {
            get => (Brush) GetValue(OverLimit1ForegroundProperty);
            set => SetValue(OverLimit1ForegroundProperty, value);
        }

        public static readonly DependencyProperty OverLimit1ForegroundProperty =
            DependencyProperty.Register("OverLimit1Foreground",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(100,
                                                                                100,
                                                                                50)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        public Brush OverLimit2Foreground
        {
            get => (Brush) GetValue(OverLimit2ForegroundProperty);
            set => SetValue(OverLimit2ForegroundProperty, value);
        }

        public static readonly DependencyProperty OverLimit2ForegroundProperty =
            DependencyProperty.Register("OverLimit2Foreground",
                typeof(Brush),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(new SolidColorBrush(System.Windows.Media.Color.FromRgb(100,
                                                                                50,
                                                                                50)),
                                              FrameworkPropertyMetadataOptions.AffectsMeasure));

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// The default is an empty string, not null, so readers of Title get a string even when
        /// nothing is set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title",
                typeof(string),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata("",
                                              FrameworkPropertyMetadataOptions.AffectsMeasure)
            );

        public double Value
        {
            get => (double) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Besides AffectsRender, the callback recomputes the flags and all arc angles every time
        /// the value changes.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                typeof(double),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(0d,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              ValueChangedCallback));

        public double Minimum
        {
            get => (double) GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum",
                typeof(double),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(0d,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              MinimumChangedCallback)
            );

        public double Limit1
        {
            get => (double) GetValue(Limit1Property);
            set => SetValue(Limit1Property, value);
        }

        /// <summary>
        /// Limit1 and Limit2 share LimitChangedCallback, because moving either limit moves the band
        /// boundaries.
        /// </summary>
        public static readonly DependencyProperty Limit1Property =
            DependencyProperty.Register("Limit1",
                typeof(double),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(0d,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              LimitChangedCallback
                                             )
            );

        public double Limit2
        {
            get => (double) GetValue(Limit2Property);
            set => SetValue(Limit2Property, value);
        }

        public static readonly DependencyProperty Limit2Property =
            DependencyProperty.Register("Limit2",
                typeof(double),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(0d,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              LimitChangedCallback
                                             )
            );

        public double Maximum
        {
            get => (double) GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// The default of 0 equals Minimum's default. The range is therefore 0 and UpdateGauge
        /// takes the collapsed branch until Maximum is set at least 1 above Minimum.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum",
                typeof(double),
                typeof(LoadGauge),
                new FrameworkPropertyMetadata(0d,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              MaximumChangedCallback)
            );

        /// <summary>
        /// All four callbacks follow this pattern: cast the sender and, if it is a LoadGauge,
        /// rebuild the whole gauge. Old and new values are ignored, so the current properties are
        /// read fresh.
        /// </summary>
        private static void ValueChangedCallback(DependencyObject _DependencyObject,
                                                 DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            LoadGauge loadGauge = _DependencyObject as LoadGauge;

            if (loadGauge != null)
            {
                loadGauge.UpdateGauge();
            }
        }

        private static void MinimumChangedCallback(DependencyObject _DependencyObject,
                                                   DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            LoadGauge loadGauge = _DependencyObject as LoadGauge;

            if (loadGauge != null)
            {
                loadGauge.UpdateGauge();
            }
        }

        private static void LimitChangedCallback(DependencyObject _DependencyObject,
                                                 DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            LoadGauge loadGauge = _DependencyObject as LoadGauge;

            if (loadGauge != null)
            {
                loadGauge.UpdateGauge();
            }
        }

        private static void MaximumChangedCallback(DependencyObject _DependencyObject,
                                                   DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            LoadGauge loadGauge = _DependencyObject as LoadGauge;

            if (loadGauge != null)
            {
                loadGauge.UpdateGauge();
            }
        }

        /// <summary>
        /// The private setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged. UpdateGauge assigns it on each run, so listeners hear about every update.
        /// </summary>
        public bool ValueOverLimit1
        {
            get => _ValueOverLimit1;
            private set
            {
                _ValueOverLimit1 = value;
                OnPropertyChanged();
            }
        }
        private bool _ValueOverLimit1 = false;

        /// <summary>
        /// Same behaviour as ValueOverLimit1, but measured against Limit2.
        /// </summary>
        public bool ValueOverLimit2
        {
            get => _ValueOverLimit2;
            private set
            {
                _ValueOverLimit2 = value;
                OnPropertyChanged();
            }
        }
        private bool _ValueOverLimit2 = false;

        /// <summary>
        /// Recomputes both flags and all segment angles from the current dependency property
        /// values. The flags are set before the range test, so they stay meaningful even when the
        /// arcs collapse.
        /// </summary>
        private void UpdateGauge()
        {
            // The comparison is strict: a Value exactly equal to Limit1 does not count as over the
            // limit. Each flag is tested on its own, so ValueOverLimit2 can be true while
            // ValueOverLimit1 is false if Limit2 is below Limit1.
            if (Value > Limit1)
            {
                ValueOverLimit1 = true;
            }
            else
            {
                ValueOverLimit1 = false;
            }
            if (Value > Limit2)
            {
                ValueOverLimit2 = true;
            }
            else
            {
                ValueOverLimit2 = false;
            }
            
            // Only the upper end is clamped, so a value above Maximum draws a full arc. A value
            // below Minimum is not raised here; the share check below sends it to the collapsed
            // branch.
            double mappedValue = Value;

            if (mappedValue > Maximum)
            {
                mappedValue = Maximum;
            }

            // Degrees per unit of range, for example 180 / (100 - 0) = 1.8. When Maximum equals
            // Minimum this is infinite, but the range test below keeps that value from being used.
            double angleDelta = 180.0 / (Maximum - Minimum); //180 degrees is max

            // Ranges under 1, including zero or negative ones where Maximum is not above Minimum,
            // skip drawing and fall through to the collapsed angles.
            if (Maximum - Minimum >= 1.0)
            {
                // The value must fill at least 0.1 percent of the range. With Minimum 0 and
                // Maximum 100, a Value of 0.05 gives 0.0005 and collapses, and any Value at or
                // below Minimum collapses too.
                if (((mappedValue - Minimum) / (Maximum - Minimum)) >= 0.001)
                {
                    // Example: Minimum 0, Maximum 100, Limit1 60, Limit2 80. With 1.8 degrees per
                    // unit, the bands are 0 to 108, 108 to 144 and 144 to 180. Each band starts
                    // where the previous one ended.
                    firstSegment.StartAngle = 0.0;
                    firstSegment.EndAngle = angleDelta * (Limit1 - Minimum);
                    secondSegment.StartAngle = firstSegment.EndAngle;
                    secondSegment.EndAngle = angleDelta * (Limit2 - Minimum);
                    thirdSegment.StartAngle = secondSegment.EndAngle;
                    thirdSegment.EndAngle = 180.0;
                    // fifthSegment is the filled value arc and fourthSegment covers what is left
                    // up to 180. A Value of 50 gives 0 to 90 and 90 to 180. A Value of 120 is
                    // clamped to 100, which gives 0 to 180 and an empty 180 to 180 remainder.
                    fifthSegment.StartAngle = 0.0;
                    fifthSegment.EndAngle = angleDelta * (mappedValue - Minimum);
                    fourthSegment.StartAngle = fifthSegment.EndAngle;
                    fourthSegment.EndAngle = 180.0;
                    return;
                }
            }

            // The collapsed state zeroes the three bands and the value arc. The early return above
            // ensures these lines run only when the range or value test failed.
            firstSegment.StartAngle = 0.0;
            firstSegment.EndAngle = 0.0;
            secondSegment.StartAngle = 0.0;
            secondSegment.EndAngle = 0.0;
            thirdSegment.StartAngle = 0.0;
            thirdSegment.EndAngle = 0.0;
            fifthSegment.StartAngle = 0.0;
            fifthSegment.EndAngle = 0.0;
        }

        /// <summary>
        /// Runs the same update as the property callbacks. Those callbacks fire only when a value
        /// changes, so a gauge left entirely at its defaults would otherwise keep whatever angles
        /// the XAML gave it.
        /// </summary>
        private void OverrideGauge_OnLoaded(object _Sender,
                                            RoutedEventArgs _E)
        {
            UpdateGauge();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a call from the
        /// ValueOverLimit1 setter reports "ValueOverLimit1".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local means the null test and the invocation use the same
            // subscriber list, even if a handler is removed in between.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            
            if (propertyChanged != null)
            {
                propertyChanged(this,
                                new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
