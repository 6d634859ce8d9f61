using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Right;
using TISIS.Localization;

namespace Obnotec.TISIS.Views.SuccessionView
{
	/// <summary>Succession Main View</summary>
	public partial class SuccessionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		/// <summary>Initializes a new instance of the <see cref="SuccessionMainView"/> class.</summary>
		public SuccessionMainView()
		{
			// The view is its own DataContext, so bindings in the XAML resolve against the
			// properties of this class.
			DataContext = this;
			InitializeComponent();
			_FlyoutsControl = new FlyoutsControl();
			// Changes made in the graph mark the document's error analysis as stale; Show then
			// recomputes the succession errors the next time the view appears.
			successionGraphControl.RequireFullAnalysis += OnRequireFullAnalysis;
		}

		/// <summary>Called when the succession graph requires a full analysis.</summary>
		private void OnRequireFullAnalysis()
		{
			Document.ErrorAnalysis.FullAnalysisRequired = true;
		}

		#region Properties

		/// <summary>Gets or sets the dock alignment.</summary>
		public Dock DockAlignment
		{
			get
			{
				return _DockAlignment;
			}
			set
			{
				_DockAlignment = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets or sets the main view model.</summary>
		/// <value>The main view model.</value>
		public MainViewModel MainViewModel
		{
			get
			{
				return _MainViewModel;
			}
			set
			{
				_MainViewModel = value;
				OnPropertyChanged();
			}
		}

		///<summary>Gets the related PTO document</summary>
		public ProgramDocumentBase Document
		{
			get
			{
				return _Document;
			}
			set
			{
				// Unhooks from the previous document before switching, so a replaced document no
				// longer drives this view's error list.
				if (_Document != null)
				{
					_Document.PropertyChanged -= PtoDocumentOnPropertyChanged;
				}
				_Document = value;
				if (_Document != null)
				{
					_Document.PropertyChanged += PtoDocumentOnPropertyChanged;
				}
				OnPropertyChanged();
			}
		}

		public List<SuccessionErrorBase> SuccessionErrors
		{
			get
			{
				return _SuccessionErrors;
			}
			// The setter always reloads the graph errors, so a null list would throw inside
			// LoadSuccessionError.
			private set
			{
				_SuccessionErrors = value;
				LoadSuccessionError(_SuccessionErrors);
			}
		}

		#endregion

		#region Event Handlers

		private void PtoDocumentOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			// Errors are reloaded only when the "Document" property changes, and only for a
			// PTODocument; other document types leave the shown errors untouched.
			if(_E.PropertyName == "Document")
			{
				PTODocument ptoDocument = _Document as PTODocument;
				if(ptoDocument != null)
				{
					// Assigning through the property setter also pushes the list to the graph
					// control.
					SuccessionErrors = ptoDocument.Errors.OfType<SuccessionErrorBase>().ToList();
				}
			}
		}

		#endregion

		#region Event Hnadlers

		/// <summary>
		/// Folds the check's errors into one entry per link and severity: an error whose LinkId and
		/// ErrorSeverity match an entry already built is appended to that entry's text, so a link
		/// with two warnings and one error yields two entries.
		/// </summary>
		private void LoadSuccessionError(List<SuccessionErrorBase> _Errors)
		{
			ObservableCollection<SuccessionLinkError> errors = new ObservableCollection<SuccessionLinkError>();

			foreach(SuccessionErrorBase error in _Errors)
			{
				SuccessionLinkError successionLinkError =
					errors.FirstOrDefault(_SLiE => _SLiE.LinkId == error.LinkId && _SLiE.ErrorSeverity == error.ErrorSeverity);

				// Each error's text is its message followed by its detail messages, space
				// separated; for "A" with details "B" and "C" the text is "A B C". Null
				// ErrorDetails keeps only the message.
				string text = error.Message;
				if(error.ErrorDetails != null)
				{
					foreach(ErrorDetail detail in error.ErrorDetails)
					{
						text = string.Format("{0} {1}", text, detail.Message);
					}
				}

				if (successionLinkError != null)
				{
					successionLinkError.ErrorText = string.Format("{0} {1}", successionLinkError.ErrorText, text);
				}
				else
				{
					errors.Add(new SuccessionLinkError()
					{
						LinkId = error.LinkId,
						ErrorSeverity = error.ErrorSeverity,
						ErrorText = text
					});
				}
			}

			// The graph control receives a fresh collection on every load, so errors from an
			// earlier check never remain next to the new ones.
			this.SuccessionGraphControl.Errors = errors;
		}
		#endregion

		#region IView - Properties

		/// <summary>Gets the Succession Graph Control.</summary>
		/// <value>The Succession Graph Control.</value>
		public SuccessionGraphControl SuccessionGraphControl => successionGraphControl;

		/// <summary>Gets the label.</summary>
		/// <value>The label.</value>
		public string Label => Texts.Get("Succession", true);

		/// <summary>Gets the label not translated.</summary>
		/// <value>The label not translated.</value>
		public string LabelNotTranslated => "Succession";

		/// <summary>Gets the view.</summary>
		/// <value>The view.</value>
		public UserControl View => this;

		/// <summary>Gets the menu bar.</summary>
		/// <value>The menu bar.</value>
		public UserControl MenuBar
		{
			// A new menu bar is built on every read, so each caller gets its own instance bound to
			// the current view model and document. The light licence gets the reduced bar.
			get
			{
				if(OptionHelper.Instance.IsRightApplicationOption(EnumApplicationOption.LicenceLight))
				{
					SuccessionMenuBarLight menuBarLight = new SuccessionMenuBarLight();
					menuBarLight.MainViewModel = MainViewModel;
					menuBarLight.Document = Document;
					menuBarLight.Initialize(this);
					return menuBarLight;
				}
				SuccessionMenuBar menuBar = new SuccessionMenuBar();
				menuBar.MainViewModel = MainViewModel;
				menuBar.Document = Document;
				menuBar.Initialize(this);
				return menuBar;
			}
		}

		/// <summary>Gets the view control context.</summary>
		/// <value>The view control context.</value>
		public UserControl ViewControlContext => null;

		/// <summary>Gets the image.</summary>
		/// <value>The image.</value>
		public ImageSource Image
		{
			// A new bitmap is created on each read; both the normal and the selected image use the
			// same picture.
			get
			{
				var image = new System.Windows.Media.Imaging.BitmapImage();
				image.BeginInit();
				image.UriSource = new Uri("pack://application:,,,/TISIS.Base;component/GraphicsSelect/succession.png");
				image.EndInit();
				return image;
			}
		}

		/// <summary>Gets the image selected.</summary>
		/// <value>The image selected.</value>
		public ImageSource ImageSelected
		{
			get
			{
				var image = new System.Windows.Media.Imaging.BitmapImage();
				image.BeginInit();
				image.UriSource = new Uri("pack://application:,,,/TISIS.Base;component/GraphicsSelect/succession.png");
				image.EndInit();
				return image;
			}
		}

		/// <summary>Gets the alignment.</summary>
		/// <value>The alignment.</value>
		public EnumViewAlignment Alignment => EnumViewAlignment.Dms;

		/// <summary>Gets a boolean indicating whether the window is
		/// visible in the main menu or not.</summary>
		/// <value>
		///   <c>true</c> if [visible in main menu]; otherwise, <c>false</c>.</value>
		public bool VisibleInMainMenu
		{
			get
			{
				return _VisibleInMainMenu;
			}
			set
			{
				_VisibleInMainMenu = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets the sub views.</summary>
		/// <value>The sub views.</value>
		public System.Collections.ObjectModel.ObservableCollection<IView> SubViews => new System.Collections.ObjectModel.ObservableCollection<IView>();

		/// <summary>Gets a boolean indicating whether a child
		/// is expanded.
		/// This is used on the close method, to avoid closing
		/// if it's fixed.</summary>
		/// <value>
		///   <c>true</c> if child is expanded; otherwise, <c>false</c>.</value>
		public bool IsChildExpanded => false;

		/// <summary>Gets or sets a boolean to indicate if view have to
		/// be updated on selectin or not.</summary>
		/// <value>
		///   <c>true</c> if this instance is selectted; otherwise, <c>false</c>.</value>
		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				_IsSelected = value;
				OnPropertyChanged();
			}
		}

		/// <summary>Gets a boolean indicating whether the view can be closed</summary>
		/// <value>
		///   <c>true</c> if this instance is closeable; otherwise, <c>false</c>.</value>
		public bool IsClosable => true;

		/// <summary>Gets the window commands on window's left side.</summary>
		/// <value>The window commands on window's left side.</value>
		public WindowCommands LeftWindowCommands => new WindowCommands();

		/// <summary>Gets the window commands on window's right side.</summary>
		/// <value>The window commands on window's right side.</value>
		public WindowCommands RightWindowCommands => new WindowCommands();

		#endregion

		#region IView - Fields

		/// <summary>The view model</summary>
		private MainViewModel _MainViewModel;

		/// <summary>The document</summary>
		private ProgramDocumentBase _Document;

		/// <summary>
		/// Succession errors.
		/// </summary>
		private List<SuccessionErrorBase> _SuccessionErrors;

		/// <summary>Indicates if the view should be visible in main menu.</summary>
		private bool _VisibleInMainMenu;

		/// <summary>Indicates if the view is selected.</summary>
		private bool _IsSelected;

		private FlyoutsControl _FlyoutsControl;

		/// <summary>The dock alignment.</summary>
		private Dock _DockAlignment;

		/// <summary>Event raised when a property is changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Do the notifyPropertyChanged event with an automatic
		/// recuperation of the property's name.</summary>
		/// <param name="_PropertyName">The property name.</param>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion

		#region IView properties

		/// <summary>Gets the Flyouts.</summary>
		public FlyoutsControl Flyouts => _FlyoutsControl;

		/// <summary>Gets the main menu color when selected.</summary>
		/// <value>The main menu color selected.</value>
		public System.Windows.Media.Brush MainMenuSelectedColor
		{
			// Copies the colour of the MahApps accent brush into a new brush; the cast yields
			// null, and the property throws, if that resource is missing or is not a
			// SolidColorBrush.
			get { return new System.Windows.Media.SolidColorBrush((Application.Current.Resources["MahApps.Brushes.Accent"] as System.Windows.Media.SolidColorBrush).Color); }
		}

		/// <summary>Gets the main menu color.</summary>
		/// <value>The main menu color.</value>
		public System.Windows.Media.Brush MainMenuColor
		{
			get { return new System.Windows.Media.SolidColorBrush((Application.Current.Resources["MahApps.Brushes.AccentBase"] as System.Windows.Media.SolidColorBrush).Color); }
		}

		/// <summary>Gets or sets a boolean indicating whether the view should
		/// be display in light or full license version's application.</summary>
		/// <value>
		///   <c>true</c> if ?; otherwise, <c>false</c>.</value>
		public bool IsLiteView => false;
		#endregion

		#region IView methods

		/// <summary>Closement of the view</summary>
		public bool Close()
		{
			return true;
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
		{
			if (_Document != null)
			{
				_Document.PropertyChanged -= PtoDocumentOnPropertyChanged;
			}
			successionGraphControl.EditProgramEvent -= OnEditProgramEvent;
			successionGraphControl.RequireFullAnalysis -= OnRequireFullAnalysis;
			successionGraphControl.Dispose();
			successionGraphControl = null;
			_Document = null;
		}

		/// <summary>Called when the view is not shown anymore</summary>
		public void Hide()
		{
		}

		/// <summary>Initializes the view</summary>
		/// <param name="_MainViewModel"></param>
		public void Initialize(MainViewModel _MainViewModel)
		{
			this.MainViewModel = _MainViewModel;
		}

		/// <summary>Processes the keyboard shortcut.</summary>
		/// <param name="_EventArgs">The events arguments.</param>
		public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs)
		{
		}

		/// <summary>Called when the view is shown</summary>
		public void Show()
		{
			// The recompute runs only for a PTODocument whose analysis has been flagged as stale;
			// the returned task is not awaited, so Show returns at once.
			if(Document is PTODocument)
			{
				if(Document.ErrorAnalysis.FullAnalysisRequired)
				{
					PTODocument ptoDocument = (PTODocument)Document;
					Task<List<ProgramingErrorBase>> checkErrorsTask = ptoDocument.ComputeSuccessionErrorsAsync(Application.Current.Dispatcher);
				}
			}
		}

		public void CheckSuccessionError()
		{
			// When the licence lacks the program error check option a message is shown, and the
			// check still runs afterwards.
			if(!OptionHelper.Instance.IsRightApplicationOption(EnumApplicationOption.ProgramErrorCheck))
			{
				WindowManager.Instance.ShowMessage(
					MainWindowViewModel.Instance.DialogCoordinator,
					MetroWindowHelper.MainWindow,
					"SuccessionAnalysisImpossible",
					"OptionProgramErrorCheckNotAvailable",
					"Close",
					0);
			}

			// Document is cast to PTODocument here, so this method expects a PTODocument; any
			// other document type throws an InvalidCastException.
			List<ProgramingErrorBase> resultErrors = ((PTODocument)Document).ComputeSuccessionErrors(null);

			// Vérification des erreurs
			if(resultErrors.Count > 0)
			{
				new ProgramingErrorsWindow(new ObservableCollection<ProgramingErrorBase>(resultErrors), MainViewModel, Document).Show();
			}
			else
			{
				MessageBoxResult resultMessage = WindowManager.ShowMessage(
				    titleText: Texts.Get("SuccessionAnalysisValid", true),
					msgText: "",
					dialogMode: System.Windows.MessageBoxButton.OK,
					dialogIcon: MessageBoxImage.Information);
			}

			// On extrait que les erreurs de succession 
			SuccessionErrors =  resultErrors.Where(_Error => _Error is SuccessionErrorBase).Cast<SuccessionErrorBase>().ToList();
		}

		/// <summary>
		/// Raised when a program must be edited.
		/// </summary>
		public event EditProgramHandler EditProgramEvent;

		/// <summary>Raises the edit program event.</summary>
		/// <param name="_Program">The program.</param>
		public void OnEditProgramEvent(Program _Program)
		{
			// The handler is copied to a local before the null check, so a handler removed between
			// the check and the call is still invoked safely.
			EditProgramHandler handler = EditProgramEvent;
			if (handler != null)
			{
				handler(_Program);
			}
		}
		#endregion
	}
}
