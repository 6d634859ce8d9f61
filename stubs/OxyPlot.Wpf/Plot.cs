// Stand-in for OxyPlot.Wpf's XAML-defined plot (OxyPlot.Wpf.Plot with its Axes and Series, the
// LinearAxis and LineSeries elements), not served here; 041's OEELine places one in XAML and reads
// Plot.Axes by Key. Compile-only: the plot holds its axes and series (as logical children, so they
// take the plot's DataContext) and draws nothing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using OxyPlot.Axes;

namespace OxyPlot.Wpf
{
    /// <summary>A plot whose axes and series are declared in XAML.</summary>
    [ContentProperty("Series")]
    public class Plot : Control
    {
        private readonly ObservableCollection<Axis> m_Axes = new ObservableCollection<Axis>();
        private readonly ObservableCollection<Series> m_Series = new ObservableCollection<Series>();

        public Plot()
        {
            m_Axes.CollectionChanged += OnElementsChanged;
            m_Series.CollectionChanged += OnElementsChanged;
        }

        public ObservableCollection<Axis> Axes { get { return m_Axes; } }

        public ObservableCollection<Series> Series { get { return m_Series; } }

        /// <summary>Asks for a redraw (after the data changed, when _UpdateData is true). Nothing is drawn.</summary>
        public void InvalidatePlot(bool _UpdateData = true)
        {
        }

        private void OnElementsChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            if (_E.OldItems != null)
                foreach (object element in _E.OldItems) RemoveLogicalChild(element);
            if (_E.NewItems != null)
                foreach (object element in _E.NewItems) AddLogicalChild(element);
        }
    }

    /// <summary>An axis of a Plot, found by its Key.</summary>
    public abstract class Axis : FrameworkElement
    {
        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register("Key", typeof(string), typeof(Axis));
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(AxisPosition), typeof(Axis), new PropertyMetadata(AxisPosition.Left));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty LabelFormatterProperty = DependencyProperty.Register("LabelFormatter", typeof(Func<double, string>), typeof(Axis));

        public string Key { get { return (string)GetValue(KeyProperty); } set { SetValue(KeyProperty, value); } }
        public AxisPosition Position { get { return (AxisPosition)GetValue(PositionProperty); } set { SetValue(PositionProperty, value); } }
        public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public Func<double, string> LabelFormatter { get { return (Func<double, string>)GetValue(LabelFormatterProperty); } set { SetValue(LabelFormatterProperty, value); } }
    }

    /// <summary>A linear axis.</summary>
    public class LinearAxis : Axis
    {
    }

    /// <summary>A series of a Plot, reading its points from ItemsSource.</summary>
    public abstract class Series : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series));
        public static readonly DependencyProperty TrackerFormatStringProperty = DependencyProperty.Register("TrackerFormatString", typeof(string), typeof(Series));

        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public string TrackerFormatString { get { return (string)GetValue(TrackerFormatStringProperty); } set { SetValue(TrackerFormatStringProperty, value); } }
    }

    /// <summary>A series of points joined by lines.</summary>
    public class LineSeries : Series
    {
    }
}
