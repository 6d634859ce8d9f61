using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.MVVM;
using Obnotec.TISIS.NCControlECSStudio;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Tracking;
using Obnotec.TISIS.UserControls;
using Obnotec.TISIS.Views.MachineList;
using Obnotec.TISIS.Views.Monitor;
using Obnotec.TISIS.Views.MonitorView;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;
using MachineGroup = Obnotec.TISIS.Views.MonitorView.MachineGroups.MachineGroup;
using Obnotec.TISIS.Views.MonitorView.MachineList.Tile;
using SolroTro.ServiceInterface.DataModel;
using EnumLightStatus = SolroTro.ServiceInterface.DataModel.EnumLightStatus;

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
  /// <summary>
  /// Interaction logic for MachineListView.xaml
  /// </summary>
  public partial class MachineListView : UserControl, INotifyPropertyChanged, IView, IDisposable
  {
    #region Fields

    private TRIMachine mSelectedMachine;

    private bool mIsMachineLightGrouping;
    private bool mIsProductionGrouping;
    private MainViewModel mMainViewModel;
    private bool mIsChildExpanded;
    private bool mIsSelected;
    private bool mVisibleInMainMenu;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineListView"/> class.
    /// </summary>
    public MachineListView()
    {
      this.InitializeComponent();
      // Starts with children expanded; the setter is private, so only this class changes it.
      this.IsChildExpanded = true;
    }


    /// <summary>
    /// Gets the machine list group style selector.
    /// </summary>
    /// <param name="_Group">The group.</param>
    /// <param name="_Level">The level.</param>
    /// <returns></returns>
    public GroupStyle MachineListGroupStyleSelector(CollectionViewGroup _Group, int _Level)
    {
      // Light grouping wins when both grouping flags are set. Returning null leaves the group
      // without a specific style, which is also the result when the named resource is absent.
      if (this.IsMachineLightGrouping)
      {
        GroupStyle lReturn = this.Resources["MachineListTileViewGroupByEnumLightStatus"] as GroupStyle;
        if (lReturn != null)
        {
          return lReturn;
        }      
      }
      else if (this.IsProductionGrouping)
      {
        GroupStyle lReturn = this.Resources["MachineListTileViewGroupByProduction"] as GroupStyle;
        if (lReturn != null)
        {
          return lReturn;
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the main view.
    /// </summary>
    /// <value>
    /// The main view.
    /// </value>
    public MonitorMainView MainView => (MonitorMainView)this.DataContext;

    /// <summary>
    /// Gets a value indicating whether this instance is production grouping.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is production grouping; otherwise, <c>false</c>.
    /// </value>
    public bool IsProductionGrouping => this.mIsProductionGrouping;

    /// <summary>
    /// Gets a value indicating whether this instance is part light grouping.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is part light grouping; otherwise, <c>false</c>.
    /// </value>
    public bool IsMachineLightGrouping => this.mIsMachineLightGrouping;

    /// <summary>
    /// Collapses all groups.
    /// </summary>
    public void CollapseAllGroups()
    {

    }

    /// <summary>
    /// Expands all groups.
    /// </summary>
    public void ExpandAllGroups()
    {  

    }

    /// <summary>
    /// Finds the descendant.
    /// </summary>
    /// <param name="obj">The dependancy object.</param>
    /// <returns>Descendants.</returns>
    public static List<T> FindDescendant<T>(DependencyObject obj) where T : DependencyObject
    {
      // Depth-first by level: all direct matches of a node come before any deeper ones, so nearer
      // descendants appear earlier in the list. A null root or a leaf yields an empty list rather
      // than null.
      List<T> lReturn = new List<T>();

      if (obj == null)
      {
        return lReturn;
      }

      int lNumberOfChilds = VisualTreeHelper.GetChildrenCount(obj);

      if (lNumberOfChilds == 0)
      {
        return lReturn;
      }

      for (int i = 0; i < lNumberOfChilds; i += 1)
      {
        DependencyObject lChildObject = VisualTreeHelper.GetChild(obj, i);
        if (lChildObject is T)
        {
          lReturn.Add((T)lChildObject);
        }
      }

      for (int i = 0; i < lNumberOfChilds; i += 1)
      {
        // Recurses into every child, including matching ones, so nested matches inside a match are
        // also returned.
        List<T> lDescendants = FindDescendant<T>(VisualTreeHelper.GetChild(obj, i));
        lReturn.AddRange(lDescendants);
      }

      return lReturn;
    } 

    /// <summary>
    /// Gets or sets the selected machine.
    /// </summary>
    /// <value>
    /// The selected machine.
    /// </value>
    public TRIMachine SelectedMachine
    {
      get { return this.mSelectedMachine; }

      set
      {
        this.mSelectedMachine = value;

        // Raised on every assignment, even when the value is unchanged.
        this.RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies the property changed.
    /// </summary>
    /// <param name="_PropertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler lPropertyChangedEventHandler = this.PropertyChanged;

      lPropertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    /// <summary>
    /// Machines the list_ on selection changed.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
    private void MachineList_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
      // Selection events raised while no data context is set, for instance during template setup,
      // are ignored.
      if (this.DataContext != null)
      {
        // Last-tile tracking is skipped when feature logging is disabled; the view model is still
        // sent to the dispatcher either way.
        if (!GlobalSettingsFacade.GetInstance().GetApplicationOptionByHash(EnumApplicationOption.DisableFeaturesLogging))
        {
          this.SetLastTile();
        }

        this.Dispatcher.SendWithLVL(this.DataContext);
      }
    }

    /// <summary>
    /// Users the control_ on loaded.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void MachineListView_OnLoaded(object _Sender, RoutedEventArgs _E)
    {
      // Clears any previously sent view model and the selected machine each time the control is
      // loaded, so a reload starts with nothing selected.
      this.Dispatcher.SendWithLVL(null);
      this.SelectedMachine = null;
      this.VisibleInMainMenu = true;
    }

    #region IView

    /// <summary>
    /// Gets the label.
    /// </summary>
    /// <value>
    /// The label.
    /// </value>
    public string Label
    {
      get
      {
        if (this.DataContext != null)
        {
          if (this.DataContext as GroupViewModel != null)
          {
            MachineGroup lMachineGroup = (this.DataContext as GroupViewModel).Model as MachineGroup;

            if (lMachineGroup != null)
            {
              // The group object is formatted with its ToString into the quoted part of the label.
              return string.Format(Localization.Localization.GetString("MachineList") + " '{0}'", lMachineGroup);
            }
          }
        }

        // Fallback text used when the context is not a machine group; it is not localized, unlike
        // the group label above.
        return "Parc machine";
      }
    }

    /// <summary>
    /// Refreshes the label.
    /// </summary>
    public void RefreshLabel()
    {
      this.RaisePropertyChanged("Label");
    }

    /// <summary>
    /// Gets the color of the main menu selected.
    /// </summary>
    /// <value>
    /// The color of the main menu selected.
    /// </value>
    public Brush MainMenuSelectedColor
    {
      get
      {
        // A new brush is built from the resource colour on every read, so callers never share or
        // modify the application resource instance. Throws if the resource is missing or is not a
        // SolidColorBrush.
        return new SolidColorBrush((Application.Current.Resources["ObnotecBlueSelectedBrush"] as SolidColorBrush).Color);
      }
    }

    /// <summary>
    /// Gets the color of the main menu.
    /// </summary>
    /// <value>
    /// The color of the main menu.
    /// </value>
    public Brush MainMenuColor
    {
      get
      {
        return new SolidColorBrush((Application.Current.Resources["ObnotecBlueBrush"] as SolidColorBrush).Color);
      }
    }

    /// <summary>
    /// Gets the view.
    /// </summary>
    /// <value>
    /// The view.
    /// </value>
    public UserControl View
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// Gets the menu bar.
    /// </summary>
    /// <value>
    /// The menu bar.
    /// </value>
    public UserControl MenuBar
    {
      get
      {
        // Every read builds a fresh menu bar bound to this view and to the shared tile view
        // collection.
        MachineListMenuBar lReturn = new MachineListMenuBar();
        lReturn.SelectedView = MachineListTileViewCollection.Instance;
        lReturn.MachineListView = this;

        return lReturn;
      }
    }

    /// <summary>
    /// Shows this instance.
    /// </summary>
    public void Show()
    {
      // Always shows the first group view model; an empty collection throws here.
      this.DataContext = MachineGroupViewModelCollection.Instance.GroupViewModels[0];
    }

    /// <summary>
    /// Hides this instance.
    /// </summary>
    public void Hide()
    {

    }

    /// <summary>
    /// Gets the image.
    /// </summary>
    /// <value>
    /// The image.
    /// </value>
    public ImageSource Image
    {
      get { return new BitmapImage(new Uri("MachineListEnabledImage", UriKind.Relative)); }
    }

    /// <summary>
    /// Gets the image selected.
    /// </summary>
    /// <value>
    /// The image selected.
    /// </value>
    public ImageSource ImageSelected
    {
      get { return new BitmapImage(new Uri("MachineListSelectedImage", UriKind.Relative)); }
    }

    /// <summary>
    /// Gets the alignment.
    /// </summary>
    /// <value>
    /// The alignment.
    /// </value>
    public EnumViewAlignment Alignment
    {
      get { return EnumViewAlignment.Top; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [visible in main menu].
    /// </summary>
    /// <value>
    /// <c>true</c> if [visible in main menu]; otherwise, <c>false</c>.
    /// </value>
    public bool VisibleInMainMenu
    {
      get
      {
        return this.mVisibleInMainMenu;
      }
      set
      {
        this.mVisibleInMainMenu = value;
        this.RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Initializes the specified main view model.
    /// </summary>
    /// <param name="_MainViewModel">The main view model.</param>
    public void Initialize(MainViewModel _MainViewModel)
    {
      this.MainViewModel = _MainViewModel;
    }

    /// <summary>
    /// Gets or sets the main view model.
    /// </summary>
    /// <value>
    /// The main view model.
    /// </value>
    public MainViewModel MainViewModel
    {
      get
      {
        return this.mMainViewModel;
      }
      set
      {
        this.mMainViewModel = value;

        this.RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Gets the sub views.
    /// </summary>
    /// <value>
    /// The sub views.
    /// </value>
    public ObservableCollection<IView> SubViews
    {
      get { return ViewFacade.Instance.GetSubViews(); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is child expanded.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is child expanded; otherwise, <c>false</c>.
    /// </value>
    public bool IsChildExpanded
    {
      get
      {
        return this.mIsChildExpanded;
      }

      private set
      {
        this.mIsChildExpanded = value;
        this.RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is selected.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
    /// </value>
    public bool IsSelected
    {
      get
      {
        return this.mIsSelected;
      }
      set
      {
        this.mIsSelected = value;
        this.RaisePropertyChanged();
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is closable.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is closable; otherwise, <c>false</c>.
    /// </value>
    public bool IsClosable => false;
    
    /// <summary>
    /// Closes this instance.
    /// </summary>
    /// <returns>Operation Status.</returns>
    public bool Close()
    {
      // Closing always succeeds; the view holds nothing that needs releasing.
      return true;
    }

    /// <summary>
    /// Processes the keyboard shortcut.
    /// </summary>
    /// <param name="_EventArgs">The _ event args.</param>
    public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
    {
      if (_EventArgs.Key == Key.F1)
      {
        HelpContextOpener.ShowHelp(this, EnumHelpType.Help, "MachineList_Intro");
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is lite view.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is lite view; otherwise, <c>false</c>.
    /// </value>
    public bool IsLiteView => false;

    #endregion

    /// <summary>
    /// Toggles the favorite flag of the machine bound to the star button.
    /// </summary>
    /// <param name="_Sender">The _ sender.</param>
    /// <param name="_E">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
    private void ButtonStar_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The star button's data context must be a TRIMachine; otherwise this throws a null
      // reference.
      TRIMachine lMachine = (_Sender as Button).DataContext as TRIMachine;
      // Flips the flag; written as a comparison with false, which equals negation for a plain
      // bool.
      lMachine.Favorite = lMachine.Favorite == false;
    }

    /// <summary>
    /// Gets the left window commands.
    /// </summary>
    /// <value>
    /// The left window commands.
    /// </value>
    public WindowCommands LeftWindowCommands
    {
      get { return new WindowCommands(); }
    }

    /// <summary>
    /// Gets the right window commands.
    /// </summary>
    /// <value>
    /// The right window commands.
    /// </value>
    public WindowCommands RightWindowCommands
    {
      get { return new WindowCommands(); }
    }

    /// <summary>
    /// Gets the flyouts.
    /// </summary>
    /// <value>
    /// The flyouts.
    /// </value>
    public FlyoutsControl Flyouts
    {
      get { return new FlyoutsControl(); }
    }

    #region IViewControlContext

    /// <summary>
    /// Gets the view control context.
    /// </summary>
    /// <value>
    /// The view control context.
    /// </value>
    public UserControl ViewControlContext => null;

    #endregion


    #region IDisposable

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
    }

    #endregion

    /// <summary>
    /// Compares machines by name.
    /// </summary>
    internal class MachineNameComparer : IComparer
    {
      /// <summary>
      /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
      /// </summary>
      /// <param name="x">The first object to compare.</param>
      /// <param name="y">The second object to compare.</param>
      /// <returns>A signed integer that indicates the relative values of <paramref name="x"/> and <paramref name="y"/>, as shown in the following table.Value Meaning Less than zero<paramref name="x"/> is less than <paramref name="y"/>.Zero<paramref name="x"/> equals <paramref name="y"/>.Greater than zero<paramref name="x"/> is greater than <paramref name="y"/>.
      /// </returns>
      public int Compare(object x, object y)
      {
        TRIMachine lX = x as TRIMachine;
        TRIMachine lY = y as TRIMachine;
        if (lX != null)
        {
          // Only the left machine's null service is checked before the right one's; any null
          // combination, including a non-machine object, yields 0 (equal).
          if (lY != null && lX.CurrentService != null)
          {
            if (lY.CurrentService != null)
            {
              // Plain culture-sensitive string comparison, so ordering follows the current culture
              // and is case-aware.
              return string.Compare(lX.CurrentService.Name.ToString(), lY.CurrentService.Name.ToString());
            }
          }
        }

        return 0;
      }
    }

    /// <summary>
    /// Compares machines by light status.
    /// </summary>
    internal class LightStatusComparer : IComparer
    {
      /// <summary>
      /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
      /// </summary>
      /// <param name="x">The first object to compare.</param>
      /// <param name="y">The second object to compare.</param>
      /// <returns>A signed integer that indicates the relative values of <paramref name="x"/> and <paramref name="y"/>, as shown in the following table.Value Meaning Less than zero<paramref name="x"/> is less than <paramref name="y"/>.Zero<paramref name="x"/> equals <paramref name="y"/>.Greater than zero<paramref name="x"/> is greater than <paramref name="y"/>.
      /// </returns>
      public int Compare(object x, object y)
      {
        TRIMachine lX = x as TRIMachine;
        TRIMachine lY = y as TRIMachine;
        if (lX != null && lY != null)
        {
          if (lX.CurrentService != null)
          {
            if (lY.CurrentService != null)
            {
              // A factor of 1 keeps ascending rank order; -1 would reverse the light-status sort.
              int lFactor = 1;
              int lReturn = GetLightStatusRank(lX.CurrentService.LightStatus);
              return lFactor *
                     lReturn.CompareTo(GetLightStatusRank(
                       lY.CurrentService.LightStatus));
            }
          }
        }

        return 0;
      }

      /// <summary>
      /// Converts an EnumLightStatus value into a number
      /// </summary>
      /// <param name="_LightStatus">Light status to evaluate</param>
      /// <returns>Int value correspondance</returns>
      public int GetLightStatusRank(EnumLightStatus _LightStatus)
      {
        // The ranks only fix relative order, Green first through ButtonStopLockedMachine last; the
        // starting value of 100 has no other use.
        int lReturn = 0;

        switch (_LightStatus)
        {
          case EnumLightStatus.Green:
            lReturn = 100;
            break;
          case EnumLightStatus.Fushia:
            lReturn = 101;
            break;
          case EnumLightStatus.Grey:
            lReturn = 102;
            break;
          case EnumLightStatus.Yellow:
            lReturn = 103;
            break;
          case EnumLightStatus.Red:
            lReturn = 104;
            break;
          case EnumLightStatus.Black:
            lReturn = 105;
            break;
          case EnumLightStatus.Blue:
            lReturn = 106;
            break;
          case EnumLightStatus.Orange:
            lReturn = 107;
            break;
          case EnumLightStatus.ButtonLockedSettingMasterSetupTool:
            lReturn = 108;
            break;
          case EnumLightStatus.ButtonLockedSettingRookSetupTool:
            lReturn = 109;
            break;
          case EnumLightStatus.ButtonLockedRookSetupTool:
            lReturn = 110;
            break;
          case EnumLightStatus.ButtonStopLockedMachine:
            lReturn = 111;
            break;
          // A light status not listed here throws, which aborts the whole sort, so every new
          // EnumLightStatus value needs a rank.
          default:
            throw new ArgumentOutOfRangeException();
        }

        return lReturn;
      }
    }

    /// <summary>
    /// Compares machines by production rate.
    /// </summary>
    internal class ProductionRateComparer : IComparer
    {
      /// <summary>
      /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
      /// </summary>
      /// <param name="x">The first object to compare.</param>
      /// <param name="y">The second object to compare.</param>
      /// <returns>
      /// A signed integer that indicates the relative values of <paramref name="x" /> and <paramref name="y" />, as shown in the following table.Value Meaning Less than zero<paramref name="x" /> is less than <paramref name="y" />.Zero<paramref name="x" /> equals <paramref name="y" />.Greater than zero<paramref name="x" /> is greater than <paramref name="y" />.
      /// </returns>
      public int Compare(object x, object y)
      {
        TRIMachine lX = x as TRIMachine;
        TRIMachine lY = y as TRIMachine;
        // Any pair where a machine or its current service is missing compares as equal, so such
        // machines float wherever the sort leaves them.
        if (lX != null && lY != null)
        {
          if (lX.CurrentService != null)
          {
            if (lY.CurrentService != null)
            {
              // Both machines need production info; if either lacks it the pair compares as equal
              // and keeps no defined order.
              if (lX.CurrentService.PartProductionInfos != null && lY.CurrentService.PartProductionInfos != null)
              {
                double lXProduction = ComputeProductionFromMachine(lX);
                double lYProduction = ComputeProductionFromMachine(lY);
                return lXProduction.CompareTo(lYProduction);
              }
            }
          }
        }

        return 0;
      }

      private double ComputeProductionFromMachine(TRIMachine _Machine)
      {
        PartProductionInfos lProductionInfos = _Machine.CurrentService.PartProductionInfos;
        // Percentage of the estimate reached, e.g. 30 of 40 parts gives 75. Zero performed over a
        // zero estimate is NaN; a non-zero count over a zero estimate is infinity and is not
        // caught here.
        double lProductionPercentage = lProductionInfos.CurrentPartPerformed / (double) lProductionInfos.EstimatedProductionValue * 100.0;
        // NaN is treated as exactly complete so it lands on the 100 boundary below instead of
        // breaking CompareTo ordering.
        if (double.IsNaN(lProductionPercentage))
        {
          lProductionPercentage = 100;
        }
        // Folds the percentage into one key that peaks at 100: 75 becomes 175 and 130 becomes 70.
        // Machines closest to their estimate therefore sort highest, and overshooting the estimate
        // ranks below any unfinished run. Infinity becomes negative infinity and sorts first.
        if (lProductionPercentage < 100)
        {
          lProductionPercentage = 100 + lProductionPercentage;
        }
        else
        {
          lProductionPercentage = 200 - lProductionPercentage;
        }
        return lProductionPercentage;
      }
    }
  }
}
