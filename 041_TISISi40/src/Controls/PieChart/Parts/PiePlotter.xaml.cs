using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TISIS.i40.Configuration;
using TISIS.i40.Controls.Common;
using TISIS.i40.Converters;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Controls.PieChart.Parts
{
  /// <summary>
  ///   Interaction logic for PiePlotter.xaml
  /// </summary>
  public partial class PiePlotter : UserControl
  {
    #region Data members

    /// <summary>
    /// The selected slice is drawn pushed out by 10 units and the others sit at 0; the change
    /// between them animates over 200 ms.
    /// </summary>
    private static readonly double s_PUSHOUT_OUT_DISTANCE = 10d;
    private static readonly double s_PUSHOUT_NORMAL = 0;
    private static readonly int s_PUSHOUT_ANIMATION_TIME_MS = 200;

    private readonly List<PieSlice> m_PieSlices = new List<PieSlice>();
    private readonly StateTypeColorConverter m_StateTypeColorConverter = new StateTypeColorConverter();

    /// <summary>
    /// Holds one tooltip per machine state, reused across rebuilds and refreshed each time.
    /// </summary>
    Dictionary<EnumMachineState, StateToolTip> ToolTips;

    #endregion

    #region Dependency property

    /// <summary>
    ///   Define HoleSizeProperty dependency property
    /// </summary>
    public static readonly DependencyProperty HoleSizeProperty = DependencyProperty.Register(nameof(HoleSize),
            typeof(double), typeof(PiePlotter), null);

    /// <summary>
    ///   Specify the hole size for the pie charts.
    /// </summary>
    public double HoleSize { get { return (double)GetValue(HoleSizeProperty); } set { SetValue(HoleSizeProperty, value); } }

    /// <summary>
    ///   Define PlottedProperty dependency property
    /// </summary>
    public static readonly DependencyProperty PlottedPropertyProperty = DependencyProperty.Register(nameof(PlottedProperty),
            typeof(string), typeof(PiePlotter), null);

    /// <summary>
    ///   Gets or sets the name of the property to plot against.
    /// </summary>
    public string PlottedProperty { get { return (string)GetValue(PlottedPropertyProperty); } set { SetValue(PlottedPropertyProperty, value); } }

    #endregion

    #region Constructor

    public PiePlotter()
    {
      InitializeComponent();
      ToolTips = new Dictionary<EnumMachineState, StateToolTip>();
      DataContextChanged += DataContextChangedHandler;
      SizeChanged += PiePlotterSizeChangedHandler;
      // The weak subscription keeps the Settings.Default instance from holding this control alive;
      // each save rebuilds the slices.
      WeakEventManager<Settings, EventArgs>.AddHandler(Settings.Default, "Saved", SettingsSaved);
    }
    #endregion

    #region Private methods

    private StateToolTip GetTooltip(ViewModel.MachineStateDurationViewModel _MachineDuration, double _Percent, EnumMachineState _MachineState)
    {
      // The tooltip is created once per state, and its info and header are overwritten on every
      // rebuild.
      if (ToolTips.ContainsKey(_MachineState) == false)
        ToolTips[_MachineState] = new StateToolTip()
        {
          State = _MachineState
        };
      ToolTips[_MachineState].Info = _MachineDuration.Info;
      // Shows the fraction as a percentage with two decimals in the current culture, e.g. 0.25
      // shows as 25.00 percent.
      ToolTips[_MachineState].HeaderInformation = string.Format("{0:P2}", _Percent);

      return ToolTips[_MachineState];
    }

    /// <summary>
    /// Get a specific property value from the item to use.
    /// </summary>
    private double GetPlottedPropertyValue(object _Item)
    {
      // PlottedProperty must name an existing property of the item whose value is a double, or
      // this throws.
      return (double)TypeDescriptor.GetProperties(_Item)[PlottedProperty].GetValue(_Item);
    }

    /// <summary>
    /// Bind the item property change handler.
    /// </summary>
    private void BindItemPropertyChangeHandler(object _Item)
    {
      // Only items that raise PropertyChanged trigger a redraw when their value changes.
      if (_Item is INotifyPropertyChanged)
        ((INotifyPropertyChanged)_Item).PropertyChanged += ItemPropertyChanged;
    }

    /// <summary>
    /// Construct pie slices given the bound collection.
    /// </summary>
    private void ConstructPieSlices()
    {
      // get a reference to the bound collection view.
      var items = (CollectionView)CollectionViewSource.GetDefaultView(DataContext);

      if (items == null)
        return;

      // calculate constants.
      var plotRadius = Math.Min(ActualWidth, ActualHeight) / 2;
      var plotCentreX = ActualWidth / 2;
      var plotCentreY = ActualHeight / 2;
      var holeRadius = plotRadius * HoleSize;

      // calculate total.
      double totalValue = 0;
      // The total must be known before any wedge is sized, since each wedge is a share of it.
      foreach (var item in items)
        totalValue += GetPlottedPropertyValue(item);

      // remove existing pie slices.
      foreach (var pieSlice in m_PieSlices) {
        pieSlice.MouseLeftButtonDown -= PieSliceMouseUp;
        pieSlice.Loaded -= SliceLoadedHandler;
      }
      // This removes both the old slices and the percentage labels added when they loaded.
      canvas.Children.Clear(); // clear percentage label values.
      m_PieSlices.Clear();

      // create a new view.
      double startAngle = 0;
      foreach (var item in items) {
        var machineDuration = (ViewModel.MachineStateDurationViewModel)item;
        if (machineDuration != null) {
          // The current item starts pushed out without animation; later selection changes animate.
          bool isCurrent = item == items.CurrentItem;

          // calculate wedge angle given the fraction.
          var plottedValue = GetPlottedPropertyValue(item);
          // For example, values 30 and 90 give a total of 120 and wedges of 90 and 270 degrees. If
          // every value is 0 the angle is NaN, and those slices are hidden below.
          var wedgeAngle = plottedValue * 360 / totalValue;
          StateToolTip tooltip = null;
          // Only Production and PowerOn slices get a tooltip.
          if (machineDuration.MachineState == EnumMachineState.Production || machineDuration.MachineState == EnumMachineState.PowerOn)
            tooltip = GetTooltip(machineDuration, plottedValue / totalValue, machineDuration.MachineState);

          // create a new pie slice.
          var pieSlice = new PieSlice {
            Radius = plotRadius,
            InnerRadius = holeRadius,
            CentreX = plotCentreX,
            CentreY = plotCentreY,
            PushOut = isCurrent ? s_PUSHOUT_OUT_DISTANCE : s_PUSHOUT_NORMAL,
            WedgeAngle = wedgeAngle,
            RotationAngle = startAngle,
            Fill = (Brush)m_StateTypeColorConverter.Convert(machineDuration.MachineState, typeof(string), null, null),
            Visibility = plottedValue <= 0 ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible,
            Tag = items.IndexOf(item),
            ToolTip = tooltip
          };
          // Tag holds the item's index in the view, which a click uses to make it current.
          pieSlice.MouseLeftButtonDown += PieSliceMouseUp;
          pieSlice.Loaded += SliceLoadedHandler;
          // Inserting at 0 keeps slices beneath the labels, which are appended later.
          canvas.Children.Insert(0, pieSlice);
          m_PieSlices.Add(pieSlice);

          // increment start angle.
          startAngle += wedgeAngle;
        }
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    ///   Handle the settings Saved event, so that the
    ///   pie slices get redrawn if any of their properties change
    /// </summary>
    /// <param name="_Sender">The sender.</param>
    /// <param name="_EventArgs">The <see cref="EventArgs" /> instance
    /// containing the event data.</param>
    private void SettingsSaved(object _Sender, EventArgs _EventArgs) {
      ConstructPieSlices();
    }
    /// <summary>
    /// Handle changes to the bound collections by re-creating the
    /// pie slices.
    /// </summary>
    private void BoundCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _EventArgs)
    {
      ConstructPieSlices();
    }

    /// <summary>
    /// Handle changes to the items within the collection.
    /// </summary>
    private void ItemPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
    {
      if (_EventArgs.PropertyName.Equals(PlottedProperty))
        ConstructPieSlices();
    }

    /// <summary>
    /// Handles changes to the current item in the collection
    /// by animating the push out distance of the highlighted item.
    /// </summary>
    private void CollectionViewCurrentChanged(object _Sender, EventArgs _EventArgs)
    {
      var collectionView = (CollectionView)_Sender;
      // CurrentPosition is -1 when nothing is selected, so it is checked against the slice list
      // before indexing.
      if (collectionView != null && collectionView.CurrentPosition >= 0 && collectionView.CurrentPosition < m_PieSlices.Count) {
        // start animation for new selection that has been pushed out.
        var pieSlice = m_PieSlices[collectionView.CurrentPosition];
        var animation = new DoubleAnimation {
          To = s_PUSHOUT_OUT_DISTANCE,
          Duration = new Duration(TimeSpan.FromMilliseconds(s_PUSHOUT_ANIMATION_TIME_MS))
        };
        pieSlice.BeginAnimation(PieSlice.PushOutProperty, animation);
      }
    }

    /// <summary>
    /// CurrentChanging fires before the move, so CurrentPosition here is still the old selection,
    /// which gets pushed back in.
    /// </summary>
    private void CollectionViewCurrentChanging(object _Sender, CurrentChangingEventArgs _EventArgs)
    {
      var collectionView = (CollectionView)_Sender;
      if (collectionView != null && collectionView.CurrentPosition >= 0 && collectionView.CurrentPosition < m_PieSlices.Count) {
        // start animation for the old selection that should be pushed back in.
        var pieSlice = m_PieSlices[collectionView.CurrentPosition];
        var animation = new DoubleAnimation {
          To = s_PUSHOUT_NORMAL,
          Duration = new Duration(TimeSpan.FromMilliseconds(s_PUSHOUT_ANIMATION_TIME_MS))
        };
        pieSlice.BeginAnimation(PieSlice.PushOutProperty, animation);
      }
    }

    /// <summary>
    /// Handle data context changed.
    /// </summary>
    private void DataContextChangedHandler(object _Sender, DependencyPropertyChangedEventArgs _EventArgs)
    {
      var items = (CollectionView)CollectionViewSource.GetDefaultView(DataContext);
      if (items != null) {
        foreach (var item in items)
          BindItemPropertyChangeHandler(item);
        items.CurrentChanged += CollectionViewCurrentChanged;
        items.CurrentChanging += CollectionViewCurrentChanging;
        ((INotifyCollectionChanged)items).CollectionChanged += BoundCollectionChanged;
      }
      // Draw right away for the new context rather than waiting for a collection or size change.
      ConstructPieSlices();
    }

    /// <summary>
    /// Handle size changed.
    /// </summary>
    private void PiePlotterSizeChangedHandler(object sender, SizeChangedEventArgs e)
    {
      ConstructPieSlices();
    }

    /// <summary>
    /// Handle selection as the users clicks on a pie slice.
    /// </summary>
    private void PieSliceMouseUp(object _Sender, MouseButtonEventArgs _EventArgs)
    {
      var items = (CollectionView)CollectionViewSource.GetDefaultView(DataContext);
      if (items == null)
        return;

      var slice = _Sender as PieSlice;
      if (slice == null)
        return;

      // update current selection.
      var position = (int)slice.Tag;
      // Moving the current item raises CurrentChanging and CurrentChanged, which animate the old
      // and new slices.
      items.MoveCurrentToPosition(position);
    }

    /// <summary>
    /// Adds a percentage label for each visible slice once it has loaded; a rebuild clears the
    /// canvas and removes these labels.
    /// </summary>
    private void SliceLoadedHandler(object _Sender, RoutedEventArgs _EventArgs)
    {
      var items = (CollectionView)CollectionViewSource.GetDefaultView(DataContext);
      var slice = (PieSlice)_Sender;

      // Hidden slices with zero or negative values get no label.
      if (slice == null || items == null || slice.Visibility != System.Windows.Visibility.Visible)
        return;

      // The percentage comes from the wedge angle and is rounded away from zero, e.g. 45.9 degrees
      // is 12.75, shown as 13. Rounded labels need not add up to 100.
      PieSliceLabel pieSliceLabel = new PieSliceLabel(Math.Round((slice.WedgeAngle / 360 * 100), MidpointRounding.AwayFromZero));
      canvas.Children.Add(pieSliceLabel);
      var textPosition = slice.CalculateLabelPoint(1);
      Canvas.SetLeft(pieSliceLabel, textPosition.X);
      Canvas.SetTop(pieSliceLabel, textPosition.Y);
    }

    #endregion
  }
}
