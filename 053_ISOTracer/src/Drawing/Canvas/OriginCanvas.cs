/*
 * Lets the user place the drawing origin. While in placement mode the origin follows the mouse,
 * and a left click inside the canvas or a call to SetDefaultOrigin fixes it and sets IsFinished.
 * The Origin dependency property tracks one Origin object and re-subscribes on every change, so
 * edits to its plan or axis directions redraw the canvas. Reset returns to placement mode. Draw
 * hands the origin a drawing component flagged with the current placement state.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ISOTracer.Data.System;
using ISOTracer.Drawing.Components;
using ISOTracer.Utilities;
using Point = System.Windows.Point;

namespace ISOTracer.Drawing.Canvas
{
    internal class OriginCanvas : CanvasBase
    {
        /// <summary>
        /// Backing field for IsFinished, whose setter raises a property change on every assignment.
        /// </summary>
        private bool m_IsFinished;

        /// <summary>
        /// Origin dependency property
        /// </summary>
        public static readonly DependencyProperty OriginProperty =
            DependencyProperty.Register(nameof(Origin),
                                        typeof(Origin),
                                        typeof(OriginCanvas),
                                        new PropertyMetadata(new Origin(),
                                                             OriginPropertyChangedCallback));

        /// <summary>
        /// ISOCreator plan
        /// </summary>
        private EnumPlan m_Plan;

        /// <summary>
        /// Constructor
        /// </summary>
        public OriginCanvas() : base()
        {
            // Starts in placement mode with the XZ plan and the pointer hidden, so mouse moves
            // reposition the origin directly.
            m_Plan = EnumPlan.XZ;
            DrawBorder = true;
            IsInPlacement = true;
            m_CurrentModeType = Data.Modes.EnumModeType.Origin;

            IsFinished = false;
            m_Pointer.Hide();
        }

        /// <summary>
        /// Origin changed callback
        /// </summary>
        /// <param name="_D"></param>
        /// <param name="_E"></param>
        private static void OriginPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            // The handler moves from the old Origin to the new one, so only the current origin
            // triggers redraws. WPF does not call this for the metadata default, so the default
            // Origin, a single object shared by every canvas that never sets Origin, has no
            // handler.
            var _OriginCanvas = _D as OriginCanvas;
            if(_OriginCanvas == null)
                return;

            var _OldOrigin = _E.OldValue as Origin;
            if(_OldOrigin != null)
                _OldOrigin.PropertyChanged -= _OriginCanvas.OriginOnPropertyChanged;

            var _NewOrigin = _E.NewValue as Origin;
            if(_NewOrigin != null)
                _NewOrigin.PropertyChanged += _OriginCanvas.OriginOnPropertyChanged;
        }

        /// <summary>
        /// Origin
        /// </summary>
        public Origin Origin
        {
            get => (Origin)GetValue(OriginProperty);
            set => SetValue(OriginProperty, value);
        }

        /// <summary>
        /// Indicates if the origin is in placement mode
        /// </summary>
        public bool IsInPlacement { get; private set; }

        /// <summary>
        /// ISOCreator plan
        /// </summary>
        public EnumPlan Plan
        {
            get => m_Plan;
            set
            {
                m_Plan = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Is finished
        /// </summary>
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
        /// Origin property changed callback
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void OriginOnPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _E)
        {
            // Only plan and axis-direction changes cause a redraw; other Origin properties are
            // ignored here.
            if (_E.PropertyName == nameof(Origin.Plan) ||
                _E.PropertyName == nameof(Origin.AbscissaAxisDirection) ||
                _E.PropertyName == nameof(Origin.OrdinateAxisDirection))
                InvalidateVisual();
        }

        /// <summary>
        /// Set origin
        /// </summary>
        /// <param name="_Point"></param>
        public void SetDefaultOrigin(Vector _Point)
        {
            // A ScaleTransform in LayoutTransform scales the given point, so (100, 50) with scale
            // 2 becomes (200, 100). Without one the factor stays 1.
            var _Scale = new Vector(1, 1);
            if (LayoutTransform is System.Windows.Media.ScaleTransform _ScaleTransform)
                _Scale = new Vector(_ScaleTransform.ScaleX, _ScaleTransform.ScaleY);

            var _Point1 = new Point(_Point.X * _Scale.X, _Point.Y * _Scale.Y);
            var _Point2 = new Point(_Point1.X, _Point1.Y);

            // The coordinates are written into the existing Origin.Point rather than replacing it.
            Origin.Point.X = _Point2.X;
            Origin.Point.Y = _Point2.Y;
            
            // Ends placement exactly as a left click does.
            IsInPlacement = false;
            Cursor = Cursors.Arrow;
            IsFinished = true;
            InvalidateVisual();
        }

        /// <summary>
        /// Reset
        /// </summary>
        public override void Reset()
        {
            // Back to placement: the system cursor is hidden and the pointer stays hidden, so only
            // what Origin.Draw renders marks the position.
            IsInPlacement = true;
            IsFinished = false;

            m_Pointer.Hide();
            Cursor = Cursors.None;
            InvalidateVisual();
        }

        /// <summary>
        /// Action on invalide visual event
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void InstanceOnInvalidateVisualRequest(object _Sender, EventArgs _E)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// On key action
        /// </summary>
        /// <param name="_Key"></param>
        /// <param name="_IsDown"></param>
        protected override void OnKeyAction(Key _Key, bool _IsDown)
        {
        }

        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="_DrawingComponent"></param>
        protected override void Draw(DrawingComponent _DrawingComponent)
        {
            if (Origin == null)
                return;

            // The wrapper carries IsInPlacement so Origin.Draw can render the placement state
            // differently.
            var _OriginDrawingComponent = new OriginDrawingComponent(_DrawingComponent);
            _OriginDrawingComponent.IsInPlacement = IsInPlacement;
            Origin.Draw(_OriginDrawingComponent);
        }

        protected override void OnISOTracerViewModelChanged(DependencyPropertyChangedEventArgs _E)
        {
        }

        protected override void OnISOTracerFileChanged(DependencyPropertyChangedEventArgs _E)
        {
        }

        protected override void OnMouseMove(MouseEventArgs _E)
        {
            base.OnMouseMove(_E);
            var _Position = _E.GetPosition(this);
            var _Point = new Data.System.Point(_Position.X, _Position.Y);

            // Once the origin is placed, mouse moves no longer move it.
            if (!IsInPlacement)
                return;

            // Coordinates come straight from GetPosition, with no scale applied, and are written
            // into the existing Origin.Point.
            Origin.Point.X = _Point.X;
            Origin.Point.Y = _Point.Y;
        }

        protected override void OnMouseDown(MouseButtonEventArgs _E)
        {
            base.OnMouseDown(_E);

            var _PointScreen = _E.GetPosition(this);
            // Clicks outside the canvas's actual bounds are ignored.
            if (_PointScreen.Y < 0 ||
                _PointScreen.Y > ActualHeight ||
                _PointScreen.X < 0 ||
                _PointScreen.X > ActualWidth)
                return;

            // The click does not write the point; the origin stays where the last mouse move put
            // it. Other buttons do nothing.
            if (_E.ChangedButton == MouseButton.Left)
            {
                IsInPlacement = false;
                Cursor = Cursors.Arrow;
                IsFinished = true;
                InvalidateVisual();
            }
        }

        protected override void OnKeyDown(KeyEventArgs _E)
        {
            base.OnKeyDown(_E);

            var _Key = _E.Key;

            // C centres the cursor on the canvas, but only while placing. PointToScreen gives
            // screen coordinates, which are truncated to whole pixels for SetCursorPos.
            if (IsInPlacement && _Key == Key.C)
            {
                var _Center = PointToScreen(new Point(ActualWidth / 2, ActualHeight / 2));
                WindowUtilities.SetCursorPos((int) _Center.X, (int) _Center.Y);
            }

            // Every key press redraws, whatever the key.
            InvalidateVisual();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
