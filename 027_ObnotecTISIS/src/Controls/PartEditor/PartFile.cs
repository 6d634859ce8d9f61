/*
 * Holds one file attached to a part, as raw bytes with a type, description and id, and exposes
 * each value as a notifying property for WPF binding. The typed constructor also builds a preview:
 * image bytes are decoded with System.Drawing and fitted into a box sized by the application
 * settings. The fitted picture is re-encoded as PNG and loaded into a BitmapImage on the
 * application dispatcher. PDFs get a fixed icon from the application's resources, and any other
 * type gets no preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using SolroTro.ServiceInterface.DataModel;


namespace Obnotec.TISIS.Controls.PartEditor
{
	public partial class PartFile : INotifyPropertyChanged
	{
		#region Private members

		private BitmapImage mImage;
		private long mFileId;
		private EnumFileType mType;
		private byte[] mBinaryFile;
		private string mDescription;

		#endregion


		#region Constructors and destructors

		public PartFile()
		{
			
		}


		/// <summary>
		/// FileId defaults to -1 when none is given.
		/// </summary>
		public PartFile(EnumFileType _Type, byte[] _BinaryFile, string _Description, long _FileId = -1)
		{
			Type = _Type;
			BinaryFile = _BinaryFile;
			Description = _Description;
			FileId = _FileId;


			if (Type == EnumFileType.Image)
			{
				Image = this.GetBitmapImageFromByte(BinaryFile, new System.Windows.Size(Properties.Settings.Default.PartImageSizeX, Properties.Settings.Default.PartImageSizeY));
			}
			else if (Type == EnumFileType.PDF)
			{
				BitmapImage lPdfImage = null;

				// Invoke runs synchronously at Send priority, so lPdfImage is assigned before the
				// next line reads it, and the BitmapImage is created on the dispatcher's thread.
				Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
				{
					lPdfImage = new BitmapImage();

					lPdfImage.BeginInit();
					lPdfImage.UriSource = new Uri("pack://application:,,,/Images/MachineModification/adobe-reader-icon.png", UriKind.RelativeOrAbsolute);
					lPdfImage.EndInit();
				}));

				Image = lPdfImage;
			}
		}

		#endregion


		#region Properties and indexers

		public long FileId
		{
			get { return mFileId; }
			set { mFileId = value; this.OnPropertyChanged(); }
		}


		public BitmapImage Image
		{
			get { return mImage; }
			set { mImage = value; this.OnPropertyChanged(); }
		}

		
		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; this.OnPropertyChanged(); }
		}


		public EnumFileType Type
		{
			get { return mType; }
			set { mType = value; this.OnPropertyChanged(); }
		}


		public byte[] BinaryFile
		{
			get { return mBinaryFile; }
			set { mBinaryFile = value; this.OnPropertyChanged(); }
		}

		#endregion


		#region Public methods and eventhandlers

		/// <summary>
		/// Any failure, such as null bytes or data System.Drawing cannot decode, is caught and
		/// yields null, so Image stays null for that file.
		/// </summary>
		private BitmapImage GetBitmapImageFromByte(byte[] _PictureBytes, System.Windows.Size _Size)
		{
			try
			{
				var lMemoryStream = new MemoryStream();
				lMemoryStream.Write(_PictureBytes, 0, _PictureBytes.Length);
				lMemoryStream.Seek(0, SeekOrigin.Begin);
				Image lImage = System.Drawing.Image.FromStream(lMemoryStream);

				Image lResizedImage = ResizeImage(lImage, new System.Drawing.Size((int)_Size.Width, (int)_Size.Height));

				var lResizedImageMemoryStream = new MemoryStream();
				lResizedImage.Save(lResizedImageMemoryStream, ImageFormat.Png);
				// The stream is rewound so the BitmapImage reads the PNG from its first byte.
				long lCurrentPosition = lResizedImageMemoryStream.Seek(0, SeekOrigin.Begin);

				BitmapImage lBitmapImage = null;

				// Invoke blocks until the dispatcher has built the image, so lBitmapImage is set
				// by the time it is returned.
				Application.Current.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
				{
					lBitmapImage = new BitmapImage();
					lBitmapImage.BeginInit();
					lBitmapImage.StreamSource = lResizedImageMemoryStream;
					lBitmapImage.EndInit();
				}));

				return lBitmapImage;
			}
			catch (Exception)
			{
				// Do nothing
			}

			return null;
		}

		/// <summary>
		/// Fits the image inside _Size while keeping its aspect ratio and centres it on a white
		/// background. For example, a 400x400 image into 200x100 gives ratios 0.5 (width) and 0.25
		/// (height). The smaller one, 0.25, is used, so a 100x100 picture is drawn at x offset
		/// (200-100)/2 = 50.
		/// </summary>
		public Image ResizeImage(Image _Image, System.Drawing.Size _Size)
		{
			Image lImage = _Image;
			var lImageWidth = lImage.Width;
			var lImageHeight = lImage.Height;

			// Portrait images swap the target box to portrait as well. _Size is a struct passed by
			// value, so the caller's size does not change.
			if (lImageWidth < lImageHeight)
			{
				//swap width and height of thumbnail
				var lTemp = _Size.Width;
				_Size.Width = _Size.Height;
				_Size.Height = lTemp;
			}

			int lSourceX = 0, lSourceY = 0;
			float lSourceRatio, lScaleFactor, lDestinyRatio;
			int lDestinyWidth, lDestinyHeight;

			lSourceRatio = (float)_Size.Width / lImageWidth;
			lDestinyRatio = (float)_Size.Height / lImageHeight;


			// The smaller ratio wins, so the image fits in both directions, and the spare space on
			// the other axis is split evenly as a centring offset.
			if (lDestinyRatio < lSourceRatio)
			{
				lScaleFactor = lDestinyRatio;
				lSourceX = Convert.ToInt32((_Size.Width - (lImageWidth * lScaleFactor)) / 2);
			}
			else
			{
				lScaleFactor = lSourceRatio;
				lSourceY = Convert.ToInt32((_Size.Height - (lImageHeight * lScaleFactor)) / 2);
			}

			lDestinyWidth = (int)(lImageWidth * lScaleFactor);
			lDestinyHeight = (int)(lImageHeight * lScaleFactor);

			// The 24-bit bitmap has no alpha channel, so the white fill is what shows in the
			// unused margins.
			Bitmap lBitMap = new Bitmap(_Size.Width, _Size.Height, PixelFormat.Format24bppRgb);

			lBitMap.SetResolution(lImage.HorizontalResolution, lImage.VerticalResolution);

			Graphics lGraphics = Graphics.FromImage(lBitMap);
			lGraphics.Clear(Color.White);
			lGraphics.InterpolationMode = InterpolationMode.High;

			lGraphics.DrawImage(lImage, new Rectangle(lSourceX, lSourceY, lDestinyWidth, lDestinyHeight),
				new Rectangle(0, 0, lImageWidth, lImageHeight), GraphicsUnit.Pixel);

			lGraphics.Dispose();

			// The input image is disposed here, so callers must not use _Image after this call.
			lImage.Dispose();

			return lBitMap;
		}

		#endregion


		#region Events

		public event PropertyChangedEventHandler PropertyChanged;


		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			var handler = this.PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
