/*
 * Shows the file named by FileReference as an image, read through Machine. When the control loads,
 * an image file is read and decoded on a worker thread with System.Drawing, optionally letterboxed
 * to the control's current size when ScaleImage is true, re-encoded as PNG and handed to the UI
 * thread as a WPF BitmapImage in Image. A PDF reference only gets a packaged loading animation.
 * Image and ImageLoading raise PropertyChanged, and any assignment to Image also clears
 * ImageLoading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary.PartViewer
{
    /// <summary>
    /// Interaktionslogik für FileViewer.xaml
    /// </summary>
    public partial class FileViewer : INotifyPropertyChanged
    {
        #region Properties

        public static readonly DependencyProperty FileReferenceProperty = DependencyProperty.Register(
            "FileReference", typeof(FileReference), typeof(FileViewer), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public FileReference FileReference
        {
            get { return (FileReference)GetValue(FileReferenceProperty); }
            set { SetValue(FileReferenceProperty, value); }
        }

        public static readonly DependencyProperty MachineProperty = DependencyProperty.Register(
            "Machine", typeof(TRIMachine), typeof(FileViewer), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public TRIMachine Machine
        {
            get { return (TRIMachine)GetValue(MachineProperty); }
            set { SetValue(MachineProperty, value); }
        }

        public static readonly DependencyProperty ScaleImageProperty = DependencyProperty.Register(
            "ScaleImage", typeof(bool), typeof(FileViewer), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool ScaleImage
        {
            get { return (bool)GetValue(ScaleImageProperty); }
            set { SetValue(ScaleImageProperty, value); }
        }

        private ImageSource imageSource;
        public ImageSource Image
        {
            get { return imageSource; }
            // Any assignment, null included, ends the loading state, so a failed decode still
            // clears ImageLoading.
            set { imageSource = value; OnPropertyChanged(); ImageLoading = false; }
        }

        private bool imageLoading = false;
        public bool ImageLoading
        {
            get { return imageLoading; }
            set { imageLoading = value; OnPropertyChanged(); }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor of <see cref="FileViewer"/> class.
        /// </summary>
        public FileViewer()
        {
            InitializeComponent();

            // Stays true if nothing is ever assigned to Image: a missing reference or machine, an
            // unreadable file, or a type other than Image or PDF.
            ImageLoading = true;
        }

        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        private void FileViewer_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Dependency properties and ActualWidth/ActualHeight must be read on the UI thread, so
            // they are copied into locals that the worker thread captures.
            if (FileReference == null)
                return;
            if (Machine == null)
                return;
            var fileReference = FileReference;
            var machine = Machine;
            var height = ActualHeight;
            var width = ActualWidth;
            if (fileReference.FileType == EnumFileType.Image)
            {
                // ReadFile and decoding run off the UI thread; only the final assignment of Image
                // is marshalled back through the dispatcher.
                new Thread(() =>
                {
                    var file = machine.ReadFile(fileReference);
                    if (file != null)
                    {
                        if (file.FileType == EnumFileType.Image)
                        {
                            // The size is the control's layout size at Loaded time, not the
                            // image's own size; GetImage returns null on any failure.
                            var bitmap = GetImage(file.GetData(), new Size(width, height));
                            Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => Image = bitmap));
                        }
                    }
                }).Start();
                return;
            }
            if (fileReference.FileType == EnumFileType.PDF)
            {
                // No PDF rendering happens; setting this placeholder also sets ImageLoading to
                // false.
                var bi3 = new BitmapImage();
                bi3.BeginInit();
                bi3.UriSource = new Uri("pack://application:,,,/TISIS.Base;component/Images/loading.gif", UriKind.RelativeOrAbsolute);
                bi3.EndInit();
                Image = bi3;
            }
        }

        /// <summary>
        /// Runs on the worker thread and uses the dispatcher twice: to read ScaleImage and to build
        /// the BitmapImage so that it belongs to the UI thread. Any exception, including a decode
        /// failure, gives null.
        /// </summary>
        private BitmapImage GetImage(byte[] _Data, Size _Viewbox)
        {
            try
            {
                var ms = new MemoryStream();
                ms.Write(_Data, 0, _Data.Length);
                ms.Seek(0, SeekOrigin.Begin);
                var image = System.Drawing.Image.FromStream(ms);

                bool hasImage = false;
                Dispatcher.Invoke(DispatcherPriority.Background,
                    new Action(() => hasImage = ScaleImage));
                if (hasImage)
                    image = ResizeImage(image, new System.Drawing.Size((int)_Viewbox.Width, (int)_Viewbox.Height));

                var stream = new MemoryStream();
                image.Save(stream, ImageFormat.Png);
                // Rewinding is required so the BitmapImage decodes the PNG from its first byte
                // rather than from the end of the written data.
                var position = stream.Seek(0, SeekOrigin.Begin);
                BitmapImage bitmap = null;
                Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                {
                    bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = stream;
                    bitmap.EndInit();
                }));
                return bitmap;
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Letterboxes the image into a white canvas of the given size, keeping the aspect ratio
        /// and centring the image on the axis with spare room. The input image is disposed, so
        /// callers must use only the returned bitmap.
        /// </summary>
        public Image ResizeImage(Image _Image,
                                System.Drawing.Size _Size)
        {
            Image image = _Image;
            int originalWidth = image.Width;
            int originalHeight = image.Height;

            // For a portrait source the box is turned too, so the canvas orientation follows the
            // image: a 400x300 box becomes 300x400.
            if (originalWidth < originalHeight)
            {
                int tempWidth = _Size.Width;
                _Size.Width = _Size.Height;
                _Size.Height = tempWidth;
            }

            int sourceX = 0, sourceY = 0;
            int destX = 0, destY = 0;
            float nPercent = 0, nPercentW = 0, nPercentH = 0;

            nPercentW = (_Size.Width / (float)originalWidth);
            nPercentH = (_Size.Height / (float)originalHeight);
            // The smaller factor makes the whole image fit. Example: a 1000x2000 image in the
            // swapped 300x400 box gives W=0.3 and H=0.2, so nPercent=0.2 and destX=(300-200)/2=50,
            // drawing 200x400 at (50,0).
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = Convert.ToInt32((_Size.Width -
                              (originalWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = Convert.ToInt32((_Size.Height -
                              (originalHeight * nPercent)) / 2);
            }

            // Truncation here can leave a one-pixel white strip at the edge.
            int destWidth = (int)(originalWidth * nPercent);
            int destHeight = (int)(originalHeight * nPercent);


            // The 24bpp format has no alpha, so transparent areas come out white after the Clear
            // below.
            Bitmap bmPhoto = new Bitmap(_Size.Width,
                                        _Size.Height,
                                        System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(image.HorizontalResolution,
                                  image.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(System.Drawing.Color.White);
            grPhoto.InterpolationMode =
            InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(image,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, originalWidth, originalHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            image.Dispose();
            return bmPhoto;
        }
    }
}
