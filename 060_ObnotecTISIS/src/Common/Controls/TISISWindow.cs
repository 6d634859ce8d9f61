/*
 * A base window class that adds keyboard shortcuts to every window derived from it. Ctrl+Right and
 * Ctrl+Left step the application language forward or back through the available list, wrapping at
 * either end. Alt+Shift+Q saves a PNG of the window in every available language. It asks for a
 * folder and a file name prefix, then a background task switches the language on the UI thread,
 * waits, captures the window and finally restores the language it started with. The folder and the
 * counter are static, so all windows in the process share them.
 */
using Obnotec.TISIS.Localization.Data;
using MahApps.Metro.Controls;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Obnotec.TISIS.Common.Controls
{
    public class TISISWindow: MetroWindow
    {
        public TISISWindow()
        {
            // Subscribing here gives every derived window these shortcuts without further setup.
            KeyDown += TISISWindow_KeyDown;
        }

        /// <summary>
        /// An empty value means no folder has been chosen yet. Once chosen, the folder is reused
        /// for the rest of the process.
        /// </summary>
        private static string s_ScreenshotsPath = "";
        /// <summary>
        /// Supplies a file name when the prefix is left blank.
        /// </summary>
        private static int s_ScreenshotCount = 0;

        private void TISISWindow_KeyDown(object sender, KeyEventArgs _E)
        {
            // Modifiers is compared with ==, so Ctrl+Shift+Right does not match; only Control
            // alone does.
            if ((Keyboard.Modifiers == ModifierKeys.Control) && (_E.Key == Key.Right))
            {
                // With 3 languages at index 2, (2+1)%3 gives 0, the first language. A current
                // language missing from the list gives IndexOf -1, which also maps to 0.
                int i = (TISISLocalization.AvailableLanguages.IndexOf(TISISLocalization.Language) + 1) % TISISLocalization.AvailableLanguages.Count;
                TISISLocalization.Language = TISISLocalization.AvailableLanguages[i];
            }
            else if ((Keyboard.Modifiers == ModifierKeys.Control) && (_E.Key == Key.Left))
            {
                int i = TISISLocalization.AvailableLanguages.IndexOf(TISISLocalization.Language) - 1;

                // Index 0 becomes -1 (a missing language becomes -2), and both wrap to the last
                // entry.
                if (i < 0)
                    i = TISISLocalization.AvailableLanguages.Count - 1;

                TISISLocalization.Language = TISISLocalization.AvailableLanguages[i];
            }
            else if ((Keyboard.Modifiers == (ModifierKeys.Alt | ModifierKeys.Shift)) && (_E.Key == Key.Q))
            {
                KeyCaptureWindow();
            }
        }

        private void KeyCaptureWindow()
        {
            TISISWindow cW = this;

            // If the folder dialog is cancelled, the path stays empty, nothing is captured, and
            // the next shortcut asks again.
            if(String.IsNullOrEmpty(s_ScreenshotsPath))
            {
                System.Windows.Forms.FolderBrowserDialog cDialog;
                cDialog = new System.Windows.Forms.FolderBrowserDialog();

                if(cDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    s_ScreenshotsPath = cDialog.SelectedPath;
                }
            }

            if(!String.IsNullOrEmpty(s_ScreenshotsPath))
            {
                string cBaseFileName = CaptionCombo(@"Screenshot name prefix", "Screenshot_");

                // A cancelled or blank prefix falls back to the counter, for example "0" the first
                // time. The task below increments the counter again, so later blank-prefix runs
                // get a new number.
                if(String.IsNullOrEmpty(cBaseFileName))
                {
                    cBaseFileName = (s_ScreenshotCount++).ToString();
                }

                // The work runs off the UI thread so the dispatcher stays free to apply each
                // language change and lay out the window. All UI access goes through
                // Dispatcher.Invoke.
                new Task(new Action(() =>
                {
                    Language cOriginalLanguage = TISISLocalization.Language;
                    s_ScreenshotCount++;

                    foreach(Language cLanguage in TISISLocalization.AvailableLanguages)
                    {
                        // At ContextIdle priority this runs after queued higher-priority work. The
                        // following sleep gives bindings and rendering time to show the new
                        // language before capture.
                        cW.Dispatcher.Invoke(DispatcherPriority.ContextIdle, () =>
                        {
                            TISISLocalization.Language = cLanguage;
                            cW.UpdateLayout();
                        });

                        Thread.Sleep(500);

                        Dispatcher cDispatcher = cW.Dispatcher;
                        cDispatcher.Invoke(DispatcherPriority.ContextIdle, () =>
                        {
                            // Each language gets its own subfolder named by its LCID, with the
                            // same file name in each; File.Create overwrites an existing file.
                            TISISWindow.CreateBitmapFromWindow(cW, Path.Combine(s_ScreenshotsPath, TISISLocalization.Language.LCID.ToString(), cBaseFileName + ".png"));
                        });
                    }

                    cW.Dispatcher.Invoke(DispatcherPriority.ContextIdle, () =>
                    {
                        TISISLocalization.Language = cOriginalLanguage;
                        cW.UpdateLayout();
                        MessageBox.Show(cW, "Screenshots saved.", "", MessageBoxButton.OK);
                    });
                })).Start();
            }
        }

        /// <summary>
        /// Returns silently on a null window or empty name and creates the target directory if
        /// needed. The bitmap is 96 DPI, sized to ActualWidth by ActualHeight truncated to whole
        /// pixels.
        /// </summary>
        public static void CreateBitmapFromWindow(Window target, string fileName)
        {
            if (target == null || string.IsNullOrEmpty(fileName))
                return;

            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            var windowRect = VisualTreeHelper.GetDescendantBounds(target);
            var rtb = new RenderTargetBitmap((int)target.ActualWidth, (int)target.ActualHeight, 96, 96, PixelFormats.Default);
            var drawingVisual = new DrawingVisual();
            using (DrawingContext context = drawingVisual.RenderOpen())
            {
                // Painting the window through a VisualBrush into a rectangle at the origin draws
                // its content from 0,0 of the bitmap.
                context.DrawRectangle(new VisualBrush(target), null, new Rect(new System.Windows.Point(), windowRect.Size));
            }
            rtb.Render(drawingVisual);

            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(rtb));

            using (Stream stream = System.IO.File.Create(fileName))
            {
                pngEncoder.Save(stream);
            }
        }

 
        /// <summary>
        /// Shows a modal WinForms prompt whose title is captionOption and whose label is caption.
        /// It returns the typed text only on OK, and an empty string when the form is closed any
        /// other way.
        /// </summary>
        private string CaptionCombo(string caption, string captionOption)
        {
            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            form.Width = 400;
            form.Height = 120;
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.Text = captionOption;
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Left = 5;
            label.Top = 10;
            label.Text = caption;

            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            textBox.Left = 110;
            textBox.Top = 10;
            textBox.Width = 270;

            System.Windows.Forms.Button okButton = new System.Windows.Forms.Button();
            okButton.Text = "OK";
            okButton.Left = 305;
            okButton.Width = 75;
            okButton.Top = 40;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Click += (sender, e) => form.Close();

            form.Controls.Add(textBox);
            form.Controls.Add(okButton);
            form.Controls.Add(label);
            // Makes Enter confirm the prompt like the OK button.
            form.AcceptButton = okButton;

            return (form.ShowDialog() == System.Windows.Forms.DialogResult.OK ? textBox.Text : "");
        }
    }
}
