/*
 * Hosts sdfControl as a fixed main-menu view whose drawing and teardown follow the NC controller's
 * state. Initialize must run before Show or Loaded, because both read NCController, which
 * Initialize takes from the NCControllerService found among the view model's services. It also
 * subscribes to the controller's PropertyChanged. On each real State change, entering MD (or MDMT
 * straight from OFF) redraws the control, and OFF disposes it if it was open. IsSDFOpen records
 * whether this view was the selected view at those points. Most other view members return
 * constants or freshly built empty objects.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Localization.Constants;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Configuration;
using Obnotec.TISIS.TemplateTranslation;

namespace Obnotec.TISIS.Views.Pilot.SDFView
{
	public partial class SDFMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Private Attributes
		private MainViewModel projectViewModel;
		private NCController nCController;
		private bool visibleInMainMenu = false;
		private bool isSDFOpen = false;
		private bool isSelected = false;
		/// <summary>
		/// Starts at OFF so that the first switch to MDMT counts as coming from OFF and triggers a
		/// redraw.
		/// </summary>
		private EnumNCState currentState = EnumNCState.OFF;
		#endregion
		
		#region Constructors
		public SDFMainView()
		{
			InitializeComponent();
		}
		#endregion

		#region Public Properties
		public string Label
		{
			get
			{
				return TextConstants.SDF;
			}
		}
		public UserControl View
		{
			get
			{
				return this;
			}
		}
		public System.Windows.Media.Brush MainMenuSelectedColor
		{
			get
			{
				// The "as" cast yields null if the resource is missing or is not a
				// SolidColorBrush.
				SolidColorBrush brush = Application.Current.Resources[Constants.MAIN_MENU_SELECTED_COLOR_KEY] as SolidColorBrush;
				return brush;
			}
		}
		public System.Windows.Media.Brush MainMenuColor
		{
			get
			{
				SolidColorBrush brush = Application.Current.Resources[Constants.POGG_BLUE_BRUSH_KEY] as SolidColorBrush;
				return brush;
			}
		}
		public UserControl MenuBar
		{
			get
			{
				// A new menu bar is built on every read; its Views come from SubViews, which is
				// always a new empty collection.
				SDFMenuBar wMenuBar = new SDFMenuBar();
				wMenuBar.Views = this.SubViews;
				wMenuBar.Owner = this;
				return wMenuBar;
			}
		}
		public void Show()
		{
			if (NCController.IsConnected)
			{
				bool wIsSDFOpen;
				// If the control reports SDF already open, the MD_PA key is sent to the controller
				// before IsSDFOpen is refreshed.
				sdfControl.GetIsSDFOpen(out wIsSDFOpen);
				if (wIsSDFOpen)
				{
					NCController.SendKey(EnumNCKey.MD_PA);
				}
				this.IsSDFOpen = ApplicationViewManager.MainViewModel.SelectedView == this;
			}
		}

		public void Hide()
		{
			sdfControl.Hide();
		}
		public bool IsClosable
		{
			get
			{
				return false;
			}
		}
		public bool Close()
		{
			return true;
		}
		public bool VisibleInMainMenu
		{
			get
			{
				return visibleInMainMenu;
			}
			set
			{
				visibleInMainMenu = value;
				OnPropertyChanged("VisibleInMainMenu");
			}
		}
		public EnumViewAlignment Alignment
		{
			get
			{
				return EnumViewAlignment.LEFT;
			}
		}
		public System.Windows.Media.ImageSource Image
		{
			get
			{
				// Each read builds a new BitmapImage; ImageSelected loads the same URI, so
				// selected and unselected icons look identical.
				BitmapImage wImage = new BitmapImage();
				wImage.BeginInit();
				wImage.UriSource = new Uri(TextConstants.SDF_IMAGE);
				wImage.EndInit();
				return wImage;
			}
		}
		public System.Windows.Media.ImageSource ImageSelected
		{
			get
			{
				BitmapImage wImage = new BitmapImage();
				wImage.BeginInit();
				wImage.UriSource = new Uri(TextConstants.SDF_IMAGE);
				wImage.EndInit();
				return wImage;
			}
		}
		public void Initialize(MainViewModel _MainViewModel)
		{
			this.MainViewModel = _MainViewModel;

			// Without a registered controller service NCController stays unset.
			NCControllerService wNCControllerService = this.MainViewModel.Services.OfType<NCControllerService>().FirstOrDefault();
			if (wNCControllerService != null)
			{
				//Subscribe to ncController service status changed
				this.NCController = wNCControllerService.NCController;
				this.NCController.PropertyChanged += NCController_PropertyChanged;
			}
		}

		private void NCController_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "State")
			{
				// Repeated notifications with an unchanged State are ignored, so redraw or dispose
				// happens once per transition.
				if (NCController.State != currentState)
				{
					// && binds tighter than ||, so this reads MD, or (MDMT and previous OFF). For
					// example, OFF→MDMT redraws, while MD→MDMT does neither branch.
					if (NCController.State == EnumNCState.MD || NCController.State == EnumNCState.MDMT && currentState == EnumNCState.OFF)
					{
						sdfControl.ReDraw();
						bool newIsSDFOpen;
						newIsSDFOpen = ApplicationViewManager.MainViewModel.SelectedView == this;
						this.IsSDFOpen = newIsSDFOpen;
					}
					else if (NCController.State == EnumNCState.OFF)
					{
						// Disposing only when IsSDFOpen is true skips teardown if the view was not
						// selected at the last redraw.
						if (IsSDFOpen)
						{
							sdfControl.Dispose();
							this.IsSDFOpen = ApplicationViewManager.MainViewModel.SelectedView == this;
						}
					}

					// Updated after the branches so the MDMT test above compares against the
					// previous state, not the new one.
					currentState = NCController.State;
				}
			}
		}
		public NCController NCController
		{
			get
			{
				return nCController;
			}
			set
			{
				nCController = value;
				OnPropertyChanged("NCController");
			}
		}
		public MainViewModel MainViewModel
		{
			get
			{
				return projectViewModel;
			}
			set
			{
				projectViewModel = value;
				OnPropertyChanged("MainViewModel");
			}
		}

		private void SDFMainView_OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			// Redraws on load only when already connected; otherwise drawing waits for a State
			// change to MD or MDMT.
			if (NCController.IsConnected)
			{
				sdfControl.ReDraw();
				this.IsSDFOpen = ApplicationViewManager.MainViewModel.SelectedView == this;
			}
		}

		public bool IsSDFOpen
		{
			get
			{
				return isSDFOpen;
			}
			private set
			{
				isSDFOpen = value;
			}
		}


		/// <summary>
		/// Only the hosted control is released; the PropertyChanged subscription made in Initialize
		/// stays attached.
		/// </summary>
		public void Dispose()
		{
			sdfControl.Dispose();
		}

		public System.Collections.ObjectModel.ObservableCollection<IView> SubViews
		{
			get
			{
				return new ObservableCollection<IView>();
			}
		}
		public bool IsChildExpanded
		{
			get
			{
				return false;
			}
		}
		public bool IsSelected
		{
			get
			{
				return isSelected;
			}
			set
			{
				isSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}
		public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
		{
		}
		public bool IsLiteView
		{
			get
			{
				return false;
			}
		}
		public void SendKeyToSDF(string _Key)
		{
			this.sdfControl.SendKeyToSDF(_Key);
		}
		public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
		{
			get
			{
				return new WindowCommands();
			}
		}
		public MahApps.Metro.Controls.WindowCommands RightWindowCommands
		{
			get
			{
				return new WindowCommands();
			}
		}
		public void SetInputFocus()
		{
			this.sdfControl.SetInputFocus();
		}
		public MahApps.Metro.Controls.FlyoutsControl Flyouts
		{
			get
			{
				return new MahApps.Metro.Controls.FlyoutsControl();
			}
		}
		public System.Windows.Controls.UserControl ViewControlContext { get { return null; } }
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// CallerMemberName fills in the property name when none is passed; the setters above pass
		/// theirs explicitly.
		/// </summary>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}
		#endregion
	}
}
