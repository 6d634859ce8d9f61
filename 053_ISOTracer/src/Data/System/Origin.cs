/*
 * Holds the on-screen origin of the coordinate system and renders it: its position, the plane
 * whose enum name supplies the two axis letters, and the direction of each axis. Draw reads the
 * pen and text colors from the component's settings. It paints both axes across the whole
 * component, with arrowheads placed by direction, bold axis letters and an origin image centered
 * on Point. Setters raise PropertyChanged so bound views follow changes, and Clone gives a copy
 * with its own position.
 */
using ISOTracer.Drawing;
using ISOTracer.Drawing.Components;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ISOTracer.Data.System
{
    public class Origin : ICloneable, IDrawable, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Arrowhead arm length in pixels; it is also half the 30-pixel side of the origin image,
        /// which is how the image is centered on Point.
        /// </summary>
        private const double LENGTH_ARROW_ORIGIN = 15.0;

        /// <summary>
        /// Static, so all instances share one image; each constructor loads it again and replaces
        /// it.
        /// </summary>
        private static BitmapImage s_OriginImage;
        
        private EnumPlan m_Plan;
        private int m_AbscissaAxisDirection;
        private int m_OrdinateAxisDirection;

        #endregion

        #region Properties

        /// <summary>
        /// This Point is the project's own type in this namespace and holds the origin's screen
        /// position.
        /// </summary>
        [DataMember(Name = "Point")]
        public Point Point { get; set; }
        [DataMember(Name = "Plan")]
        public EnumPlan Plan
        {
            get { return m_Plan; }
            // The axis names are derived from the plane, so their change notifications are raised
            // here as well.
            set
            {
                m_Plan = value;
                OnPropertyChanged();
                OnPropertyChanged("AbscissaAxisName");
                OnPropertyChanged("OrdinateAxisName");
            }
        }
        /// <summary>
        /// Acts as a sign: 1 puts the abscissa arrow at the right edge and any other value puts it
        /// at the left; CoordinateSystem multiplies real X by it.
        /// </summary>
        [DataMember(Name = "AbscissaAxisDirection")]
        public int AbscissaAxisDirection
        {
            get { return m_AbscissaAxisDirection; }
            set
            {
                m_AbscissaAxisDirection = value;
                OnPropertyChanged();
            }
        }
        [DataMember(Name = "OrdinateAxisDirection")]
        public int OrdinateAxisDirection
        {
            get { return m_OrdinateAxisDirection; }
            set
            {
                m_OrdinateAxisDirection = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// First character of the plane's enum name. Names shorter than two characters make
        /// OrdinateAxisName throw IndexOutOfRangeException.
        /// </summary>
        [IgnoreDataMember]
        public char AbscissaAxisName => Plan.ToString()[0];
        [IgnoreDataMember]
        public char OrdinateAxisName => Plan.ToString()[1];

        #endregion

        #region Constructors

        public Origin()
        {
            // Pack URI naming an image resource compiled into the application assembly.
            s_OriginImage = new BitmapImage(new Uri("pack://application:,,,/ISOCreator;component/Images/Origin_Piece.png"));
            Point = new Point();
            AbscissaAxisDirection = 1;
            OrdinateAxisDirection = 1;
        }

        public Origin(EnumPlan _Plan)
        {
            s_OriginImage = new BitmapImage(new Uri("pack://application:,,,/ISOCreator;component/Images/Origin_Piece.png"));
            Point = new Point();
            AbscissaAxisDirection = 1;
            OrdinateAxisDirection = 1;
            Plan = _Plan;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The WPF point type is written with global:: because inside ISOTracer.Data.System, both
        /// System and Point resolve to this project's names. isInPlacement is true only for an
        /// OriginDrawingComponent that reports placement, and in that case a red dot marks the
        /// exact origin.
        /// </summary>
        public void Draw(DrawingComponent _DrawingComponent)
        {
            bool isInPlacement = false;

            if (_DrawingComponent is OriginDrawingComponent originDrawingComponent)
                isInPlacement = originDrawingComponent.IsInPlacement;

            Pen pen = new Pen(_DrawingComponent.Settings.OriginColorBorder, _DrawingComponent.Settings.ThicknessOriginBorder);
            Brush fontColor = _DrawingComponent.Settings.TextColor;
            double width = _DrawingComponent.Width;
            double height = _DrawingComponent.Height;
            // Everything drawn after this call is painted at 70% opacity.
            _DrawingComponent.DrawingContext.PushOpacity(0.7);
            //Drawing abscisse axis
            _DrawingComponent.DrawingContext.DrawLine(pen,
                                     new global::System.Windows.Point(0, Point.Y),
                                     new global::System.Windows.Point(width, Point.Y));
            FormattedText abscisseAxisText = new FormattedText(AbscissaAxisName.ToString(),
                                                               global::System.Globalization.CultureInfo.InvariantCulture,
                                                               FlowDirection.LeftToRight,
                                                               new Typeface("Verdana"),
                                                               20.0,
                                                               fontColor, 0.0);
            abscisseAxisText.SetFontWeight(FontWeights.Bold);
            
            double abscissaArrowX = 0.0;
            double abscissaTextX = 0.0;
            // With direction 1 the arrow sits at the right edge and its arms reach 15 pixels back
            // to the left. With -1 the minus sign turns the arms to the right, so the arrow at x 0
            // points left.
            if (AbscissaAxisDirection == 1)
            {
                abscissaArrowX = width;
                abscissaTextX = width - abscisseAxisText.Width - 5.0;
            }
            else
            {
                abscissaArrowX = 0.0;
                abscissaTextX = 5.0;
            }
            _DrawingComponent.DrawingContext.DrawLine(pen,
                                new global::System.Windows.Point(abscissaArrowX, Point.Y),
                                new global::System.Windows.Point(abscissaArrowX - AbscissaAxisDirection * LENGTH_ARROW_ORIGIN, Point.Y - LENGTH_ARROW_ORIGIN));
            _DrawingComponent.DrawingContext.DrawLine(pen,
                                new global::System.Windows.Point(abscissaArrowX, Point.Y),
                                new global::System.Windows.Point(abscissaArrowX - AbscissaAxisDirection * LENGTH_ARROW_ORIGIN, Point.Y + LENGTH_ARROW_ORIGIN));

            // The letter is placed 20 pixels below the axis line.
            _DrawingComponent.DrawingContext.DrawText(abscisseAxisText, new global::System.Windows.Point(abscissaTextX, Point.Y + 20.0));

            //Drawing ordinate axis
            _DrawingComponent.DrawingContext.DrawLine(pen,
                                     new global::System.Windows.Point(Point.X, 0),
                                     new global::System.Windows.Point(Point.X, height));
            FormattedText ordinateAxisText = new FormattedText(OrdinateAxisName.ToString(),
                                                               global::System.Globalization.CultureInfo.InvariantCulture,
                                                               FlowDirection.LeftToRight,
                                                               new Typeface("Verdana"),
                                                               20.0,
                                                               fontColor, 0.0);
            ordinateAxisText.SetFontWeight(FontWeights.Bold);
            double ordinateArrowY = 0.0;
            double ordinateTextY = 0.0;
            // Screen Y grows downward. With direction 1 the arrow is at the top edge and its arms
            // go down to y 15, so it points up; otherwise it sits at the bottom with its arms
            // going up.
            if (OrdinateAxisDirection == 1)
            {
                ordinateArrowY = 0.0;
                ordinateTextY = LENGTH_ARROW_ORIGIN;
            }
            else
            {
                ordinateArrowY = height;
                // Keeps the label clear of the bottom edge by its own height plus 10 pixels.
                ordinateTextY = height - ordinateAxisText.Height - 10.0;
            }

            _DrawingComponent.DrawingContext.DrawLine(pen,
                                                new global::System.Windows.Point(Point.X, ordinateArrowY),
                                                new global::System.Windows.Point(Point.X - LENGTH_ARROW_ORIGIN, ordinateArrowY + OrdinateAxisDirection * LENGTH_ARROW_ORIGIN));
            _DrawingComponent.DrawingContext.DrawLine(pen,
                                                new global::System.Windows.Point(Point.X, ordinateArrowY),
                                                new global::System.Windows.Point(Point.X + LENGTH_ARROW_ORIGIN, ordinateArrowY + OrdinateAxisDirection * LENGTH_ARROW_ORIGIN));

            // The letter sits 30 pixels to the left of the vertical axis.
            _DrawingComponent.DrawingContext.DrawText(ordinateAxisText, new global::System.Windows.Point(Point.X - 30.0, ordinateTextY));

            //Drawing origin point
            _DrawingComponent.DrawingContext.DrawImage(s_OriginImage,
                                      new Rect(new global::System.Windows.Point(Point.X - LENGTH_ARROW_ORIGIN, Point.Y - LENGTH_ARROW_ORIGIN),
                                      new Size(30.0, 30.0)));
            // A red dot of radius 1 at the exact origin, drawn only during placement.
            if (isInPlacement)
                _DrawingComponent.DrawingContext.DrawEllipse(Brushes.Red, new Pen(Brushes.Red, 1.0), new global::System.Windows.Point(Point.X, Point.Y), 1.0, 1.0);
        }
        /// <summary>
        /// MemberwiseClone copies every field, including the PropertyChanged delegate, so the clone
        /// starts with the same subscribers. Setting Plan again raises its three notifications on
        /// the clone, and the Point is cloned so that moving one origin leaves the other in place.
        /// </summary>
        public object Clone()
        {
            var clone = (Origin)MemberwiseClone();
            clone.Plan = Plan;
            clone.Point = (Point)Point.Clone();
            return clone;
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
