/*
 * A WPF user control that fills a fixed set of resource-graph slots and keeps a shared list of
 * selectable axis and spindle names. The names come from the bound ProgramViewModel's
 * GeneratorResult, with entries from the bound IMachine added after them. The list is rebuilt when
 * either dependency property changes, or when the view model reports a new GeneratorResult; that
 * last case is handled on the dispatcher. Each rebuild keeps every slot's current selection if
 * that name is still offered, and otherwise gives the slot a name no other slot holds. Touch and
 * mouse handlers on the combo-box item templates set a selection and close the drop-down.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Controls.ResourceGraph.data;
using Obnotec.TISIS.Database;
using TISIS.Generator.Data;
using ComboBox = System.Windows.Controls.ComboBox;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
    public partial class ResourceGraphControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Read only by the constructor, so a change affects only controls created after it. With
        /// the value 15, each new control gets 15 slots.
        /// </summary>
        public static int NumberOfResourceGraph = 15;

        /// <summary>
        /// AffectsMeasure makes WPF re-measure the control on change. The callback moves the
        /// PropertyChanged subscription from the old view model to the new one.
        /// </summary>
        public static readonly DependencyProperty ProgramViewModelProperty =
            DependencyProperty.Register("ProgramViewModel", typeof(Document.ViewModel.ProgramViewModel),
                typeof(ResourceGraphControl), new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    ProgramViewModelPropertyChangedCallback));

        /// <summary>
        /// Changing the machine clears the name list at once, then rebuilds it only if a
        /// GeneratorResult is already present.
        /// </summary>
        public static readonly DependencyProperty MachineProperty =
            DependencyProperty.Register("Machine", typeof(IMachine), typeof(ResourceGraphControl),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure,
                    MachinePropertyChangedCallback));

        /// <summary>
        /// Resolution and ZoomFactor both default to 1. They, and the properties below, are marked
        /// AffectsRender, so any change makes WPF redraw the control.
        /// </summary>
        public static readonly DependencyProperty ResolutionProperty = DependencyProperty.Register(
            "Resolution", typeof(double), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata((double) 1, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register(
            "ZoomFactor", typeof(double), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata((double) 1, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ReticleTimeProperty = DependencyProperty.Register(
            "ReticleTime", typeof(double), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata((double) 0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EnergyOptimizationColorProperty = DependencyProperty
            .Register(
                "EnergyOptimizationColor", typeof(Color), typeof(ResourceGraphControl),
                new FrameworkPropertyMetadata(Colors.Transparent,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty WorkingFeedColorProperty = DependencyProperty
            .Register(
                "WorkingFeedColor", typeof(Color), typeof(ResourceGraphControl),
                new FrameworkPropertyMetadata(Colors.Transparent,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsMainLoopProperty = DependencyProperty.Register(
            "IsMainLoop", typeof(bool), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty StartMainLoopTimeProperty = DependencyProperty.Register(
            "StartMainLoopTime", typeof(double), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata((double) 0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndMainLoopTimeProperty = DependencyProperty.Register(
            "EndMainLoopTime", typeof(double), typeof(ResourceGraphControl),
            new FrameworkPropertyMetadata((double) 0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Holds at most one pending close of a touched drop-down; it is reset to null after its
        /// single tick.
        /// </summary>
        private DispatcherTimer _delayTimer;

        #region Properties

        public Document.ViewModel.ProgramViewModel ProgramViewModel
        {
            get => (Document.ViewModel.ProgramViewModel) GetValue(ProgramViewModelProperty);
            set => SetValue(ProgramViewModelProperty, value);
        }

        public IMachine Machine
        {
            get => (IMachine) GetValue(MachineProperty);
            set => SetValue(MachineProperty, value);
        }

        public double Resolution
        {
            get => (double) GetValue(ResolutionProperty);
            set => SetValue(ResolutionProperty, value);
        }

        public double ZoomFactor
        {
            get => (double) GetValue(ZoomFactorProperty);
            set => SetValue(ZoomFactorProperty, value);
        }

        public double ReticleTime
        {
            get => (double) GetValue(ReticleTimeProperty);
            set => SetValue(ReticleTimeProperty, value);
        }

        public Color EnergyOptimizationColor
        {
            get => (Color) GetValue(EnergyOptimizationColorProperty);
            set => SetValue(EnergyOptimizationColorProperty, value);
        }

        public Color WorkingFeedColor
        {
            get => (Color) GetValue(WorkingFeedColorProperty);
            set => SetValue(WorkingFeedColorProperty, value);
        }

        public bool IsMainLoop
        {
            get => (bool) GetValue(IsMainLoopProperty);
            set => SetValue(IsMainLoopProperty, value);
        }

        public double StartMainLoopTime
        {
            get => (double) GetValue(StartMainLoopTimeProperty);
            set => SetValue(StartMainLoopTimeProperty, value);
        }

        public double EndMainLoopTime
        {
            get => (double) GetValue(EndMainLoopTimeProperty);
            set => SetValue(EndMainLoopTimeProperty, value);
        }

        /// <summary>
        /// Shared by every slot's combo box. It is cleared and refilled in place by
        /// UpdateAvailableResourceNames, so bound views see item changes, not a new collection.
        /// </summary>
        private ObservableCollection<string> _availableResourceNames = new ObservableCollection<string>();

        public ObservableCollection<string> AvailableResourceNames
        {
            get => _availableResourceNames;
            set
            {
                _availableResourceNames = value;
                OnPropertyChanged();
            }
        }

        private double _scrollOffset;

        public double ScrollOffset
        {
            get => _scrollOffset;
            set
            {
                _scrollOffset = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<ResourceGraphData> _resourceGraphDatas;

        /// <summary>
        /// Unlike AvailableResourceNames and ScrollOffset, this setter raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<ResourceGraphData> ResourceGraphDatas
        {
            get => _resourceGraphDatas;
            set => _resourceGraphDatas = value;
        }

        #endregion

        /// <summary>
        /// The slots are created before InitializeComponent, so the XAML finds all of them when it
        /// loads. Setting DataContext to the control itself lets the XAML bind straight to these
        /// properties.
        /// </summary>
        public ResourceGraphControl()
        {
            ResourceGraphDatas = new ObservableCollection<ResourceGraphData>();

            for (int i = 0; i < NumberOfResourceGraph; i++)
            {
                ResourceGraphDatas.Add(new ResourceGraphData());
            }

            InitializeComponent();

            DataContext = this;
        }

        private static void ProgramViewModelPropertyChangedCallback(DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _EventArgs)
        {
            var resourceGraphControl = _DependencyObject as ResourceGraphControl;

            if (resourceGraphControl == null)
                return;

            // Detaching the old view model first keeps a replaced view model from still triggering
            // rebuilds on this control.
            if (_EventArgs.OldValue is Document.ViewModel.ProgramViewModel oldProgramViewModel)
                oldProgramViewModel.PropertyChanged -= resourceGraphControl.ProgramViewModelOnPropertyChanged;

            if (resourceGraphControl?.ProgramViewModel != null)
            {
                resourceGraphControl.ProgramViewModel.PropertyChanged +=
                    resourceGraphControl.ProgramViewModelOnPropertyChanged;

                // With no GeneratorResult yet, the list is left as it is; it is filled later
                // through ProgramViewModelOnPropertyChanged.
                if (resourceGraphControl.ProgramViewModel.GeneratorResult != null)
                {
                    resourceGraphControl.UpdateAvailableResourceNames();
                }
            }
        }

        private static void MachinePropertyChangedCallback(DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _EventArgs)
        {
            ResourceGraphControl resourceGraphControl = _DependencyObject as ResourceGraphControl;

            if (resourceGraphControl == null)
                return;

            // Clearing here means that if there is no GeneratorResult yet, the list stays empty
            // instead of showing names from the previous machine.
            resourceGraphControl.AvailableResourceNames.Clear();

            if (resourceGraphControl?.ProgramViewModel?.GeneratorResult != null)
            {
                resourceGraphControl.UpdateAvailableResourceNames();
            }
        }

        private void ProgramViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // The rebuild is queued on the application dispatcher at Render priority, since the
            // event may be raised off the UI thread. The null check is repeated inside the queued
            // action because the result may have been reset before it runs.
            if (_E.PropertyName == "GeneratorResult")
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Render,
                    new System.Action(() =>
                    {
                        if (ProgramViewModel?.GeneratorResult != null)
                        {
                            UpdateAvailableResourceNames();
                        }
                    }));
        }

        /// <summary>
        /// Rebuilds the name list and then reassigns every slot's selection. The caller must ensure
        /// ProgramViewModel.GeneratorResult is not null, since it is used without a check. The name
        /// order is: generator axes, then machine-only axes, then generator spindles, then
        /// machine-only spindles.
        /// </summary>
        private void UpdateAvailableResourceNames()
        {
            // Snapshots each slot's selection before the list is cleared. Clearing the list can
            // make bound combo boxes drop their selected text. Add throws if the same slot
            // instance appears twice in ResourceGraphDatas.
            var selectedItems = new Dictionary<ResourceGraphData, string>();

            foreach (var resourceGraphData in ResourceGraphDatas)
            {
                selectedItems.Add(resourceGraphData, resourceGraphData.SelectedResourceName);
            }

            AvailableResourceNames.Clear();

            // LINQ's OrderBy is a stable sort, so the second OrderBy sorts by Order and leaves
            // Direction as the tie-breaker. Axes that are not visualizable are left out.
            foreach (var axis in ProgramViewModel.GeneratorResult.MachineState.MachineAxes
                .OrderBy(a => a.Direction)
                .OrderBy(a => a.Order)
                .Where(a => a.IsVisualizable))
            {
                AvailableResourceNames.Add(axis.Name);
            }

            if (Machine != null)
            {
                // Machine axes are sorted by the string form of Direction, in descending order. An
                // axis is added only if the generator did not already list its name and the axis
                // is visualizable.
                foreach (var axis in Machine.MachineAxes.OrderByDescending(a => a.Direction.ToString()))
                {
                    var value = axis.Name;
                    if (!AvailableResourceNames.Contains(value))
                    {
                        if (axis.IsVisualizable)
                        {
                            AvailableResourceNames.Add(value);
                        }
                    }
                }
            }

            // Generator spindles are added with no duplicate check, so a spindle that shares a
            // name with an axis appears twice.
            foreach (var spindle in ProgramViewModel.GeneratorResult.MachineState.MachineSpindles
                .OrderBy(a => a.Order)
                .ThenBy(a => a.Name))
            {
                AvailableResourceNames.Add(spindle.Name);
            }

            if (Machine != null)
            {
                foreach (var spindle in Machine.MachineSpindles.OrderBy(a => a.Order))
                {
                    var value1 = spindle.Name;
                    if (!AvailableResourceNames.Contains(value1))
                    {
                        AvailableResourceNames.Add(value1);
                    }
                }
            }

            // If no names are found, the selections are left untouched. Otherwise a slot keeps its
            // previous name when that name is still offered. If not, the slot gets the first
            // listed name that no slot currently holds.
            if (AvailableResourceNames.Count > 0)
            {
                foreach (var resourceGraphData in ResourceGraphDatas)
                {
                    if (AvailableResourceNames.Contains(selectedItems[resourceGraphData]))
                    {
                        resourceGraphData.SelectedResourceName = selectedItems[resourceGraphData];
                    }
                    else
                    {
                        // The Any check reads live values: slots already handled carry their new
                        // names, and later slots still carry their old ones. Example: with names A
                        // and B, slot 1 keeps A, and slot 2 had a name that is gone, so slot 2
                        // gets B. Once every name is taken, FirstOrDefault returns null and the
                        // slot is left empty.
                        resourceGraphData.SelectedResourceName = AvailableResourceNames.FirstOrDefault(
                            name => !ResourceGraphDatas.Any(data => data.SelectedResourceName == name));
                    }
                }
            }
        }

        /// <summary>
        /// The sender is expected to be a Grid inside a combo-box item template, with the resource
        /// name in its Tag. The owning ComboBox is found by walking up to the ComboBoxItem, then to
        /// the ItemsPresenter whose Parent is the ComboBox. Any exception is swallowed.
        /// </summary>
        private void Combobox_OnTouchEnter(object _Sender, TouchEventArgs _E)
        {
            if (!(_Sender is Grid senderGrid))
            {
                return;
            }

            try
            {
                if (!(senderGrid.Tag is string))
                {
                    return;
                }

                var comboBoxItem = TryFindParent<ComboBoxItem>(senderGrid);

                var senderComboBox = comboBoxItem?.TryFindParent<ItemsPresenter>()?.Parent as ComboBox;

                if (senderComboBox == null)
                {
                    return;
                }

                var resourceGraphData = senderComboBox.DataContext as ResourceGraphData;

                if (resourceGraphData == null)
                {
                    return;
                }

                // A touch writes the selection straight into the slot's data. The mouse handler
                // below instead sets the combo box's Text.
                resourceGraphData.SelectedResourceName = (string) senderGrid.Tag;
                // The drop-down closes 250 ms later, not right away. While a close is pending,
                // more touches still change the selection but schedule no second close. The tick
                // closes only the combo box captured by the touch that created the timer, and only
                // if that combo box has focus.
                if (_delayTimer == null)
                {
                    _delayTimer = new DispatcherTimer();
                    _delayTimer.Tick += (_o, _eventArgs) =>
                    {
                        if (senderComboBox.IsFocused)
                        {
                            senderComboBox.IsDropDownOpen = false;
                        }

                        if (_delayTimer != null)
                        {
                            _delayTimer.Stop();
                            _delayTimer = null;
                        }
                    };
                    _delayTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 250);
                    _delayTimer.Start();
                }
            }
            catch (System.Exception exception)
            {
                // Ignore
            }
        }

        /// <summary>
        /// Walks up the visual tree recursively and returns the nearest ancestor of type T, or null
        /// at the root. The child itself is never tested, so a child of type T is not returned.
        /// </summary>
        private T TryFindParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null) return null;
            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }

            return TryFindParent<T>(parentObject);
        }

        
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied into a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Same tree walk as the touch handler. A mouse press sets the ComboBox's Text to the Tag
        /// name and closes the drop-down at once, with no timer. Presses on elements whose Tag is
        /// not a string are ignored, and any exception is swallowed.
        /// </summary>
        private void UIElement_OnMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            var senderGrid = _Sender as Grid;
            if (senderGrid == null)
            {
                return;
            }

            try
            {
                var selectedItemName = senderGrid.Tag as string;

                if (selectedItemName != null)
                {
                    var comboBoxItem = TryFindParent<ComboBoxItem>(senderGrid);

                    var senderComboBox = comboBoxItem?.TryFindParent<ItemsPresenter>()?.Parent as ComboBox;
                    
                    if (senderComboBox == null)
                    {
                        return;
                    }

                    senderComboBox.Text = selectedItemName;

                    senderComboBox.IsDropDownOpen = false;
                }
            }
            catch (System.Exception exception)
            {
                // Ignore
            }
        }
    }
}
