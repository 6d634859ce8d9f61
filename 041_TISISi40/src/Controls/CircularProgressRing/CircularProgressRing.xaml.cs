/*
 * Draws a ring made of a full background circle and a progress chunk arc. The control works out
 * the arc end points in pixel coordinates and exposes them as properties that raise
 * PropertyChanged, together with the radius, the large-arc flag and the rotation center.
 * OnSizeChanged derives the radius and a y-flipping, centering matrix from the control size and
 * Thickness; each point is a polar angle turned into cartesian coordinates and passed through that
 * matrix. Setting ProgressChunkAngle cascades: the end angle is normalized, which recomputes the
 * end point, which in turn re-evaluates IsLargeArc.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TISIS.i40.Controls.CircularProgressRing
{
    /// <summary>
    /// Interaction logic for CircularProgressRing.xaml
    /// </summary>
    public partial class CircularProgressRing : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// ProgressChunkAngle dependency property
        /// </summary>
        public static readonly DependencyProperty ProgressChunkAngleProperty = DependencyProperty.Register(
            "ProgressChunkAngle",
            typeof(double),
            typeof(CircularProgressRing),
            new FrameworkPropertyMetadata(35d, OnProgressChunkAnglePropertyChanged));

        /// <summary>
        /// Thickness dependency property
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty
            = DependencyProperty.Register(
                "Thickness",
                typeof(double),
                typeof(CircularProgressRing),
                new FrameworkPropertyMetadata(5d));

        /// <summary>
        /// BackgroundCircleBrush dependency property
        /// </summary>
        public static readonly DependencyProperty BackgroundCircleBrushProperty
            = DependencyProperty.Register(
                "BackgroundCircleBrush",
                typeof(Brush),
                typeof(CircularProgressRing),
                new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Black)));

        /// <summary>
        /// ProgressChunkBrush dependency property
        /// </summary>
        public static readonly DependencyProperty ProgressChunkBrushProperty
            = DependencyProperty.Register(
                "ProgressChunkBrush",
                typeof(Brush),
                typeof(CircularProgressRing),
                new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Red)));

        /// <summary>
        /// IsActive dependency property
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty
            = DependencyProperty.Register(
                "IsActive",
                typeof(bool),
                typeof(CircularProgressRing),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Multiplying degrees by this gives radians; 180 degrees becomes π.
        /// </summary>
        private const double DEGREE_TO_RAD_FACTOR = Math.PI/180;

        /// <summary>
        /// Mirrors y so that angles grow counterclockwise on screen, where y points down; it holds
        /// no translation and is copied and translated for each size.
        /// </summary>
        private static readonly Matrix INVERSE_Y_MATRIX = new Matrix(1, 0, 0, -1, 0, 0);
        private double m_BackgroundCircleEndAngle;
        private Point m_BackgroundCircleEndPoint;

        private double m_BackgroundCircleStartAngle;

        private Point m_BackgroundCircleStartPoint;

        private Size m_CurrentSize;

        private Matrix m_InverseYMatrix;

        private bool m_IsLargeArc;

        private double m_ProgressChunkEndAngle;

        private Point m_ProgressChunkEndPoint;

        private double m_ProgressChunkStartAngle;

        private Point m_ProgressChunkStartPoint;

        /// <summary>
        /// Ring radius measured to the middle of the stroke: half the smaller side minus half the
        /// Thickness.
        /// </summary>
        private double m_Radius;

        private double m_RotationCenterX;

        private double m_RotationCenterY;

        #endregion

        #region Constructors

        public CircularProgressRing()
        {
            InitializeComponent();
            // The background angles are fixed; 359.99 instead of 360 keeps the start and end
            // points apart, since both would otherwise fall on the same spot.
            BackgroundCircleStartAngle = 0;
            BackgroundCircleEndAngle = 359.99;
            // Applies the default angle of 35 by hand, because a property callback does not fire
            // for a default value. m_Radius is still 0 here, so all points computed in the
            // constructor collapse to one position until the first SizeChanged.
            OnProgressChunkAngleChanged(0, ProgressChunkAngle);
            UpdateIsLargeArc();
            UpdateProgressChunkStartPoint();
            UpdateProgressChunkEndPoint();
            UpdateBackgroundCircleStartPoint();
            UpdateBackgroundCircleEndPoint();
            // The geometry depends on the actual size, which is known only after layout, so it is
            // recomputed on every size change.
            SizeChanged += OnSizeChanged;
        }

        #endregion

        #region Methods

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Updates all points and sets the new size of the control
        /// </summary>
        private void OnSizeChanged(object _Sender, SizeChangedEventArgs _SizeChangedEventArgs)
        {
            // Example: a 100×80 control with Thickness 5 gives half the smaller side as 40, a
            // radius of 40 − 2.5 = 37.5 and a center at (40, 40), so the outer edge of the stroke
            // touches the shorter sides.
            var halfThickness = Thickness/2.0;
            m_Radius = Math.Min(ActualHeight, ActualWidth)/2.0;
            // A zero or negative radius would give degenerate points, so the previous geometry is
            // kept when the stroke is as wide as the control or wider.
            if (m_Radius - halfThickness <= 0)
            {
                return; // Avoid NaN and illegal radius
            }
            m_Radius = m_Radius - halfThickness;
            CurrentSize = new Size(m_Radius, m_Radius);
            // Starts again from the untranslated flip each time, so translations from earlier
            // sizes do not add up; Matrix is a value type, so this assignment copies it.
            m_InverseYMatrix = INVERSE_Y_MATRIX;
            // Moves the origin to the ring center: a raw point (x, y) ends up at (x + c, c − y),
            // where c = radius + half thickness.
            m_InverseYMatrix.Translate(m_Radius + halfThickness, m_Radius + halfThickness);
            RotationCenterX = m_Radius + halfThickness;
            RotationCenterY = m_Radius + halfThickness;
            // All four points depend on the radius and the matrix, so all are redone; the chunk
            // point setters also refresh IsLargeArc.
            UpdateProgressChunkStartPoint();
            UpdateProgressChunkEndPoint();
            UpdateBackgroundCircleStartPoint();
            UpdateBackgroundCircleEndPoint();
        }

        private void UpdateProgressChunkEndPoint()
        {
            // Example: radius 37.5, center 40 and end angle 35° give the raw point (30.7, 21.5)
            // and the screen point (70.7, 18.5), up and to the right of the center.
            var rawPoint = PolarToCartesian(m_Radius, ProgressChunkEndAngle);
            ProgressChunkEndPoint = m_InverseYMatrix.Transform(rawPoint);
        }

        private void UpdateProgressChunkStartPoint()
        {
            var rawPoint = PolarToCartesian(m_Radius, ProgressChunkStartAngle);
            ProgressChunkStartPoint = m_InverseYMatrix.Transform(rawPoint);
        }

        private void UpdateBackgroundCircleEndPoint()
        {
            var rawPoint = PolarToCartesian(m_Radius, BackgroundCircleEndAngle);
            BackgroundCircleEndPoint = m_InverseYMatrix.Transform(rawPoint);
        }

        private void UpdateBackgroundCircleStartPoint()
        {
            var rawPoint = PolarToCartesian(m_Radius, BackgroundCircleStartAngle);
            BackgroundCircleStartPoint = m_InverseYMatrix.Transform(rawPoint);
        }

        /// <summary>
        /// Converts the given polar coordinate to cartesian, doesn't include the y axe inverse transformation
        /// </summary>
        private Point PolarToCartesian(double _Radius, double _Angle)
        {
            // Math.Cos and Math.Sin take radians; 90 degrees gives (0, radius), which points
            // straight up once the y flip is applied.
            var degreed = _Angle*DEGREE_TO_RAD_FACTOR;
            var x = _Radius*Math.Cos(degreed);
            var y = _Radius*Math.Sin(degreed);
            return new Point(x, y);
        }

        /// <summary>
        /// Updates whether the the progress chunk path will be interpreted as a large arc
        /// </summary>
        private void UpdateIsLargeArc()
        {
            // The % operator keeps the sign of the dividend, so −30 % 360 is −30; adding 360 maps
            // it to 330, which leaves every angle in [0, 360).
            var continuosProgressChunkStartAngle = ProgressChunkStartAngle%360;
            if (continuosProgressChunkStartAngle < 0)
            {
                continuosProgressChunkStartAngle += 360;
            }
            var continuousProgressChunkEndAngle = ProgressChunkEndAngle%360;
            if (continuousProgressChunkEndAngle < 0)
            {
                continuousProgressChunkEndAngle += 360;
            }
            // With start 0, an end of 35 gives a difference of 35 and a small arc, while an end of
            // 200 gives 200 and a large arc.
            IsLargeArc = Math.Abs(continuousProgressChunkEndAngle - continuosProgressChunkStartAngle) > 180;
        }

        /// <summary>
        /// PropertyChangedCallback for ProgressChunkAngle
        /// </summary>
        private static void OnProgressChunkAnglePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            // The property is registered with this class as owner, so the source is a
            // CircularProgressRing; the boxed values unbox to double.
            var progressRing = _Source as CircularProgressRing;
            var oldAngle = (double) _E.OldValue;
            var newAngle = (double) _E.NewValue;
            progressRing.OnProgressChunkAngleChanged(oldAngle, newAngle);
        }

        /// <summary>
        /// Gets called when ProgressChunkAngle has changed
        /// </summary>
        private void OnProgressChunkAngleChanged(double _OldAngle, double _NewAngle)
        {
            // Negative angles are mirrored and full turns dropped: −400 becomes 40, and 360
            // becomes 0, so the chunk's start and end meet.
            ProgressChunkEndAngle = Math.Abs(_NewAngle)%360;
        }

        #endregion

        #region Properties

	    public double BackgroundCircleEndAngle
	    {
		    get
		    {
			    return m_BackgroundCircleEndAngle;
		    }
		    private set
		    {
			    m_BackgroundCircleEndAngle = value;
			    OnPropertyChanged();
		    }
	    }

	    public double BackgroundCircleStartAngle
	    {
		    get
		    {
			    return m_BackgroundCircleStartAngle;
		    }
		    private set
		    {
			    m_BackgroundCircleStartAngle = value;
			    OnPropertyChanged();
		    }
	    }

	    /// <summary>
	    /// Gets the start point of the background circle
	    /// </summary>
	    public Point BackgroundCircleStartPoint
	    {
		    get
		    {
			    return m_BackgroundCircleStartPoint;
		    }
		    private set
		    {
			    m_BackgroundCircleStartPoint = value;
			    OnPropertyChanged();
		    }
	    }

	    /// <summary>
	    /// Gets the end point of the background circle
	    /// </summary>
	    public Point BackgroundCircleEndPoint
	    {
		    get
		    {
			    return m_BackgroundCircleEndPoint;
		    }
		    private set
		    {
			    m_BackgroundCircleEndPoint = value;
			    OnPropertyChanged();
		    }
	    }

		/// <summary>
		/// Gets the progress chunk starting angle
		/// </summary>
		public double ProgressChunkStartAngle {
            get { return m_ProgressChunkStartAngle; }
            private set {
                m_ProgressChunkStartAngle = value;
                OnPropertyChanged();
                UpdateProgressChunkStartPoint();
            }
        }

        /// <summary>
        /// Gets the progress chunk end angle
        /// </summary>
        public double ProgressChunkEndAngle
        {
            get { return m_ProgressChunkEndAngle; }
            private set {
                // Setting the end angle recomputes the end point, and that setter re-evaluates
                // IsLargeArc, so one assignment updates all of the chunk geometry.
                m_ProgressChunkEndAngle = value;
                OnPropertyChanged();
                UpdateProgressChunkEndPoint();
            }
        }

	    /// <summary>
	    /// Gets the progress chunk starting point
	    /// </summary>
	    public Point ProgressChunkStartPoint {
		    get { return m_ProgressChunkStartPoint; }
		    private set {
			    m_ProgressChunkStartPoint = value;
			    OnPropertyChanged();
			    // The flag comes from the angles, not from this point, but refreshing it here
			    // keeps it in step whenever either end moves.
			    UpdateIsLargeArc();
		    }
	    }

	    /// <summary>
	    /// Gets the progress chunk end point
	    /// </summary>
	    public Point ProgressChunkEndPoint
	    {
		    get { return m_ProgressChunkEndPoint; }
		    private set {
			    m_ProgressChunkEndPoint = value;
			    OnPropertyChanged();
			    UpdateIsLargeArc();
		    }
	    }

        /// <summary>
        /// Gets the current size of the control (radius x radius)
        /// </summary>
	    public Size CurrentSize
	    {
		    // Both dimensions equal the radius at the middle of the stroke, for example 37.5 ×
		    // 37.5 for a 100×80 control with Thickness 5.
		    get
		    {
			    return m_CurrentSize;
		    }
		    private set
		    {
			    m_CurrentSize = value;
			    OnPropertyChanged();
		    }
	    }

		/// <summary>
		/// Gets whether the the progress chunk path will be interpreted as a large arc
		/// </summary>
		public bool IsLargeArc {
            get { return m_IsLargeArc; }
            private set
			{
				m_IsLargeArc = value;
				OnPropertyChanged();
			}
        }

        /// <summary>
        /// Gets / Sets the current progress chunk angle
        /// </summary>
        public double ProgressChunkAngle {
            // Goes through the dependency property, so the registered callback normalizes the
            // angle and updates the geometry; the default is 35 degrees.
            get { return (double) GetValue(ProgressChunkAngleProperty); }
            set { SetValue(ProgressChunkAngleProperty, value); }
        }

        /// <summary>
        /// Gets / Sets the line thickness of the progress circle
        /// </summary>
        public double Thickness {
            // Read only in OnSizeChanged, so a changed thickness affects the radius and the center
            // at the next size change.
            get { return (double)GetValue(ThicknessProperty); }
            set { SetValue(ThicknessProperty, value); }
        }

        /// <summary>
        /// Gets / Sets the brush of the background circle
        /// </summary>
        public Brush BackgroundCircleBrush {
            // The default brushes come from metadata, so rings that do not set their own share a
            // single brush instance.
            get { return (Brush) GetValue(BackgroundCircleBrushProperty); }
            set { SetValue(BackgroundCircleBrushProperty, value); }
        }

		public double RotationCenterX {
            // Equals radius plus half thickness, which is half the smaller side: 40 for a 100×80
            // control.
            get { return m_RotationCenterX; }
            private set {
                m_RotationCenterX = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the y component of the rotation center point
        /// </summary>
        public double RotationCenterY {
            get { return m_RotationCenterY; }
            private set {
                m_RotationCenterY = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets / Sets the progresschunk brush
        /// </summary>
        public Brush ProgressChunkBrush
        {
            get { return (Brush)GetValue(ProgressChunkBrushProperty); }
            set { SetValue(ProgressChunkBrushProperty, value); }
        }

        /// <summary>
        /// Gets / Sets whether the control is shown as active
        /// </summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

		#endregion

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
