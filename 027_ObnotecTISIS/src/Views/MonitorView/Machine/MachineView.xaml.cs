/*
 * Shows one machine as a closable tab in the monitor's main menu, with inner tabs for detail,
 * alarms, part library, diagnostics, preventive maintenance and cameras. Its DataContext is cast
 * to MachinesViewModel.MachineViewModel: the machine's name becomes the tab label, and deletion is
 * passed to that view model's parent. AlarmsCount is bound one-way to the DataContext's
 * AlarmsCount. A change of that count, or of the selected inner tab, re-decides whether a
 * two-second DispatcherTimer runs and calls UpdateAlarmsCount. The timer runs only while the
 * alarms tab is selected and the count is zero, and Dispose stops it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Views.MonitorView.Alarms;
using Obnotec.TISIS.Views.MonitorView.Camera;
using Obnotec.TISIS.Views.MonitorView.Detail;
using Obnotec.TISIS.Views.MonitorView.Diagnostics;
using Obnotec.TISIS.Views.MonitorView.History;
using LanbeNor.Client.SubCam;
using Obnotec.TISIS.Views.MonitorView.PartLibrary;

namespace Obnotec.TISIS.Views.MonitorView.Machine
{
	[SuppressMessage("ReSharper", "UnusedMember.Local")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Local")]
    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
	[SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
	[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
	[SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
	[SuppressMessage("ReSharper", "SuggestBaseTypeForParameter")]
	public partial class MachineView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		/// <summary>
		/// Default is 0, and every change of value runs the callback, which decides whether the
		/// alarm timer should run.
		/// </summary>
		public static readonly DependencyProperty AlarmsCountProperty = DependencyProperty.Register(
			nameof(AlarmsCount),
			typeof(int),
			typeof(MachineView),
			new FrameworkPropertyMetadata(
				0,
				FrameworkPropertyMetadataOptions.None,
				AlarmsCountPropertyChangedCallback
			)
		);


		private static void AlarmsCountPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			// The cast holds because the property is registered with MachineView as its owner
			// type.
			MachineView machineView = (MachineView) _DependencyObject;

			// Same rule as the SelectedTab setter. For example, if the count goes from 0 to 3
			// while the alarms tab is open, the timer stops; if it drops back to 0 on that tab, it
			// starts again.
			if (machineView.SelectedTab == machineView._AlarmsTabItem)
			{
				if (machineView.AlarmsCount == 0)
				{
					machineView.StartAlarmMonitor();
					return;
				}
			}

			machineView.StopAlarmMonitor();
		}


		public int AlarmsCount
		{
			get { return (int) GetValue(AlarmsCountProperty); }
			set { SetValue(AlarmsCountProperty, value); }
		}


		/// <summary>
		/// Builds a timer only when none exists, so repeated calls from the callback and the setter
		/// never stack several timers. Ticks run on the dispatcher (UI) thread every two seconds.
		/// </summary>
		private void StartAlarmMonitor()
		{
			if (_AlarmMonitor == null)
			{
				_AlarmMonitor    = new DispatcherTimer();
				_AlarmMonitor.Interval = new TimeSpan(0, 0, 0, 2);
				_AlarmMonitor.Tick += (_Sender, _Args) =>
				{
					this.UpdateAlarmsCount();
				};

				_AlarmMonitor.Start();
			}
		}


		/// <summary>
		/// Clearing the reference lets the next StartAlarmMonitor build a fresh timer. Calling this
		/// when no timer exists does nothing.
		/// </summary>
		private void StopAlarmMonitor()
		{
			if (_AlarmMonitor != null)
			{
				_AlarmMonitor.Stop();
				_AlarmMonitor = null;
			}
		}



		private MainViewModel                _MainViewModel;
		private bool                         _IsChildExpanded;
		private bool                         _IsSelected;
		private bool                         _VisibleInMainMenu;
		/// <summary>
		/// Backing field for SelectedTab; null until something assigns SelectedTab.
		/// </summary>
		private TabItem                      _MachineTabItem = null;
		/// <summary>
		/// Null whenever no alarm timer is running.
		/// </summary>
		private DispatcherTimer              _AlarmMonitor;
		private ObservableCollection<Subscriber> _SubscribedTracks;



        public MachineView()
        {
			InitializeComponent();
			VisibleInMainMenu = true;

			// A path-only binding resolves against the DataContext, so AlarmsCount follows the
			// view model. Assigning AlarmsCount directly would replace this one-way binding.
			Binding binding = new Binding("AlarmsCount");
			binding.Mode    = BindingMode.OneWay;
			SetBinding(AlarmsCountProperty, binding);
        }

		/// <summary>
		/// Walks up the element tree and yields null when the control is not hosted inside a
		/// MonitorMainView.
		/// </summary>
		public MonitorMainView MainView { get { return this.TryFindParent<MonitorMainView>(); } }

        private void ButtonDeleteMachine_OnClick(object _Sender, RoutedEventArgs _E)
		{
			((MachinesViewModel.MachineViewModel) this.DataContext).Parent.DeleteMachine(((MachinesViewModel.MachineViewModel) this.DataContext).Machine);
		}


        /// <summary>
        /// Sets the TabControl's selection directly, not through the SelectedTab property.
        /// </summary>
        private void MachineView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
			M_TabControl.SelectedItem = _DetailTabItem;
		}
				
		/// <summary>
		/// System Dispose
		/// </summary>
		public void Dispose()
		{
			StopAlarmMonitor();
		}
				
		/// <summary>
		/// MainMenuSelectedColor
		/// </summary>
		public Brush MainMenuSelectedColor
		{
			get
			{
				// Each read returns a new brush copying the resource's colour, so the shared
				// resource brush is never handed out. The resource must be a SolidColorBrush, or
				// the cast yields null and reading Color throws.
				return new System.Windows.Media.SolidColorBrush((App.Current.Resources["HighlightBrush"] as System.Windows.Media.SolidColorBrush).Color);
			}
		}
				
		/// <summary>
		/// MainMenuColor
		/// </summary>
		public Brush MainMenuColor
		{
			get
			{
				return new System.Windows.Media.SolidColorBrush((App.Current.Resources["MahApps.Brushes.Control.Border"] as System.Windows.Media.SolidColorBrush).Color);
			}
		}

		/// <summary>
		/// SelectedTab
		/// </summary>
		public TabItem SelectedTab
		{
			get { return _MachineTabItem; }
			set
			{
				// A null assignment falls back to the detail tab.
				_MachineTabItem = value ?? _DetailTabItem;

				if (_MachineTabItem == _AlarmsTabItem && AlarmsCount == 0)
				{
					StartAlarmMonitor();
				}
				else
				{
					StopAlarmMonitor();
				}

				// An empty property name tells WPF bindings that every property of this object may
				// have changed.
				OnPropertyChanged("");
			}
		}
		
		/// <summary>
		/// Detailview of the control
		/// </summary>
		public MachineDetailView MachineDetailView
		{
			get { return _DetailView; }
		}
		
		/// <summary>
		/// PartLibraryView of the control
		/// </summary>
		public PartLibraryView PartLibraryView
		{
			get
			{
				return _PartLibraryView;
			}
		}
		

		/// <summary>
		/// Alarmsview of the control
		/// </summary>
		public MachineAlarmsView MachineAlarmsView
		{
			get { return _AlarmView; }
		}
		
		/// <summary>
		/// Camerasview of the control
		/// </summary>
		public MachineCamerasView MachineCamerasView
		{
			get { return _CamerasView; }
		}

		/// <summary>
		/// Label des Tabs
		/// </summary>
		public string Label
		{
			get
			{
				// Falls back to an empty label when the DataContext, its Machine or the machine
				// name is null. A DataContext of any other type makes the cast throw.
				if (this.DataContext != null)
				{
					if (((MachinesViewModel.MachineViewModel)this.DataContext).Machine != null)
					{
						if (((MachinesViewModel.MachineViewModel) this.DataContext).Machine.MachineName != null)
						{
						    return ((MachinesViewModel.MachineViewModel) this.DataContext).Machine.MachineName;
						}
					}
				}

				return "";
			}
		}


		public void RefreshLabel()
		{
			// Label is computed on each read, so bindings only re-read it after this notification,
			// for example after a machine is renamed.
			OnPropertyChanged(nameof(Label));
		}
				
		
		/// <summary>
		/// View of the control
		/// </summary>
		public UserControl View
		{
			get { return this; }
		}

		public UserControl MenuBar
		{
			get
            {
				// Each read builds a new menu bar that shares this view's MainViewModel and
				// DataContext.
				MachineViewMenuBar machineViewMenuBar = new MachineViewMenuBar();
				machineViewMenuBar.MainViewModel      = this.MainViewModel;
				machineViewMenuBar.DataContext        = this.DataContext;

				return machineViewMenuBar;
			}
		}

		/// <summary>
		/// Method called when the tab is show in the main menu
		/// </summary>
		public void Show()
		{
		}
				

		/// <summary>
		/// Method called when the tab is hide in the main menu
		/// </summary>
		public void Hide()
		{
		}
				
				
		public void SelectDetailView()
		{
			// All Select methods go through the SelectedTab setter, so each one also starts or
			// stops the alarm timer.
			SelectedTab = _DetailTabItem;
		}
		
		public void SelectAlarmView()
		{
			SelectedTab = _AlarmsTabItem;
		}

		
		public void SelectPartLibraryView()
		{
			SelectedTab = _PartLibraryTabItem;
		}

		
		public void SelectDiagnosticView()
		{
			SelectedTab = _DiagnosticsTabItem;
		}

		
		public void SelectedPreventiveMaintenanceView()
		{
			SelectedTab = _PreventiveMaintenanceTabItem;
		}

		public void SelectCameraView()
		{
			SelectedTab = _CameraViewTabItem;
		}


		/// <summary>
		/// Image displayed in the main menu when not selected
		/// </summary>
		public ImageSource Image
		{
			// The same icon is used for both the selected and the unselected state.
			get { return UtilitiesResources.GetImage("Icons/round_green_dot_64.png"); }
		}
				

		/// <summary>
		/// Image displayed in the main menu when selected
		/// </summary>
		public ImageSource ImageSelected
		{
			get { return UtilitiesResources.GetImage("Icons/round_green_dot_64.png"); }
		}
				

		/// <summary>
		/// Alignemnt in the main menu (Right? Left? Center?)
		/// </summary>
		public EnumViewAlignment Alignment
		{
			get { return EnumViewAlignment.Left; }
		}
		

		/// <summary>
		/// Visibility of the Tab in the main menu
		/// </summary>
		public bool VisibleInMainMenu
		{
			get { return _VisibleInMainMenu; }
			set
			{
				_VisibleInMainMenu = value;
				OnPropertyChanged("VisibleInMainMenu");
			}
		}

		
		public void Initialize(MainViewModel _MainViewModel)
		{
			this.MainViewModel = _MainViewModel;
		}


		public MainViewModel MainViewModel
		{
			get { return _MainViewModel; }
			set
			{
				_MainViewModel = value;
				OnPropertyChanged("MainViewModel");
			}
		}


		/// <summary>
		/// SubViews
		/// </summary>
		public ObservableCollection<IView> SubViews
		{
			// Returns a new empty collection on every read, so this tab reports no sub-views.
			get { return new ObservableCollection<IView>(); }
		}
		
		/// <summary>
		/// IsChildExpanded
		/// </summary>
		public bool IsChildExpanded
		{
			get { return _IsChildExpanded; }
			private set
			{
				_IsChildExpanded = value;
				OnPropertyChanged("IsChildExpanded");
			}
		}
		
		/// <summary>
		/// IsSelected
		/// </summary>
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				_IsSelected = value;

				OnPropertyChanged("IsSelected");
			}
		}
											
		/// <summary>
		/// IsClosable
		/// </summary>
		public bool IsClosable
		{
			get { return true; }
		}

		/// <summary>
		/// Closing is never refused.
		/// </summary>
		public bool Close()
		{
			return true;
		}


		public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
		{
		}


		public bool IsLiteView
		{
			get { return false; }
		}


		public WindowCommands LeftWindowCommands
		{
			get { return new WindowCommands(); }
		}


		public WindowCommands RightWindowCommands
		{
			get { return new WindowCommands(); }
		}


		public FlyoutsControl Flyouts
		{
			get { return new FlyoutsControl(); }
		}


		public UserControl ViewControlContext
		{
			get { return null; }
		}


		public event PropertyChangedEventHandler PropertyChanged;


		protected virtual void OnPropertyChanged(string _PropertyName)
		{
			// Nothing is raised while no handler is attached.
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
		}


		private void M_TabControl_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
		{
		}
	}
}
