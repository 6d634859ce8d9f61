/*
 * Abstract base for the background viewers. It fixes their size, exposes a BackgroundPlacement
 * dependency property and renders the visible content to an image. When a non-null placement is
 * assigned, the property callback hands it to the subclass's InitializeBackground. GenerateImage
 * draws the control through a VisualBrush into a bitmap scaled to the visible area and writes it
 * as a PNG with a GUID name under the program-data images folder. It then reads the file back
 * through GDI+ into a BitmapSource and returns the path and the bitmap. Subclasses supply
 * rotation, recentring, origin and extra view info.
 */
#region Using Directives

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using ISOTracer.Controls.Background.Infos;

using MahApps.Metro.Controls;
using Bitmap = System.Drawing.Bitmap;
#endregion // Using Directives

namespace ISOTracer.Controls.Background.Viewers
{
    public abstract class FileViewerControl : UserControl
    {
        #region Constants

        /// <summary>
        /// The constructor sets Width, MinWidth and MaxWidth, and likewise the heights, to these
        /// values, so layout cannot stretch or shrink a viewer.
        /// </summary>
        protected const Int32 WIDTH  = 1358;
        protected const Int32 HEIGHT = 753;

        #endregion // Constants

        #region Dependency Properties

        public static readonly DependencyProperty BackgroundPlacementProperty =
                DependencyProperty.Register("BackgroundPlacement", typeof(BackgroundPlacement), typeof(FileViewerControl),
                                            new PropertyMetadata(null, BackgroundPropertyChangedCallback));

        #endregion // Dependency Properties

        #region Constructor

        protected FileViewerControl()
        {
            this.Width     = WIDTH;
            this.MinWidth  = WIDTH;
            this.MaxWidth  = WIDTH;
            this.Height    = HEIGHT;
            this.MinHeight = HEIGHT;
            this.MaxHeight = HEIGHT;
        }

        #endregion // Constructor

        #region Methods

        protected abstract void InitializeBackground(BackgroundPlacement _Background);

        public abstract IAdditionalViewInfo GetAdditionalInfo();

        public abstract void Rotate();

        public abstract void Recenter();

        public abstract Point? GetOrigin();

