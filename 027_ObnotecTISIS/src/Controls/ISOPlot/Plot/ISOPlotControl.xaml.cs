/*
 * Plots machine movements in a WPF control by handing them to an embedded graph view. The graph
 * view draws them against a chosen horizontal and vertical axis. Changing either axis moves the
 * graph view's machine home to the start values of the first segments on those axes, and sets
 * SelectedPlane from the axis names. Assigning an ObservableCollection of movements pushes it to
 * the graph view. The M_GraphView_On* handlers turn clicks, multi-selections and nearest-point
 * updates into this control's own events and bindable values. They share m_HighlightedMovements
 * with HighlightMovements and ClearMovementsHighlight, so a later clear also ends any selection
 * made with the mouse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using RenriLor;
using Obnotec.TISIS.Configuration;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using ErrorEventArgs = RenriLor.ErrorEventArgs;
using System.Windows.Media.Animation;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Controls.ISOPlot.Plot
{
    public partial class ISOPlotControl : INotifyPropertyChanged
    {
        #region Dependency properties

        /// <summary>
        /// Settings dependency property.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty =
            DependencyProperty.Register(
                "Settings",
                typeof(TrajectoryViewerSettings),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(new TrajectoryViewerSettings(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Binds two-way by default, so a plain binding in markup writes any value set here back to
        /// its source.
        /// </summary>
        public TrajectoryViewerSettings Settings
        {
            get { return ((TrajectoryViewerSettings)GetValue(SettingsProperty)); }
            set { SetValue(SettingsProperty, value); }
        }

        /// <summary>
        /// Simulation speed factor.
        /// </summary>
        public static readonly DependencyProperty SimulationSpeedFactorProperty =
            DependencyProperty.Register(
                "SimulationSpeedFactor",
                typeof(double),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// No change, coerce or validate callback is registered, so this class does not react to a
        /// new value and stores any double as given, including zero or negatives.
        /// </summary>
        public double SimulationSpeedFactor
        {
            get { return ((double)GetValue(SimulationSpeedFactorProperty)); }
            set { SetValue(SimulationSpeedFactorProperty, value); }
        }

        /// <summary>
        /// Step by step simulation enabled.
        /// </summary>
        public static readonly DependencyProperty IsStepByStepSimulationProperty =
            DependencyProperty.Register(
                "IsStepByStepSimulation",
                typeof(bool),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool IsStepByStepSimulation
        {
            get { return ((bool)GetValue(IsStepByStepSimulationProperty)); }
            set { SetValue(IsStepByStepSimulationProperty, value); }
        }

        /// <summary>
        /// MachineChannel dependency property.
        /// </summary>
        public static readonly DependencyProperty MachineChannelProperty =
            DependencyProperty.Register(
                "MachineChannel",
                typeof(Channel),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// SetWorkingPlane looks up axes by key in this channel's Axes; while it is null,
        /// SetWorkingPlane leaves both axes unchanged.
        /// </summary>
        public Channel MachineChannel
        {
            get { return ((Channel)GetValue(MachineChannelProperty)); }
            set { SetValue(MachineChannelProperty, value); }
        }

        /// <summary>
        /// HorizontalAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty HorizontalAxisProperty =
            DependencyProperty.Register(
                "HorizontalAxis",
                typeof(Axis),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(default(Axis), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HorizontalAxisPropertyChangedCallback));

        /// <summary>
        /// Runs after HorizontalAxis changes: it recomputes the machine home, updates the displayed
        /// axis name and re-derives SelectedPlane from both axes.
        /// </summary>
        private static void HorizontalAxisPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOPlotControl plotControl = _DependencyObject as ISOPlotControl;
            // The home is only recomputed when there are movements; it is taken from the new
            // horizontal axis and the current VerticalAxis.
            if (plotControl?.Movements != null && plotControl.Movements.Count > 0)
            {
                plotControl.RefreshMachineHome(plotControl.Movements);
            }

            if (plotControl != null) // Mostramos el nombre del eje por defecto.
            {
                Axis newHorizontalAxis = _DependencyPropertyChangedEventArgs.NewValue as Axis;
                // Setting the axis to null keeps the previous HorizontalAxisName, so the label can
                // still show an axis that is no longer selected.
                if (newHorizontalAxis != null)
                {
                    plotControl.HorizontalAxisName = newHorizontalAxis.Name;
                }

                // Called even when the new axis is null; RefreshWorkingPlane itself does nothing
                // until both axes are set.
                plotControl.RefreshWorkingPlane();
            }
        }

        public Axis HorizontalAxis
        {
            get { return ((Axis)GetValue(HorizontalAxisProperty)); }
            set { SetValue(HorizontalAxisProperty, value); }
        }

        /// <summary>
        /// Plain CLR property that raises PropertyChanged on every set, even with an equal value;
        /// the axis callback fills it, but it can also be set directly.
        /// </summary>
        public string HorizontalAxisName
        {
            get { return m_HorizontalAxisName; }
            set
            {
                m_HorizontalAxisName = value;
                OnPropertyChanged();
            }
        }

        public string VerticalAxisName
        {
            get { return m_VerticalAxisName; }
            set
            {
                m_VerticalAxisName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// VerticalAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalAxisProperty =
            DependencyProperty.Register(
                "VerticalAxis",
                typeof(Axis),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(default(Axis), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, VerticalAxisPropertyChangedCallback));

        /// <summary>
        /// Same steps as the horizontal callback, but for the vertical axis and VerticalAxisName.
        /// </summary>
        private static void VerticalAxisPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOPlotControl plotControl = _DependencyObject as ISOPlotControl;
            if (plotControl?.Movements != null && plotControl.Movements.Count > 0)
            {
                plotControl.RefreshMachineHome(plotControl.Movements);
            }

            if (plotControl != null)   // Mostramos el nombre del eje por defecto.
            {
                Axis newVerticalAxis = _DependencyPropertyChangedEventArgs.NewValue as Axis;
                if (newVerticalAxis != null)
                {
                    plotControl.VerticalAxisName = newVerticalAxis.Name;
                }

                plotControl.RefreshWorkingPlane();
            }
        }

        public Axis VerticalAxis
        {
            get { return ((Axis)GetValue(VerticalAxisProperty)); }
            set { SetValue(VerticalAxisProperty, value); }
        }

        /// <summary>
        /// Movements dependency property.
        /// </summary>
        public static readonly DependencyProperty MovementsProperty =
            DependencyProperty.Register(
                "Movements",
                typeof(IList<Movement>),
                typeof(ISOPlotControl),
                new FrameworkPropertyMetadata(new ObservableCollection<Movement>(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, MovementsPropertyChangedCallback));

        /// <summary>
        /// Pushes a new movement list to the graph view and, when the list is non-empty, recomputes
        /// the machine home from it.
        /// </summary>
        private static void MovementsPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            // Compares references, so a different collection with the same contents still counts
            // as a change.
            if (_DependencyPropertyChangedEventArgs.NewValue != _DependencyPropertyChangedEventArgs.OldValue)
            {
                ISOPlotControl isoGraph = _DependencyObject as ISOPlotControl;
                // Only an ObservableCollection gets through this cast; any other IList, or null,
                // leaves the graph view's movements and home as they were.
                ObservableCollection<Movement> movements = _DependencyPropertyChangedEventArgs.NewValue as ObservableCollection<Movement>;

                if (isoGraph != null && movements != null)
                {
                    // An empty collection is still handed to the graph view below, but the
                    // previous machine home is kept.
                    if (movements.Count > 0)
                    {
                        isoGraph.RefreshMachineHome(movements);
                    }

                    isoGraph.m_GraphView.ISISMovements = movements;
                }
            }
        }

        /// <summary>
        /// Instance wrapper used by the axis callbacks; a null or empty list leaves MachineHome
        /// unchanged.
        /// </summary>
        private void RefreshMachineHome(IList<Movement> _Movements)
        {
            if (_Movements != null && _Movements.Count > 0)
            {
                m_GraphView.MachineHome = GetMachineHome(this, _Movements);
            }
        }

        /// <summary>
        /// Scans all segments of all movements in order and takes the StartValue of the first
        /// segment on each axis, or 0.0 when no segment uses that axis. Example: movement 1 has an
        /// X segment starting at 10 and movement 2 has a Z segment starting at 5; with horizontal Z
        /// and vertical X, the result is (5, 10).
        /// </summary>
        private static ObservablePoint GetMachineHome(ISOPlotControl _PlotControl, IList<Movement> _Movements)
        {
            Axis hAxis = _PlotControl.HorizontalAxis;
            Axis vAxis = _PlotControl.VerticalAxis;
            double hStartValue = 0.0;
            double vStartValue = 0.0;
            // Axes are compared with ==, so a segment only matches when that comparison holds for
            // the selected Axis objects.
            AxisSegment segment = _Movements.SelectMany(m => m.AxisSegments).FirstOrDefault(s => s.Axis == hAxis);
            AxisSegment vSegment = _Movements.SelectMany(m => m.AxisSegments).FirstOrDefault(s => s.Axis == vAxis);
            if (segment != null)
            {
                hStartValue = segment.StartValue;
            }

            if (vSegment != null)
            {
                vStartValue = vSegment.StartValue;
            }

            // Both doubles are narrowed to float, so precision beyond float is lost in the home
            // point.
            return new ObservablePoint((float)hStartValue, (float)vStartValue);
        }

        /// <summary>
        /// Replaces the current highlight: whatever was tracked is cleared first, then every given
        /// movement is highlighted and tracked.
        /// </summary>
        public void HighlightMovements(IList<Movement> _Movements)
        {
            ClearMovementsHighlight();
            foreach (Movement movement in _Movements)
            {
                m_GraphView.HighlightMovement(movement, true);
                // No duplicate check here, so a movement listed twice is tracked twice and ended
                // twice by the next clear.
                m_HighlightedMovements.Add(movement);
            }
        }

        /// <summary>
        /// Ends both highlighting and mouse selection for every tracked movement, which covers
        /// movements that were tracked by a click or a multi-selection, not only those passed to
        /// HighlightMovements.
        /// </summary>
        public void ClearMovementsHighlight()
        {
            foreach (Movement movement in m_HighlightedMovements)
            {
                m_GraphView.EndMovementHighlighting(movement);
                m_GraphView.EndMovementMouseSelection(movement);
            }

            m_HighlightedMovements.Clear();
        }

        public IList<Movement> Movements
        {
            get { return ((IList<Movement>)GetValue(MovementsProperty)); }
            set { SetValue(MovementsProperty, value); }
        }

        #endregion  // Dependency properties

        #region Properties

        /// <summary>
        /// The tracking list is created here, so HighlightMovements, ClearMovementsHighlight and
        /// the selection handlers can rely on it being non-null.
        /// </summary>
        public ISOPlotControl()
        {
            InitializeComponent();
            m_HighlightedMovements = new List<Movement>();
        }

        /// <summary>
        /// Movements highlighted or selected through this control; ClearMovementsHighlight works
        /// through this list and then empties it.
        /// </summary>
        private IList<Movement> m_HighlightedMovements;

        /// <summary>
        /// Horizontal axis shared variable.
        /// </summary>
        private string m_HorizontalAxisName;

        private string m_VerticalAxisName;

        /// <summary>
        /// Filled from the graph view's nearest point to the mouse; raises PropertyChanged on every
        /// set so bindings follow the cursor.
        /// </summary>
        public double HorizontalValue
        {
            get
            {
                return m_HorizontalValue;
            }
            set
            {
                m_HorizontalValue = value;
                OnPropertyChanged();
            }
        }
        public double VerticalValue
        {
            get
            {
                return m_VerticalValue;
            }
            set
            {
                m_VerticalValue = value;
                OnPropertyChanged();
            }
        }

        private bool m_IsStepByStepSimulation;
        #endregion

        #region Events

        /// <summary>
        /// Occurs when multiple movements have been detected on mouse multiselection in the graph.
        /// </summary>
        public event EventHandler<MovementListEventArgs> MovementMultiSelection;

        /// <summary>
        /// Re-raises the graph view's event with this control as the sender and the same arguments.
        /// </summary>
        private void M_GraphView_OnStartedSimulatingMove(object _Sender, MovementEventArgs _Args)
        {
            if (StartedSimulatingMove != null)
            {
                StartedSimulatingMove(this, _Args);
            }
        }

        private void M_GraphView_OnChangedMouseSnappingToMovement(object _Sender, MovementEventArgs _Args)
        {
        }

        /// <summary>
        /// Occurs when a machine movement had been clicked by the user.
        /// </summary>
        public event EventHandler<MovementEventArgs> ClickedMovement;

        /// <summary>
        /// Occurs when a Machine movement has been reached simulation.
        /// </summary>
        public event EventHandler<MovementEventArgs> StartedSimulatingMove;

        /// <summary>
        /// Tracks the clicked movement once, so the next ClearMovementsHighlight ends its mouse
        /// selection; a null Move is not tracked but the event is still raised.
        /// </summary>
        private void M_GraphView_OnClickedMovement(object _Sender, MovementEventArgs _Args)
        {
            if (_Args.Move != null && !m_HighlightedMovements.Contains(_Args.Move))
            {
                m_HighlightedMovements.Add(_Args.Move);
            }

            if (ClickedMovement != null)
            {
                ClickedMovement(this, _Args);
            }
        }

        /// <summary>
        /// Adds each multi-selected movement that is not already tracked, then re-raises the event
        /// with the original arguments.
        /// </summary>
        private void M_GraphView_OnMoveMultiSelection(object _Sender, MovementListEventArgs _Args)
        {
            foreach (Movement move in _Args.Moves)
            {
                if (!m_HighlightedMovements.Contains(move))
                {
                    m_HighlightedMovements.Add(move);
                }
            }

            if (MovementMultiSelection != null)
            {
                MovementMultiSelection(this, _Args);
            }
        }


        /// <summary>
        /// Copies both coordinates; each assignment raises its own PropertyChanged, so a listener
        /// can briefly see a new horizontal value alongside the old vertical one.
        /// </summary>
        private void M_GraphView_OnNearestPointToMouseChanged(object _Sender, PointEventArgs _Args)
        {
            HorizontalValue = _Args.HorizontalValue;
            VerticalValue = _Args.VerticalValue;
        }


        #endregion

        #region Operations

        /// <summary>
        /// Starts simulation process.
        /// </summary>
        public void SimulationPlay()
        {
            m_GraphView.StartSimulation();
        }

        /// <summary>
        /// Pauses simulation process.
        /// </summary>
        public void SimulationPause()
        {
            m_GraphView.PauseSimulation();
        }

        /// <summary>
        /// Stops simulation and resets it back to the beginning.
        /// </summary>
        public void SimulationStop()
        {
            // Pauses before resetting, so the graph view is no longer simulating when it returns
            // to the beginning.
            m_GraphView.PauseSimulation();
            m_GraphView.ResetSimulation();
        }

        #endregion

        #region Slots

        private void M_GraphView_OnExceptionOccurred(object _Sender, ErrorEventArgs _E)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. The handler is copied to a local
        /// first, so it cannot become null between the check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void ISOPlotControl_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            // Releases the graph view's resources whenever the control is unloaded from the visual
            // tree.
            m_GraphView.Cleanup();
        }

        /// <summary>
        /// The plane name is the vertical axis name followed by the horizontal axis name, so a
        /// horizontal "Z" and vertical "X" give "XZ", as SetWorkingPlane assigns them. Any pair
        /// that does not parse to an EnumISOPlane value falls back to ZX. While either axis is
        /// null, SelectedPlane is left unchanged.
        /// </summary>
        private void RefreshWorkingPlane()
        {
            if (HorizontalAxis != null && VerticalAxis != null)
            {
                EnumISOPlane newWorkingPlane;

                // Enum.TryParse without the ignoreCase argument is case-sensitive, so lower-case
                // axis names fall back to ZX.
                if (Enum.TryParse(VerticalAxis.Name + HorizontalAxis.Name, out newWorkingPlane))
                {
                    SelectedPlane = newWorkingPlane;
                }
                else
                {
                    SelectedPlane = EnumISOPlane.ZX;
                }
            }
        }

        private EnumISOPlane m_SelectedPlane;

        private double m_VerticalValue;

        private double m_HorizontalValue;

        /// <summary>
        /// Raises PropertyChanged on every set, including the fallback to ZX and repeated equal
        /// values.
        /// </summary>
        public EnumISOPlane SelectedPlane
        {
            get { return m_SelectedPlane; }
            set
            {
                m_SelectedPlane = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Maps a plane to a horizontal and a vertical axis key, looks both up in
        /// MachineChannel.Axes and assigns them. Planes without a case, ZX among them, change
        /// nothing.
        /// </summary>
        public void SetWorkingPlane(EnumISOPlane _Plane)
        {
            KeyValuePair<string, Axis>? horizontalAxis = default(KeyValuePair<string, Axis>?);
            KeyValuePair<string, Axis>? verticalAxis = default(KeyValuePair<string, Axis>?);
            if (MachineChannel != null)
            {
                switch (_Plane)
                {
                    case EnumISOPlane.YX:
                        // For a sequence of key-value pairs, FirstOrDefault returns a default pair
                        // with a null Value when the key is absent. Converted to the nullable
                        // type, that pair still has a value, so a missing key sets the axis to
                        // null.
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key=="X");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key=="Y");
                        break;
                    case EnumISOPlane.ZY:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key=="Y");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key=="Z");
                        break;
                    case EnumISOPlane.XZ:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "Z");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key=="X");
                        break;
                    case EnumISOPlane.CX:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "X");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "C");
                        break;
                    case EnumISOPlane.CZ:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "Z");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "C");
                        break;
                    case EnumISOPlane.ZC:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "C");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "Z");
                        break;
                    case EnumISOPlane.YC:
                        horizontalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "C");
                        verticalAxis = MachineChannel.Axes.FirstOrDefault(a => a.Key == "Y");
                        break;
                    // Unlisted planes leave both lookups null, so the HasValue check below skips
                    // the assignment.
                    default:
                        break;
                }
            }

            // Both lookups ran only when MachineChannel was set and the plane matched a case;
            // otherwise nothing is assigned.
            if (horizontalAxis.HasValue && verticalAxis.HasValue)
            {
                // Setting the horizontal axis first runs its callback with the old vertical axis
                // still in place. SelectedPlane and the machine home are therefore computed twice,
                // first from an intermediate pair, before the vertical assignment settles them.
                HorizontalAxis = horizontalAxis.Value.Value;
                VerticalAxis = verticalAxis.Value.Value;
            }
        }
        #endregion

    }
}
