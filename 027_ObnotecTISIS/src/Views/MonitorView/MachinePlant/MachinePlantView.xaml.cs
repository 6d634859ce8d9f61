/*
 * Shows the machine groups of the monitor's machine plant page and fills the IView page contract
 * that the host reads: label, icons, colours, menu bar, alignment and F1 help. MainViewModel must
 * be set through Initialize before the control loads, because the Loaded handler and
 * IsMachineStarFiltered dereference it with no null check. Setting IsMachineStarFiltered rebuilds
 * every group's TriCollection as a fresh view source sorted by Qualification, with a star filter
 * attached only in star mode. Groups are reordered by dragging a group Border: mouse down records
 * a start point, movement past the system drag thresholds starts the drag, drag-over shifts the
 * target's margin to show the insertion side, and drop moves the group in CollectionGroup and
 * saves the flattened machine order.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Obnotec.TISIS.Controls.UserControls;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.ViewModels;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;

namespace Obnotec.TISIS.Views.MonitorView.MachinePlant
{
    /// <summary>
    /// Interaktionslogik für MachinePlantView.xaml
    /// </summary>
    public partial class MachinePlantView : UserControl, INotifyPropertyChanged, IView, IDisposable
    {
        #region members

        /// <summary>
        /// Backing field for MainViewModel; every handler below reads it through the property,
        /// except ProcessKeyboardShortcut, which uses the field directly.
        /// </summary>
        private MainViewModel mainViewModel;

        private bool isChildExpanded = false;
        private bool isSelected = false;
        private bool visibleInMainMenu = false;

        /// <summary>
        /// Backing field read by MachinesCollectionViewSource_OnFilter each time a view source
        /// evaluates an item.
        /// </summary>
        private bool isMachineStarFiltered = false;

        #endregion members

        public MachinePlantView()
        {
            InitializeComponent();

            // Goes through the setter, so the constructor already raises a notification named
            // "MenuColor" rather than "VisibleInMainMenu".
            this.VisibleInMainMenu = true;
        }

        #region properties

        public MonitorMainView MainView
        {
            get
            {
                // The direct cast throws InvalidCastException when the parent is some other
                // element type, and returns null while the control has no parent.
                return (MonitorMainView)this.Parent;
            }
        }

        #endregion properties

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed; every
        /// caller in this class passes an explicit name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion INotifyPropertyChanged

        #region button event handlers

        private void ButtonMachineGroup_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // If the sender is not a Button this throws NullReferenceException; a DataContext that
            // is not a MachineGroup passes null to GroupSelected. SynchronizeCollectionById always
            // runs after the selection call.
            this.MainViewModel.GroupSelected((_Sender as Button).DataContext as MachineGroup);

            this.MainViewModel.SynchronizeCollectionById();
        }

        #endregion button event handlers

        #region user control event handlers

        private void MachinePlantView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Loaded can fire again each time the control re-enters the visual tree, so every load
            // clears FirstMachineGroup and rebuilds all group view sources without the star
            // filter.
            this.MainViewModel.FirstMachineGroup = null;

            this.IsMachineStarFiltered = false;
        }

        #endregion user control event handlers

        #region properties

        public bool IsMachineStarFiltered
        {
            get
            {
                return this.isMachineStarFiltered;
            }

            set
            {
                this.isMachineStarFiltered = value;

                // Both branches replace each group's TriCollection with a new view source whose
                // Source is bound to the group's "Collection" property, so the view follows that
                // property rather than holding a fixed list.
                if (true == this.isMachineStarFiltered)
                {
                    foreach (MachineGroupBase item in this.MainViewModel.CollectionGroup)
                    {
                        MachineCollectionViewSource demoCollectionViewSource = new MachineCollectionViewSource();

                        Binding bind = new Binding("Collection")
                        {
                            Source = item
                        };

                        BindingOperations.SetBinding(demoCollectionViewSource, CollectionViewSource.SourceProperty, bind);

                        demoCollectionViewSource.SortDescriptions.Add(new SortDescription("Qualification", ListSortDirection.Ascending));
                        // Only star mode attaches the filter; the other branch attaches none, so
                        // its view shows every machine.
                        demoCollectionViewSource.Filter += this.MachinesCollectionViewSource_OnFilter;

                        // Assigning replaces the group's previous view source; the new one
                        // supplies both the sort and the filter state.
                        item.TriCollection = demoCollectionViewSource;
                    }
                }
                else
                {
                    foreach (MachineGroupBase item in this.MainViewModel.CollectionGroup)
                    {
                        MachineCollectionViewSource demoCollectionViewSource = new MachineCollectionViewSource();

                        demoCollectionViewSource.SortDescriptions.Add(new SortDescription("Qualification", ListSortDirection.Ascending));

                        Binding bind = new Binding("Collection")
                        {
                            Source = item
                        };

                        BindingOperations.SetBinding(demoCollectionViewSource, CollectionViewSource.SourceProperty, bind);

                        item.TriCollection = demoCollectionViewSource;
                    }
                }

                // Listeners receive this notification under the name "MachinesCollection", not
                // under the property's own name.
                this.OnPropertyChanged("MachinesCollection");
            }
        }

        /// <summary>
        /// Accepts only machines whose IsStar is true while star filtering is on, and every item
        /// otherwise. The direct cast throws if a bound collection holds anything other than
        /// TRIMachine.
        /// </summary>
        private void MachinesCollectionViewSource_OnFilter(object _Sender, FilterEventArgs _E)
        {
            if (this.IsMachineStarFiltered)
            {
                _E.Accepted = ((TRIMachine)_E.Item).IsStar;
            }
            else
            {
                _E.Accepted = true;
            }
        }

        #endregion properties

        #region IViewPage

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// label: page header text such as "NC program";
        /// </summary>
        public string Label
        {
            get
            {
                // Comes from the localization resources, so the page header follows the active
                // language.
                return Obnotec.TISIS.Localization.Localization.ResMachinePlant;
            }
        }

        /// <summary>
        /// view: user control, which can be shown within the main container;
        /// </summary>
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
                // Each read builds a new brush that copies the colour of the application resource;
                // a missing resource, or one that is not a SolidColorBrush, makes the .Color
                // access throw NullReferenceException.
                return
                    new System.Windows.Media.SolidColorBrush(
                        (Application.Current.Resources["WindowTitleColorBrush"] as System.Windows.Media.SolidColorBrush).Color);
            }
        }

        public System.Windows.Media.Brush MainMenuColor
        {
            get
            {
                // Same pattern as MainMenuSelectedColor, using a different application resource
                // key.
                return
                    new System.Windows.Media.SolidColorBrush(
                        (Application.Current.Resources["PeyzazAccentLightColorBrush"] as System.Windows.Media.SolidColorBrush).Color);
            }
        }

        /// <summary>
        /// menuBar: optional, a user control, which is shown inside the main user menu "menu bar";
        /// </summary>
        public UserControl MenuBar
        {
            get
            {
                // Each read creates a new menu bar wired to the MachineManager and to this view,
                // so callers must keep the instance they get instead of reading the property
                // again.
                MachinePlantMenuBar machinePlantMenuBar = new MachinePlantMenuBar();

                machinePlantMenuBar.MachineManager = this.MainViewModel.MachineManager;

                machinePlantMenuBar.MachinePlantView = this;

                return machinePlantMenuBar;
            }
        }

        /// <summary>
        /// OnShow: occurs when the child is displayed;
        /// </summary>
        public void Show()
        {
        }

        /// <summary>
        /// OnHide: occurs when the child is hidden.
        /// </summary>
        public void Hide()
        {
        }

        /// <summary>
        /// image: icon of the view
        /// </summary>
        public ImageSource Image
        {
            get
            {
                // A new BitmapImage is created on every read; new Uri(string) throws
                // UriFormatException unless the resource string is an absolute URI.
                return
                    new BitmapImage(
                        new Uri(Obnotec.TISIS.Localization.Localization.ResMachinePlantImage));
            }
        }

        /// <summary>
        /// imageSelected: image to be shown when the view is selected in the menu
        /// </summary>
        public ImageSource ImageSelected
        {
            get
            {
                return
                    new BitmapImage(
                        new Uri(Obnotec.TISIS.Localization.Localization.ResMachinePlantImageSelected));
            }
        }

        /// <summary>
        /// alignment: bottom, left or right
        /// </summary>
        public EnumViewAlignment Alignment
        {
            get
            {
                // Fixed; this page is always placed in the right-hand area.
                return EnumViewAlignment.Right;
            }
        }

        /// <summary>
        /// VisibleInMainMenu
        /// </summary>
        public bool VisibleInMainMenu
        {
            get
            {
                return this.visibleInMainMenu;
            }

            set
            {
                // Raises the notification under "MenuColor", which is the name listeners must
                // watch.
                this.visibleInMainMenu = value;

                this.OnPropertyChanged("MenuColor");
            }
        }

        /// <summary>
        /// InitViewPage
        /// </summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            // Must run before the control loads and before any handler fires, because those paths
            // dereference MainViewModel.
            this.MainViewModel = _MainViewModel;
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return this.mainViewModel;
            }

            set
            {
                // Raises a notification named "DataContext" but does not assign the control's own
                // DataContext.
                this.mainViewModel = value;

                this.OnPropertyChanged("DataContext");
            }
        }

        /// <summary>
        /// subViews
        /// </summary>
        public ObservableCollection<IView> SubViews
        {
            get
            {
                // Returns a new empty collection on every read, so items added to it are not kept.
                return new ObservableCollection<IView>();
            }
        }

        /// <summary>
        /// isChildExpanded
        /// </summary>
        public bool IsChildExpanded
        {
            get
            {
                return this.isChildExpanded;
            }

            // Nothing in this class calls the private setter, so the value stays false here.
            private set
            {
                this.isChildExpanded = value;

                this.OnPropertyChanged("IsChildExpanded");
            }
        }

        /// <summary>
        /// isSelected
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;

                this.OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// isClosable
        /// </summary>
        public bool IsClosable
        {
            get
            {
                // Together with Close returning false, this keeps the page open permanently.
                return false;
            }
        }

        /// <summary>
        /// close: called when the user attempt to close the view. If false is returned, the close operation is canceled;
        /// </summary>
        public bool Close()
        {
            // Returning false cancels every close attempt.
            return false;
        }

        public void ProcessKeyboardShortcut(System.Windows.Input.KeyEventArgs _EventArgs)
        {
            // Only F1 is handled, opening a fixed help page; all other keys pass through with no
            // effect.
            if (_EventArgs.Key == Key.F1)
            {
                this.mainViewModel.ShowHelp(EnumHelpType.Language, "Machine group machine_groups_machine.html");
            }
        }

        public bool IsLiteView
        {
            get
            {
                return false;
            }
        }

        #endregion IViewPage

        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            get
            {
                // Each read returns a new, empty command set, so the page adds no window commands.
                return new MahApps.Metro.Controls.WindowCommands();
            }
        }

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get
            {
                return new MahApps.Metro.Controls.WindowCommands();
            }
        }

        private void ButtonStar_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Throws NullReferenceException if the sender is not a Button or its DataContext is
            // not a TRIMachine. Flipping IsStar does not itself refresh a star-filtered view here.
            TRIMachine machine = (_Sender as Button).DataContext as TRIMachine;

            machine.IsStar = !machine.IsStar;
        }

        /// <summary>
        /// Stored relative to the root (GetPosition(null)), the same reference the move handler
        /// uses, so the two points can be compared directly.
        /// </summary>
        private Point MouseDownPosition;
        /// <summary>
        /// Re-entrancy guard: DoDragDrop blocks while the drag runs, and this flag stops further
        /// move events from starting a second drag meanwhile.
        /// </summary>
        private bool processed = false;

        private void Category_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseDownPosition = e.GetPosition(null);
        }

        private void Category_OnPreviewMouseMove(object _Sender, MouseEventArgs _E)
        {
            if (_E.LeftButton == MouseButtonState.Pressed)
            {
                if (false == this.processed)
                {
                    Point position = _E.GetPosition(null);

                    // A drag starts only once either axis passes its system threshold; with a
                    // threshold of 4, a move from x=100 to x=105 starts a drag while x=103 does
                    // not.
                    if (Math.Abs(position.X - MouseDownPosition.X) > SystemParameters.MinimumHorizontalDragDistance ||
                        Math.Abs(position.Y - MouseDownPosition.Y) > SystemParameters.MinimumVerticalDragDistance)
                    {
                        this.processed = true;

                        // The direct cast requires the handler to sit on a Border; a DataContext
                        // that is not a MachineGroup starts no drag but still clears the guard.
                        MachineGroup machineGroup = ((Border)_Sender).DataContext as MachineGroup;

                        if (null != machineGroup)
                        {
                            DragDrop.DoDragDrop((DependencyObject)_Sender, machineGroup, DragDropEffects.Move);
                        }

                        // Runs only after DoDragDrop returns, that is once the drop or cancel has
                        // finished.
                        this.processed = false;
                    }
                }
            }
        }

        private void Category_OnDragOver(object _Sender, DragEventArgs _E)
        {
            // GetData returns null for foreign data, which still differs from the target, so such
            // a drag also triggers the visual feedback.
            MachineGroup selectedMachineGroup =
                (MachineGroup)_E.Data.GetData(typeof(MachineGroup));

            Border border = (Border)_Sender;

            MachineGroup targetMachineGroup = border.DataContext as MachineGroup;

            if (selectedMachineGroup != targetMachineGroup)
            {
                Point position = _E.GetPosition(border);

                // Pointer in the right half gives a 4-pixel top margin and the left half a 4-pixel
                // bottom margin, both with 12-pixel vertical padding instead of the resting 16.
                if (position.X > border.ActualWidth / 2)
                {
                    border.Margin = new Thickness(0, 4, 0, 0);
                    border.Padding = new Thickness(0, 12, 0, 12);
                }
                else
                {
                    border.Margin = new Thickness(0, 0, 0, 4);
                    border.Padding = new Thickness(0, 12, 0, 12);
                }
            }
        }

        private void Category_OnPreviewDragLeave(object _Sender, DragEventArgs _E)
        {
            Border border = (Border)_Sender;

            // Restores the resting look; these values must match the reset at the end of
            // Category_OnDrop.
            border.Margin = new Thickness(0);
            border.Padding = new Thickness(0, 16, 0, 16);
        }

        private void Category_OnDrop(object _Sender, DragEventArgs _E)
        {
            MachineGroup selectedMachineGroup = (MachineGroup)_E.Data.GetData(typeof(MachineGroup));

            MachineGroup targetMachineGroup = ((Border)_Sender).DataContext as MachineGroup;

            Border border = (Border)_Sender;

            if (null != selectedMachineGroup)
            {
                if (null != targetMachineGroup)
                {
                    if (selectedMachineGroup != targetMachineGroup)
                    {
                        Point position = _E.GetPosition(border);

                        // Both indices are taken before Move, so the adjustments below work on the
                        // pre-move positions.
                        int selectedIndex = this.MainViewModel.CollectionGroup.IndexOf(selectedMachineGroup);
                        int targetIndex = this.MainViewModel.CollectionGroup.IndexOf(targetMachineGroup);

                        // Move removes the item and then inserts it at the target index. With
                        // groups [A,B,C,D], dropping A(0) on C(2): the right half keeps 2, giving
                        // [B,C,A,D]; the left half lowers it to 1, giving [B,A,C,D]. Dropping D(3)
                        // on B(1): the right half raises it to 2, giving [A,B,D,C]; the left half
                        // keeps 1, giving [A,D,B,C].
                        if (position.X > border.ActualWidth / 2)
                        {
                            if (targetIndex < selectedIndex)
                            {
                                targetIndex += 1;
                            }
                        }
                        else
                        {
                            if (targetIndex > selectedIndex)
                            {
                                targetIndex -= 1;
                            }
                        }

                        this.MainViewModel.CollectionGroup.Move(selectedIndex, targetIndex);

                        // Flattens each group's machines into one list in the new group order and
                        // passes it to the manager, which stores that order.
                        this.MainViewModel.MachineManager.SaveMachineGroupSortOrder(this.MainViewModel.CollectionGroup.SelectMany(_X => _X.Collection).ToList());
                    }
                }
            }

            // The resting look is restored after every drop, including drops that moved nothing or
            // carried no group.
            border.Margin = new Thickness(0);
            border.Padding = new Thickness(0, 16, 0, 16);
        }

        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get
            {
                // A new empty flyouts control on every read, so the page contributes no flyouts.
                return new MahApps.Metro.Controls.FlyoutsControl();
            }
        }

        public UserControl ViewControlContext
        {
            get
            {
                // Always null; this page supplies no separate context control.
                return null;
            }
        }
    }
}
