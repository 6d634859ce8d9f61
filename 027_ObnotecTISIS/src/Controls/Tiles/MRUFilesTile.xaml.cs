#pragma warning disable 1591

namespace Obnotec.TISIS.Controls.Tiles
{
	using MRU;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using TISIS.MachineBackend.Base;
	using Obnotec.TISIS.Document;
	
	/// <summary>
	/// Interaction logic for MRUFilesTile.xaml
	/// </summary>
	public partial class MRUFilesTile : Tile, INotifyPropertyChanged
	{
		//	Fields

		#region Private fields
		/// <summary>
		/// Current program document
		/// </summary>
		private ProgramDocumentBase _currentDocument = null;

        private double _listViewWidth = 0;

        /// <summary>
        /// Property changed event
        /// </summary>
        private PropertyChangedEventHandler _PropertyChanged = null;
		#endregion

		#region Constructors

		public MRUFilesTile()
		{
			InitializeComponent();
		}
		#endregion

		#region Dependency Properties

		/// <summary>
		/// AffectsRender makes a new view model trigger a redraw of the tile.
		/// </summary>
		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(MRUFilesTile), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
		#endregion

		#region Properties

		/// <summary>
		/// Program document
		/// </summary>
		public ProgramDocumentBase Document
		{
			get { return _currentDocument; }

			set
			{
				_currentDocument = value;

				OnPropertyChanged(nameof(Document));
			}
		} 

		public MainViewModel MainViewModel
		{
			get { return (MainViewModel)GetValue(MainViewModelProperty); }
			set { SetValue(MainViewModelProperty, value); }
		}
		#endregion

		//	Event handlers

		#region MRU file event handlers

		/// <summary>
		/// Check for selection change of the MRU File list
		/// </summary>
		private void FileList_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
		{
			//	C o d e

			if(_E.AddedItems != null)
			{
				// Only the first added item is used; the list is cleared after every pick, so at
				// most one entry is selected at a time.
				if(_E.AddedItems.Count > 0)
				{
					MRUFile mru = (MRUFile)_E.AddedItems[0];

					if(File.Exists(mru.File))
					{
						var newDoc = MainViewModel.OpenDocument(Document, mru.File, false, false, false, false);
					}
					else
					{
						// Files no longer on disk go to the recent-files manager instead of being
						// opened, so a missing path never reaches OpenDocument.
						var retB = MRUManager.OpenMRUFile(Document.MainWindow.Application, mru);
					}
				}
			}

			// Clearing the selection lets the same entry be picked again, since re-clicking an
			// already selected item raises no SelectionChanged. Setting it to null raises this
			// handler once more with no added items, so the Count check skips that pass.
			fileList.SelectedItem = null;
		}
		#endregion

		#region Delete MRU button event handler

		/// <summary>
		/// GUI "Delete MRU" button got clicked
		/// </summary>
		private void ButtonDeleteMRU_OnClick(object _Sender, RoutedEventArgs _E)
		{
			//	C o d e

			//	The real file will not be deleted, only records from XML file

			if(MessageBox.Show(Application.Current.MainWindow, Obnotec.TISIS.Shared.Localization.LocalizationProvider.CurrentLanguageFile.LocalizationDictionary["MessageDeleteMRU"], "", MessageBoxButton.YesNo, MessageBoxImage.None) == MessageBoxResult.Yes)
			{
				//	Remove all MRU files records from all.xml file
				MRUManager.DeleteAllMRUFilesFromXmlForApp(Document.MainWindow.Application);

				//	Refresh MRUFiles UI list
				MainWindow.AddMRUDataToMainWindow(Document.MainWindow);
			}
		}
		#endregion

        public double ListViewWidth
        {
            get
            {
                return _listViewWidth;
            }
            set
            {
                _listViewWidth = value;

                OnPropertyChanged(nameof(ListViewWidth));
            }
        }

        private void MRUFilesTile_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the list 10 units narrower than the tile; a 300-wide tile gives 290. Below 10
            // the value goes negative.
            ListViewWidth = ActualWidth - 10;
        }

        #region INotifyChanged
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler handler = _PropertyChanged;
				PropertyChangedEventHandler previous;
				// Lock-free subscribe: retry until no other thread has replaced the delegate
				// between the read and the CompareExchange, so no concurrent add is lost.
				do
				{
					previous = handler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
					handler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, newHandler, previous);
				}
				while(handler != previous);
			}

			remove
			{
				PropertyChangedEventHandler handler = _PropertyChanged;
				PropertyChangedEventHandler previous;
				// Same retry loop as add, so a concurrent add or remove is not overwritten.
				do
				{
					previous = handler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
					handler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, newHandler, previous);
				}
				while(handler != previous);
			}
		}

		//	O p e r a t i o n s

		/// <summary>
		/// Signals that some parameter has been changed
		/// </summary>
		/// <param name="_PropertyName"></param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			//	C o d e

			PropertyChangedEventHandler handler = _PropertyChanged;
			// The handler is copied to a local first, so an unsubscribe on another thread between
			// the check and the call cannot leave a null to invoke.
			if(handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
