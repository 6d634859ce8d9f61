/*
 * Menu control that lists views in two lists, top and bottom, by filtering each IView on its
 * Alignment. Buttons and menu items close a view through the IView in their Tag or start an
 * external application. MainViewModel is a dependency property so it can be bound from XAML, while
 * IsMinimized uses INotifyPropertyChanged. Selecting a MonitorMainView in the bottom list without
 * the Monitor right puts the selection back to MainViewModel.LastSelectedView.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Data;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.MonitorView;


namespace Obnotec.TISIS.Controls
{
  /// <summary>
  /// Logique d'interaction pour ViewMenu.xaml
  /// </summary>
  public partial class ViewMenu : UserControl, INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Backing field for IsMinimized.
    /// </summary>
    private bool mIsMinimized;

    #endregion



    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The constructor
    /// </summary>
    public ViewMenu()
    {
      this.InitializeComponent();
    }



    /// <summary>
    /// Gets or sets a value indicating wheter teh control is minimized (compact display) or not.
    /// </summary>
    public bool IsMinimized
    {
      get
      {
        return this.mIsMinimized;
      }

      set
      {
        this.mIsMinimized = value;
        this.OnPropertyChanged(nameof(this.IsMinimized));
      }
    }




    #region Dependancy properties ´

    /// <summary>
    /// Registered with a null default, no options and no change callback, so setting it only stores
    /// the value.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof(MainViewModel),
        typeof(MainViewModel), typeof(ViewMenu),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

    #endregion



    /// <summary>
    /// Gets or sets the view model of the tab menu control.
    /// </summary>
    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel)this.GetValue(ViewMenu.MainViewModelProperty);
      }

      set
      {
        this.SetValue(ViewMenu.MainViewModelProperty, value);
      }
    }





    /// <summary>
    /// Every item must be an IView: the as-cast gives null otherwise and reading Alignment throws
    /// NullReferenceException. Items aligned Top are accepted.
    /// </summary>
    private void TopMenuViewCollection_OnFilter(object _Sender, FilterEventArgs _E)
    {
      IView _lView = _E.Item as IView;
      _E.Accepted = (_lView.Alignment == ViewAlignement.Top);
    }



    /// <summary>
    /// Accepts only items whose Alignment is ViewAlignement.Botton, the enum member name as
    /// declared.
    /// </summary>
    private void BottomMenuViewCollection_OnFilter(object _Sender, FilterEventArgs _E)
    {
      IView _lView = _E.Item as IView;
      _E.Accepted = (_lView.Alignment == ViewAlignement.Botton);
    }

    private void ButtonCloseView_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The button's Tag must hold the IView to close.
      bool _lIsClosed = (((Button)_Sender).Tag as IView).Close();
    }



    private void M_ListViewBottom_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
        // Without a view model the selection is left as it is.
        if (MainViewModel != null)
        {
            MonitorMainView _lSelectedTabItem = null;
            // On deselection AddedItems is empty, the selected item stays null and nothing is
            // reverted.
            if (_E.AddedItems.Count > 0)
            {
                if (_E.AddedItems[0] is MonitorMainView)
                {
                    _lSelectedTabItem = _E.AddedItems[0] as MonitorMainView;
                }
            }

            // Example: a user without the Monitor right clicks a monitor view, so SelectedView is
            // set back to LastSelectedView; with the right, or for any other view type, the
            // selection stands.
            if (RightManager.ApplicationRights[EnumApplicationOption.Monitor] == false && _lSelectedTabItem != null)
            {
                MainViewModel.SelectedView = MainViewModel.LastSelectedView;
            }
        }
    }



    private void M_ListViewTop_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
    }


    private void ButtonExternalApplication_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The as-cast with a null check ignores a Tag that is not an ExternalApplication.
      ExternalApplication _lv_ExternalApp = ((FrameworkElement)_Sender).Tag as ExternalApplication;
      if (_lv_ExternalApp != null)
      {
        _lv_ExternalApp.ShowApplication();
      }
    }

    private void MenuItemClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The direct cast requires Tag to hold an IView; otherwise it throws InvalidCastException.
      bool _lIsClosed = ((IView)((MenuItem)_Sender).Tag).Close();
    }

    #region PropertyChanged

    /// <summary>
    /// Notify UI when a property changes
    /// </summary>
    /// <param name="_PropertyName"></param>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      if (PropertyChanged == null)
      {
        return;
      }

      PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
