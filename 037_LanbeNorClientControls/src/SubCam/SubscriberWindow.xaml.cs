/*
 * Shows a camera image that can be zoomed and panned, and forwards pointer positions and clicks to
 * a Subscriber set through a dependency property. A scale transform followed by a translate
 * transform is grouped and applied to ImageBox. The wheel, drag and move handlers change those
 * shared transforms, and other handlers use the group's inverse to turn window points into
 * untransformed image coordinates. Releasing the left button passes the click to laser detection,
 * highest-pixel marking or calibration, depending on the subscriber's flags. Button handlers
 * switch light and freeze, confirm calibration and save the shown view as JPEG.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using LanbeNor.Client.SubCam;

namespace LanbeNor.Client.Controls.SubCam
{
    /// <summary>
    /// Interaction logic for SubscriberWindow.xaml
    /// </summary>
    public partial class SubscriberWindow
    {
            /// <summary>
            /// Zoom factor for one wheel step: a positive delta multiplies the scale by 1.05, any
            /// other delta divides it by 1.05.
            /// </summary>
            private double m_ZoomRate = 1.05;     // Scale Transform rate
            /// <summary>
            /// Translation at the moment the left button went down; MouseMove adds the drag
            /// distance to it.
            /// </summary>
            private Point m_PanStart = new Point(0, 0);             // Pan offset starting point
            private Point m_MouseStart = new Point(0, 0);           // Mouse starting point when panning-start

            private TransformGroup m_TransformGroup = new TransformGroup();             // Transformation group for the image, to transform it
            private TranslateTransform m_TranslateTransform = new TranslateTransform(); // Translation instance for image -> to pan it
            private ScaleTransform m_ScaleTransform = new ScaleTransform();             // Scale instance for image -> to zoom it

        public SubscriberWindow()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because ImageBox exists only after the XAML is
            // loaded.
            InitImageTransformation();
        }

        private void InitImageTransformation()
        {
            // Scale is added before translate, so the translation works in screen units after
            // scaling; the pan limits in the wheel and move handlers assume this order.
            m_TransformGroup.Children.Add(m_ScaleTransform);
            m_TransformGroup.Children.Add(m_TranslateTransform);
            ImageBox.RenderTransform = m_TransformGroup;
        }

        /// <summary>
        /// Registered under the name ClientCamera with no default value, so the property stays null
        /// until it is set, and every handler below dereferences it.
        /// </summary>
        public static readonly DependencyProperty ClientControlProperty =
            DependencyProperty.Register("ClientCamera", typeof(Subscriber),
                                        typeof(SubscriberWindow));

        public Subscriber ClientCamera
        {
            get { return (Subscriber)GetValue(ClientControlProperty); }
            set { SetValue(ClientControlProperty, value); }
        }

        #region Camera Control Methods
        //Light
        private void LightOn(object _Sender, RoutedEventArgs _E)
        {
            ClientCamera.SetLight(true);
        }

        private void LightOff(object _Sender, RoutedEventArgs _E)
        {
            ClientCamera.SetLight(false);
        }

        //Freeze
        private void FreezeOn(object _Sender, RoutedEventArgs _E)
        {
            // Any exception from SetFreeze is caught and discarded, so the window carries on
            // unchanged.
            try
            {
                ClientCamera.SetFreeze(true);
            }
            catch (Exception exception)
            {
            }
        }

        private void FreezeOff(object _Sender, RoutedEventArgs _E)
        {
            try
            {
                ClientCamera.SetFreeze(false);
            }
            catch (Exception exception)
            {
            }
        }

        private void m_ImageBox_MouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            double zoom = m_ZoomRate;
            if (_E.Delta <= 0)
            {
                zoom = 1.0 / m_ZoomRate;
            }

            // Both points are measured against the window, and the inverse maps the cursor back to
            // untransformed image coordinates.
            Point relative = _E.GetPosition(this);
            Point absolute = m_TransformGroup.Inverse.Transform(relative);

            double absoluteX;
            double absoluteY;

            absoluteX = absolute.X;
            absoluteY = absolute.Y;

            double finalZoom = m_ScaleTransform.ScaleX;
            finalZoom *= zoom;

            // Keeps the image from shrinking below its original size; there is no upper limit.
            if (finalZoom < 1)
            {
                finalZoom = 1;
            }

            //set pan center to mouse cursor
            m_TranslateTransform.X = Math.Min(0, Math.Max(ImageBox.ActualWidth - ImageBox.ActualWidth * finalZoom, relative.X - absoluteX * finalZoom));
            // Picks the translation that keeps the image point under the cursor in place, then
            // clamps it to between size minus size×zoom and 0. Example: width 400, zoom 2, cursor
            // at 100 over image x 100 gives 100 − 200 = −100, which lies inside [−400, 0].
            m_TranslateTransform.Y = Math.Min(0, Math.Max(ImageBox.ActualHeight - ImageBox.ActualHeight * finalZoom, relative.Y - absoluteY * finalZoom));

            m_ScaleTransform.ScaleX = finalZoom;
            m_ScaleTransform.ScaleY = finalZoom;
        }

        private void m_ImageBox_MouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            // Capturing the mouse keeps move and release events arriving while the pointer is
            // outside ImageBox.
            m_MouseStart = _E.GetPosition(this);
            m_PanStart = new Point(m_TranslateTransform.X, m_TranslateTransform.Y);
            bool isCapturing = ImageBox.CaptureMouse();
            ImageBox.Cursor = Cursors.Hand;
        }

        private void m_ImageBox_MouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            // Capture and the hand cursor are undone only if the button-down handler set them.
            if (ImageBox.IsMouseCaptured)
            {
                // release mouse capture
                ImageBox.Cursor = Cursors.Arrow;
                ImageBox.ReleaseMouseCapture();
            }

            // Clicks act only on a calibrated image, and only the first matching mode runs.
            if (ClientCamera.IsImageCalibrated)
            {
                if (ClientCamera.IsDetectingLaser)
                {
                    Point absolute = _E.GetPosition(this);
                    Point relative = m_TransformGroup.Inverse.Transform(absolute);
                    // Sends the current frame number, the click in image coordinates and the box
                    // size in whole pixels.
                    ClientControl.IR.MouseOver(ClientCamera.FrameNumberInfo, relative.X, relative.Y,
                                               (int)ImageBox.ActualWidth, (int)ImageBox.ActualHeight);

                    if (ClientCamera.HasLaserEverHit)
                    {
                        ClientCamera.AddLaserHit(ClientCamera.CameraName);
                    }
                }
                else if (ClientCamera.IsFindingHighestPixel)
                {
                    Point point = _E.GetPosition(this);
                    Point imagePoint = m_TransformGroup.Inverse.Transform(point);

                    // Stores the chosen point and redraws the image with lines through it.
                    ClientCamera.LastHighestPoint = imagePoint;
                    ClientCamera.PaintImageWithLines(imagePoint.X, imagePoint.Y);
                }
                else if (ClientCamera.IsCalibrating)
                {
                    Point absolute = _E.GetPosition(this);
                    Point relative = m_TransformGroup.Inverse.Transform(absolute);

                    ClientCamera.CalibrationHole(relative.X, relative.Y,
                                                 (int)ImageBox.ActualWidth, (int)ImageBox.ActualHeight);
                }
            }
        }

        private void m_ImageBox_MouseMove(object _Sender, MouseEventArgs _E)
        {
            Point relative;
            Point absolute;
            if (ImageBox.IsMouseCaptured)
            {
                Point mouse = _E.GetPosition(this);
                // New translation equals the pan at button-down plus the distance the mouse has
                // moved.
                double tx = mouse.X - m_MouseStart.X + m_PanStart.X;
                double ty = mouse.Y - m_MouseStart.Y + m_PanStart.Y;
                double currentZoom = m_ScaleTransform.ScaleX;
                // At zoom 1 these limits are 0, so dragging cannot move the image. At zoom 1.5
                // with width 400 the limit is −200.
                double minPanX = ImageBox.ActualWidth - ImageBox.ActualWidth * currentZoom;
                double minPanY = ImageBox.ActualHeight - ImageBox.ActualHeight * currentZoom;
                if (tx > 0)
                {
                    tx = 0;
                }
                else if (tx < minPanX)
                {
                    tx = minPanX;
                }

                if (ty > 0)
                {
                    ty = 0;
                }
                else if (ty < minPanY)
                {
                    ty = minPanY;
                }

                m_TranslateTransform.X = tx;
                m_TranslateTransform.Y = ty;
            }

            // Pointer position is passed on even when no drag is in progress.
            relative = _E.GetPosition(this);
            absolute = m_TransformGroup.Inverse.Transform(relative);
            ClientCamera.MouseCurrentPositionInfo.X = absolute.X;
            ClientCamera.MouseCurrentPositionInfo.Y = absolute.Y;

            if (ClientCamera.IsDetectingLaser)
            {
                // While laser detection runs, Configure is called on each move until the
                // subscriber reports the grid as loaded.
                if (!ClientCamera.IsOverlayGridLoaded)
                {
                    ClientCamera.OverlayGrid.Configure();
                }
            }
        }

        /// <summary>
        /// Restores the identity transform, which shows the whole image unpanned.
        /// </summary>
        public void ResetImageTransformations()
        {
            m_TranslateTransform.X = 0;
            m_TranslateTransform.Y = 0;
            m_ScaleTransform.ScaleX = 1.0;
            m_ScaleTransform.ScaleY = 1.0;
        }

        private void M_ImageBox_OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            // Sends the new box size to the subscriber before any grid update that may need it.
            ClientCamera.ImageBoxHeight = _E.NewSize.Height;
            ClientCamera.ImageBoxWidth = _E.NewSize.Width;

            if (ClientCamera.IsOverlayGridLoaded)
            {
                if (ClientCamera.IsDetectingLaser)
                {
                    ClientCamera.OverlayGrid.Configure();
                }
            }
        }

        private void ConfirmCalib(object _Sender, RoutedEventArgs _E)
        {
            ClientCamera.ConfirmCalibration();
        }
        #endregion

        #region File saving
        private void SaveImg(object _Sender, RoutedEventArgs _E)
        {
            // The default file name carries the current local date and time.
            var sfd = new SaveFileDialog { AddExtension = true, Filter = "Jpg|*.jpg", FileName = "Camera " + " " + DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + ".jpg", DefaultExt = "jpeg", Title = "Save File as JPEG", OverwritePrompt = true };

            bool? result = sfd.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true saves the file.
            if ((result == true) && result.Value)
            {                
                // Renders ImageScrollViewer at 96 dpi into a bitmap the size of ImageBox, so the
                // current zoom and pan are saved.
                RenderTargetBitmap rtb = new RenderTargetBitmap((int)ImageBox.ActualWidth, (int)ImageBox.ActualHeight, 96, 96, PixelFormats.Default);
                rtb.Render(ImageScrollViewer);
                var crop = new JpegBitmapEncoder();
                crop.Frames.Add(BitmapFrame.Create(rtb));
                // FileMode.Create replaces any existing file at the chosen path.
                using (var fs = File.Open(sfd.FileName, FileMode.Create))
                {
                    crop.Save(fs);
                }
            }              
        }

        #endregion


        /// <summary>
        /// Does nothing, so closing is never cancelled.
        /// </summary>
        private void Window_Closing(object _Sender, System.ComponentModel.CancelEventArgs _E)
        {
        }    
    }
}
