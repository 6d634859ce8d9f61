/*
 * Shows a PDF user manual in a window whose close is turned into a hide, so the same instance and
 * its loaded document can be shown again. On the first Loaded event it picks a PDF stored beside
 * the executing assembly according to the current language's LCID. It opens that file in the PDF
 * panel and zooms in once. Later Loaded events do nothing because of m_ManualDisplayed.
 */
using MahApps.Metro.Controls;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.ComponentModel;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff.Help
{
	/// <summary>
	/// Interaction logic for HelpWindow.xaml
	/// </summary>
	public partial class HelpWindow : MetroWindow
	{
		/// <summary>
		/// Set after the first load attempt, even when opening the file failed, so a hidden and
		/// reshown window neither reloads the manual nor repeats an error message.
		/// </summary>
		private bool m_ManualDisplayed;
		public HelpWindow()
		{
			InitializeComponent();
		}

		private void HelpWindow_OnClosing(object _Sender, CancelEventArgs _E)
		{
			// Resets the private _isClosing field of Window through reflection when that field
			// exists; the close is cancelled and the window hidden either way.
			FieldInfo field = typeof(Window).GetField("_isClosing", System.Reflection.BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null)
				field.SetValue(_Sender, false);
			_E.Cancel = true;
			Window window = _Sender as Window;
			if (window != null)
				window.Hide();
		}

		private void HelpWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			if (!m_ManualDisplayed)
			{
				string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
				                               @"TISISCompareONLINEHELP.pdf");

				// Any LCID not matched below keeps the default file name chosen above.
				switch (LocalizationManager.CurrentLanguage.LCID)
				{
					case 12: //French
						filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
						                        @"TISISCompareGUIDE.pdf");
						break;
					case 10: //Spanish
						filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
						                        @"TISISCompareGUIAA.pdf");
						break;
					case 7: //German
						filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
						                        @"TISISCompareBENUTZERHANDBUCH.pdf");
						break;
					case 16: //Italian
						filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
						                        @"TISISCompareGUIDOUTENTE.pdf");
						break;
				}

				try
				{
					this.m_MoonPdfPanel.OpenFile(filePath);
					this.m_MoonPdfPanel.ZoomIn();
				}
				catch (Exception _Ex)
				{
					// A missing manual gets its own message naming the full path; any other
					// failure shows only the exception text.
					if (_Ex is FileNotFoundException)
					{
						MessageBoxResult res = MessageBox.Show(String.Format(@"The file {0} was not found.", filePath));
					}
					else
					{
						MessageBox.Show(_Ex.Message);
					}
				}

				m_ManualDisplayed = true;
			}
		}
	}
}
