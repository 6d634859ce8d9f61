/*
 * Pans and zooms a single content element by rendering it through a scale transform followed by a
 * translate transform, driven by the Zoom, TranslateX and TranslateY dependency properties. The
 * presenter is taken from Content when the template is applied; before that, translations are
 * coerced to 0 and the change callbacks have no transforms to update. A mouse-wheel step becomes a
 * clamped zoom factor, and DoZoom computes the translation that keeps the point under the cursor
 * fixed, then applies the values through zero-length animations. Dragging with the right button
 * held pans the content under mouse capture until release. ZoomValueChanged is raised for wheel
 * and rectangle zooms only.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using MahApps.Metro;
using ISOTracer.Events;

namespace ISOTracer.Drawing.Zoom
{
    public class ZoomControl : UserControl, IDisposable
    {
        /// <summary>
        /// The value passes through TranslateX_Coerce first, and the changed callback then copies
        /// the result into the translate transform; TranslateY works the same way.
        /// </summary>
        public static readonly DependencyProperty TranslateXProperty = DependencyProperty.Register("TranslateX", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(0.0, new PropertyChangedCallback(TranslateX_PropertyChanged), new CoerceValueCallback(TranslateX_Coerce)));
        public static readonly DependencyProperty TranslateYProperty = DependencyProperty.Register("TranslateY", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(0.0, new PropertyChangedCallback(TranslateY_PropertyChanged), new CoerceValueCallback(TranslateY_Coerce)));
        public static readonly DependencyProperty MinZoomProperty = DependencyProperty.Register("MinZoom", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(0.5));
        public static readonly DependencyProperty MaxZoomProperty = DependencyProperty.Register("MaxZoom", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(10.0));
        /// <summary>
        /// Limits the factor of one wheel step to the range [1/MaxZoomDelta, MaxZoomDelta], which
        /// is [0.2, 5] with the default.
        /// </summary>
        public static readonly DependencyProperty MaxZoomDeltaProperty = DependencyProperty.Register("MaxZoomDelta", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(5.0));
        /// <summary>
        /// Scales the raw wheel delta before it becomes a zoom factor (see ZoomControl_MouseWheel).
        /// </summary>
        public static readonly DependencyProperty ZoomDeltaMultiplierProperty = DependencyProperty.Register("ZoomDeltaMultiplier", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(50.0));
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register("Zoom", typeof(double), typeof(ZoomControl), new UIPropertyMetadata(1.0, new PropertyChangedCallback(Zoom_PropertyChanged)));

        public event EventHandler<ZoomEventArgs> ZoomValueChanged;

        private Point m_MouseDownPos;
        private FrameworkElement m_Presenter;
        private ScaleTransform m_ScaleTransform;
        private Vector m_StartTranslate;
        private TransformGroup m_TransformGroup;
        private TranslateTransform m_TranslateTransform;
        /// <summary>
        /// Counts zoom animations that have started but not yet completed, so only the last
        /// completion hands the final zoom back as a plain value.
        /// </summary>
        private int m_ZoomAnimCount;
        /// <summary>
        /// True from DoZoomAnimation until the last zoom animation completes. While it is true,
        /// Zoom_PropertyChanged does not rescale the translations.
        /// </summary>
        private bool m_IsZooming;

        //Setting for when the zoom is changed from the outside.
        private bool m_NotifyZoomChanged = true;
        
        public ZoomControl()
        {
            // Uses the "as" cast, so Background becomes null if the theme resource is missing or
            // is not a SolidColorBrush.
            Background = ThemeManager.GetResourceFromAppStyle(Application.Current.MainWindow, "GrayBrush2") as SolidColorBrush;

            // The wheel is handled in the tunnelling preview phase and marked handled there, so
            // content inside the control does not also receive it.
            PreviewMouseWheel += ZoomControl_MouseWheel;
            PreviewMouseDown += ZoomControl_PreviewMouseDown;

            MouseDown += ZoomControl_MouseDown;
            MouseUp += ZoomControl_MouseUp;
        }

        public Point OrigoPosition
        {
            // The centre of the control in its own coordinates. Because RenderTransformOrigin is
            // (0.5, 0.5), this is also the point the content scales about.
            get { return new Point(ActualWidth / 2, ActualHeight / 2); }
        }

        public double TranslateX
        {
            get
            {
                return (double)GetValue(TranslateXProperty);
            }
            set
            {
                // Removing any running or held animation first is needed, because otherwise the
                // animated value would keep masking the new local value.
                BeginAnimation(TranslateXProperty, null);
                SetValue(TranslateXProperty, value);
            }
        }

        public double TranslateY
        {
            get
            {
                return (double)GetValue(TranslateYProperty);
            }
            set
            {
                BeginAnimation(TranslateYProperty, null);
                SetValue(TranslateYProperty, value);
            }
        }

        public double MinZoom
        {
            get
            {
                return (double)GetValue(MinZoomProperty);
            }
            set
            {
                SetValue(MinZoomProperty, value);
            }
        }

        public double MaxZoom
        {
            get
            {
                return (double)GetValue(MaxZoomProperty);
            }
            set
            {
                SetValue(MaxZoomProperty, value);
            }
        }

        public double MaxZoomDelta
        {
            get
            {
                return (double)GetValue(MaxZoomDeltaProperty);
            }
            set
            {
                SetValue(MaxZoomDeltaProperty, value);
            }
        }

        public double ZoomDeltaMultiplier
        {
            get
            {
                return (double)GetValue(ZoomDeltaMultiplierProperty);
            }
            set
            {
                SetValue(ZoomDeltaMultiplierProperty, value);
            }
        }

        public double Zoom
        {
            get
            {
                return (double)GetValue(ZoomProperty);
            }
            set
            {
                // An unchanged value returns early, so a running zoom animation is not cut off by
                // a redundant set.
                if (value == (double)GetValue(ZoomProperty))
                    return;
                BeginAnimation(ZoomProperty, null);
                SetValue(ZoomProperty, value);
            }
        }

        protected FrameworkElement Presenter
        {
            get { return m_Presenter; }
            set
            {
                m_Presenter = value;
                if (m_Presenter == null)
                    return;
                // Scale is added before translate, so the translation is applied after scaling and
                // is measured in control pixels, whatever the current zoom is.
                m_TransformGroup = new TransformGroup();
                m_ScaleTransform = new ScaleTransform();
                m_TranslateTransform = new TranslateTransform();
                m_TransformGroup.Children.Add(m_ScaleTransform);
                m_TransformGroup.Children.Add(m_TranslateTransform);
                m_Presenter.RenderTransform = m_TransformGroup;
                m_Presenter.RenderTransformOrigin = new Point(0.5, 0.5);
            }
        }
        
        private static object TranslateX_Coerce(DependencyObject _D, object _BaseValue)
        {
            ZoomControl zoomControl = (ZoomControl)_D;
            return zoomControl.GetCoercedTranslateX((double)_BaseValue, zoomControl.Zoom);
        }

        private double GetCoercedTranslateX(double _BaseValue, double _Zoom)
        {
            // Without a presenter there is nothing to move, so the translation is held at 0.
            // Otherwise the value is passed through unchanged by GetCoercedTranslate.
            if (m_Presenter == null)
                return 0.0;

            return GetCoercedTranslate(_BaseValue);
        }

        private static object TranslateY_Coerce(DependencyObject _D, object _BaseValue)
        {
            ZoomControl zoomControl = (ZoomControl)_D;
            return zoomControl.GetCoercedTranslateY((double)_BaseValue, zoomControl.Zoom);
        }

        private double GetCoercedTranslateY(double _BaseValue, double _Zoom)
        {
            if (m_Presenter == null)
                return 0.0;

            return GetCoercedTranslate(_BaseValue);
        }

        private double GetCoercedTranslate(double _Translate)
        {
            return _Translate;
        }

        private void ZoomControl_MouseUp(object _Sender, MouseButtonEventArgs _E)
        {
            // Ends a right-button pan: the move handler is detached so plain mouse movement no
            // longer shifts the content, and capture is released.
            PreviewMouseMove -= ZoomControl_PreviewMouseMove;
            ReleaseMouseCapture();
        }

        private void ZoomControl_PreviewMouseMove(object _Sender, MouseEventArgs _E)
        {
            // The new translation is the translation at press time plus the drag offset. For
            // example, a start of (10,0), a press at (100,100) and a current position of (130,90)
            // give (40,-10).
            Vector vector = m_StartTranslate + (_E.GetPosition(this) - m_MouseDownPos);

            TranslateX = vector.X;
            TranslateY = vector.Y;
            Cursor = Cursors.SizeAll;
        }

        private void ZoomControl_MouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            OnMouseDown(_E, false);
        }

        private void ZoomControl_PreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            OnMouseDown(_E, true);

        }
        private void OnMouseDown(MouseButtonEventArgs _E, bool _IsPreview)
        {
            // The preview call does nothing. Only the bubbling MouseDown with the right button
            // pressed starts a pan, and capturing the mouse keeps move events arriving even
            // outside the control.
            if (!_IsPreview)
            {
                if (_E.RightButton == MouseButtonState.Pressed)
                {
                    m_MouseDownPos = _E.GetPosition(this);
                    m_StartTranslate = new Vector(TranslateX, TranslateY);

                    Mouse.Capture(this);

                    PreviewMouseMove += ZoomControl_PreviewMouseMove;
                }
            }

        }

        private static void TranslateX_PropertyChanged(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            ZoomControl zoomControl = (ZoomControl)_D;

            if (zoomControl.m_TranslateTransform == null)
                return;

            // Writes the coerced value into the transform. Before the presenter exists the
            // transform is null and the value is only stored.
            zoomControl.m_TranslateTransform.X = (double)_E.NewValue;
        }

        private static void TranslateY_PropertyChanged(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            ZoomControl zoomControl = (ZoomControl)_D;

            if (zoomControl.m_TranslateTransform == null)
                return;

            zoomControl.m_TranslateTransform.Y = (double)_E.NewValue;
        }

        private static void Zoom_PropertyChanged(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            ZoomControl zoomControl = (ZoomControl)_D;

            if (zoomControl.m_ScaleTransform == null)
                return;

            // Always keep zoom aspect preserved
            double zoom = (double)_E.NewValue;
            // The same value goes to both axes, so the content never stretches unevenly.
            zoomControl.m_ScaleTransform.ScaleX = zoom;
            zoomControl.m_ScaleTransform.ScaleY = zoom;

            // Do not translate while zooming.
            if (zoomControl.m_IsZooming == false)
            {
                // When zoom is set outside an animation, the translation is scaled by the same
                // ratio so the content keeps its place relative to the centre. Going from zoom 2
                // to 4 doubles TranslateX and TranslateY.
                double zoomDelta = (double)_E.NewValue / (double)_E.OldValue;


                zoomControl.TranslateX *= zoomDelta;
                zoomControl.TranslateY *= zoomDelta;
                
            }
        }

        private void ZoomControl_MouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            _E.Handled = true;

            var origoPosition = new Point(ActualWidth / 2, ActualHeight / 2);
            var position = _E.GetPosition(this);
            // For a wheel delta of 120 the factor is 120/10000*50+1 = 1.6, and -120 gives 0.4.
            // Both lie inside [0.2, 5] with the defaults. The cursor is both the start and the
            // target handle, so the point under it stays put.
            DoZoom(Math.Max(1 / MaxZoomDelta, Math.Min(MaxZoomDelta, _E.Delta / 10000.0 * ZoomDeltaMultiplier + 1)), origoPosition, position, position);
        }

        private void DoZoom(double _DeltaZoom, Point _OrigoPosition, Point _StartHandlePosition, Point _TargetHandlePosition)
        {
            var startZoom = Zoom;
            var targetZoom = startZoom * _DeltaZoom;
            // The target zoom is clamped to [MinZoom, MaxZoom]; with the defaults, a start of 8
            // times a factor of 1.6 gives 10, not 12.8.
            targetZoom = Math.Max(MinZoom, Math.Min(MaxZoom, targetZoom));

            // Compensation for zooming towards arbitrary point
            var startTranslation = new Vector(TranslateX, TranslateY);
            var startHandleOffset = _StartHandlePosition - _OrigoPosition;
            var targetHandleOffset = _TargetHandlePosition - _OrigoPosition;

            // This is where the start handle would land after scaling about the centre. With zoom
            // 1 going to 2, no translation, and a handle 100 px right of centre, the required
            // translation is 200 and the delta is 100-200 = -100. TranslateX then becomes -100,
            // which brings the handle back to 100.
            var requiredTranslation = (startHandleOffset - startTranslation) / startZoom * targetZoom + startTranslation;
            var handleTranslationDelta = (targetHandleOffset - requiredTranslation);

            double transformX = GetCoercedTranslateX(TranslateX + handleTranslationDelta.X, targetZoom);
            double transformY = GetCoercedTranslateY(TranslateY + handleTranslationDelta.Y, targetZoom);
            // Sets the clamped zoom as a local value before the animations start. Since
            // m_IsZooming is still false here, unless an earlier zoom animation is unfinished,
            // Zoom_PropertyChanged also rescales the translations at this point. The animations
            // then drive all three properties to the computed targets.
            ZoomTo(targetZoom);

            // Animate zoom operation
            DoZoomAnimation(targetZoom, transformX, transformY);
        }

        private void DoZoomAnimation(double _TargetZoom, double _TransformX, double _TransformY, bool _ToFill = false)
        {
            // DoZoom reaches this point with the flag true, because ZoomTo restores it, so wheel
            // and rectangle zooms raise the event while ZoomToFill does not.
            if (m_NotifyZoomChanged)
            {
                OnZoomChangedRequest(new ZoomEventArgs(MinZoom, MaxZoom, this.Zoom, false));
            }

            m_IsZooming = true;
            // A zero duration makes the values jump at once. Completed still fires, and that is
            // what turns the zoom back into a plain local value.
            Duration _Duration = new Duration(TimeSpan.FromMilliseconds(0));

            StartAnimation(TranslateXProperty, _TransformX, _Duration);
            StartAnimation(TranslateYProperty, _TransformY, _Duration);
            StartAnimation(ZoomProperty, _TargetZoom, _Duration);
        }

        private void StartAnimation(DependencyProperty _Dp, double _ToValue, Duration _Duration)
        {
            // A NaN or infinite target is not animated. For zoom, the flag is cleared here because
            // no Completed event will arrive to clear it.
            if (double.IsNaN(_ToValue) || double.IsInfinity(_ToValue))
            {
                if (_Dp == ZoomProperty)
                    m_IsZooming = false;

                return;
            }
                
            DoubleAnimation animation = new DoubleAnimation(_ToValue, _Duration);

            if (_Dp == ZoomProperty)
            {
                m_ZoomAnimCount++;

                animation.Completed += (_S, _Args) =>
                {
                    m_ZoomAnimCount--;
                    if (m_ZoomAnimCount > 0)
                        return;

                    // Copies the animated value, removes the animation and stores the value as a
                    // local value, so later setters and rescaling work from a plain value.
                    // Translation animations are not finalized here, but the TranslateX and
                    // TranslateY setters remove them on their next write.
                    double anim = Zoom;
                    BeginAnimation(ZoomProperty, null);
                    SetValue(ZoomProperty, anim);

                    m_IsZooming = false;
                };
            }

            // Compose hands off from any animation still running on the property instead of
            // replacing it outright.
            BeginAnimation(_Dp, animation, HandoffBehavior.Compose);
        }

        public void ZoomTo(double _ZoomValue)
        {
            // Clamps the value to [MinZoom, MaxZoom] (12 becomes 10 with the defaults) and sets it
            // directly. It never raises ZoomValueChanged, because only DoZoomAnimation raises it.
            m_NotifyZoomChanged = false;

            if (_ZoomValue < MinZoom)
            {
                _ZoomValue = MinZoom;
            }

            if (_ZoomValue > MaxZoom)
            {
                _ZoomValue = MaxZoom;
            }

            Zoom = _ZoomValue;

            m_NotifyZoomChanged = true;
        }

        public void ZoomTo(Rect _Rect)
        {
            // The smaller of the two ratios lets the whole rectangle fit: a control of 800x600 and
            // a rectangle of 200x300 give min(4, 2) = 2. That value is used as a factor on the
            // current zoom, and the rectangle's centre is moved to the control's centre.
            double zoom = Math.Min(ActualWidth / _Rect.Width, ActualHeight / _Rect.Height);
           
            Point handlePosition = new Point(_Rect.X + _Rect.Width / 2, _Rect.Y + _Rect.Height / 2);
            DoZoom(zoom, OrigoPosition, handlePosition, OrigoPosition);
        }

        public void ZoomToFill()
        {
            m_NotifyZoomChanged = false;
            // Animates zoom to 1 and both translations to 1 with the event suppressed.
            DoZoomAnimation(1, 1, 1, true);
            m_NotifyZoomChanged = true;
        }
       
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The transforms can only be built once Content is known, so the presenter is set up
            // here, followed by an initial ZoomToFill.
            Presenter = Content as FrameworkElement;
            ZoomToFill();
        }

        public void Reset()
        {
            m_NotifyZoomChanged = false;
            // Uses the setters, which removes running animations. Because Zoom is set last, a real
            // change in zoom makes Zoom_PropertyChanged rescale the translations just set, unless
            // a zoom animation is still running; from zoom 2, they end at 0.5.
            TranslateX = 1;
            TranslateY = 1;
            Zoom = 1;
            m_NotifyZoomChanged = true;
        }

        protected virtual void OnZoomChangedRequest(ZoomEventArgs _E)
        {
            ZoomValueChanged?.Invoke(this, _E);
        }

        public void Dispose()
        {
            // Detaches all handlers, including the pan move handler, in case disposal happens
            // during a drag.
            PreviewMouseWheel -= ZoomControl_MouseWheel;
            PreviewMouseDown -= ZoomControl_PreviewMouseDown;

            MouseDown -= ZoomControl_MouseDown;
            MouseUp -= ZoomControl_MouseUp;
            PreviewMouseMove -= new MouseEventHandler(this.ZoomControl_PreviewMouseMove);
        }
    }
}
