/*
 * Waits the given delay, copies the primary screen into a bitmap, then asks the user where to save
 * it as a PNG under a timestamped default name. Nothing is written if the dialog is not confirmed.
 */
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Obnotec.TISIS.Utilities
{
	/// <summary>
	/// Utilities to process screenshot
	/// </summary>
	public static class ScreenshotUtilities
	{
		#region Methods
		#region Public
		/// <summary>
		/// Take a screenshot, delayed by a given amount of time
		/// </summary>
		public static async Task ScreenshotUtilitiesAsync( int _DelayMS )
		{
			// Task.Delay throws ArgumentOutOfRangeException for negatives other than -1, which
			// waits forever.
			await Task.Delay( _DelayMS );

			var ScreenshotSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds;

			var ScreenshotWidth = ScreenshotSize.Width;
			var ScreenshotHeight = ScreenshotSize.Height;

			System.Drawing.Bitmap ScreenShotBmp;
			ScreenShotBmp = new System.Drawing.Bitmap( ScreenshotWidth, ScreenshotHeight );

			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( ScreenShotBmp );
			// Copies from screen coordinates 0,0, at the primary screen's size, into the bitmap's
			// top-left corner.
			g.CopyFromScreen( 0, 0,
				0, 0,
				ScreenShotBmp.Size );

			// Time uses hyphens because colons are invalid in Windows file names.
			var FileName = DateTime.Now.ToString( "yyyy-MM-dd HH-mm-ss" );

			var SaveDiag = new System.Windows.Forms.SaveFileDialog();
			SaveDiag.Filter = "PNG (*.png)|*.png";
			SaveDiag.FileName = $"Obnotec TISIS {FileName}.png";

			if( SaveDiag.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				ScreenShotBmp.Save( SaveDiag.FileName,
					System.Drawing.Imaging.ImageFormat.Png );
			}
		}
		#endregion	// Public
		#endregion	// Methods
	}
}
