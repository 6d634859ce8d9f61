/*
 * Dialog that edits a library's name and folder path, starting from the values passed in. Both
 * values are properties that raise change notifications, so bound controls update when the folder
 * browser sets the path. The OK and Cancel buttons set the window's dialog result and close it,
 * and the caller then reads LibraryName and LibraryPath.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;

namespace Obnotec.TISIS.Controls.Library
{
	public partial class LibraryStorageSettingDialog : INotifyPropertyChanged
	{
		public LibraryStorageSettingDialog(string _LibraryName, string _LibraryPath)
		{
			InitializeComponent();
			LibraryName = _LibraryName;
			LibraryPath = _LibraryPath;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public string                            LibraryName { get { return _LibraryName; } set { _LibraryName = value; OnPropertyChanged("LibraryName"); } }
		public string                            LibraryPath { get { return _LibraryPath; } set { _LibraryPath = value; OnPropertyChanged("LibraryPath"); } }

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		   {
		   PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		   }

		/// <summary>
		/// The path changes only when the folder browser returns OK; cancelling it keeps the
		/// previous path.
		/// </summary>
		private void ButtonBrowsePath_OnClick(object _Sender, RoutedEventArgs _E)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			DialogResult        result = dlg.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				LibraryPath = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// A true result tells the caller of ShowDialog to accept the edited name and path; Cancel
		/// sets false instead.
		/// </summary>
		private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
		{
			DialogResult = true;
			Close();
		}

		private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
		{
			DialogResult = false;
			Close();
		}

		private string _LibraryName;
		private string _LibraryPath;
	}
}
