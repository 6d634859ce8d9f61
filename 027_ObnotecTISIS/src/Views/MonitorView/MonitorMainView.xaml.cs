using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Specialized;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using TISIS.Base.Controls.Behaviour;
using TISIS.UserRights.Data.Right;
using Obnotec.TISIS.Log;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.MonitorView.Machine;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;
using Obnotec.TISIS.Views.MonitorView.MachineList;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using MachineView = Obnotec.TISIS.Views.MonitorView.Machine.MachineView;

namespace Obnotec.TISIS.Views.MonitorView
{
	/// <summary>
	/// Interaktionslogik für MonitorMainView.xaml
	/// </summary>
	public partial class MonitorMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region private fields
		private MachineListView machineListView;
		private MachineView machineView;

		private UserControl menubar;

		private ObservableCollection<MachineGroupBase> machineGroups;

		private bool visibleInMainMenu;

		/// <summary>
		/// Access to all view-models from all the user controls
		/// Please transfer this instance to the underlying user controls
		/// </summary>
		private MainViewModel mainViewModel;

		/// <summary>
		/// Current selected terminal in this display.
		/// </summary>
		private TRIMachine selectedMachine;

		private bool isSelected;

		private MachineGroupBase selectedMachineGroup;

		/// <summary>
		/// Child views
		/// </summary>
		private ObservableCollection<IView> subViews;

		private bool isChildExpanded;

		/// <summary>
		/// The view that is currently shown by this monitor.
		/// </summary>
		private IView currentView;

		private PlantMachineGroup machineListModeGroup;

		private FavoriteMachineGroup machineMimicsModeGroup;

		/// <summary>
		/// The machine collection whose changes are currently followed.
		/// </summary>
		private INotifyCollectionChanged observedMachineMonitors;
		#endregion

		#region constructor
		public MonitorMainView()
		{
			this.InitializeComponent();

			// The handler is on a static event. Dispose unsubscribes it so this view can be
			// released.
			LocalizationManager.LanguageChanged += this.LocalizationManagerOnLanguageChanged;
			this.MachineGroups = new ObservableCollection<MachineGroupBase>();

			this.machineListView = new MachineListView();
			this.machineListView.ParentView = this;

			this.machineView = new MachineView();
			this.machineView.ParentView = this;

			this.SubViews = new ObservableCollection<IView>();
			this.SubViews.Add(this.machineListView);
			this.SubViews.Add(this.machineView);
			// Bindings in the XAML resolve against this control's own properties.
			this.DataContext = this;
		}

