/*
 * A border whose child can be zoomed with Ctrl plus the mouse wheel, panned by dragging with the
 * left button, and reset with a right-click. Each new child gets a TransformGroup holding one
 * ScaleTransform followed by one TranslateTransform, which every handler finds by type. Setting
 * ImageSource to an existing file path loads it into a frozen bitmap and installs an Image as the
 * child. Ctrl is tracked from this element's own key events, so the border takes keyboard focus
 * when a child is set and on every mouse move.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ISOTracer.Controls
{
    public class ZoomBorder : Border
    {
        /// <summary>
        /// Only a string naming an existing file changes the child; any other value leaves the
        /// current child in place.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(string), typeof(ZoomBorder), new PropertyMetadata(null, ImageSourcePropertyChangedCallback));

        /// <summary>
        /// The element carrying the zoom and pan transforms, as set by Initialize.
        /// </summary>
        private UIElement m_Child;

        /// <summary>
        /// Translation of the child when the current drag started.
        /// </summary>
        private Point m_Origin;

        /// <summary>
        /// Pointer position relative to this border when the current drag started.
        /// </summary>
        private Point m_Start;

        /// <summary>
        /// True while a Ctrl key is held, as seen through this element's key events.
        /// </summary>
        private bool m_ZoomMode;

        public event EventHandler<EventArgs> ChildOnPropertyChanged;

        private static void ImageSourcePropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (!(_D is ZoomBorder _Requestor))
                return;

            if (_E.NewValue is string _ImageURI)
                if (System.IO.File.Exists(_ImageURI))
                {
                    BitmapImage _Source = new BitmapImage();
                    Stream _ImageStream = File.OpenRead(_ImageURI);
                    _Source.BeginInit();
                    // OnLoad reads the whole image during EndInit, which is why the stream can be
                    // closed right afterwards. Freeze makes the bitmap read-only.
                    _Source.CacheOption = BitmapCacheOption.OnLoad;
                    _Source.StreamSource = _ImageStream;
                    _Source.EndInit();
                    _Source.Freeze();
                    _ImageStream.Close();
                    _ImageStream.Dispose();
                    _Requestor.Child = new Image { Source = _Source };
                }
        }

        public string ImageSource { get => (string)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        /// <summary>
        /// Both helpers cast RenderTransform to a TransformGroup and take its first matching child,
        /// so they need an element prepared by Initialize.
        /// </summary>
        private TranslateTransform GetTranslateTransform(UIElement _Element) => (TranslateTransform)((TransformGroup)_Element.RenderTransform).Children.First(_Tr => _Tr is TranslateTransform);

        private ScaleTransform GetScaleTransform(UIElement _Element) => (ScaleTransform)((TransformGroup)_Element.RenderTransform).Children.First(_Tr => _Tr is ScaleTransform);

        public override UIElement Child
        {
            get => base.Child;

            set
            {
                // Initialize runs only for a new, non-null child, so reassigning the same element
                // keeps its zoom and pan.
                if (value != null && value != Child)
                    Initialize(value);
                base.Child = value;
                OnChildOnPropertyChanged();
            }
        }

        public void Initialize(UIElement _Element)
        {
            m_Child = _Element;
            if (m_Child != null)
            {
                TransformGroup _Group = new TransformGroup();
                ScaleTransform _XForm = new ScaleTransform();
                _Group.Children.Add(_XForm);
                TranslateTransform _TX = new TranslateTransform();
                _Group.Children.Add(_TX);
                m_Child.RenderTransform = _Group;
                // With the origin at the top-left corner, scaling grows from there. The wheel
                // handler offsets this with translation.
                m_Child.RenderTransformOrigin = new Point(0.0, 0.0);
            }
            // Focus lets OnKeyDown and OnKeyUp see Ctrl presses.
            Focusable = true;
            Keyboard.Focus(this);
        }

        public void Reset()
        {
            if (m_Child != null)
            {
                ScaleTransform _XForm = GetScaleTransform(m_Child);
                _XForm.ScaleX = 1.0;
                _XForm.ScaleY = 1.0;

                TranslateTransform _TX = GetTranslateTransform(m_Child);
                _TX.X = 0.0;
                _TX.Y = 0.0;
            }
        }

        protected override void OnKeyDown(KeyEventArgs _E)
        {
            base.OnKeyDown(_E);
            if (_E.Key == Key.LeftCtrl || _E.Key == Key.RightCtrl)
                m_ZoomMode = true;
        }

        protected override void OnKeyUp(KeyEventArgs _E)
        {
            base.OnKeyUp(_E);
            if (_E.Key == Key.LeftCtrl || _E.Key == Key.RightCtrl)
                m_ZoomMode = false;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs _E)
        {
            base.OnMouseWheel(_E);

            if (!m_ZoomMode)
                return;

            if (m_Child != null)
            {
                ScaleTransform _XForm = GetScaleTransform(m_Child);
                TranslateTransform _TX = GetTranslateTransform(m_Child);

                // Each wheel event changes both scales by a fixed 0.2, whatever the size of Delta.
                // Zooming out is refused once either scale is under 0.4, so starting from 1.0 the
                // smallest scale reached is about 0.2.
                double _Zoom = _E.Delta > 0 ? .2 : -.2;
                if (_E.Delta <= 0)
                    if (_XForm.ScaleX < .4 || _XForm.ScaleY < .4)
                        return;

                // Keeps the point under the cursor still by recomputing the translation after
                // scaling. For child x 100, scale 1 and translation 0, the point sits at 100. At
                // scale 1.2 the translation becomes 100 − 120 = −20, so the point stays at 100.
                Point _RelPoint = _E.GetPosition(m_Child);

                double _AbsoluteX = _RelPoint.X * _XForm.ScaleX + _TX.X;
                double _AbsoluteY = _RelPoint.Y * _XForm.ScaleY + _TX.Y;

                _XForm.ScaleX += _Zoom;
                _XForm.ScaleY += _Zoom;

                _TX.X = _AbsoluteX - _RelPoint.X * _XForm.ScaleX;
                _TX.Y = _AbsoluteY - _RelPoint.Y * _XForm.ScaleY;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs _E)
        {
            base.OnMouseLeftButtonDown(_E);
            if (m_Child != null)
            {
                TranslateTransform _TX = GetTranslateTransform(m_Child);
                // Measured against the border rather than the child, because the child moves
                // during the drag.
                m_Start = _E.GetPosition(this);
                m_Origin = new Point(_TX.X, _TX.Y);
                Cursor = Cursors.Hand;
                // The child takes the mouse capture; OnMouseMove pans only while the child holds
                // it.
                m_Child.CaptureMouse();
            }
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs _E)
        {
            // The tunnelling preview event reaches the border before its child, so capture is
            // released here first.
            base.OnPreviewMouseLeftButtonUp(_E);
            if (m_Child != null)
            {
                m_Child.ReleaseMouseCapture();
                Cursor = Cursors.Arrow;
            }
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs _E)
        {
            base.OnMouseRightButtonDown(_E);
            Reset();
        }

        protected override void OnMouseMove(MouseEventArgs _E)
        {
            base.OnMouseMove(_E);
            if (m_Child is { })
            {
                if (m_Child.IsMouseCaptured)
                {
                    TranslateTransform _TX = GetTranslateTransform(m_Child);
                    // The offset is the drag start minus the current pointer position. Subtracting
                    // it from the origin moves the child with the pointer: dragging right by 30
                    // raises X by 30.
                    Vector _V = m_Start - _E.GetPosition(this);
                    _TX.X = m_Origin.X - _V.X;
                    _TX.Y = m_Origin.Y - _V.Y;
                }
                // Regains focus on every move over a child, so Ctrl presses are seen again after
                // focus has moved elsewhere.
                Keyboard.Focus(this);
            }
        }

        /// <summary>
        /// Raised after every Child assignment, including null or the same element.
        /// </summary>
        protected virtual void OnChildOnPropertyChanged() => ChildOnPropertyChanged?.Invoke(this, EventArgs.Empty);
    }
}
