/*
 * Decodes incoming frame messages into bitmaps and redraws each one with measurement overlays,
 * publishing the result through SetImage with change notification. Publish stores only the latest
 * message and signals an auto-reset event. A worker thread started in the constructor waits on
 * that event, decodes the bytes on the UI dispatcher and calls ChangeCurrentImage.
 * ChangeCurrentImage scales points from the Subscriber's Width/Height space into image pixels,
 * draws lines, perpendicular end markers (DrawIL) and rotated labels (DrawDescription), and writes
 * distances back to the Subscriber. Subscriber must be assigned before frames arrive or
 * ChangeFilter runs, and Dispose wakes the worker so its loop can exit.
 */
namespace LanbeNor.Client.Controls.SubCam
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using LanbeNor.Client.SubCam;
    using LanbeNor.CameraIService;
    using LanbeNor.DataContracts;
    using LanbeNor.MainServerIService;
    using Point = System.Windows.Point;
    using Size = System.Windows.Size;

    public partial class SubscriberControl : ISubscriberControl, IPublishing, IDisposable, INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Minimum segment length, in image pixels, below which DrawIL draws no end marker.
        /// </summary>
        private const float NotFoundSpritDist = 10;
        private bool dispoceHappened = false;
        private AutoResetEvent newMessageArrivedEvent;
        private Subscriber subscriber;
        private BitmapImage currentImage = null;
        /// <summary>
        /// Frame that the current overlay is drawn on; DrawDescription also uses its size to undo
        /// the scaling.
        /// </summary>
        private BitmapImage previousImage;
        /// <summary>
        /// Latest message with its topic name; each Publish overwrites it, so frames that arrive
        /// faster than the worker runs are dropped.
        /// </summary>
        private Tuple<FrameMessage, string> inputMessage = null;
        private ImageSource imageSource;
        private EnumFilterType filterType;

        #endregion fields

        #region Constructors

        /// <summary>
        /// The worker thread is a foreground thread by default, so it keeps running until Dispose
        /// ends its loop.
        /// </summary>
        public SubscriberControl()
        {
            this.newMessageArrivedEvent = new AutoResetEvent(false);
            new Thread(this.MessageHandling).Start();
        }

        #endregion Constructors

        public ImageSource SetImage
        {
            get
            {
                return this.imageSource;
            }
            set
            {
                this.imageSource = value;
                this.OnPropertyChanged(nameof(SetImage));
            }
        }

        /// <summary>
        /// Null messages are ignored. Several calls before the worker wakes collapse into one wake,
        /// because the event is auto-reset and only the last message is kept.
        /// </summary>
        public void Publish(FrameMessage _Message, string _TopicName)
        {
            if (_Message == null)
                return;
            this.inputMessage = new Tuple<FrameMessage, string>(_Message, _TopicName);
            this.newMessageArrivedEvent.Set();
        }

        /// <summary>
        /// Maps the Subscriber's filter name to the enum and pushes matching slider settings. A
        /// name not listed here leaves both the filter and the sliders unchanged.
        /// </summary>
        public void ChangeFilter()
        {
            var filter = this.subscriber.FilterType;
            switch (filter)
            {
                case "Laplace":
                    this.filterType = EnumFilterType.Laplace;
                    this.ChangeSliders(128, 42, 43, 128, 128, 0, false, true);
                    break;
                case "DoG":
                    this.filterType = EnumFilterType.DoG;
                    this.ChangeSliders(128, 42, 43, 128, -64, 0, false, true);
                    break;
                case "Threashold":
                    this.filterType = EnumFilterType.Threshold;
                    this.ChangeSliders(128, 42, 43, 128, -64, 0, false, true);
                    break;
                case "Colormask":
                    this.filterType = EnumFilterType.Colormask;
                    this.ChangeSliders(128, 42, 43, 128, 128, 0, false, true);
                    break;
                case "None":
                    this.filterType = EnumFilterType.None;
                    this.ChangeSliders(0, 0, 0, 0, 0, 0, false, false);
                    break;
            }
        }

        /// <summary>
        /// Packs the values into a SliderProperties object and sends it to the Subscriber, then
        /// sends a filter value.
        /// </summary>
        private void ChangeSliders(
            int newSlide1Val, int newSlide1Min, int newSlide1Max,
            int newSlide2Val, int newSlide2Min, int newSlide2Max,
            bool newDisplaySlider1, bool newDisplaySlider2)
        {
            SliderProperties newSliderProb = new SliderProperties();
            newSliderProb.Slider1_Val = newSlide1Val;
            newSliderProb.Slider1_Min = newSlide1Min;
            newSliderProb.Slider1_Max = newSlide1Max;
            newSliderProb.Slider2_Val = newSlide2Val;
            newSliderProb.Slider2_Min = newSlide2Min;
            newSliderProb.Slider2_Max = newSlide2Val;
            newSliderProb.Displayslider1 = newDisplaySlider1;
            newSliderProb.Displayslider2 = newDisplaySlider2;

            this.subscriber.SetSliderProperties(newSliderProb);
            this.subscriber.SetFilterValue(newSlide2Max);
        }

        /// <summary>
        /// Must run on the UI thread with currentImage set. Each point is scaled by imageSize /
        /// subscriberSize; for example, with an image 1280 wide and a Subscriber Width of 640, an X
        /// of 100 becomes 200.
        /// </summary>
        public void ChangeCurrentImage()
        {
            this.previousImage = this.currentImage;
            var drawingVisual = new DrawingVisual();
            using (var dc = drawingVisual.RenderOpen())
            {
                dc.DrawImage(this.previousImage, new Rect(0, 0, this.previousImage.Width, this.previousImage.Height));
                // With ShowIl set and ShowSprit clear, the line goes from the left point to the
                // reference point and gets a marker at the left end only.
                if (this.subscriber.ShowIl && !this.subscriber.ShowSprit && this.subscriber.SpritMode)
                {
                    var leftPoint = new Point(this.subscriber.SpritLeftP.X, this.subscriber.SpritLeftP.Y);
                    leftPoint.X = leftPoint.X * (this.previousImage.Width / this.subscriber.Width);
                    leftPoint.Y = leftPoint.Y * (this.previousImage.Height / this.subscriber.Height);
                    var referencePoint = new Point(this.subscriber.ReferenceP.X, this.subscriber.ReferenceP.Y);
                    referencePoint.X = referencePoint.X * (this.previousImage.Width / this.subscriber.Width);
                    referencePoint.Y = referencePoint.Y * (this.previousImage.Height / this.subscriber.Height);
                    dc.DrawLine(new Pen(Brushes.Red, 1), leftPoint, referencePoint);
                    DrawIL(leftPoint, referencePoint, dc);
                }
                else if (this.subscriber.ShowSprit && this.subscriber.SpritMode)
                {
                    var leftPoint = new Point(this.subscriber.SpritLeftP.X, this.subscriber.SpritLeftP.Y);
                    var rightPoint = new Point(this.subscriber.SpritRightP.X, this.subscriber.SpritRightP.Y);
                    leftPoint.X = leftPoint.X * (this.previousImage.Width / this.subscriber.Width);
                    leftPoint.Y = leftPoint.Y * (this.previousImage.Height / this.subscriber.Height);
                    rightPoint.X = rightPoint.X * (this.previousImage.Width / this.subscriber.Width);
                    rightPoint.Y = rightPoint.Y * (this.previousImage.Height / this.subscriber.Height);
                    DrawIL(leftPoint, rightPoint, dc);
                    DrawIL(rightPoint, leftPoint, dc);
                    dc.DrawLine(new Pen(Brushes.Red, 1), leftPoint, rightPoint);
                }

                // Measurement mode: each visible profile is drawn and measured, and its distance
                // is added as one line of MeasureBlock.
                if (!this.subscriber.SpritMode)
                {
                    var drawnString = string.Empty;
                    foreach (var drawnprof in this.subscriber.DrawingPointList.Where(p => p.Visible).ToList())
                    {
                        var firstP = new Point(drawnprof.FirstPoint.Position.X, drawnprof.FirstPoint.Position.Y);
                        firstP.X = firstP.X * (this.previousImage.Width / this.subscriber.Width);
                        firstP.Y = firstP.Y * (this.previousImage.Height / this.subscriber.Height);
                        var secondP = new Point(drawnprof.SecondPoint.Position.X, drawnprof.SecondPoint.Position.Y);
                        secondP.X = secondP.X * (this.previousImage.Width / this.subscriber.Width);
                        secondP.Y = secondP.Y * (this.previousImage.Height / this.subscriber.Height);
                        DrawIL(firstP, secondP, dc);
                        DrawIL(secondP, firstP, dc);
                        dc.DrawLine(new Pen(Brushes.Red, 1), firstP, secondP);
                        // Dividing by the scale factor recovers Subscriber coordinates. The result
                        // is ComputeDist × CalibrationRef / DistRef / 1000; for example, 200 × 50
                        // / 100 / 1000 = 0.1.
                        drawnprof.Distance = this.subscriber.ComputeDist(
                                                    firstP.X / (this.previousImage.Width / this.subscriber.Width),
                                                    firstP.Y / (this.previousImage.Height / this.subscriber.Height),
                                                    secondP.X / (this.previousImage.Width / this.subscriber.Width),
                                                    secondP.Y / (this.previousImage.Height / this.subscriber.Height))
                                                * Convert.ToDouble(this.subscriber.CalibrationRef) / this.subscriber.DistRef / 1000;
                        DrawDescription(firstP, secondP, drawnprof.Index, dc);
                        drawnString += drawnprof.Distance.ToString() + Environment.NewLine;
                    }

                    // The digital slider line runs from its first point to the reference point and
                    // has a marker at the first point only. Its distance is not added to
                    // MeasureBlock.
                    if (this.subscriber.DigitalSliderProperties != null)
                    {
                        var firstP = new Point(
                            this.subscriber.DigitalSliderProperties.FirstPoint.Position.X,
                            this.subscriber.DigitalSliderProperties.FirstPoint.Position.Y);
                        firstP.X = firstP.X * (this.previousImage.Width / this.subscriber.Width);
                        firstP.Y = firstP.Y * (this.previousImage.Height / this.subscriber.Height);
                        var secondP = new Point(this.subscriber.ReferenceP.X, this.subscriber.ReferenceP.Y);
                        secondP.X = secondP.X * (this.previousImage.Width / this.subscriber.Width);
                        secondP.Y = secondP.Y * (this.previousImage.Height / this.subscriber.Height);
                        DrawIL(firstP, secondP, dc);
                        dc.DrawLine(new Pen(Brushes.Red, 1), firstP, secondP);
                        DrawDescription(firstP, secondP, this.subscriber.DigitalSliderProperties.Index, dc);
                    }

                    this.subscriber.MeasureBlock = drawnString;
                }
            }

            // Replacing the property raises PropertyChanged, so bindings pick up the new drawing.
            this.SetImage = new DrawingImage(drawingVisual.Drawing);
        }

        /// <summary>
        /// Places a label parallel to the segment, centred along it and offset 13 units to one
        /// side. It uses g1, the point with the smaller X, as the origin so that the text never
        /// reads upside down.
        /// </summary>
        private void DrawDescription(Point firstP, Point secondP, string caption, DrawingContext dc)
        {
            var typefac = new Typeface("Arial");
            double fSi = 19;
            const double tbSpaceDist = 13;
            double tw = this.subscriber.ComputeDist(
                            firstP.X / (this.previousImage.Width / this.subscriber.Width),
                            firstP.Y / (this.previousImage.Height / this.subscriber.Height),
                            secondP.X / (this.previousImage.Width / this.subscriber.Width),
                            secondP.Y / (this.previousImage.Height / this.subscriber.Height))
                        * Convert.ToDouble(this.subscriber.CalibrationRef) / this.subscriber.DistRef / 1000;
            var formT = new FormattedText(string.Format("", caption, tw), CultureInfo.InstalledUICulture, FlowDirection.LeftToRight, typefac, fSi, Brushes.Red);
            var fs = new Size(formT.WidthIncludingTrailingWhitespace, formT.Height);
            Point g1, g2;
            if (firstP.X < secondP.X)
            {
                g1 = new Point(firstP.X, firstP.Y);
                g2 = new Point(secondP.X, secondP.Y);
            }
            else
            {
                g1 = new Point(secondP.X, secondP.Y);
                g2 = new Point(firstP.X, firstP.Y);
            }

            var angle = Math.Atan2((float)(g2.Y - g1.Y), (float)(g2.X - g1.X));
            var angleDeg = angle * 180 / Math.PI;
            // Half the leftover length once the text width is taken away. For a horizontal segment
            // 200 long with text 100 wide, dif = 50, and the offset below works out to xpos 50,
            // yPos 13.
            var dif = (Math.Sqrt(Math.Pow(g2.X - g1.X, 2) + Math.Pow(g2.Y - g1.Y, 2)) - fs.Width) / 2;
            var dist = Math.Sqrt(tbSpaceDist * tbSpaceDist + dif * dif);
            var offsetAngle = angle + Math.Atan2(tbSpaceDist, dif);
            var xpos = dist * Math.Cos(offsetAngle);
            var yPos = dist * Math.Sin(offsetAngle);
            // The translation is pushed before the rotation, so the text turns about its own
            // top-left corner. Both pushes are popped after drawing.
            dc.PushTransform(new TranslateTransform(g1.X + xpos, g1.Y + yPos));
            dc.PushTransform(new RotateTransform(angleDeg));
            Brush b1 = new SolidColorBrush(Color.FromArgb(60, 0, 53, 120));
            Pen framePen = new Pen(Brushes.Red, 1);
            // Translucent box with a 5-unit margin around the text.
            dc.DrawRectangle(
                b1,
                framePen,
                new Rect(
                    -5,
                    -5,
                    fs.Width + 10,
                    fs.Height + 10));

            dc.DrawText(formT, new Point(0, 0));
            dc.Pop();
            dc.Pop();
        }

        /// <summary>
        /// Draws a line through centrPoint perpendicular to the segment toward fixPoint, 10000
        /// units each way. For a centre at (0,0) and a fixed point at (30,0), the vectors are
        /// (0,10000) and (0,-10000), which gives a vertical line.
        /// </summary>
        private void DrawIL(Point centrPoint, Point fixPoint, DrawingContext dc)
        {
            // (dx,dy) is the segment vector rotated one way, and (dvx,dvy) is its opposite, so r1
            // and r2 are both the segment length.
            var dx = centrPoint.Y - fixPoint.Y;
            var dy = fixPoint.X - centrPoint.X;
            var dvx = fixPoint.Y - centrPoint.Y;
            var dvy = centrPoint.X - fixPoint.X;
            var r1 = Math.Sqrt((dx * dx) + (dy * dy));
            var r2 = Math.Sqrt((dvx * dvx) + (dvy * dvy));

            // Skips segments shorter than 10 pixels, where the direction is unreliable; this also
            // avoids dividing by zero.
            if (r1 < NotFoundSpritDist || r2 < NotFoundSpritDist)
            {
                return;
            }

            dx /= r1;
            dy /= r1;
            dvx /= r2;
            dvy /= r2;
            dx *= 10000;
            dy *= 10000;
            dvx *= 10000;
            dvy *= 10000;

            dc.PushTransform(new TranslateTransform(centrPoint.X, centrPoint.Y));
            dc.DrawLine(
                new Pen(Brushes.Red, 1),
                new Point(
                    (float)dx,
                    (float)dy),
                new Point(
                    (float)dvx,
                    (float)dvy));
            dc.Pop();
        }

        /// <summary>
        /// Sets the flag and then wakes the worker so that WaitOne returns and the loop condition
        /// sees the flag.
        /// </summary>
        public void Dispose()
        {
            this.dispoceHappened = true;
            this.newMessageArrivedEvent.Set();
        }

        public LanbeNor.Client.SubCam.Subscriber Subscriber
        {
            get
            {
                return this.subscriber;
            }
            set
            {
                this.subscriber = value;
            }
        }

        /// <summary>
        /// Loops until disposed. Each wake decodes the stored message if there is one;
        /// Dispatcher.Invoke is synchronous, so the worker blocks until the UI has redrawn.
        /// </summary>
        private void MessageHandling()
        {
            while (!this.dispoceHappened)
            {
                this.newMessageArrivedEvent.WaitOne();

                if (this.inputMessage != null)
                {
                    var ms = new MemoryStream(this.inputMessage.Item1.message);
                    ms.Seek(0, SeekOrigin.Begin);
                    // Without a running application, the frame is skipped.
                    if (Application.Current != null)
                    {
                        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                        {
                            BitmapImage img = new BitmapImage();
                            img.BeginInit();
                            img.StreamSource = ms;
                            img.EndInit();

                            this.currentImage = img;

                            this.ChangeCurrentImage();
                        }));
                    }
                }

                // Caps processing at about 60 frames per second.
                Thread.Sleep(16);
            }
        }

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local first so that an unsubscribe between the null check and
        /// the call cannot leave it null.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName = null)
        {
            var changed = this.PropertyChanged;
            if (changed == null)
                return;

            changed(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
