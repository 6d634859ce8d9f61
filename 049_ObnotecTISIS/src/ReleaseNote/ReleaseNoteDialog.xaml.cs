/*
 * Window that lists release notes and closes on OK. The list is exposed as a property that raises
 * PropertyChanged, so XAML bindings can read it and follow replacements.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.ReleaseNote.Data;

namespace Obnotec.TISIS.ReleaseNote
{
	/// <summary>
	/// Logique d'interaction pour ReleaseNoteDialog.xaml
	/// </summary>
	public partial class ReleaseNoteDialog : TISISWindow, INotifyPropertyChanged
	{
		private List<Common.ReleaseNote.Data.ReleaseNote> mReleaseNotes;

		#region Properties
		public List<Common.ReleaseNote.Data.ReleaseNote> ReleaseNotes
		{
			get { return mReleaseNotes; }
			set
			{
				mReleaseNotes = value;
				OnPropertyChanged();
			}
		}
		#endregion // Properties

		public ReleaseNoteDialog(List<Common.ReleaseNote.Data.ReleaseNote> _ReleaseNotes)
		{
			// The list is assigned before InitializeComponent, so it already holds the notes when
			// the XAML is loaded.
			ReleaseNotes = _ReleaseNotes;
			InitializeComponent();
		}

		private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
		{
			Close();
		}

		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the caller's name, so the ReleaseNotes setter raises the event
		/// for "ReleaseNotes".
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion // INotifyPropertyChanged
	}
}
