/*
 * Captures a two-point scale segment. Before the first click the Scale's first point follows the
 * mouse. The first left click freezes it, and from then on the second point follows the mouse,
 * snapped by CalculateAnglePoint while Ctrl holds Line mode. The second click, or a call to
 * SetScale, sets IsFinished and hides the pointer. Once the first point is fixed, Draw shows the
 * segment and a red dot on the second point, and Reset returns to the first-point state.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ISOTracer.Data.System;
using Point = ISOTracer.Data.System.Point;

namespace ISOTracer.Drawing.Canvas
{
    internal class ScalingCanvas : CanvasBase
    {
        /// <summary>
        /// Radius, in canvas units, of the red dot drawn on the second point.
        /// </summary>
        private const double RADIUS_POINT_SCALING = 3;

        /// <summary>
        /// Segment scaling pen
        /// </summary>
        private static readonly Pen s_PenScaleSegment = new Pen(new SolidColorBrush(Colors.DodgerBlue), 2);

        /// <summary>
        /// Scaling point color
        /// </summary>
        private static readonly Brush s_PointScalingColor = new SolidColorBrush(Colors.Red);

        /// <summary>
        /// Indicates if we get the first point of the scale
        /// </summary>
        private bool m_FirstPointScale;

        /// <summary>
        /// Drawing mode
        /// </summary>
        private EnumDrawMode m_DrawMode;

        /// <summary>
        /// Backing field for IsFinished; once true, mouse moves and clicks no longer change the
        /// scale.
        /// </summary>
        private bool m_IsFinished;

        /// <summary>
        /// Scaling dependency property
        /// </summary>
        public static readonly DependencyProperty ScalingProperty =
            DependencyProperty.Register(nameof(Scale),
                                        typeof(Scaling),
                                        typeof(ScalingCanvas),
                                        new PropertyMetadata(new Scaling(),
                                                             ScalePropertyChangedCallback));

        /// <summary>
        /// Scale property changed callback
        /// </summary>
        /// <param name="_D"></param>
        /// <param name="_E"></param>
        private static void ScalePropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            // Each newly assigned Scaling has its FirstPoint replaced by a point at the pointer's
            // current position.
            var _ScalingCanvas = _D as ScalingCanvas;
            if(_ScalingCanvas == null)
                return;

            if(_E.NewValue is Scaling _Scaling)
                _Scaling.FirstPoint = new Point(_ScalingCanvas.m_Pointer.Position.X, _ScalingCanvas.m_Pointer.Position.Y);
        }

        /// <summary>
        /// Scale
        /// </summary>
        public Scaling Scale
        {
            get => (Scaling) GetValue(ScalingProperty);
            set => SetValue(ScalingProperty, value);
        }

        /// <summary>
        /// Set scale
        /// </summary>
        /// <param name="_FirstPoint"></param>
        /// <param name="_SecondPoint"></param>
        public void SetScale(Vector _FirstPoint, Vector _SecondPoint)
        {
            // Both Scale points must already exist, since their coordinates are written in place.
            // The first point is taken as given, and the second is snapped against it while Ctrl
            // is held.
            Scale.FirstPoint.X = _FirstPoint.X;
            Scale.FirstPoint.Y = _FirstPoint.Y;
            m_FirstPointScale = false;
            var _Point2 = new Point(_SecondPoint.X, _SecondPoint.Y);

            var _Point = (Point)_Point2.Clone();
            if (m_DrawMode == EnumDrawMode.Line)
                _Point = CalculateAnglePoint(_Point2, Scale.FirstPoint, m_DrawMode);

            Scale.SecondPoint.X = _Point.X;
            Scale.SecondPoint.Y = _Point.Y;
            // Finishes exactly as a second click does.
            IsFinished = true;
            Cursor = Cursors.Arrow;
            m_Pointer.Hide();
            InvalidateVisual();
        }

        public bool IsFinished
        {
            get => m_IsFinished;
            set
            {
                m_IsFinished = value;
                OnPropertyChanged(nameof(IsFinished));
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ScalingCanvas() : base()
        {
            // Starts waiting for the first point, in free mode.
            DrawBorder = true;
            m_CurrentModeType = Data.Modes.EnumModeType.Scaling;
            m_FirstPointScale = true;
            m_DrawMode = EnumDrawMode.Free;
        }

        /// <summary>
        /// Reset
        /// </summary>
        public override void Reset()
        {
            // The Scale points are kept and get overwritten by the next mouse moves. The pointer
            // is shown faintly while the system cursor is hidden.
            IsFinished = false;
            m_FirstPointScale = true;
            m_Pointer.Opacity = 0.3;
            m_DrawMode = EnumDrawMode.Free;
            Cursor = Cursors.None;
            m_Pointer.Show();
            InvalidateVisual();
        }

        protected override void OnISOTracerViewModelChanged(DependencyPropertyChangedEventArgs _E)
        {
        }



        protected override void OnISOTracerFileChanged(DependencyPropertyChangedEventArgs _E)
        {
        }

        protected override void OnKeyAction(Key _Key, bool _IsDown)
        {
            // Holding either Ctrl key switches to Line mode and releasing it returns to Free;
            // other keys leave the mode unchanged.
            if (_Key == Key.LeftCtrl || _Key == Key.RightCtrl)
                m_DrawMode = _IsDown ? EnumDrawMode.Line : EnumDrawMode.Free;
        }

        /// <summary>
        /// Custom drawing
        /// </summary>
        /// <param name="_DrawingComponent"></param>
        protected override void Draw(Components.DrawingComponent _DrawingComponent)
        {
            // Opacity is reset on every draw, so the pointer stays faint.
            m_Pointer.Opacity = 0.3;
            // The segment and the dot are drawn only after the first click.
            if (!m_FirstPointScale)
            {
                _DrawingComponent.DrawingContext.DrawLine(s_PenScaleSegment, 
                                                          new System.Windows.Point(Scale.FirstPoint.X, Scale.FirstPoint.Y), 
                                                          new System.Windows.Point(Scale.SecondPoint.X, Scale.SecondPoint.Y));

                _DrawingComponent.DrawingContext.DrawEllipse(s_PointScalingColor, 
                                                             null,
                                                new System.Windows.Point(Scale.SecondPoint.X, Scale.SecondPoint.Y), 
                                                                          RADIUS_POINT_SCALING, 
                                                                          RADIUS_POINT_SCALING);
            }
        }

        protected override void OnMouseMove(MouseEventArgs _E)
        {
            base.OnMouseMove(_E);
            var _Position = _E.GetPosition(this);
            var _Point = new Point(_Position.X, _Position.Y);

            // A finished scale ignores mouse moves.
            if (IsFinished)
                return;

            if (m_FirstPointScale)
            {
                // The first point is updated in place when it exists and created otherwise, so
                // holders of the same Point object see the move.
                if (Scale.FirstPoint != null)
                {
                    Scale.FirstPoint.X = _Point.X;
                    Scale.FirstPoint.Y = _Point.Y;
                }
                else
                    Scale.FirstPoint = new Point(_Point.X, _Point.Y);
            }
            else
            {
                var _Point2 = (Point)_Point.Clone();
                // In Line mode the second point comes from CalculateAnglePoint, computed against
                // the first point; in Free mode it is the mouse position itself.
                if (m_DrawMode == EnumDrawMode.Line)
                    _Point2 = CalculateAnglePoint(_Point, Scale.FirstPoint, m_DrawMode);

                Scale.SecondPoint.X = _Point2.X;
                Scale.SecondPoint.Y = _Point2.Y;
            }
        }

        protected override void OnMouseLeave(MouseEventArgs _E)
        {
            base.OnMouseLeave(_E);
        }

        protected override void OnMouseDown(MouseButtonEventArgs _E)
        {
            base.OnMouseDown(_E);
            if (IsFinished)
                return;

            var _PointScreen = _E.GetPosition(this);
            // Clicks outside the canvas's actual bounds are ignored.
            if (_PointScreen.Y < 0 ||
                _PointScreen.Y > ActualHeight ||
                _PointScreen.X < 0 ||
                _PointScreen.X > ActualWidth)
                return;

            if (_E.ChangedButton == MouseButton.Left)
            {
                if (m_FirstPointScale)
                {
                    // First click: the first point stays where the last mouse move put it, and the
                    // second point is seeded at the click position. For example, a click at (120,
                    // 80) puts the segment's end there until the next move.
                    m_FirstPointScale = false;

                    if (Scale.SecondPoint != null)
                    {
                        Scale.SecondPoint.X = _PointScreen.X;
                        Scale.SecondPoint.Y = _PointScreen.Y;
                    }
                    else
                        Scale.SecondPoint = new Point(_PointScreen.X, _PointScreen.Y);
                }
                else
                {
                    // Second click: the second point is not rewritten from the click, so it keeps
                    // the last mouse-move value, snapped if Ctrl was held.
                    IsFinished = true;
                    Cursor = Cursors.Arrow;
                    m_Pointer.Hide();
                }

                // Both left-click branches redraw; other buttons do nothing.
                InvalidateVisual();
            }
        }

        protected override void OnMouseEnter(MouseEventArgs _E)
        {
            base.OnMouseEnter(_E);
            // Taking keyboard focus on enter lets Ctrl presses reach this canvas without a prior
            // click.
            if(!IsKeyboardFocused)
                Keyboard.Focus(this);
        }
    }
}