        public Boolean GenerateImage(out                                         String   _FilePath,
                                     out                                         BitmapSource _BitMapSource)
        {
            _FilePath = "";
            _BitMapSource = null;
            // This is the ScrollViewer's viewport when one is found, otherwise ActualWidth and
            // ActualHeight. It is the area the output bitmap will cover.
            Size _ViewerActualSize = this.GetViewerSize();

            // Extent of everything drawn inside the control. The ratios below compare the visible
            // area with this extent.
            Rect _VisualSize = VisualTreeHelper.GetDescendantBounds(this);

            Double _WindowsHScale = _ViewerActualSize.Width  / _VisualSize.Size.Width;
            Double _WindowsVScale = _ViewerActualSize.Height / _VisualSize.Size.Height;

            Double _HScale = _ViewerActualSize.Width;
            Double _VScale = _ViewerActualSize.Height;

            // Both branches produce a rectangle with the content's aspect ratio that fits inside
            // the viewport. For a 1000×500 viewport and 2000×500 content, the ratios are 0.5 and
            // 1, so VScale becomes 500/1×0.5 = 250 and the rectangle is 1000×250. For 500×500
            // content, VScale becomes 1000, which is over 500, so both sides are divided by 2 and
            // the rectangle is 500×500.
            if (_HScale > _VScale)
            {
                _VScale = _VScale / _WindowsVScale * _WindowsHScale;

                if (_VScale > _ViewerActualSize.Height)
                {
                    _HScale = _HScale / (_VScale / _ViewerActualSize.Height);
                    _VScale = _VScale / (_VScale / _ViewerActualSize.Height);
                }
            }
            else
            {
                _HScale = _HScale / _WindowsHScale * _WindowsVScale;

                if (_HScale > _ViewerActualSize.Width)
                {
                    _VScale = _VScale / (_HScale / _ViewerActualSize.Width);
                    _HScale = _HScale / (_HScale / _ViewerActualSize.Width);
                }
            }

            // The bitmap always has the full viewport size, truncated to whole pixels at 96 DPI.
            // Any part outside the scaled rectangle stays transparent.
            var _RenderTargetBitmap = new RenderTargetBitmap((Int32) _ViewerActualSize.Width,
                                                             (Int32) _ViewerActualSize.Height,
                                                             96d,
                                                             96d,
                                                             PixelFormats.Pbgra32);

            var     _DrawingVisual = new DrawingVisual();

            using (DrawingContext _DrawingContext = _DrawingVisual.RenderOpen())
            {
                var _VisualBrush = new VisualBrush(this);

                _DrawingContext.DrawRectangle(_VisualBrush,
                                              null,
                                              new Rect(new Point(),
                                                       new Size(_HScale, _VScale)));
            }

            String _BackgroundDirectoryPath = Path.Combine(ApplicationConstants.PROGRAMDATA_FOLDER_PATH,
                                                           "Obnotec/ISOCreator",
                                                           "Images");

            // Only UnauthorizedAccessException turns into a false result here. Other errors from
            // CreateDirectory propagate to the caller.
            if (!Directory.Exists(_BackgroundDirectoryPath))
            {
                try
                {
                    Directory.CreateDirectory(_BackgroundDirectoryPath);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }

            // A new GUID names each image. In the unlikely case that the file already exists, the
            // method fails instead of overwriting it.
            String _BackgroundFilePath = Path.Combine(_BackgroundDirectoryPath, $"{Guid.NewGuid()}.png");

            if (File.Exists(_BackgroundFilePath))
                return false;

            BitmapSource _Bitmap = null;
            try
            {
                using (Stream _FileStream = File.Create(_BackgroundFilePath))
                {
                    _RenderTargetBitmap.Render(_DrawingVisual);

                    BitmapEncoder _BitmapEncoder = new PngBitmapEncoder{Frames = {BitmapFrame.Create(_RenderTargetBitmap)}};

                    _BitmapEncoder.Save(_FileStream);
                    // Rewinds the stream so that the GDI+ Bitmap decodes the PNG just written from
                    // its first byte.
                    _FileStream.Seek(0, SeekOrigin.Begin);

                    using (Bitmap _BitmapTest = new Bitmap(_FileStream))
                    {
                        // GetHbitmap creates a GDI handle that the garbage collector does not
                        // free. The finally block releases it even if the conversion throws.
                        IntPtr _HBitmap = _BitmapTest.GetHbitmap();
                        try
                        {
                            _Bitmap = Imaging.CreateBitmapSourceFromHBitmap(_HBitmap,
                                                                            IntPtr.Zero,
                                                                            Int32Rect.Empty,
                                                                            BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            DeleteObject(_HBitmap);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while writing or converting makes the method return false, leaving
                // the out values as an empty path and a null bitmap.
                return false;
            }

            // The out values are set only here, after the file is written and the bitmap is
            // converted.
            _FilePath      = _BackgroundFilePath;
            _BitMapSource  = _Bitmap;

            return true;
        }

        protected Size GetViewerSize()
        {
            Double _Width  = this.ActualWidth;
            Double _Height = this.ActualHeight;

            // When a ScrollViewer is found, its viewport size replaces the control's actual size,
            // so only the visible part is measured.
            ScrollViewer _ScrollViewer = this.FindChild<ScrollViewer>("");

            if (_ScrollViewer != null)
            {
                _Width = _ScrollViewer.ViewportWidth;
                _Height = _ScrollViewer.ViewportHeight;
            }

            return new Size(_Width, _Height);
        }

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern Boolean DeleteObject(IntPtr _Object);

        #endregion // Methods

        #region Dependancy Properties

        public BackgroundPlacement BackgroundPlacement
        {
            get { return (BackgroundPlacement) this.GetValue(BackgroundPlacementProperty); }
            set { this.SetValue(BackgroundPlacementProperty, value); }
        }

        #endregion // Dependancy Properties

        #region DependancyProperties methods

        private static void BackgroundPropertyChangedCallback(DependencyObject _D,
                                                              DependencyPropertyChangedEventArgs _E)
        {
            // A null new value fails the pattern match, so clearing the placement never calls
            // InitializeBackground.
            if (_D is FileViewerControl _Control &&
                _E.NewValue is BackgroundPlacement _Placement)
            {
                _Control.InitializeBackground(_Placement);
            }
        }

        #endregion // DependancyProperties methods
    }
}
