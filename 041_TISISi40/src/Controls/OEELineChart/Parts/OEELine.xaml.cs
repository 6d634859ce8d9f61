/*
 * Plots an OEE line with one point per calendar day, built from the bound MachineViewModel's OEE
 * indicators and the DateRange. UpdatePlot rebuilds DataPoints, scales values to percent and fits
 * the axis keyed "xAxis". It runs when MachineViewModel is set, when the first DateRange arrives,
 * and when the current view model reports OEEValuesDataReady as true. Only the currently bound
 * view model stays subscribed, so it is the only one that triggers redraws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using OxyPlot;
using OxyPlot.Axes;
using TISIS.i40.Controls.Common;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;
using DataPoint = OxyPlot.DataPoint;

namespace TISIS.i40.Controls.OEELineChart.Parts
{
  using DateRange = TISIS.i40.Utilities.DateRange;

  /// <summary>
  /// Interaction logic for OEELine.xaml
  /// </summary>
  public partial class OEELine : ChartLineBase
  {
    public static readonly DependencyProperty MachineViewModelProperty;

    /// <summary>
    /// Registers MachineViewModel with a change callback, and makes OEELine an owner of the
    /// inherited DateRangeProperty with a null default, so changes to either property reach the
    /// instance handlers below.
    /// </summary>
    static OEELine()
    {
      // Register the model view property for this object
      MachineViewModelProperty = DependencyProperty.Register(nameof(MachineViewModel), typeof(MachineViewModel), typeof(OEELine), new FrameworkPropertyMetadata(OnMachineViewModelPropertyChanged));
      DateRangeProperty.AddOwner(typeof(OEELine), new FrameworkPropertyMetadata(null, OnDateRangePropertyChanged));
    }

    public OEELine()
    {
      InitializeComponent();
      DataPoints = new ObservableCollection<DataPoint>();
    }

    private void UpdatePlot()
    {
      DataPoints.Clear();
      // With no indicators or no range, the plot stays empty and the axis maximum becomes -1 (a
      // Count of 0 minus 1).
      if (MachineViewModel?.OEEIndicators == null || DataPoints == null || DateRange == null)
      {
        Plot.Axes.FirstOrDefault((a) => a.Key == "xAxis").Maximum = DataPoints.Count - 1;
        Plot.InvalidatePlot(true);
        return;
      }
      IDictionary<DateTime, double> dictionary = new Dictionary<DateTime, double>();
      foreach (OEEIndicatorViewModel oeeIndicator in MachineViewModel.OEEIndicators)
      {
        // Comparing dates only makes the loop cover every calendar day the indicator touches:
        // 22:00 on day 1 to 01:00 on day 3 gives Days = 2, so days 1, 2 and 3.
        TimeSpan timeSpan = oeeIndicator.EndTime.Date - oeeIndicator.StartTime.Date;
        for (int index = 0; index <= timeSpan.Days; ++index)
        {
          DateTime key = oeeIndicator.StartTime.Date.AddDays(index);
          // When indicators overlap on a day, the first one in the collection keeps that day.
          if (!dictionary.ContainsKey(key))
            dictionary.Add(key, oeeIndicator.OEEValue);
        }
      }
      // Days in the range without data are filled with 0. Days from indicators outside the range
      // are kept, so the line can extend past the range.
      for (DateTime index = DateRange.StartDate.Date; index <= DateRange.EndDate.Date; index = index.AddDays(1.0))
      {
        if (!dictionary.ContainsKey(index))
          dictionary.Add(index, 0.0);
      }
      int num = 0;
      // X is the position in date order, not the date itself: three days give points at 0, 1 and
      // 2, and a value of 0.85 plots as 85.
      foreach (DateTime key in dictionary.Keys.OrderBy((DateTime k) => k))
      {
        double y = dictionary[key] * 100.0;
        this.DataPoints.Add(new DataPoint(num, y));
        ++num;
      }
      // Fits the x-axis to the last index, e.g. 7 points give Maximum 6.
      Plot.Axes.FirstOrDefault((a) => a.Key == "xAxis").Maximum = DataPoints.Count - 1;
      Plot.InvalidatePlot(true);
    }

    private static void OnDateRangePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
    {
      OEELine oeeLine = _Source as OEELine;
      DateRange oldDateRange = _E.OldValue as DateRange;
      DateRange newDateRange = _E.NewValue as DateRange;
      oeeLine.OnDateRangeChanged(oldDateRange, newDateRange);
    }

    private void OnDateRangeChanged(DateRange _OldDateRange, DateRange _NewDateRange)
    {
      // Only the first range assignment (from null) redraws; a later range change shows on the
      // next update triggered by the view model.
      if (_OldDateRange == null)
        UpdatePlot();

    }

    private static void OnMachineViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
    {
      OEELine oeeLine = _Source as OEELine;
      MachineViewModel oldMachineViewModel = _Args.OldValue as MachineViewModel;
      MachineViewModel newMachineViewModel = _Args.NewValue as MachineViewModel;
      oeeLine.OnMachineViewModelChanged(oldMachineViewModel, newMachineViewModel);
    }

    private void OnMachineViewModelChanged(MachineViewModel _OldMachineViewModel, MachineViewModel _NewMachineViewModel)
    {
      // Detaching from the replaced view model keeps its notifications from redrawing this line.
      if (_OldMachineViewModel != null)
        _OldMachineViewModel.PropertyChanged -= NewMachineViewModelOnPropertyChanged;


      if (_NewMachineViewModel != null)
        _NewMachineViewModel.PropertyChanged += NewMachineViewModelOnPropertyChanged;
      UpdatePlot();
    }


    private void NewMachineViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      // Reacts only when the flag becomes true, and reads the currently bound MachineViewModel
      // rather than the sender.
      if (_PropertyChangedEventArgs.PropertyName == nameof(MachineViewModel.OEEValuesDataReady) &&
          MachineViewModel.OEEValuesDataReady)
      {
        UpdatePlot();
      }
    }

    public MachineViewModel MachineViewModel
    {
      get { return (MachineViewModel)GetValue(MachineViewModelProperty); }
      set { SetValue(MachineViewModelProperty, value); }
    }

    /// <summary>
    /// Rounds axis labels to whole percents, e.g. 85.4 becomes "85%".
    /// </summary>
    public Func<double, string> YAxisFormatter => _Double => string.Format("{0:F0}%", _Double);

    public string LineTrackerStringFormat => "{4:0.0}%";


    public ObservableCollection<DataPoint> DataPoints { get; set; }
  }
}
