using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Views.MonitorView;

namespace Obnotec.TISIS.Controls.Tiles
{
  public partial class FavoriteMachinesTile : Tile
  {

    #region - MainViewModel -

    public static readonly DependencyProperty MainViewModelProperty =
        DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(FavoriteMachinesTile), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.NotDataBindable));

    public MainViewModel MainViewModel
    {
      get { return (MainViewModel)GetValue(MainViewModelProperty); }
      set { SetValue(MainViewModelProperty, value); }
    }

    #endregion

    #region - ScrollPosition -
    /// <summary>
    /// Store last scroll position.
    /// </summary>
    public static readonly DependencyProperty ScrollPositionProperty =
        DependencyProperty.Register("ScrollPosition", typeof(double), typeof(FavoriteMachinesTile),
                                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.NotDataBindable, new PropertyChangedCallback(ScrollPositionChangedCallback))
                                );

    /// <summary>
    /// Scroll to last position if scroll offset changed.
    /// </summary>
    private static void ScrollPositionChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
    {
      (_DependencyObject as FavoriteMachinesTile).MachinesScrollViewer.ScrollToVerticalOffset((double)_DependencyPropertyChangedEventArgs.NewValue);
    }

    /// <summary>
    /// ScrollPosition is a bindable CLR wrapper for the ScrollPosition
    /// dependency property, managed by the Dependency Property system.
    /// </summary>
    public double ScrollPosition
    {
      get { return (double)GetValue(ScrollPositionProperty); }
      set { SetValue(ScrollPositionProperty, value); }
    }

    #endregion

    private DispatcherTimer m_Timer = new DispatcherTimer();

    public FavoriteMachinesTile()
    {
      InitializeComponent();

      // initialize timer for selection
      m_Timer.Tick += new EventHandler(m_Timer_Tick);
      // Every five minutes the list advances one page, animated over 20 seconds.
      m_Timer.Interval = new TimeSpan(0, 5, 0);
      m_Timer.Start();
    }

    /// <summary>
    /// Timer tick. Calculate current scroll position for next step.
    /// </summary>
    private void m_Timer_Tick(object sender, EventArgs e)
    {
      // Before the view model is assigned, ticks are skipped and the timer keeps running.
      if (MainViewModel != null)
      {
        // Counts with the same predicate the view filter uses, so the page count matches the
        // buttons actually shown.
        var item_count = MainViewModel.GetSignedMachines().Count(m => StaticHelper.TRIMachineIsAccepted(m));
        // Three machines per page: 7 accepted machines give Ceiling(7 / 3.0) = 3 pages.
        int page_count = (int)Math.Ceiling(item_count / 3.0);
        if (page_count > 1)
        {

          // calculate next position by page height
          double page_height = this.MachinesScrollViewer.ScrollableHeight / (page_count - 1);
          double position = this.MachinesScrollViewer.VerticalOffset + page_height;

          // if next position is out of scroll viewer's capability, then set position 0 (first position)
          if (position > this.MachinesScrollViewer.ScrollableHeight)
          {
            position = 0.0;
          }

          // animation for change with linear easing (steady speed)
          DoubleAnimation doubleAnimation = new DoubleAnimation(position, new Duration(new TimeSpan(0, 0, 0, 20, 0)));
          // The animation drives ScrollPosition, whose change callback scrolls the viewer;
          // ScrollViewer.VerticalOffset cannot be animated directly because it is read-only.
          this.BeginAnimation(ScrollPositionProperty, doubleAnimation);
        }
      }
    }

    /// <summary>
    /// If element is TRIMachine then TRIMachineIsAccepted property turn this item to accepted.
    /// </summary>
    private void StarredMachinesViewSource_OnFilter(object _Sender, FilterEventArgs _E)
    {
      if (_E.Item is TRIMachine)
      {
        _E.Accepted = StaticHelper.TRIMachineIsAccepted(_E.Item as TRIMachine);
      }
      else
      {
        // Anything that is not a TRIMachine is hidden.
        _E.Accepted = false;
      }
    }

    private void ButtonMachine_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (MainViewModel == null)
        return;

      var task_manager_view = MainViewModel.Views.OfType<MonitorMainView>().FirstOrDefault();
      // Without a MonitorMainView registered, the click does nothing.
      if (task_manager_view != null)
      {
        // The sender's DataContext is the machine the template bound to this button.
        task_manager_view.SetSelectedMachine((_Sender as Button).DataContext as TRIMachine);
        MainViewModel.ChangeView(task_manager_view);
      }

    }

    private void M_ScrollViewer_OnPreviewMouseWheel(object _Sender, MouseWheelEventArgs _E)
    {
      // Wheel and key scrolling are swallowed so only the timer moves the list.
      _E.Handled = true;
    }

    private void M_ScrollViewer_OnPreviewKeyDown(object _Sender, KeyEventArgs _E)
    {
      _E.Handled = true;
    }

  }
}
