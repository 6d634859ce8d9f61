/*
 * Shows a camera subscriber's image in a WPF control that keeps the image's aspect ratio, with
 * wheel zoom and drag panning done through one scale-then-translate transform on ImageBox. Layout
 * reads the ClientImage size from the ClientCamera's controller. The mouse handlers share the
 * transforms and the drag start state: left button down records where the drag begins and captures
 * the mouse, move pans within bounds, and up releases the capture. On release, and depending on
 * controller state, the release point is mapped back through the inverse transform to set
 * autofocus and measure frames. Every resize of ImageBox is reported through the ImageSizeChanged
 * routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LanbeNor.Client.SubCam;
using LanbeNor.Client.Controls.SubCam;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Obnotec.TISIS.Views.MonitorView.Camera
{
    /// <summary>
    /// Interaction logic for CameraImage.xaml
    /// </summary>
    public partial class CameraImage
    {
        public CameraImage()
        {
            InitializeComponent();

            // ImageBox is only connected by InitializeComponent, so the transform setup has to
            // come after it.
            InitImageTransform();
        }


        #region Dependency Propraties

        /// <summary>
        /// AffectsRender makes any change to these properties invalidate rendering. The registered
        /// names, such as "Calibrate", are the ones the CLR wrappers below expose.
        /// </summary>
        public static readonly DependencyProperty ControlsProperty = DependencyProperty.Register("Controls", typeof(FrameworkElement), typeof(CameraImage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ClientCameraProperty = DependencyProperty.Register("ClientCamera", typeof(LanbeNor.Client.SubCam.Subscriber ), typeof(CameraImage), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ClientCalibrateProperty = DependencyProperty.Register("Calibrate", typeof(bool), typeof(CameraImage), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ClientToolBarExtendedProperty = DependencyProperty.Register("ToolBarExtended", typeof(bool), typeof(CameraImage), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ClientMeasureViewVisibleProperty = DependencyProperty.Register("MeasureViewVisible", typeof(bool), typeof(CameraImage), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region Fields

        /// <summary>
        /// Factor applied per wheel event: a positive Delta multiplies the zoom by 10, any other
        /// Delta divides it by 10.
        /// </summary>
        private const double Scale = 10;
        /// <summary>
        /// Pointer position at left button down, in this control's coordinates. MouseMove measures
        /// the drag displacement from it.
        /// </summary>
        private Point _startPoint = new Point(0, 0);
        /// <summary>
        /// Translate offset at the moment the drag began. The drag displacement is added to it
        /// while panning.
        /// </summary>
        private Point _imageOriginalThumb;

        /// <summary>
        /// Scale is added before translate, so an image point p is drawn at p*s + t, and the
        /// inverse gives (p - t)/s.
        /// </summary>
        private readonly TransformGroup _transformGroup = new TransformGroup();
        private readonly TranslateTransform _translateTransform = new TranslateTransform();
        private readonly ScaleTransform _scaleTransform = new ScaleTransform();

        #endregion

        #region Layout Calculation

        /// <summary>
        /// Shrinks one side of the arrange bounds so the arranged box matches the image's
        /// width-to-height ratio. With no image, the bounds pass through unchanged.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size size = new Size();

            size.Width = arrangeBounds.Width;
            size.Height = arrangeBounds.Height;

            SubscriberControl subscriberControl = ClientCamera?.ClientController as SubscriberControl;

            if (subscriberControl?.ClientImage != null)
            {
                double coef = subscriberControl.ClientImage.Width / subscriberControl.ClientImage.Height;

                double coefArrange = arrangeBounds.Width / arrangeBounds.Height;

                // Example: a 1600x900 image (coef about 1.78) in 800x600 bounds (about 1.33) takes
                // the else branch, and the height becomes 800 / 1.78 = 450, giving 800x450.
                if (coef < coefArrange)
                {
                    size.Width = arrangeBounds.Height * coef;
                }
                else
                {
                    size.Height = arrangeBounds.Width / coef;
                }
            }

            return base.ArrangeOverride(size);
        }

        /// <summary>
        /// Asks for the largest image-shaped box that fits the constraint. It fills the height
        /// first and falls back to the width if that is too wide.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = new Size(100, 100);

            var subscriber = ClientCamera?.ClientController as SubscriberControl;
            if (subscriber?.ClientImage != null)
            {
                double coef = subscriber.ClientImage.Width / subscriber.ClientImage.Height;

                size.Width = constraint.Height * coef;
                size.Height = constraint.Height;

                // Example: constraint 800x600 with coef 1.78 gives a width of 1067, which exceeds
                // 800, so the result becomes 800x450.
                if (size.Width > constraint.Width)
                {
                    size.Width = constraint.Width;
                    size.Height = constraint.Width / coef;
                }
            }
            else
            {
                return base.MeasureOverride(constraint);
            }

            // The fitted size, not the original constraint, is what children are measured against.
            return base.MeasureOverride(size);
        }

        #endregion

        #region Transform Methode Calculation

        private void InitImageTransform()
        {
            _transformGroup.Children.Add(_scaleTransform);
            _transformGroup.Children.Add(_translateTransform);
            // A render transform does not take part in layout, so zoom and pan never change what
            // Measure and Arrange compute.
            ImageBox.RenderTransform = _transformGroup;
        }

        #endregion

        #region ImageBox Events

        /// <summary>
        /// Event for a mouse wheel to zoom in and out
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void m_ImageBox_MouseWheel(object _Sender, MouseWheelEventArgs _E)
        {
            double change = Scale;
            if (_E.Delta <= 0)
            {
                change = 1.0 / Scale;
            }

            //Find Current point on ImageBox and other properites required for Control
            Point currentPoint = _E.GetPosition(this);
            // Image-space point under the cursor before zooming. The new translate keeps this
            // point under the cursor.
            Point origin = _transformGroup.Inverse.Transform(currentPoint);
            double curentScale = _scaleTransform.ScaleX;

            //Calculate the new Scale value and limit it to a minimum of 1
            curentScale *= change;
            // Clamps the zoom so the image never gets smaller than its fitted, unzoomed size.
            if (curentScale < 1)
            {
                curentScale = 1;
            }
            // Solves origin*s + t = cursor for t. Example: cursor (200,100) at scale 1 and
            // translate 0 gives origin (200,100); at the new scale 10, t = (-1800,-900), and
            // 200*10 - 1800 = 200.
            _translateTransform.X = -1 * (origin.X * curentScale - currentPoint.X);
            _translateTransform.Y = -1 * (origin.Y * curentScale - currentPoint.Y);
            _scaleTransform.ScaleX = curentScale;
            _scaleTransform.ScaleY = curentScale;
        }

        /// <summary>
        /// Event for a mouse left button down start Panning the ImageBox Image. Start Point of Panning Action is Saved Here
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void m_ImageBox_MouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            // Records the drag start and the current offset, then captures the mouse so move and
            // up events keep reaching ImageBox when the pointer leaves it.
            _startPoint = _E.GetPosition(this);
            //Save Current Translate of ImageBox Image
            _imageOriginalThumb = new Point(_translateTransform.X, _translateTransform.Y);
            ImageBox.AllowDrop = true;
            ImageBox.CaptureMouse();
        }

        /// <summary>
        /// Event for a mouse left button up to detect the end of panning
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void m_ImageBox_MouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            // Capture exists only if this control's button-down started a drag, so release happens
            // only then.
            if (ImageBox.IsMouseCaptured)
            {
                ImageBox.AllowDrop = false;
                ImageBox.ReleaseMouseCapture();
            }
            // With no camera, nothing happens beyond the release. With no controller, the focus
            // area is updated in preview mode and the method returns. With a controller that
            // suppresses the live image, the focus and measure frames are set and monitoring is
            // quit. Otherwise nothing else happens.
            if (!Equals(ClientCamera, null))
            {
                if (Equals(ClientCamera.ClientController, null))
                {
                    SubscriberControl clientCameraControl = ClientCamera.SubscriberControl as SubscriberControl;
                    if (clientCameraControl != null && clientCameraControl.PreviewMode)
                    {
                        Point endpoint = _E.GetPosition(this);
                        Point focusPoint = _transformGroup.Inverse.Transform(endpoint);
                        // The focus corners are stored in untransformed image coordinates, so they
                        // stay tied to the same image spot at any zoom or pan.
                        clientCameraControl.AFAreaTopLeft.X = focusPoint.X;
                        clientCameraControl.AFAreaTopLeft.Y = focusPoint.Y;

                        Point endpointRel = _E.GetPosition(this);
                        Point focusPointRel = _transformGroup.Inverse.Transform(endpointRel);
                        clientCameraControl.AFAreaDownRight.X = focusPointRel.X;
                        clientCameraControl.AFAreaDownRight.Y = focusPointRel.Y;

                        clientCameraControl.ChangeAreaPosition(true);

                        clientCameraControl.CreateFocusFrame(new Rect(clientCameraControl.AFAreaTopLeft, clientCameraControl.AFAreaDownRight));
                    }
                    return;
                }
                // This case extends the no-controller case by also switching on measuring and
                // creating a measure frame.
                if (ClientCamera.ClientController.SuppressesLiveImage)
                {
                    SubscriberControl clientCameraControl = ClientCamera.SubscriberControl as SubscriberControl;
                    if (clientCameraControl != null && clientCameraControl.PreviewMode)
                    {
                        Point endpoint = _E.GetPosition(this);
                        Point focusPoint = _transformGroup.Inverse.Transform(endpoint);
                        clientCameraControl.AFAreaTopLeft.X = focusPoint.X;
                        clientCameraControl.AFAreaTopLeft.Y = focusPoint.Y;

                        Point endpointRel = _E.GetPosition(this);
                        Point focusPointRel = _transformGroup.Inverse.Transform(endpointRel);
                        clientCameraControl.AFAreaDownRight.X = focusPointRel.X;
                        clientCameraControl.AFAreaDownRight.Y = focusPointRel.Y;

                        clientCameraControl.ChangeAreaPosition(true);

                        clientCameraControl.CreateFocusFrame(new Rect(clientCameraControl.AFAreaTopLeft, clientCameraControl.AFAreaDownRight));


                        clientCameraControl.IndicateMeasuring = true;
                        clientCameraControl.CreateMeasureFrame();

                    }
                    else
                    {
                        // Outside preview mode, the measure frame takes ImageBox's layout size,
                        // truncated to whole units (640.7 becomes 640).
                        ClientCamera.ClientController.SetMeasureFrame(new Size((int)ImageBox.ActualWidth, (int)ImageBox.ActualHeight));
                    }

                    // Runs after either branch above, so monitoring is quit whether or not preview
                    // mode was on.
                    ClientCamera.ClientController.QuitMonitoring();
                }

            }
        }

        /// <summary>
        /// Event for a mouse move to Pan the Image into ImageBox
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void m_ImageBox_MouseMove(object _Sender, MouseEventArgs _E)
        {
            // Panning happens only during a drag started by the left button, which is marked by
            // the mouse capture.
            if (ImageBox.IsMouseCaptured)
            {
                //Calculating new offset of image based on the movement of cursor
                Point currentPoint = _E.GetPosition(this);
                // New offset = the offset at drag start + the pointer displacement since the
                // start.
                var offsetX = currentPoint.X - _startPoint.X + _imageOriginalThumb.X;
                var offsetY = currentPoint.Y - _startPoint.Y + _imageOriginalThumb.Y;
                double curentScale = _scaleTransform.ScaleX;
                //calculating boundaries for image on x and y axis
                double maxtranformationX = ImageBox.ActualWidth - ImageBox.ActualWidth * curentScale;
                double maxtranformationy = ImageBox.ActualHeight - ImageBox.ActualHeight * curentScale;

                //Limiting  boundaries for image on x and y axis
                if (offsetX > 0)
                {
                    offsetX = 0;
                }
                else if (offsetX < maxtranformationX)
                {
                    offsetX = maxtranformationX;
                }

                if (offsetY > 0)
                {
                    offsetY = 0;
                }
                else if (offsetY < maxtranformationy)
                {
                    offsetY = maxtranformationy;
                }

                //Set offset position of image
                _translateTransform.X = offsetX;
                _translateTransform.Y = offsetY;
            }

            // Runs on every move, dragging or not. The pointer is mapped to image coordinates and
            // stored as the lower-right focus corner.
            Point endpoint1 = _E.GetPosition(this);
            Point focusPoint1 = _transformGroup.Inverse.Transform(endpoint1);
            ClientCamera.AFAreaDownRight.X = focusPoint1.X;
            ClientCamera.AFAreaDownRight.Y = focusPoint1.Y;
            if (ClientCamera.SuppressesLiveImage)
            {
                // Skipped while a measure is already being indicated, so the frame is only created
                // while measuring has not started.
                if (!ClientCamera.IndicateMeasuring)
                {
                    ClientCamera.ClientController.CreateMeasureFrame();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to reset the state of image controls to default
        /// </summary>
        public void ResetImageTransformations()
        {
            // Returns to the identity transform: no zoom and no offset.
            _translateTransform.X = 0;
            _translateTransform.Y = 0;

            _scaleTransform.ScaleX = 1;
            _scaleTransform.ScaleY = 1;
        }

        /// <summary>
        /// The pixel size comes from ImageBox at 96 DPI, so one layout unit equals one pixel. The
        /// content is ImageScroller, including the current zoom and pan, and anything beyond that
        /// size is cut off. RenderTargetBitmap rejects a zero size, so this only works after layout
        /// has given ImageBox a size.
        /// </summary>
        public RenderTargetBitmap GetBitmap()
        {
            var rtb = new RenderTargetBitmap((int)ImageBox.ActualWidth,
                (int)ImageBox.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(ImageScroller);
            return rtb;
        }

        #endregion

        #region Properties

        public FrameworkElement Controls
        {
            get
            {
                return (FrameworkElement)GetValue(ControlsProperty);
            }
            set
            {
                SetValue(ControlsProperty, value);
            }
        }

        /// <summary>
        /// Source of both the controller, whose ClientImage drives layout, and the subscriber
        /// control used for focus areas.
        /// </summary>
        public Subscriber ClientCamera
        {
            get
            {
                return (Subscriber)GetValue(ClientCameraProperty);
            }
            set
            {
                SetValue(ClientCameraProperty, value);
            }
        }

        public bool Calibrate
        {
            get { return (bool)GetValue(ClientCalibrateProperty); }
            set { SetValue(ClientCalibrateProperty, value); }
        }
        public bool ToolBarExtended
        {
            get { return (bool)GetValue(ClientToolBarExtendedProperty); }
            set { SetValue(ClientToolBarExtendedProperty, value); }
        }
        public bool MeasureViewVisible
        {
            get { return (bool)GetValue(ClientMeasureViewVisibleProperty); }
            set { SetValue(ClientMeasureViewVisibleProperty, value); }
        }

        /// <summary>
        /// Image Width Property
        /// </summary>
        public double ImageWidth { get; private set; }
        /// <summary>
        /// Image Height Property
        /// </summary>
        public double ImageHeight { get; private set; }

        #endregion
        
        #region Events

        /// <summary>
        /// Fires when ImageBox is resized. The new size is stored first, so ImageSizeChanged
        /// handlers read the updated ImageWidth and ImageHeight.
        /// </summary>
        private void M_ImageBox_OnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            ImageWidth = _E.NewSize.Width;
            ImageHeight = _E.NewSize.Height;

            RaiseEvent(new RoutedEventArgs(ImageSizeChangedEvent));
        }

        #endregion

        #region RoutedEvents

        /// <summary>
        /// Tunnel routing runs handlers on ancestors from the root down to this control.
        /// </summary>
        public static readonly RoutedEvent ImageSizeChangedEvent = EventManager.RegisterRoutedEvent("ImageSizeChanged", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(CameraImage));

        public event RoutedEventHandler ImageSizeChanged
        {
            add { AddHandler(ImageSizeChangedEvent, value); }
            remove { RemoveHandler(ImageSizeChangedEvent, value); }
        }

        #endregion
    }

}
