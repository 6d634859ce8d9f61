/*
 * Modal dialog for entering an external application's name, executable path and arguments. The
 * caller fills the three properties before ShowDialog and reads them back afterwards, using them
 * only when ShowDialog returns true: OK sets DialogResult to true and Cancel sets it to false.
 * Each property raises PropertyChanged, so bound fields follow values set in code, such as a path
 * picked with the browse button.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Settings.TISISPilot
{
    /// <summary>
    /// Logique d'interaction pour ExternalApplicationEditDialog.xaml
    /// </summary>
	public partial class ExternalApplicationEditDialog : TISISWindow, INotifyPropertyChanged
    {
		private string mApplicationName;
		private string mApplicationPath;
		private string mApplicationArguments;

		public ExternalApplicationEditDialog()
		{
			InitializeComponent();
		}

		public string ApplicationName
		{
			get { return mApplicationName; }
			set
			{
				mApplicationName = value;
				OnPropertyChanged(nameof(ApplicationName));
			}
		}

		public string ApplicationPath
		{
			get { return mApplicationPath; }
			set
			{
				mApplicationPath = value;
				OnPropertyChanged(nameof(ApplicationPath));
			}
		}

		public string ApplicationArguments
		{
			get { return mApplicationArguments; }
			set
			{
				mApplicationArguments = value;
				OnPropertyChanged(nameof(ApplicationArguments));
			}
		}

		private void ButtonBrowserPath_OnClick(object _Sender, RoutedEventArgs _E)
		{
			Microsoft.Win32.OpenFileDialog LOpenFileDialog = new Microsoft.Win32.OpenFileDialog();
			// ShowDialog returns a nullable bool; only an explicit true replaces the path, so
			// cancelling the file picker keeps the old value.
			if (LOpenFileDialog.ShowDialog() == true)
			{
				ApplicationPath = LOpenFileDialog.FileName;
			}
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string _PropertyName)
		{
			// Copying the handler first means a subscriber removed between the check and the call
			// cannot cause a null invocation.
			PropertyChangedEventHandler LPropertyChanged = PropertyChanged;
			if (LPropertyChanged != null)
				LPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion //INotifyPropertyChanged

		private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
		{
			DialogResult = false;
			Close();
		}

		private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
		{
			DialogResult = true;
			Close();
		}
	}
}
