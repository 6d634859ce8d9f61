namespace Obnotec.TISIS.Printing
{
	using System;
	using System.Windows.Media.Imaging;

	public static partial class PrintHelper
	{
		/// <summary>
		/// Loads the image at the given file name or URI, fully read so the file is not kept open.
		/// No name gives no image.
		/// </summary>
		public static BitmapImage LoadImage(string _FileName)
		{
			if (string.IsNullOrEmpty(_FileName))
			{
				return null;
			}

			BitmapImage image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.OnLoad;
			image.UriSource = new Uri(_FileName, UriKind.RelativeOrAbsolute);
			image.EndInit();
			return image;
		}
	}

	public partial class PrintConfiguration
	{
		/// <summary>The logo's file name or URI text (<see cref="PrintLogoPath"/>).</summary>
		public string LogoFileName
		{
			get
			{
				Uri path = this.PrintLogoPath;
				if (path == null)
				{
					return null;
				}

				return path.IsAbsoluteUri && path.IsFile ? path.LocalPath : path.OriginalString;
			}
		}
	}
}