		/// <summary>
		/// event if language changed
		/// </summary>
		/// <param name="_Sender"></param>
		/// <param name="_E"></param>
		private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _E)
		{
			// Every group raises a change notification, so its bound text is read again in the new
			// language.
			foreach (var machineGroup in this.MachineGroups)
			{
				machineGroup.UpdateLocalization();
			}
		}
		#endregion

		#region public properties
		/// <summary>
		/// the backend machine 
		/// </summary>
		public MachineView MachineView
		{
			get { return machineView; }
		}

		/// <summary>
		/// the backend machine list
		/// </summary>
		public MachineListView MachineListView
		{
			get { return machineListView; }
		}

			
		/// <summary>
		/// Reference to the current selected machine in the monitor list.
		/// </summary>
		public TRIMachine SelectedMachine
		{
			get => this.selectedMachine;
		    set
		    {
		        this.selectedMachine = value;

		        if (this.selectedMachine != null)
		        {
		            // The group is written to the field rather than through SelectedMachineGroup,
		            // so the user log entry and the switch to the list view in that setter are
		            // skipped. The machine view is shown at the end of this setter instead. The
		            // group is null when no per-type group matches the machine's type.
		            var machineGroup = MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>().FirstOrDefault(_O => _O.Type == this.selectedMachine.MachineInfo?.MachineType);
                    this.selectedMachineGroup = machineGroup;

                    this.MachineListView.UpdateSelectedMachine();
                }
                // Both notifications are raised before the view switch, so bindings already see
                // the new machine and group when the machine view appears.
                this.OnPropertyChanged(nameof(this.SelectedMachineGroup));
                this.OnPropertyChanged(nameof(this.SelectedMachine));

                if (this.selectedMachine != null)
                {
                    this.ShowMachineView();
                }
            }
		}

		public bool VisibleInMainMenu
		{
			get => this.visibleInMainMenu;
			set
			{
				this.visibleInMainMenu = value;
				this.OnPropertyChanged();
			}
		}

		public void Dispose()
		{
			LocalizationManager.LanguageChanged -= this.LocalizationManagerOnLanguageChanged;
		    if (this.SelectedMachine != null)
		    {
		        // Only the cameras of the machine selected at dispose time are disposed here.
		        foreach (var camera in this.SelectedMachine.Cameras)
		        {
		            camera.Dispose();
		        }
		    }
        }
        public bool IsClosable { get => TerminalMonitoring.ClosingMonitor; }

		public bool Close()
		{
			return true;
		}

		/// <summary>
		/// Each read returns a new brush that copies the resource colour, so callers never get the
		/// shared resource instance itself.
		/// </summary>
		public Brush MainMenuSelectedColor => new SolidColorBrush((Application.Current.Resources["MainMenuSelectedColor"] as SolidColorBrush).Color);

		public Brush MainMenuColor => new SolidColorBrush((Application.Current.Resources["MainMenuColor"] as SolidColorBrush).Color);

		public string Label => "Monitoring";

		public UserControl View => this;

		public UserControl MenuBar
		{
			get => menubar;
			set
			{
				menubar = value;
				this.OnPropertyChanged();
			}
		}

		public void Show()
		{
			// Without the right, the sub views are replaced by the shared restricted view, and
			// that view is made current.
			if (!ActiveUser.Instance.HasRight(UserRightsEnum.UseMonitoring))
			{
				this.SubViews.Clear();
				var restrictedView = RestrictedAccesMonitoring.Instance;
				this.SubViews.Add(restrictedView);
				this.MainViewModel.CurrentView = restrictedView;
				return;
			}

			// The own sub views come back once the right is present again.
			if (!this.SubViews.Contains(this.machineListView))
			{
				this.SubViews.Clear();
				this.SubViews.Add(this.machineListView);
				this.SubViews.Add(this.machineView);
				this.currentView = this.machineListView;
			}

			if (this.MainViewModel != null &&
			    ApplicationOptionCollection.HMI.GetValue<bool>(EnumApplicationOption.Modify_MachineMonitoring_UseMimics))
			{
				// The last shown sub view is restored only when the mimics option is enabled.
				this.MainViewModel.CurrentView = this.currentView;
			}
			
        }

        public void Hide()
        {
        }

        public EnumViewAlignment Alignment => EnumViewAlignment.Monitoring;

		public ImageSource Image
		{
			get
			{
				// A new image is built on every read. Image and ImageSelected load the same icon.
				var image = new BitmapImage();
				image.BeginInit();
				image.UriSource = new Uri(FactoryIconMenu.Instance.Monitoring);
				image.EndInit();
				return image;
			}
		}

		public ImageSource ImageSelected
		{
			get
			{
				var image = new BitmapImage();
				image.BeginInit();
				image.UriSource = new Uri(FactoryIconMenu.Instance.Monitoring);
				image.EndInit();
				return image;
			}
		}

		/// <summary>
		/// initialize methods to start a new user control
		/// </summary>
		/// <param name="_MainViewModel"></param>
		public void Initialize(MainViewModel _MainViewModel)
		{
			// MainViewModel must be set before InitializeMachineGroups, which reads
			// MachineMonitors from it.
			this.MainViewModel = _MainViewModel;

			machineListView.Initialize(_MainViewModel);
			machineView.Initialize(_MainViewModel);
			this.InitializeMachineGroups();

			// Collection events are subscribed after the initial fill, so machines already present
			// are not added a second time.
			this.observedMachineMonitors = this.MainViewModel.MachineMonitors;
			this.observedMachineMonitors.CollectionChanged += this.MachineMonitors_CollectionChanged;
			this.MainViewModel.PropertyChanged += this.MainViewModel_PropertyChanged;
			this.currentView = machineListView;
			// Going through the property shows the list view and starts on the plant group.
			this.SelectedMachineGroup = this.machineListModeGroup;
		}

		public ObservableCollection<MachineGroupBase> MachineGroups
		{
			get => machineGroups;
		    set
		    {
		        machineGroups = value;
                OnPropertyChanged();
		    }
		}

		/// <summary>
		/// Current selected machine group in this display.
		/// </summary>
		public MachineGroupBase SelectedMachineGroup
		{
			get => this.selectedMachineGroup;
		    set
		    {
		        // The change is written to the user log only when the machine-group option is off.
		        // The selection still changes either way.
		        if (!ApplicationOptionCollection.HMI.GetValue<bool>(EnumApplicationOption.Modify_MachineMonitoring_MachineGroup))
		        {
		            Logger.Instance.NotifyUser(
		                ActiveUser.Instance.UserName,
		                DateTime.Now,
		                "Settings: Machine Group",
		                string.Empty, string.Empty, EnumLogViewer.UserLog);
		        }
		        this.selectedMachineGroup = value;
		        this.OnPropertyChanged();
		        // Setting null keeps the current view.
		        if (value != null)
		        {
		            this.ShowListView();
		        }
		    }
		}

        private void MachineMonitors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Reset carries no OldItems, so the selected machine is checked against the current
			// collection. Remove and Replace go through the same test.
			if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset)
			{
				if (this.SelectedMachine != null)
				{
					if (!this.MainViewModel.MachineMonitors.Contains(this.SelectedMachine))
					{
						// Setting null does not show the machine view, so the plant list is shown
						// and selected explicitly.
						this.SelectedMachine = null;

                        this.ShowPlantView();
                    }
				}
			}

			// For Replace, NewItems and OldItems are both set. New machines are added to the
			// groups here first, then old ones are taken out below.
			if (e.NewItems != null)
			{
				foreach (var machine in e.NewItems.OfType<TRIMachine>())
				{
					// add machine to machinelist
					if (!this.machineListModeGroup.Machines.Contains(machine))
					{
						// The plant group holds every connected machine. The Contains check keeps
						// a machine from being listed twice.
						this.machineListModeGroup.Machines.Add(machine);
					}

					// the default group will always monitor all machines
					if (machine.IsDefaultGroup)
					{
						// Only machines with IsDefaultGroup set are also kept in the favourites
						// group.
						if (!this.machineMimicsModeGroup.Machines.Contains(machine))
						{
							this.machineMimicsModeGroup.Machines.Add(machine);
						}
					}

					// for each machine that is added, search for a machinegroup and add it
					if (machine.MachineInfo != null)
					{
						// check if group already exists
						if (!this.MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>()
						    .Any(_O => _O.Type == machine.MachineInfo?.MachineType))
						{
							// A per-type group is created the first time a machine of that type
							// arrives, so First below always finds one.
							var group = new MachineGroup();
							group.Type = machine.MachineInfo.MachineType;
							this.MachineGroups.Add(group);
						}

						// Add machines to the user group
						this.MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>().First(
								_O => _O.Type == machine.MachineInfo.MachineType)
							.Machines.Add(machine);
					}

					// This subscription keeps the favourites group in step when IsDefaultGroup
					// changes later. It is removed again when the machine leaves the collection.
					machine.PropertyChanged += this.MachineOnPropertyChanged;
				}
			}

			// Reset carries no OldItems, so the machines no longer in the collection are taken
			// out of the groups instead.
			var oldItems = e.Action == NotifyCollectionChangedAction.Reset
				? this.machineListModeGroup.Machines.OfType<TRIMachine>().Where(_O => !this.MainViewModel.MachineMonitors.Contains(_O)).ToList()
				: e.OldItems?.OfType<TRIMachine>().ToList();
			if (oldItems != null)
			{
				// Remove machine if exist in machienlist
				foreach (var machine in oldItems)
				{
					// stop listening to the machine
					machine.PropertyChanged -= this.MachineOnPropertyChanged;

					if (this.machineListModeGroup?.Machines?.Contains(machine) == true)
					{
						bool valueBool = this.machineListModeGroup.Machines.Remove(machine);
					}
					if (this.machineMimicsModeGroup?.Machines?.Contains(machine) == true)
					{
						bool valueBool = this.machineMimicsModeGroup.Machines.Remove(machine);
					}

					// The plant and favourites groups are not MachineGroup, so only per-type
					// groups are matched here and only they can be dropped when empty.
					var group = this.MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>().FirstOrDefault(_O => _O.Type == machine.MachineInfo?.MachineType);
					if (group != null)
					{
						group.Machines.Remove(machine);
						// A type group with no machines left is removed, so the list shows only
						// types that have a connected machine.
						if (group.Machines.Count == 0)
						{
							var valueBool = this.MachineGroups.Remove(group);
						}
					}
				}
			}
		}

		/// <summary>
		/// If property changed in the machine.
		/// </summary>
		/// <param name="_Sender">The machine instance</param>
		/// <param name="_E">Eventargs with property name.</param>
		private void MachineOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			// Only IsDefaultGroup changes matter here. Other machine properties are ignored.
			if (_E.PropertyName == nameof(TRIMachine.IsDefaultGroup))
			{
				var machine = _Sender as TRIMachine;
				if (machine != null)
				{
					// the default group will always monitor all machines
					if (machine.IsDefaultGroup)
					{
						// This moves the machine in or out of the favourites group at runtime, to
						// match the flag.
						this.machineMimicsModeGroup.Machines.Add(machine);
					}
					else
					{
						var valueBool = this.machineMimicsModeGroup.Machines.Remove(machine);
					}
				}
			}
		}

		/// <summary>
		/// initialize to start the machine groups
		/// </summary>
		private void InitializeMachineGroups()
		{
			// Clearing first makes the plant group always index 0 and favourites index 1, ahead of
			// every per-type group.
			this.MachineGroups.Clear();

			this.machineListModeGroup = new PlantMachineGroup();
			this.MachineGroups.Add(this.machineListModeGroup);

            this.machineMimicsModeGroup = new FavoriteMachineGroup();
            this.MachineGroups.Add(this.machineMimicsModeGroup);

            // Sorting by type and then by name creates the per-type groups in type order and fills
            // every group in name order. For example, types B, A, B give group A, then group B.
            var machines = this.mainViewModel.MachineMonitors.ToList().OrderBy(_O => _O.MachineInfo?.MachineType).ThenBy(_O => _O.MachineInfo?.MachineName);
			foreach (var machine in machines)
			{
				// the default group will always monitor all machines
				if (machine.IsDefaultGroup)
				{
					// mimics
					if (!this.machineMimicsModeGroup.Machines.Contains(machine))
					{
						this.machineMimicsModeGroup.Machines.Add(machine);
					}
				}

				// machine list
				if (!this.machineListModeGroup.Machines.Contains(machine))
				{
					this.machineListModeGroup.Machines.Add(machine);
				}

				// Search for a machinegroup and add it
				if (machine.MachineInfo != null)
				{
					// check if group already exists
					if (!this.MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>().Any(_O => _O.Type == machine.MachineInfo.MachineType))
					{
						var group = new MachineGroup();
						group.Type = machine.MachineInfo.MachineType;
						this.MachineGroups.Add(group);
					}

					// Add machines to the user group
					this.MachineGroups.Where(_O => _O is MachineGroup).Cast<MachineGroup>().First(_O => _O.Type == machine.MachineInfo.MachineType).Machines.Add(machine);
				}

				machine.PropertyChanged += this.MachineOnPropertyChanged;
			}
		}

		/// <summary>
		/// Reacts on changes of the main view model.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// When the whole collection is swapped, the handler is attached to the new instance so
			// later additions and removals are still tracked.
			if (e.PropertyName == nameof(MainViewModel.MachineMonitors))
			{
				if (!ReferenceEquals(this.observedMachineMonitors, this.MainViewModel.MachineMonitors))
				{
					this.observedMachineMonitors.CollectionChanged -= this.MachineMonitors_CollectionChanged;
					this.observedMachineMonitors = this.MainViewModel.MachineMonitors;
					this.observedMachineMonitors.CollectionChanged += this.MachineMonitors_CollectionChanged;
					this.MachineMonitors_CollectionChanged(this.observedMachineMonitors, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
					this.MachineMonitors_CollectionChanged(this.observedMachineMonitors, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
						this.MainViewModel.MachineMonitors.Where(_O => !this.machineListModeGroup.Machines.Contains(_O)).ToList()));
				}
				return;
			}

			if (e.PropertyName == nameof(MainViewModel.CurrentView))
			{
				// Only views owned by this monitor are remembered, so Show can restore the last
				// one of them and not a foreign view.
				if (this.SubViews.Contains(this.MainViewModel.CurrentView))
				{
					this.currentView = this.MainViewModel.CurrentView;
				}
			}
		}

		/// <summary>
		/// Access to all view-models from all the user controls
		/// Please transfer this instance to the underlying user controls
		/// </summary>
		public MainViewModel MainViewModel
		{
			get => mainViewModel;
			set
			{
				this.mainViewModel = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Show the machine view
		/// </summary>
		public void ShowMachineView()
		{
			this.MainViewModel.CurrentView = machineView;
		}
		/// <summary>
		/// Show the machine list and select the plant group
		/// </summary>
		public void ShowPlantView()
		{
			this.MainViewModel.CurrentView = machineListView;

			this.SelectedMachineGroup = this.machineListModeGroup;
		}
		/// <summary>
		/// Show the machine list
		/// </summary>
		public void ShowListView()
		{
			this.MainViewModel.CurrentView = machineListView;
		}

		public void GoBack()
		{
		}
		
		/// <summary>
		/// select the prev machine
		/// </summary>
		internal void MoveUp()
		{
			// IndexOf gives -1 when no machine is selected or it is no longer listed, so the
			// selection stays unchanged.
			var index = this.MainViewModel.MachineMonitors.IndexOf(this.SelectedMachine);
			if (index > 0)
			{
				this.SelectedMachine = this.MainViewModel.MachineMonitors[index - 1];
			}
		}

		/// <summary>
		/// select the next machine
		/// </summary>
		internal void MoveDown()
		{
			// With no selection, index is -1, so the first machine is selected. With 5 machines,
			// index 4 is the last one and nothing moves.
			var index = this.MainViewModel.MachineMonitors.IndexOf(this.SelectedMachine);
			if (index < this.MainViewModel.MachineMonitors.Count - 1)
			{
				this.SelectedMachine = this.MainViewModel.MachineMonitors[index + 1];
			}
		}

		/// <summary>
		/// Child views
		/// </summary>
		public ObservableCollection<IView> SubViews
		{
			get => subViews;
		    private set
		    {
		        subViews = value;
		        this.OnPropertyChanged();
		    }
		}

		public bool IsChildExpanded
		{
			get => isChildExpanded;
		    set
		    {
		        isChildExpanded = value;
		        this.OnPropertyChanged();
		    }
		}

		public bool IsSelected
		{
			get => isSelected;
		    set
		    {
		        isSelected = value;
		        this.OnPropertyChanged();
		    }
		}

		/// <summary>
		/// process the keyboard shortcut
		/// </summary>
		/// <param name="_EventArgs"></param>
		public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
		{
			// Shortcuts go to whichever sub view was last made current. Nothing happens while none
			// is set.
			this.currentView?.ProcessKeyboardShortcut(_EventArgs);
		}

		public bool IsLiteView => ApplicationOption.Instance.GetValue<bool>(EnumApplicationOption.UseLiteMonitoring);
		#endregion

		private void MonitorMainView_OnLoaded(object _Sender, System.Windows.RoutedEventArgs _E)
		{
		}

		internal void SetSelectedMachine(TRIMachine _MachineToSelect)
		{
			this.SelectedMachine = _MachineToSelect;
		}

        public WindowCommands LeftWindowCommands => new WindowCommands();
        public WindowCommands RightWindowCommands => new WindowCommands();
        public FlyoutsControl Flyouts => new FlyoutsControl();
        public UserControl ViewControlContext => null;

        public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			var handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
	}
}
