// The zoom and pan control the part library's image viewer (ImageViewerWindow.xaml:
// zoomPan:ZoomAndPanControl) shows a file in. The content is scaled by ContentScale and shifted so that
// the content point (ContentOffsetX, ContentOffsetY) is at the top left of the viewport; the viewport
// size and the zoom focus (its centre) are in content units. The "Animated" forms move there with a
// short animation.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Obnotec.TISIS.Controls.ZoomPan
{
    public class ZoomAndPanControl : ContentControl
    {
        private static readonly Duration s_AnimationDuration = new Duration(TimeSpan.FromMilliseconds(300));

        public static readonly DependencyProperty ContentScaleProperty =
            DependencyProperty.Register("ContentScale", typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(1.0, OnTransformChanged, CoerceContentScale));

        public static readonly DependencyProperty ContentOffsetXProperty =
            DependencyProperty.Register("ContentOffsetX", typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(0.0, OnTransformChanged));

        public static readonly DependencyProperty ContentOffsetYProperty =
            DependencyProperty.Register("ContentOffsetY", typeof(double), typeof(ZoomAndPanControl),
                new FrameworkPropertyMetadata(0.0, OnTransformChanged));

        private readonly ScaleTransform m_Scale = new ScaleTransform(1.0, 1.0);
        private readonly TranslateTransform m_Translate = new TranslateTransform();

        public ZoomAndPanControl()
        {
            ClipToBounds = true;
            SizeChanged += (_Sender, _E) => UpdateTransform();
        }

        /// <summary>The scale the content is shown at (1.0: its own size).</summary>
        public double ContentScale
        {
            get { return (double)GetValue(ContentScaleProperty); }
            set { SetValue(ContentScaleProperty, value); }
        }

        /// <summary>The content X coordinate shown at the left of the viewport.</summary>
        public double ContentOffsetX
        {
            get { return (double)GetValue(ContentOffsetXProperty); }
            set { SetValue(ContentOffsetXProperty, value); }
        }

        /// <summary>The content Y coordinate shown at the top of the viewport.</summary>
        public double ContentOffsetY
        {
            get { return (double)GetValue(ContentOffsetYProperty); }
            set { SetValue(ContentOffsetYProperty, value); }
        }

        /// <summary>The width of the viewport in content units.</summary>
        public double ViewportWidth
        {
            get { return ActualWidth / ContentScale; }
        }

        /// <summary>The height of the viewport in content units.</summary>
        public double ViewportHeight
        {
            get { return ActualHeight / ContentScale; }
        }

        /// <summary>The X coordinate (content units) zooming keeps in place: the centre of the viewport.</summary>
        public double ContentZoomFocusX
        {
            get { return ContentOffsetX + ViewportWidth / 2; }
        }

        /// <summary>The Y coordinate (content units) zooming keeps in place: the centre of the viewport.</summary>
        public double ContentZoomFocusY
        {
            get { return ContentOffsetY + ViewportHeight / 2; }
        }

        /// <summary>The element the control shows.</summary>
        public UIElement ElementDisplayContent
        {
            get { return Content as UIElement; }
        }

        /// <summary>Zooms to the scale, keeping the content point where it is in the viewport.</summary>
        public void ZoomAboutPoint(double _Scale, Point _ContentPoint)
        {
            double l_Scale = Math.Max(_Scale, double.Epsilon);
            double l_ScreenX = (_ContentPoint.X - ContentOffsetX) * ContentScale;
            double l_ScreenY = (_ContentPoint.Y - ContentOffsetY) * ContentScale;
            ContentScale = l_Scale;
            ContentOffsetX = _ContentPoint.X - l_ScreenX / ContentScale;
            ContentOffsetY = _ContentPoint.Y - l_ScreenY / ContentScale;
        }

        /// <summary>Zooms so that the whole content fills the viewport.</summary>
        public void ZoomToFill()
        {
            FrameworkElement l_Content = Content as FrameworkElement;
            if (l_Content == null || l_Content.ActualWidth <= 0 || l_Content.ActualHeight <= 0)
                return;
            ZoomTo(new Rect(0, 0, l_Content.ActualWidth, l_Content.ActualHeight));
        }

        /// <summary>Shows the content rectangle as large as the viewport allows, centred.</summary>
        public void ZoomTo(Rect _ContentRect)
        {
            if (_ContentRect.Width <= 0 || _ContentRect.Height <= 0 || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            double l_Scale = Math.Min(ActualWidth / _ContentRect.Width, ActualHeight / _ContentRect.Height);
            MoveTo(l_Scale, CenteredOffset(_ContentRect, l_Scale), false);
        }

        /// <summary>Moves (animated) to show the content rectangle as large as the viewport allows, centred.</summary>
        public void AnimatedZoomTo(Rect _ContentRect)
        {
            if (_ContentRect.Width <= 0 || _ContentRect.Height <= 0 || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            double l_Scale = Math.Min(ActualWidth / _ContentRect.Width, ActualHeight / _ContentRect.Height);
            MoveTo(l_Scale, CenteredOffset(_ContentRect, l_Scale), true);
        }

        /// <summary>Moves (animated) to the scale with the rectangle's top left at the top left of the viewport.</summary>
        public void AnimatedZoomTo(double _Scale, Rect _ContentRect)
        {
            MoveTo(_Scale, _ContentRect.TopLeft, true);
        }

        /// <summary>Moves (animated) to the scale, keeping the zoom focus in place.</summary>
        public void AnimatedScaleToFit(double _Scale)
        {
            double l_Scale = Math.Max(_Scale, double.Epsilon);
            Point l_Focus = new Point(ContentZoomFocusX, ContentZoomFocusY);
            MoveTo(l_Scale, new Point(l_Focus.X - ActualWidth / l_Scale / 2, l_Focus.Y - ActualHeight / l_Scale / 2), true);
        }

        /// <summary>Moves (animated) so that the content point is at the centre of the viewport.</summary>
        public void AnimatedSnapTo(Point _ContentPoint)
        {
            MoveTo(ContentScale, new Point(_ContentPoint.X - ViewportWidth / 2, _ContentPoint.Y - ViewportHeight / 2), true);
        }

        private Point CenteredOffset(Rect _ContentRect, double _Scale)
        {
            return new Point(_ContentRect.X + _ContentRect.Width / 2 - ActualWidth / _Scale / 2,
                             _ContentRect.Y + _ContentRect.Height / 2 - ActualHeight / _Scale / 2);
        }

        private void MoveTo(double _Scale, Point _Offset, bool _Animated)
        {
            double l_FromScale = ContentScale;
            double l_FromX = ContentOffsetX;
            double l_FromY = ContentOffsetY;
            ContentScale = _Scale;
            ContentOffsetX = _Offset.X;
            ContentOffsetY = _Offset.Y;
            if (_Animated)
            {
                Animate(ContentScaleProperty, l_FromScale, ContentScale);
                Animate(ContentOffsetXProperty, l_FromX, ContentOffsetX);
                Animate(ContentOffsetYProperty, l_FromY, ContentOffsetY);
            }
        }

        private void Animate(DependencyProperty _Property, double _From, double _To)
        {
            // FillBehavior.Stop: once done, the property shows its own (already set) target value.
            BeginAnimation(_Property, new DoubleAnimation(_From, _To, s_AnimationDuration) { FillBehavior = FillBehavior.Stop });
        }

        protected override void OnContentChanged(object _OldContent, object _NewContent)
        {
            base.OnContentChanged(_OldContent, _NewContent);
            UIElement l_Element = _NewContent as UIElement;
            if (l_Element != null)
            {
                TransformGroup l_Group = new TransformGroup();
                l_Group.Children.Add(m_Translate);
                l_Group.Children.Add(m_Scale);
                l_Element.RenderTransform = l_Group;
                l_Element.RenderTransformOrigin = new Point(0, 0);
            }
            UpdateTransform();
        }

        private static void OnTransformChanged(DependencyObject _Object, DependencyPropertyChangedEventArgs _E)
        {
            ((ZoomAndPanControl)_Object).UpdateTransform();
        }

        private static object CoerceContentScale(DependencyObject _Object, object _Value)
        {
            double l_Scale = (double)_Value;
            return l_Scale > 0 ? l_Scale : double.Epsilon;
        }

        private void UpdateTransform()
        {
            m_Scale.ScaleX = ContentScale;
            m_Scale.ScaleY = ContentScale;
            m_Translate.X = -ContentOffsetX;
            m_Translate.Y = -ContentOffsetY;
        }
    }
}
