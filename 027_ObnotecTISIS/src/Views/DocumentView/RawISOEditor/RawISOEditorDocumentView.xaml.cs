/*
 * Hosts a raw ISO editor document as a closable top-level WPF view whose only sub-view is a
 * RawISOEditionMainView. The constructor creates that sub-view, but Initialize must run next to
 * pass it the main view model and the document and to set the first label. While a document is
 * attached, the control listens to its command manager and rewrites the label with a " *" marker
 * whenever CanUndo changes. Dispose disposes the sub-views and drops that subscription. Closing
 * asks to save when undo history exists, and keyboard shortcuts act only for the PROGRAMMER role.
 */
#region UsingDirectives

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Keyboard.Common;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Views.EditionView;
using Obnotec.TISIS.Views.RawISOEditorView;

#endregion

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
	/// <summary>
	/// Logique d'interaction pour RawISOEditorDocumentView.xaml
	/// </summary>
	public partial class RawISOEditorDocumentView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Variables

		private MainViewModel mMainViewModel;
		private RawISOEditorDocument mDocument;
		private string mLabel;
		private bool mVisibleInMainMenu;
		/// <summary>
		/// Created in the constructor and holding the one editor sub-view; Show and Initialize both
		/// walk it.
		/// </summary>
		private ObservableCollection<IView> mSubViews;
		private bool mIsChildExpanded;
		private bool mIsSelected;

		private RawISOEditionMainView mRawISOEditionMainView;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		/// <param name="_Document">Document ISO</param>
		public RawISOEditorDocumentView(RawISOEditorDocument _Document)
		{
			InitializeComponent();
			// Bindings in the XAML resolve against this control's own properties, such as Label.
			DataContext = this;
			// Assigning through the property, not the field, also subscribes to the document's
			// command manager.
			Document = _Document;
			mSubViews = new ObservableCollection<IView>();

			RawISOEditionMainView = new RawISOEditionMainView();

			// The editor is kept out of the main menu; Show reaches it as the first sub-view
			// instead.
			RawISOEditionMainView.VisibleInMainMenu = false;
			mSubViews.Add(RawISOEditionMainView);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Main view model
		/// </summary>
		public MainViewModel MainViewModel
		{
			get { return mMainViewModel;
			}
			set
			{
				mMainViewModel = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Document d'édition ISO brut.
		/// </summary>
		public RawISOEditorDocument Document
		{
			get { return mDocument;
			}
			set
			{
				// The old document's command manager is unhooked before replacement so a discarded
				// document stops rewriting this label; removing a new delegate instance works
				// because delegate equality compares target and method.
				if (mDocument != null)
				{
					mDocument.CommandsManager.PropertyChanged -= new PropertyChangedEventHandler(CommandManager_PropertyChanged);
				}
				mDocument = value;
				if (mDocument != null)
				{
					mDocument.CommandsManager.PropertyChanged += new PropertyChangedEventHandler(CommandManager_PropertyChanged);
				}
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Only CanUndo changes are handled, so the " *" marker tracks whether undo history exists,
		/// not whether the file differs from disk.
		/// </summary>
		private void CommandManager_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == "CanUndo")
			{
				OnLabelChanged(Document.FilePath, Document.CommandsManager.CanUndo);
			}
		}

		/// <summary>
		/// Editeur de code ISO.
		/// </summary>
		public RawISOEditionMainView RawISOEditionMainView
		{
			get { return mRawISOEditionMainView;
			}
			set
			{
				mRawISOEditionMainView = value;
				OnPropertyChanged();
			}
		}

		public void Dispose()
		{
			// Every sub-view is disposed before the handler is detached; Document itself is left
			// assigned.
			foreach (IView lSubView in SubViews)
			{
				lSubView.Dispose();
			}

			if (mDocument != null)
			{
				mDocument.CommandsManager.PropertyChanged -= new PropertyChangedEventHandler(CommandManager_PropertyChanged);
			}
		}
		
		public string Label
		{
			get { return mLabel;
			}
			// Only OnLabelChanged sets the label.
			private set
			{
				mLabel = value;
				OnPropertyChanged();
			}
		}

		public UserControl View
		{
			get { return this;
			}
		}

		public UserControl MenuBar
		{
			get
			{
				// A new menu bar is built on every read, sharing the current MainViewModel.
				EditionMenuBar lEditionMenuBar = new EditionMenuBar();
				lEditionMenuBar.MainViewModel = MainViewModel;
				return lEditionMenuBar;
			}
		}

		public void Show()
		{
			// Does nothing until Initialize has supplied MainViewModel.
			if (MainViewModel != null == true)
			{
				MainViewModel.SelectedView = SubViews.FirstOrDefault();
			}
		}

		public void Hide()
		{
		}

		public ImageSource Image
		{
			get
			{
				// Only a null FilePath picks the new-file icon; any other path picks the editor
				// icon.
				if (Document.FilePath != null == true)
				{
					BitmapImage lBitmapImage = new BitmapImage();
					lBitmapImage.BeginInit();
					lBitmapImage.UriSource = new Uri("pack://application:,,,/Images/TISISImages/RawISOEditorIcon.png");
					lBitmapImage.EndInit();
					return lBitmapImage;
				}
				else
				{
					BitmapImage lBitmapImage = new BitmapImage();
					lBitmapImage.BeginInit();
					lBitmapImage.UriSource = new Uri("pack://application:,,,/Images/NewFileIcon.png");
					lBitmapImage.EndInit();
					return lBitmapImage;
				}
			}
		}

		public ImageSource ImageSelected
		{
			get
			{
				// Same choice as Image, so the selected and unselected icons are identical.
				if (Document.FilePath != null == true)
				{
					BitmapImage lBitmapImage = new BitmapImage();
					lBitmapImage.BeginInit();
					lBitmapImage.UriSource = new Uri("pack://application:,,,/Images/TISISImages/RawISOEditorIcon.png");
					lBitmapImage.EndInit();
					return lBitmapImage;
				}
				else
				{
					BitmapImage lBitmapImage = new BitmapImage();
					lBitmapImage.BeginInit();
					lBitmapImage.UriSource = new Uri("pack://application:,,,/Images/NewFileIcon.png");
					lBitmapImage.EndInit();
					return lBitmapImage;
				}
			}
		}

		public EnumViewAlignment Alignment
		{
			get { return EnumViewAlignment.Center;
			}
		}

		public bool VisibleInMainMenu
		{
			get { return mVisibleInMainMenu;
			}
			set
			{
				mVisibleInMainMenu = value;
				OnPropertyChanged();
			}
		}

		public void Initialize(MainViewModel _MainViewModel)
		{
			MainViewModel = _MainViewModel;

			foreach (IView lView in SubViews)
			{
				// The editor sub-view receives the document before its own Initialize runs, so it
				// can use it there.
				if (lView as RawISOEditionMainView != null)
				{
					(lView as RawISOEditionMainView).Document = Document;
				}

				lView.Initialize(_MainViewModel);
			}

			// The first label is always shown unmodified, whatever the command manager's CanUndo
			// says.
			OnLabelChanged(Document.FilePath, false);
		}

		/// <summary>
		/// Builds the label from the file name alone, or the localized "NewFile" text for a null or
		/// empty path, then appends " *" when modified; for example "D:\jobs\part.iso" with
		/// _Modified true gives "part.iso *".
		/// </summary>
		private void OnLabelChanged(string _FilePath, bool _Modified)
		{
			string lLabel = "";
			if (!String.IsNullOrEmpty(_FilePath))
			{
				lLabel = Path.GetFileName(_FilePath);
			}
			else
			{
				lLabel = Localizer.GetString("NewFile", false);
			}

			if (_Modified)
			{
				lLabel += " *";
			}

			Label = lLabel;
		}

		public ObservableCollection<IView> SubViews
		{
			get { return mSubViews;
			}
		}

		public bool IsChildExpanded
		{
			get { return mIsChildExpanded;
			}
			set
			{
				mIsChildExpanded = value;
				OnPropertyChanged();
			}
		}

		public bool IsSelected
		{
			get { return mIsSelected;
			}
			set
			{
				mIsSelected = value;
				OnPropertyChanged();
				OnSelectedChanged(mIsSelected);
			}
		}

		public bool IsClosable
		{
			get { return true;
			}
		}

		public bool Close()
		{
			bool lIsClosed = true;

			// Without undo history the document closes with no prompt.
			if (Document.CommandsManager.CanUndo)
			{
				// The view is selected first so the user sees which document the question is
				// about.
				MainViewModel.SelectedView = this;

				MessageBoxResult lMessageResult = MessageBox.Show(Localizer.GetString("ClosingDocumentQuestion", false),
					Document.FilePath, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
				// Yes saves and stays open if saving fails; No closes and discards changes; Cancel
				// or dismissing the box keeps the document open.
				if (lMessageResult == MessageBoxResult.Yes)
				{
					if (!Document.SaveDocument())
					{
						lIsClosed = false;
					}
				}
				else if (lMessageResult == MessageBoxResult.No)
				{
				}
				else
				{
					lIsClosed = false;
				}
			}

			if (lIsClosed)
			{
				// The main view model drops the document only on confirmed closing; the return
				// value tells the caller which way it went.
				MainViewModel.CloseDocument(Document);
			}

			return lIsClosed;
		}
		

		public WindowCommands LeftWindowCommands
		{
			get
			{
				// A new set of window commands is built on every read and bound to the current
				// document.
				RawISOEditorDocumentViewWindowCommands lRawISO2DViewWindowCommands = new RawISOEditorDocumentViewWindowCommands();
				lRawISO2DViewWindowCommands.MainViewModel = MainViewModel;
				lRawISO2DViewWindowCommands.CurrentDocument = Document;
				return lRawISO2DViewWindowCommands;
			}
		}

		public WindowCommands RightWindowCommands
		{
			get { return new WindowCommands();
			}
		}

		public FlyoutsControl Flyouts
		{
			get { return new FlyoutsControl();
			}
		}

		public Brush MainMenuSelectedColor
		{
			// The brush copies the resource's color, so the resource must exist and be a
			// SolidColorBrush or this getter throws.
			get { return new SolidColorBrush((Application.Current.Resources["MainMenuSelectedColor"] as SolidColorBrush).Color);
			}
		}

		public Brush MainMenuColor
		{
			get { return new SolidColorBrush((Application.Current.Resources["MainMenuColor"] as SolidColorBrush).Color);
			}
		}

		/// <summary>
		/// Shortcuts are checked in order and the first match returns; any role other than
		/// PROGRAMMER ignores every shortcut here.
		/// </summary>
		public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs)
		{
			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.SaveCurrentFile)
				{
					Document.SaveCurrentDocument();
					return;
				}
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER && KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.SaveAllFiles)
			{
				// Save-all reaches only this document, through SaveDocument rather than
				// SaveCurrentDocument.
				Document.SaveDocument();
				return;
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.Undo)
				{
					// The key is consumed even when there is nothing to undo.
					if (Document.CommandsManager.CanUndo == true)
					{
						(Document).CommandsManager.Undo();
					}
					return;
				}
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.Redo)
				{
					// As with undo, the key is consumed even when there is nothing to redo.
					if (Document.CommandsManager.CanRedo == true)
					{
						(Document).CommandsManager.Redo();
					}
					return;
				}
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.CloseCurrentFile)
				{
					Close();
					return;
				}
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.CloseAllFiles)
				{
					// Close-all closes only this view, with the same save prompt as a single
					// close.
					Close();
					return;
				}
			}

			if (RolesAccessAssistant.GetCurrentRole() == ERole.PROGRAMMER)
			{
				if (KeyboardShortcutHelper.GetEKeyBoardShortcutActionFromEvent(_EventArgs) == EKeyBoardShortcutAction.PrintCurrentFile)
				{
					// Printing is the last check, so no return is needed after it.
					Document.Print();
				}
			}
		}

		public bool IsLiteView
		{
			get { return false;
			}
		}

		public UserControl ViewControlContext
		{
			get { return null;
			}
		}
		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copying the handler to a local keeps it from becoming null between the check and the
			// call if the last subscriber leaves; CallerMemberName fills in the calling property's
			// name.
			PropertyChangedEventHandler lHandler = PropertyChanged;
			if (lHandler == null)
			{
				return;
			}
			lHandler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
