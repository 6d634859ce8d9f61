/*
 * A WPF dialog for transferring a document's program, acting as its own binding source. It shows
 * one step control at a time, starting with the transfer-type choice, and lists the removable
 * drives found when it opens. It also tracks whether the current user may export to USB. The
 * constructor subscribes to the rights-changed event and Dispose unsubscribes, so Dispose must be
 * called to detach the window from that event.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TISIS.UserRights.Data.Right;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization.Extension;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.Transfer
{
	/// <summary>
	/// Interaction logic for TransferProgramWindow.xaml
	/// </summary>
	public partial class TransferProgramWindow : TISISWindow, System.ComponentModel.INotifyPropertyChanged, IDisposable
	{
		private TRIMachine m_SelectedMachine;
		private DocumentBase m_Document;
		private MainViewModel m_MainViewModel;
		private UserControl m_SelectedStep;

		private RemovableDrive m_SelectedRemovableDrive;

		private bool m_CanExportToUSB;
		private ObservableCollection<RemovableDrive> m_RemovableDrives;

		public TransferProgramWindow(MainViewModel _MainViewModel, DocumentBase _Document)
		{
			// Set before InitializeComponent so bindings in the markup resolve against this
			// window's properties.
			DataContext = this;

			// Document must be assigned before SelectedMachine, because the SelectedMachine setter
			// writes into Document.TISISDocumentInternal and would throw on a null document.
			Document = _Document;
			MainViewModel = _MainViewModel;
			SelectedMachine = Document.TISISDocumentInternal.TargetMachine;

			SelectedStep = new ChooseTransferTypeStep(this);

			// The collection must exist before InitializeDrives, which clears it and adds to it.
			RemovableDrives = new ObservableCollection<RemovableDrive>();
			// The flag is read once here, and the rights-changed handler refreshes it afterwards.
			CanExportToUSB = UserRightsManager.Current.HasRight(UserRightsEnum.TransferProgramToUSB);
			UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;

			InitializeDrives();
			InitializeComponent();
		}

		private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _E)
		{
			CanExportToUSB = UserRightsManager.Current.HasRight(UserRightsEnum.TransferProgramToUSB);
		}

		/// <summary>
		/// Rebuilds the drive list from the drives present right now. Only ready drives of
		/// removable type are added, so a card reader with no card inserted is skipped.
		/// </summary>
		private void InitializeDrives()
		{
			RemovableDrives.Clear();
			var _Drives = DriveInfo.GetDrives();
			for (int i = 0; i < _Drives.Length; i++)
			{
				var _Drive = _Drives[i];
				// IsReady is checked first because reading VolumeLabel from a drive that is not
				// ready throws.
				if (_Drive.IsReady)
				{
					if (_Drive.DriveType == DriveType.Removable)
					{
						var _Collection = this.RemovableDrives;
						var _RemovableDrive = new RemovableDrive();
						_RemovableDrive.Label = _Drive.VolumeLabel;
						_RemovableDrive.Path = _Drive.RootDirectory.FullName;
						_Collection.Add(_RemovableDrive);
					}
				}
			}
		}

		public ObservableCollection<RemovableDrive> RemovableDrives
		{
			get => m_RemovableDrives;
			set
			{
				m_RemovableDrives = value;
				OnPropertyChanged("TITLEDUSBWRITE");
			}
		}

		public TRIMachine SelectedMachine
		{
			get => m_SelectedMachine;
			set
			{
				m_SelectedMachine = value;
				OnPropertyChanged("Machine_Selection_Label");

				// Writing the value back keeps the document's target machine equal to the
				// selection.
				Document.TISISDocumentInternal.TargetMachine = value;
			}
		}

		public RemovableDrive SelectedRemovableDrive
		{
			get => m_SelectedRemovableDrive;
			set
			{
				m_SelectedRemovableDrive = value;
				OnPropertyChanged("Drive_Selection_Label");
			}
		}

		public UserControl SelectedStep
		{
			get => m_SelectedStep;
			set
			{
				m_SelectedStep = value;
				OnPropertyChanged();
			}
		}

		public bool CanExportToUSB
		{
			get => m_CanExportToUSB;
			set
			{
				m_CanExportToUSB = value;
				OnPropertyChanged("CanImportExport");
			}
		}

		public DocumentBase Document
		{
			get => m_Document;
			set
			{
				m_Document = value;
				OnPropertyChanged("TransferProgramWindow_NewDocument_Name_Text");
			}
		}

		public MainViewModel MainViewModel
		{
			get => m_MainViewModel;
			set
			{
				m_MainViewModel = value;
				OnPropertyChanged("Workspace_MenuItem_MenuItem_Text");
			}
		}

		#region Implementation of INotifyPropertyChanged

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no argument, CallerMemberName supplies the calling member's name, so the
		/// SelectedStep setter raises "SelectedStep".
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
		}

		#endregion Implementation of INotifyPropertyChanged

		private void TransferProgramWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
		{
			if (_E.Key == Key.Escape) 
			{ 
				DialogResult = false;
				Close();
			}
		}

		/// <summary>
		/// Only detaches the rights handler; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
		}
	}
}
