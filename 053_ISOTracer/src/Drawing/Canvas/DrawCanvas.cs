/*
 * Hosts the interactive editor for a traced path of G0–G3 move functions drawn over a plan, with
 * Draw, Free and Measure modes that decide how mouse and key input is handled. Elements holds the
 * committed functions and is kept in step with the open file's Functions list through
 * ElementsOnCollectionChanged. The command manager records grouped collection changes so undo and
 * redo work. In Draw mode each click commits the in-progress element and starts the next one at
 * its end point. In Free mode functions are hovered, selected, and reshaped by dragging anchor
 * handles. Edits to one function's end points are passed on to its neighbours so the path stays
 * joined, with m_StopPropertyElementChanged stopping the resulting property events from
 * re-entering the handler.
 */
using ISOTracer.Data.System;
using ISOTracer.Data;
using ISOTracer.Data.Modes;
using ISOTracer.Controls;
using ISOTracer.Controls.Command;
using ISOTracer.Drawing.Anchors;
using ISOTracer.Drawing.Components;
using ISOTracer.Drawing.Measure;
using ISOTracer.Drawing.Zoom;
using ISOTracer.Events;
using ISOTracer.Functions;
using ISOTracer.Functions.Movement;
using MahApps.Metro.Controls;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ISOTracer.Data.Settings;
using Point = ISOTracer.Data.System.Point;
using Panel = System.Windows.Controls.Panel;

namespace ISOTracer.Drawing.Canvas
{
    public class DrawCanvas : CanvasBase
    {
        /// <summary>
        /// Binds two-way by default, and its change callback rebuilds the anchor handles for the
        /// new selection, so setting it to null also clears every child element of the canvas.
        /// </summary>
        public static readonly DependencyProperty SelectedFunctionProperty =
            DependencyProperty.Register("SelectedFunction", typeof(FunctionBase), typeof(DrawCanvas),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedFunctionPropertyChangedCallback));

        /// <summary>
        /// Setting this runs SelectedFunctionPropertyChangedCallback, which calls Clean, so any
        /// assignment also clears the grid lines and redraws them on the next Draw.
        /// </summary>
        public FunctionBase SelectedFunction
        {
            get => (FunctionBase)GetValue(SelectedFunctionProperty);
            set => SetValue(SelectedFunctionProperty, value);
        }

        /// <summary>
        /// The default collection in the metadata is a single instance for all DrawCanvas objects
        /// that leave this property unset. OnKeyDown and OnKeyUp run these shortcuts after the
        /// global and mode shortcuts.
        /// </summary>
        public static readonly DependencyProperty CustomShortcutsProperty = DependencyProperty.Register(nameof(CustomShortcuts),typeof(ObservableCollection<Shortcut>),typeof(DrawCanvas),new PropertyMetadata(new ObservableCollection<Shortcut>()));

        public ObservableCollection<Shortcut> CustomShortcuts
        {
            get => (ObservableCollection<Shortcut>)GetValue(CustomShortcutsProperty);
            set => SetValue(CustomShortcutsProperty, value);
        }
        /// <summary>
        /// Holds one entry each for Draw, Free and Measure, filled by InitializeMode. ChangeMode
        /// indexes it directly, so a mode type with no entry, such as None, throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<EnumModeType, Mode> m_Modes;
        /// <summary>
        /// These shortcuts are checked in every mode, before the current mode's own list.
        /// </summary>
        private List<Shortcut> m_GlobalShortcuts;

        /// <summary>
        /// Stays null only until the constructor's InitializeMode runs, and most handlers read it
        /// without a null check.
        /// </summary>
        private Mode m_CurrentMode;
        /// <summary>
        /// ChangeMode saves the outgoing mode here, which lets the Escape shortcut switch back and
        /// forth between Free and the mode used before it.
        /// </summary>
        private EnumModeType m_LastModeType;
        /// <summary>
        /// The function that follows the pointer in Draw mode. It is not yet in Elements; a left
        /// click adds it there and then creates a fresh one.
        /// </summary>
        private FunctionBase m_CurrentDrawElement;
        /// <summary>
        /// The name handed to FunctionBuilder.CreateFunction. ChangeFunction accepts g0 to g3 in
        /// either case because it compares the lower-case form.
        /// </summary>
        private string m_CurrentFunction;

        /// <summary>
        /// The gap used when the grid was last drawn. DrawGrid compares it with the settings to
        /// find out when the grid must be rebuilt.
        /// </summary>
        private double m_GridGap = 5;

        private EnumDrawMode m_DrawMode;
        /// <summary>
        /// Re-entrancy guard: while it is true, ElementOnPropertyChanged returns at once, so the
        /// property events raised by its own Update calls or by ChangeFunctionType are ignored.
        /// </summary>
        private bool m_StopPropertyElementChanged;

        /// <summary>
        /// The selected function's anchor handles, together with its previous and next neighbours.
        /// DrawAnchorPoints sets it, and the mouse handlers read its DraggedAnchorPoint.
        /// </summary>
        private AnchorFunction m_AnchorFunction;

        /// <summary>
        /// True from a mouse down on an anchor handle until mouse up or mouse leave. While it is
        /// set, property edits and anchor rebuilding skip their own undo recording and handle
        /// refresh.
        /// </summary>
        private bool m_Dragged;
        /// <summary>
        /// Clones of every element taken when a drag starts. OnMouseUp uses them to record the drag
        /// as a single undo step.
        /// </summary>
        private List<FunctionBase> m_BeforeDragFunctions;
        private bool m_AutomaticAnchorsEnabled = true;
        /// <summary>
        /// Set by Open and cleared once DrawAnchors has placed the anchor markers.
        /// </summary>
        private bool m_DrawAnchors;
        /// <summary>
        /// Reset by Clean, since clearing Children also removes the grid lines, which tells
        /// DrawGrid to add them again.
        /// </summary>
        private bool m_GridIsDrawn;
        private bool m_GridActivated;

        private CoordinateSystem m_CoordinateSystem;

        /// <summary>
        /// Taken from the file on Open. DrawAnchors and GetAnchorPosition cast each entry to
        /// SegmentAnchorPoint and scale its coordinates by RenderSize, so the points are stored as
        /// fractions of the canvas size.
        /// </summary>
        private List<AnchorPointBase> m_AutomaticAnchorsPoints;
        private Measurement m_Measure;

        /// <summary>
        /// Passed to Elements.InitializeTrackable, so changes to the collection are recorded here
        /// unless the manager is suspended.
        /// </summary>
        private Obnotec.TISIS.CommandManager.CommandManager m_CommandManager;

        /// <summary>
        /// Notifies the bottom pane only when the value really changes. OnDrawModeChangeRequest and
        /// Reset write the field directly, so they send no notification.
        /// </summary>
        public EnumDrawMode DrawMode
        {
            get => m_DrawMode;
            set
            {
                if (m_DrawMode != value)
                {
                    m_DrawMode = value;
                    ISOTracerViewModel.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Most code in this class writes m_CurrentDrawElement directly, so only assignments made
        /// through this property refresh the bottom pane.
        /// </summary>
        public FunctionBase CurrentDrawElement
        {
            get => m_CurrentDrawElement;
            set
            {
                if (m_CurrentDrawElement != value)
                {
                    m_CurrentDrawElement = value;
                    ISOTracerViewModel.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Notifies the bottom pane on every set, even when the value is unchanged.
        /// </summary>
        public bool AutomaticAnchorsEnabled
        {
            get => m_AutomaticAnchorsEnabled;
            set
            {
                m_AutomaticAnchorsEnabled = value;
                ISOTracerViewModel.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
            }
        }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager => m_CommandManager;

        /// <summary>
        /// The order matters here. The command manager must exist before InitializeTrackable links
        /// it to Elements, and InitializeMode comes last because it ends in ChangeMode(Draw), which
        /// needs the pointer and the shortcut setup already in place.
        /// </summary>
        public DrawCanvas()
        {
            DrawMode = EnumDrawMode.Free;
            m_StopPropertyElementChanged = false;
            m_CurrentDrawElement = null;
            m_CurrentMode = null;
            m_LastModeType = EnumModeType.None;
            Elements = new ObservableCloneableTrackableCollection<FunctionBase>();
            m_CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
            Elements.InitializeTrackable(m_CommandManager);
            Initialize();
            InitializeShortCuts();
            InitializeMode();
        }

        /// <summary>
        /// Subscribes to every per-property settings object so a settings change is applied to the
        /// functions. Dispose removes the same handlers.
        /// </summary>
        private void Initialize()
        {
            if (m_DynamicSettings != null)
            {
                foreach (List<PropertySettings> propertiesSettings in m_DynamicSettings.Properties.Values)
                {
                    foreach (PropertySettings propertySettings in propertiesSettings)
                    {
                        propertySettings.PropertyChanged += PropertySettingOnPropertyChanged;
                    }
                }
            }
            m_CurrentFunction = "G0";
        }

        /// <summary>
        /// The old file is closed before the new one is opened, so the old file's functions and
        /// handlers are released first. The undo history is cleared before loading, so the loaded
        /// content cannot be undone away.
        /// </summary>
        protected override void OnISOTracerFileChanged(DependencyPropertyChangedEventArgs _E)
        {
            ISOTracerFile oldISOTracerFile = _E.OldValue as ISOTracerFile;
            if (oldISOTracerFile != null)
            {
                Close(oldISOTracerFile);
            }
            ISOTracerFile newISOTracerFile = _E.NewValue as ISOTracerFile;
            if (newISOTracerFile != null)
            {
                CommandManager.Reset();
                Open(newISOTracerFile);
            }

            // Runs whether or not a new file was given, clearing grid lines and handles so the
            // next Draw rebuilds them for the current content.
            Clean();
        }

        /// <summary>
        /// Loads a file's functions into Elements, sets up continued drawing from the path's end,
        /// and takes over the file's coordinate system and anchor points.
        /// </summary>
        private void Open(ISOTracerFile _NewIsoTracerFile)
        {
            if (m_CurrentFunction == null)
            {
                ChangeFunction("g0");
            }

            // Suspended so that loading is not recorded as an undoable step.
            m_CommandManager.Suspend();
            m_CommandManager.BeginGroup();
            foreach (FunctionBase function in _NewIsoTracerFile.Functions)
            {
                function.PropertyChanged += ElementOnPropertyChanged;
                Elements.Add(function);
            }
            m_CommandManager.EndGroup();
            m_CommandManager.Resume();

            // Subscribed only after loading. Otherwise each Add above would insert the function
            // into the file's Functions list a second time.
            Elements.CollectionChanged += ElementsOnCollectionChanged;

            ChangeMode(EnumModeType.Draw);

            // When the file already has a path, a new in-progress element of the current type
            // starts at the last move's SecondPoint, so the next click carries the path on from
            // its end.
            if (_NewIsoTracerFile.Functions.Count > 0)
            {
                m_CurrentDrawElement = FunctionBuilder.CreateFunction(m_CurrentFunction, IsoTracer.CoordinateSystem.Origin.Plan);
                if (_NewIsoTracerFile.Functions.Last() is MoveFunctionBase moveFunctionBase && m_CurrentDrawElement !=
                    null)
                {
                    m_CurrentDrawElement.Initialize(moveFunctionBase.SecondPoint);
                }
            }

            // Tells the toolbar which mode and function type are active after the load.
            ISOTracerViewModel.UpdateToolBarRequest(new ModeEventArgs(m_CurrentMode.ModeType, m_CurrentFunction));

            m_CoordinateSystem = _NewIsoTracerFile.CoordinateSystem;
            // These anchor points are what GetAnchorPosition snaps the pointer to while automatic
            // anchors are on.
            m_AutomaticAnchorsPoints = _NewIsoTracerFile.GetAnchorPoints();
            m_DrawAnchors = true;
        }

        /// <summary>
        /// Adds a small red dot as a child element for each automatic anchor point, above the drawn
        /// content at z-index 3.
        /// </summary>
        private void DrawAnchors()
        {
            int sizePoint = 2;
            foreach (AnchorPointBase anchorPointBase in m_AutomaticAnchorsPoints)
            {
                Point point = ((SegmentAnchorPoint)anchorPointBase).Point;

                Ellipse ellipse = new Ellipse();
                ellipse.Stroke = new SolidColorBrush(Colors.Red);
                ellipse.StrokeThickness = 3;
                Panel.SetZIndex(ellipse, 3);

                ellipse.Height = sizePoint;
                ellipse.Width = sizePoint;
                ellipse.Fill = new SolidColorBrush(Colors.Red);
                // The anchor coordinates are fractions of the canvas size. For example, (0.25,
                // 0.5) on an 800×600 canvas gives a left margin of 200 and a top margin of 300.
                ellipse.Margin = new Thickness(point.X * RenderSize.Width, point.Y * RenderSize.Height, 0, 0);
                Children.Add(ellipse);
            }

            m_DrawAnchors = false;
        }

        /// <summary>
        /// Measurement marks are drawn only while the canvas is in Measure mode.
        /// </summary>
        private void DrawMeasure(DrawingComponent _DrawingComponent)
        {
            if (m_CurrentMode.ModeType == EnumModeType.Measure)
            {
                m_Measure.Draw(_DrawingComponent);
            }
        }

        /// <summary>
        /// Adds grid lines as child elements. The lines are built once and reused until a settings
        /// change or Clean removes them.
        /// </summary>
        private void DrawGrid()
        {
            // A change of gap beyond 0.0001 or a switch of the grid on or off clears all children
            // and records the new settings, so the lines below are rebuilt with the new spacing.
            if (!(Math.Abs(m_GridGap - m_DrawingSettings.GridGap) < 0.0001) ||
                m_GridActivated != m_DrawingSettings.IsGridActivated)
            {
                Clean();
                m_GridActivated = m_DrawingSettings.IsGridActivated;
                m_GridGap = m_DrawingSettings.GridGap;
            }

            // Returns when the grid is off or the current lines are still in Children.
            if (!m_DrawingSettings.IsGridActivated ||
                m_GridIsDrawn)
            {
                return;
            }

            m_GridIsDrawn = true;

            // Draw vertical lines
            double width = RenderSize.Width;
            double height = RenderSize.Height;

            // Converts the gap from plan units into canvas pixels using the scale factor. For
            // example, a gap of 5 with a ScaleFactor of 0.5 gives lines every 10 pixels. The same
            // gap is used in both directions.
            double verticalGap = m_DrawingSettings.GridGap / m_CoordinateSystem.Scale.ScaleFactor;
            double horizontalGap = m_DrawingSettings.GridGap / m_CoordinateSystem.Scale.ScaleFactor ;
            double thickness = 0.3;

            // Starting at origin X modulo the gap makes one line pass through the origin. With
            // origin X at 23 and a gap of 10, lines fall at 3, 13, 23 and so on. A negative origin
            // gives a negative start under C#'s %, so the first line lies off the left edge and
            // the rest still line up.
            for (double i = m_CoordinateSystem.Origin.Point.X % verticalGap; i < width; i += verticalGap)
            {
                Line line = new Line();
                line.X1 = i;
                line.X2 = i;
                line.Y1 = 0;
                line.Y2 = RenderSize.Height;
                line.Stroke = new SolidColorBrush(Colors.Black);
                line.StrokeThickness = thickness;
                Panel.SetZIndex(line, 3);
                Children.Add(line);
            }

            // Draw horizontal lines
            for (double i = m_CoordinateSystem.Origin.Point.Y % horizontalGap; i < height; i += horizontalGap)
            {
                // The horizontal lines use the same modulo start on origin Y, so one of them
                // passes through the origin.
                Line line = new Line();
                line.X1 = 0;
                line.X2 = RenderSize.Width;
                line.Y1 = i;
                line.Y2 = i;
                line.Stroke = new SolidColorBrush(Colors.Black);
                line.StrokeThickness = thickness;
                Panel.SetZIndex(line, 3);
                Children.Add(line);
            }
        }

        /// <summary>
        /// Returns the point the pointer should use. If automatic anchors are on and an anchor lies
        /// near _Point, the pointer jumps to that anchor. Otherwise the result is a clone of the
        /// pointer's current position, not _Point.
        /// </summary>
        private Point GetAnchorPosition(Point _Point)
        {
            Point pointerPosition = (Point)m_Pointer.Position.Clone();
            
            // The snap distance is 1.5% of the canvas height divided by the zoom, so it stays the
            // same size on screen. For example, a height of 600 at zoom 2 gives 4.5 units.
            double offset = RenderSize.Height * 0.015 / Parent.TryFindParent<ZoomControl>().Zoom;

            if (AutomaticAnchorsEnabled)
            {
                foreach (SegmentAnchorPoint anchorPoint in m_AutomaticAnchorsPoints)
                {
                    System.Windows.Point otherPoint = new System.Windows.Point(anchorPoint.Point.X * RenderSize.Width, anchorPoint.Point.Y * RenderSize.Height);

                    double dx = Math.Abs(otherPoint.X - _Point.X);
                    double dy = Math.Abs(otherPoint.Y - _Point.Y);

                    // The test is a square box, not a circle: both axis distances must be under
                    // the offset. The first matching anchor in list order wins because of the
                    // break.
                    if (dx < offset && dy < offset)
                    {
                        pointerPosition = IsoTracer.CoordinateSystem.CreatePoint(otherPoint.X, otherPoint.Y);
                        m_Pointer.Position = pointerPosition;
                        break;
                    }
                }
            }

            // When a snap happened, this same object was also assigned to m_Pointer.Position.
            return pointerPosition;
        }

        /// <summary>
        /// Detaches the canvas from a file. Each element is also removed from that file's own
        /// Functions list.
        /// </summary>
        private void Close(ISOTracerFile _IsoTracerFile)
        {
            Reset();

            // Detached before the loop and before Clear so these removals are not mirrored into
            // the file a second time through ElementsOnCollectionChanged.
            Elements.CollectionChanged -= ElementsOnCollectionChanged;

            foreach (FunctionBase function in Elements)
            {
                _IsoTracerFile.Functions.Remove(function);
                function.PropertyChanged -= ElementOnPropertyChanged;
            }

            Elements.Clear();
        }

        /// <summary>
        /// Builds the shortcuts that work in every mode: Escape toggles Free mode, and A toggles
        /// automatic anchors.
        /// </summary>
        private void InitializeShortCuts()
        {
            m_GlobalShortcuts = new List<Shortcut>();

            m_GlobalShortcuts.Add(new Shortcut()
            {
                Description = "Free mode",
                Key = Key.Escape,
                DownAction = () =>
                {
                    string functionName = "";

                    // ChangeMode(Free) stores the previous mode in m_LastModeType, so pressing
                    // Escape in Free returns to it and shows the current function on the toolbar.
                    // Entering Free reports the name "free" instead.
                    if (m_CurrentMode.ModeType == EnumModeType.Free)
                    {
                        // Set last function type
                        UnhoverAll();
                        ChangeMode(m_LastModeType);
                        functionName = m_CurrentFunction;
                    }
                    else
                    {
                        ChangeMode(EnumModeType.Free);
                        functionName = "free";
                    }

                    ISOTracerViewModel.UpdateToolBarRequest(new ModeEventArgs(m_CurrentMode.ModeType, functionName));
                }
            });

            // Toggles snapping and reports the new state to the view model so the toolbar matches
            // it.
            m_GlobalShortcuts.Add(new Shortcut()
            {
                Description = "Automatic Anchors",
                Key = Key.A,
                DownAction = () =>
                {
                    AutomaticAnchorsEnabled = !AutomaticAnchorsEnabled;
                    ISOTracerViewModel.UpdateAutomaticAnchorsRequest(new BooleanEventArgs(AutomaticAnchorsEnabled));
                }
            });
        }

        /// <summary>
        /// Creates the three modes and their own shortcuts. All descriptions are empty, so Draw
        /// shows no mode text. Measure has no shortcuts.
        /// </summary>
        private void InitializeMode()
        {
            m_Modes = new Dictionary<EnumModeType, Mode>();

            Mode drawMode = new Mode()
            {
                Description = "",
                ModeType = EnumModeType.Draw
            };
            // Backspace in Draw mode removes the last committed function with no confirmation.
            // DeleteElement's last-element branch then moves the in-progress element back to start
            // at the previous end point.
            drawMode.ShortCuts.Add(new Shortcut()
            {
                Description = "Delete last point",
                Key = Key.Back,
                DownAction = () =>
                {
                    // Delete last draw element
                    FunctionBase lastElement = Elements.LastOrDefault();
                    if (lastElement != null)
                    {
                        DeleteElement(lastElement, false);
                    }
                }
            });
            m_Modes.Add(EnumModeType.Draw, drawMode);

            Mode freeMode = new Mode()
            {
                Description = "",
                ModeType = EnumModeType.Free
            };
            // Delete in Free mode removes the selected function after a Yes/No confirmation, and
            // does nothing when nothing is selected.
            freeMode.ShortCuts.Add(new Shortcut()
            {
                Description = "Delete function",
                Key = Key.Delete,
                DownAction = () =>
                {
                    if (SelectedFunction == null)
                    {
                        return;
                    }
                    DeleteElement(SelectedFunction);
                }
            });
            m_Modes.Add(EnumModeType.Free, freeMode);

            Mode measureMode = new Mode()
            {
                Description = "",
                ModeType = EnumModeType.Measure
            };
            m_Modes.Add(EnumModeType.Measure, measureMode);
            m_Measure = new ISOTracer.Drawing.Measure.Measurement();

            // m_CurrentMode is still null here, so this first ChangeMode leaves m_LastModeType as
            // None.
            ChangeMode(EnumModeType.Draw);
        }

        /// <summary>
        /// Replaces _OldFunction in Elements with _NewFunction at the same index. Nothing happens
        /// if the old function is not in Elements.
        /// </summary>
        private void ChangeFunctionType(FunctionBase _OldFunction, FunctionBase _NewFunction)
        {
            int index = Elements.IndexOf(_OldFunction);
            if (index >= 0)
            {
                // When both are move functions, the new one takes clones of the old end points so
                // the path stays joined at both ends.
                if (_NewFunction is MoveFunctionBase newFunction)
                {
                    if (_OldFunction is MoveFunctionBase oldFunction)
                    {
                        Point firstPoint = (Point)oldFunction.FirstPoint.Clone();

                        // The guard makes every element's property handler return while Initialize
                        // runs, so that call is not treated as an edit. The following Update runs
                        // without the guard.
                        m_StopPropertyElementChanged = true;
                        _NewFunction.Initialize(firstPoint);
                        m_StopPropertyElementChanged = false;

                        newFunction.Update(firstPoint, (Point)oldFunction.SecondPoint.Clone());
                    }
                }

                // Groups the removal, the insertion and the command so a single undo reverses the
                // whole type change.
                m_CommandManager.BeginGroup();
                Elements.RemoveAt(index);
                Elements.Insert(index, _NewFunction);
                m_CommandManager.AddCommand(new FunctionBaseCommand(m_CurrentDrawElement,m_CurrentDrawElement,NotifyCollectionChangedAction.Add,this));
                m_CommandManager.EndGroup();
                // Clears all selection flags first, then selects the new function, which rebuilds
                // its anchor handles through the SelectedFunction callback.
                UnselectAll();
                SelectedFunction = _NewFunction;

                InvalidateVisual();
                IsoTracer.HasChanged = true;
            }
        }

        /// <summary>
        /// Switches the active mode, updating the pointer, the cursor, hover and selection to
        /// match. The outgoing mode is remembered for the Escape toggle.
        /// </summary>
        private void ChangeMode(EnumModeType _ModeType)
        {
            if (m_CurrentMode != null)
            {
                m_LastModeType = m_CurrentMode.ModeType;
            }

            // The system cursor is hidden by default because the canvas draws its own pointer.
            // Free and Measure set a visible cursor below.
            Cursor = Cursors.None;

            switch (_ModeType)
            {
                case EnumModeType.Draw:
                    m_Pointer.Show();
                    UnhoverAll();
                    UnselectAll();
                    // Moves the in-progress element's free end to the pointer so it does not jump
                    // on the next mouse move. DrawMode is reset to Free, leaving any Line or Angle
                    // constraint.
                    if (m_CurrentDrawElement != null)
                    {
                        m_CurrentDrawElement.Update(m_Pointer.Position);
                    }
                    DrawMode = EnumDrawMode.Free;
                    break;
                case EnumModeType.Free:
                    m_Pointer.Hide();
                    Cursor = Cursors.Arrow;
                    break;
                case EnumModeType.Measure:
                    SelectedFunction = null;
                    m_Pointer.Show();
                    Cursor = Cursors.Cross;
                    break;
            }

            // The dictionary lookup happens after the switch. The base class's m_CurrentModeType
            // is kept equal to it.
            m_CurrentMode = m_Modes[_ModeType];
            m_CurrentModeType = m_CurrentMode.ModeType;
            // Null-conditional because this runs from the constructor, before any view model is
            // attached.
            ISOTracerViewModel?.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
        }

        /// <summary>
        /// Sets the function type used for new elements. Null, empty or unknown names, such as
        /// "free", are ignored silently.
        /// </summary>
        private void ChangeFunction(string _Function)
        {
            bool isValid = true;
            if (string.IsNullOrEmpty(_Function))
            {
                isValid = false;
            }
            else
            {
                switch (_Function.ToLower())
                {
                    case "g0":
                    case "g1":
                    case "g2":
                    case "g3":
                        // Valid stuff
                        break;
                    default:
                        isValid = false;
                        break;
                }
            }
            if (isValid)
            {
                // Choosing a function while in Free switches to Draw. When a mode request first
                // selects Free and then names g0 to g3, IsoTracerViewModelOnModeChangeRequest
                // therefore ends in Draw mode.
                if (m_CurrentMode.ModeType == EnumModeType.Free)
                {
                    ChangeMode(EnumModeType.Draw);
                }
                m_CurrentFunction = _Function;
                Point firstPoint = null;
                MoveFunctionBase moveFunctionElement = m_CurrentDrawElement as MoveFunctionBase;
                if (moveFunctionElement != null)
                {
                    firstPoint = moveFunctionElement.FirstPoint;
                }

                // The in-progress element is replaced only when it is a move with a FirstPoint, so
                // the new type starts at the same point and stretches to the pointer. Otherwise
                // only the name changes, and the next click creates the chosen type.
                if (firstPoint != null)
                {
                    m_CurrentDrawElement = FunctionBuilder.CreateFunction(_Function, IsoTracer.CoordinateSystem.Origin.Plan);
                    if (m_CurrentDrawElement != null)
                    {
                        m_CurrentDrawElement.Initialize(firstPoint);
                        m_CurrentDrawElement.Update(m_Pointer.Position);

                        InvalidateVisual();
                        ISOTracerViewModel?.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
                    }
                }
            }
        }

        /// <summary>
        /// Setting SelectedFunction to null also runs the selection callback, which clears all
        /// children, including anchor handles and grid lines.
        /// </summary>
        private void UnselectAll()
        {
            foreach (FunctionBase item in Elements)
            {
                item.Unselect();
            }
            SelectedFunction = null;
        }

        private void UnhoverAll()
        {
            foreach (FunctionBase item in Elements)
            {
                item.Unhover();
            }
        }

        /// <summary>
        /// Removes _Element and repairs the path around the gap, recording the removal as one undo
        /// group. It does nothing when the user answers No or when the element is not in Elements.
        /// </summary>
        private void DeleteElement(FunctionBase _Element,bool _AskConfirmation = true)
        {
            bool doDelete = true;
            if (_AskConfirmation)
            {
                PopupWindow popupWindow =
                    new PopupWindow(LocalizationManager.GetLocalizedString("ISOTracerDrawViewDeleteFunctionText", false),
                        LocalizationManager.GetLocalizedString("ISOTracerDrawViewDeleteFunctionTitle", false),
                        MessageBoxButton.YesNo, MessageBoxImage.Question, true)
                    {
                        LocalizedNameYesButton = "ISOTracerPopupWindowYesButton", LocalizedNameNoButton = "ISOTracerPopupWindowNoButton", LocalizedNameOkButton = "ISOTracerPopupWindowOkButton", LocalizedNameCancelButton = "ISOTracerPopupWindowCancelButton" };
                popupWindow.ShowDialog();

                // Any answer other than Yes, including closing the popup, cancels the deletion.
                doDelete = popupWindow.Result == MessageBoxResult.Yes;
            }

            if (doDelete)
            {
                int index = Elements.IndexOf(_Element);
                if (index == -1)
                {
                    return;
                }

                // A clone of the in-progress element from before any repair, so the recorded
                // command keeps both its old and its new state.
                FunctionBase oldCurrentFunction = (FunctionBase)m_CurrentDrawElement.Clone();

                // Three cases are handled. Removing the only element drops the in-progress
                // element. Removing the last element restarts the in-progress element at the
                // previous function's SecondPoint. Removing a middle element is handled below.
                // Removing the first of several leaves the others unchanged.
                if (Elements.Count == 1)
                {
                    m_CurrentDrawElement = null;
                }
                else if (index == Elements.Count - 1)
                {
                    if (Elements[index - 1] is MoveFunctionBase functionBase)
                    {
                        m_CurrentDrawElement.Update(functionBase.SecondPoint, functionBase.SecondPoint);
                    }
                }
                else if (index > 0 && index < Elements.Count - 1)
                {
                    // Closes the gap by stretching the previous move to the next move's
                    // FirstPoint. For example, with A from 0 to 1, B from 1 to 2 and C from 2 to
                    // 3, deleting B makes A end at 2. Nothing is joined unless both neighbours are
                    // moves.
                    MoveFunctionBase prevMoveFunction = Elements[index - 1] as MoveFunctionBase;
                    MoveFunctionBase nextMoveFunction = Elements[index + 1] as MoveFunctionBase;
                    if (prevMoveFunction != null && nextMoveFunction != null)
                    {
                        prevMoveFunction.Update(nextMoveFunction.FirstPoint);
                    }
                }

                m_CommandManager.BeginGroup();
                Elements.Remove(_Element);
                m_CommandManager.AddCommand(new FunctionBaseCommand(oldCurrentFunction,m_CurrentDrawElement,NotifyCollectionChangedAction.Remove,this));
                m_CommandManager.EndGroup();
                SelectedFunction = null;

                InvalidateVisual();
                IsoTracer.HasChanged = true;
            }
        }

        /// <summary>
        /// Runs every shortcut whose key matches, not just the first one. DownAction is invoked
        /// without a null check, so every shortcut needs one.
        /// </summary>
        private static void DoDownShortCut(IEnumerable<Shortcut> _ShortCuts, Key _Key)
        {
            foreach (Shortcut shortCut in _ShortCuts)
            {
                if (shortCut.Key == _Key)
                {
                    shortCut.DownAction.Invoke();
                }
            }
        }

        /// <summary>
        /// UpAction is optional, and shortcuts without one are skipped.
        /// </summary>
        private static void DoUpShortCut(IEnumerable<Shortcut> _ShortCuts, Key _Key)
        {
            foreach (Shortcut shortCut in _ShortCuts)
            {
                if (shortCut.Key == _Key)
                {
                    shortCut.UpAction?.Invoke();
                }
            }
        }

        public FunctionBase GetCurrentDrawFunction()
        {
            return m_CurrentDrawElement;
        }

        /// <summary>
        /// Writes the fields directly, so none of the bottom pane notifications from the property
        /// setters are sent.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_DrawMode = EnumDrawMode.Free;
            m_CurrentDrawElement = null;
            m_CurrentFunction = "g0";
            m_LastModeType = EnumModeType.None;
            Cursor = Cursors.None;
        }

        /// <summary>
        /// Removes the settings handlers added in Initialize and the mode-change subscription. The
        /// other view model events stay attached until the view model itself changes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (m_DynamicSettings != null)
            {
                foreach (List<PropertySettings> propertiesSettings in m_DynamicSettings.Properties.Values)
                {
                    foreach (PropertySettings propertySettings in propertiesSettings)
                    {
                        propertySettings.PropertyChanged -= PropertySettingOnPropertyChanged;
                    }
                }
            }

            if (ISOTracerViewModel != null)
                ISOTracerViewModel.ModeChangeRequest -= IsoTracerViewModelOnModeChangeRequest;
        }

        #region Events

        /// <summary>
        /// Deletion requested by a function always asks for confirmation first.
        /// </summary>
        private void FunctionOnDeletionFunctionRequested(object _Sender, FunctionEventArgs _E)
        {
            DeleteElement(_E.Element);
        }

        /// <summary>
        /// Applies a changed settings value to the in-progress element and to every committed
        /// function by reflection. The FunctionBase property with the same name as the setting
        /// receives the value.
        /// </summary>
        private void PropertySettingOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            PropertySettings settings = _Sender as PropertySettings;
            if (settings == null)
            {
                return;
            }

            string methodName = string.Empty;
            List<object> parameters = new List<object>();
            // Global settings are read with GetGlobalSettings(name, property). Function settings
            // are read with GetFunctionSetting(function, name, property), and the loop below
            // rebuilds those arguments for each element.
            if (settings.IsGlobal)
            {
                methodName = "GetGlobalSettings";
                parameters.AddRange(new object[]
                    {settings.Name, _E.PropertyName});
            }
            else
            {
                methodName = "GetFunctionSetting";
                parameters.AddRange(new object[]
                    {settings.Function, settings.Name, _E.PropertyName});
            }

            if (string.IsNullOrEmpty(methodName))
            {
                return;
            }

            MethodInfo method = typeof(DynamicSettings).GetMethod(methodName);
            if (method == null) return;

            // The settings name must match a public FunctionBase property, or nothing is applied.
            PropertyInfo property = typeof(FunctionBase).GetProperty(settings.Name);
            if (property == null)
            {
                return;
            }

            object defaultValue = settings.GetValue(_E.PropertyName, property.PropertyType);
            if (defaultValue == null)
            {
                return;
            }

            // The generic type argument is the runtime type of the settings value, so the
            // DynamicSettings getter returns that same type.
            MethodInfo genericMethod = method.MakeGenericMethod(defaultValue.GetType());

            // For a function setting, the in-progress element is given the value for
            // settings.Function rather than for its own name.
            if (m_CurrentDrawElement != null)
            {
                try
                {
                    object value = genericMethod.Invoke(m_DynamicSettings,parameters.ToArray());
                    property.SetValue(m_CurrentDrawElement, value);
                }
                catch (Exception)
                {
                    // Ignore
                }
            }

            // A failure on one element is swallowed so the remaining elements still receive the
            // value.
            foreach (FunctionBase function in Elements)
            {
                if(!settings.IsGlobal)
                {
                    parameters.Clear();
                    parameters.AddRange(new object[] {function.Name, settings.Name, _E.PropertyName});
                } 

                try
                {
                    object value =
                        genericMethod.Invoke(m_DynamicSettings,
                            parameters.ToArray());
                    property.SetValue(function, value);
                }
                catch (Exception)
                {
                    // Ignore
                }
            }

            // Persists the settings, then clears children so the canvas is redrawn with the new
            // values.
            SettingsManager.Instance.SaveSettings();
            Clean();
        }

        #endregion

        #region DependencyPropertyCallbacks

        private static void SelectedFunctionPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            DrawAnchorPoints(_D as DrawCanvas, _E.OldValue as FunctionBase, _E.NewValue as FunctionBase);
        }

        /// <summary>
        /// Clears the canvas children and rebuilds the anchor handles for _NewFunction.
        /// UpdateAnchors passes the same function as old and new, which turns this into a refresh.
        /// </summary>
        private static void DrawAnchorPoints(DrawCanvas _Control, FunctionBase _OldFunction, FunctionBase _NewFunction)
        {
            if (_Control != null)
            {
                _Control.Clean();

                if (_OldFunction != null)
                {
                    FunctionBase functionBase = _OldFunction;

                    // During a drag, the old function stays selected and m_AnchorFunction is kept,
                    // so the handle being dragged remains valid.
                    if (!_Control.m_Dragged)
                    {

                        functionBase.Unselect();
                        _Control.Children.Clear();
                        _Control.m_AnchorFunction = null;
                    }


                }

                if (_NewFunction != null)
                {
                    FunctionBase functionBase = _NewFunction;
                    functionBase.Select();


                    AnchorFunction anchorFunction = new AnchorFunction()
                    {
                        Function = _NewFunction,
                        Anchors = new List<AnchorPointBase>(_NewFunction.GetAnchorPoints())
                    };

                    // If the function is not in Elements, IndexOf returns -1. No previous function
                    // is set, and whenever Elements is not empty, Elements[0] becomes
                    // NextFunction.
                    int newIndex = _Control.Elements.IndexOf(_NewFunction);

                    if (newIndex > 0)
                    {
                        anchorFunction.PreviousFunction = _Control.Elements[newIndex - 1];
                    }

                    if (newIndex < _Control.Elements.Count - 1)
                    {
                        anchorFunction.NextFunction = _Control.Elements[newIndex + 1];
                    }

                    _Control.m_AnchorFunction = anchorFunction;

                    // The handles are added as child elements, so a mouse press on one arrives in
                    // OnMouseDown as the event's OriginalSource.
                    foreach (AnchorPointBase point in anchorFunction.Anchors)
                    {
                        if (point != null)
                        {
                            _Control.Children.Add(point);
                        }
                    }
                }

                _Control.InvalidateVisual();
            }
        }
        #endregion

        #region MyCustomMethods

        /// <summary>
        /// Reacts to drawing settings. A background colour change repaints the background, and a
        /// rounding change sets the coordinate system's decimal places, cast to byte. Every change
        /// triggers a redraw.
        /// </summary>
        protected override void DrawingSettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(m_DrawingSettings.BackgroundColor))
            {
                RefreshBackground();
            }
            else if (_E.PropertyName == nameof(m_DrawingSettings.RoundingValue))
            {
                // Uses the coordinate system taken over in Open, so this branch needs a file to
                // have been opened first.
                m_CoordinateSystem.DecimalPoint =(byte) m_DrawingSettings.RoundingValue;
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Selecting the function again applies the new selection colour. The settings are then
        /// saved.
        /// </summary>
        private void SettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(m_DrawingSettings.ColorSelectedFunction))
            {
                SelectedFunction?.Select();
            }
            Clean();

            SettingsManager.Instance.SaveSettings();
        }

        /// <summary>
        /// Copies Elements changes into the open file's Functions list and attaches or detaches the
        /// property handler on each function.
        /// </summary>
        private void ElementsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            if (_E.Action == NotifyCollectionChangedAction.Add)
            {
                // Added items go into consecutive positions from NewStartingIndex. Two items added
                // at index 4 are inserted at 4 and 5, which relies on both lists having the same
                // order.
                int indexInIsoTracerFile = _E.NewStartingIndex;
                foreach (object newItem in _E.NewItems)
                {
                    FunctionBase functionBase = newItem as FunctionBase;
                    if (functionBase != null)
                    {
                        IsoTracer.Functions.Insert(indexInIsoTracerFile++,functionBase);
                        functionBase.PropertyChanged += ElementOnPropertyChanged;
                    }
                }
            }
            else if (_E.Action == NotifyCollectionChangedAction.Remove)
            {
                // Removal is by reference, so the position in the file list does not matter.
                foreach (object oldItem in _E.OldItems)
                {
                    FunctionBase functionBase = oldItem as FunctionBase;
                    if (functionBase != null)
                    {
                        IsoTracer.Functions.Remove( functionBase);
                        functionBase.PropertyChanged -= ElementOnPropertyChanged;
                    }
                }
            }
            else if (_E.Action == NotifyCollectionChangedAction.Reset)
            {
                // On Reset, handlers are detached from the functions in the file list before that
                // list is cleared. Replace and Move actions are not copied.
                foreach (FunctionBase functionBase in IsoTracer.Functions)
                {
                    functionBase.PropertyChanged -= ElementOnPropertyChanged;
                }

                IsoTracer.Functions.Clear();
            }
        }

        /// <summary>
        /// Keeps a moved function consistent and its neighbours joined, then records an undo step
        /// unless a drag is in progress, in which case OnMouseUp records it.
        /// </summary>
        private void ElementOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            bool doClean = false;
            // Every Update and coordinate assignment below raises PropertyChanged again. The flag
            // makes those nested calls return at once.
            if (m_StopPropertyElementChanged)
            {
                return;
            }

            m_StopPropertyElementChanged = true;
            if (_Sender is MoveFunctionBase moveFunctionBase)
            {
                List<FunctionBase> functions = Elements.ToList();
                int index = Elements.IndexOf(moveFunctionBase);
                // Property names are matched by substring, so a name that contains both FirstPoint
                // and RealX or RealY counts as a real-coordinate edit.
                if (_E.PropertyName.Contains(nameof(moveFunctionBase.FirstPoint)))
                {
                    // Editing the real (plan) coordinates recomputes the canvas coordinates.
                    // Editing the canvas coordinates recomputes the real ones.
                    if (_E.PropertyName.Contains(nameof(moveFunctionBase.FirstPoint.RealX)) || _E.PropertyName.Contains(nameof(moveFunctionBase.FirstPoint.RealY)))
                    {
                        moveFunctionBase.FirstPoint.X = IsoTracer.CoordinateSystem.GetPointX(moveFunctionBase.FirstPoint.RealX);
                        moveFunctionBase.FirstPoint.Y = IsoTracer.CoordinateSystem.GetPointY(moveFunctionBase.FirstPoint.RealY);
                    }
                    else if (_E.PropertyName.Contains(nameof(moveFunctionBase.FirstPoint.X)) || _E.PropertyName.Contains(nameof(moveFunctionBase.FirstPoint.Y)))
                    {
                        moveFunctionBase.FirstPoint.RealX = IsoTracer.CoordinateSystem.GetRealPointX(moveFunctionBase.FirstPoint.X);
                        moveFunctionBase.FirstPoint.RealY = IsoTracer.CoordinateSystem.GetRealPointY(moveFunctionBase.FirstPoint.Y);
                    }

                    moveFunctionBase.Update(moveFunctionBase.FirstPoint,moveFunctionBase.SecondPoint);
                    doClean = true;

                    // A moved FirstPoint also moves the end of the previous move function to the
                    // same point, so the two stay joined.
                    if (index > 0) // Not first element
                    {
                        if(Elements[index-1] is MoveFunctionBase prevMoveFunctionbase) 
                            prevMoveFunctionbase.Update(moveFunctionBase.FirstPoint);
                    }
                }
                else if (_E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint)))
                {
                    if (_E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint.RealX)) || _E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint.RealY)))
                    {
                        moveFunctionBase.SecondPoint.X = IsoTracer.CoordinateSystem.GetPointX(moveFunctionBase.SecondPoint.RealX);
                        moveFunctionBase.SecondPoint.Y = IsoTracer.CoordinateSystem.GetPointY(moveFunctionBase.SecondPoint.RealY);
                    }
                    else if (_E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint.X)) || _E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint.Y)))
                    {
                        moveFunctionBase.SecondPoint.RealX = IsoTracer.CoordinateSystem.GetRealPointX(moveFunctionBase.SecondPoint.X);
                        moveFunctionBase.SecondPoint.RealY = IsoTracer.CoordinateSystem.GetRealPointY(moveFunctionBase.SecondPoint.Y);
                    }

                    moveFunctionBase.Update(moveFunctionBase.SecondPoint);
                    doClean = true;

                    // A moved SecondPoint also moves the start of the next move function to the
                    // same point, keeping that function's own end.
                    if (index < Elements.Count-1) // Not last element
                    {
                        if (Elements[index + 1] is MoveFunctionBase nextMoveFunctionbase)
                            nextMoveFunctionbase.Update(moveFunctionBase.SecondPoint,nextMoveFunctionbase.SecondPoint);
                    }
                }
                else if (_E.PropertyName == nameof(CircularMoveFunction.RealRadius) ||
                         _E.PropertyName == nameof(CircularMoveFunction.Radius))
                {
                    // "Simulate" a check to update circle
                    if (moveFunctionBase is CircularMoveFunction circularMoveFunction)
                    {
                        // Only circular moves rebuild their geometry when the radius changes.
                        doClean = true;
                        circularMoveFunction.UpdateGeometry();
                    }
                }
                if (!m_Dragged)
                {
                    // Only end-point and real-radius edits are recorded, and only outside a drag.
                    // Snapshots are taken before any collection changes.
                    if (_E.PropertyName.Contains(nameof(moveFunctionBase.SecondPoint)) ||
                        _E.PropertyName == nameof(CircularMoveFunction.RealRadius))
                    {
                        List<FunctionBase> srcIsoTracerFunctions = Elements.ToList();
                        // While recording is suspended, Elements is refilled with clones of the
                        // listed functions. The recorded group below then puts the live objects
                        // back, so this swap is what undo returns to.
                        m_CommandManager.Suspend();
                        Elements.RemoveAll();
                        functions.ForEach(f=>Elements.Add((FunctionBase)f.Clone()));
                        m_CommandManager.Resume();

                        m_CommandManager.BeginGroup();
                        Elements.RemoveAll();
                        srcIsoTracerFunctions.ForEach(f=>Elements.Add(f));
                        m_CommandManager.AddCommand(new FunctionBaseCommand((FunctionBase)m_CurrentDrawElement.Clone(),m_CurrentDrawElement,NotifyCollectionChangedAction.Add,this));
                        m_CommandManager.EndGroup();
                    }
                }
                IsoTracer.HasChanged = true;
            }
            // Cleared before Clean, so property events raised after this point are handled
            // normally again.
            m_StopPropertyElementChanged = false;

            if (doClean)
            {
                Clean();
            }
        }

        /// <summary>
        /// Renders the canvas in this order: pointer opacity, grid, mode text, origin, committed
        /// functions, in-progress element, then measurement marks.
        /// </summary>
        protected override void Draw(DrawingComponent _DrawingComponent)
        {
            // Zoom value
            ZoomControl zoomControl = Parent.TryFindParent<ZoomControl>();
            if (zoomControl != null)
            {
                // Opacity falls from 1 toward 0.2 as zoom rises. For example, with MinZoom 1 and
                // MaxZoom 11, zoom 1 gives (10-1)/10×0.8+0.2 = 0.92, and zoom 10 gives 0.2.
                m_Pointer.Opacity = ((zoomControl.MaxZoom - zoomControl.MinZoom) - zoomControl.Zoom) /
                                    (zoomControl.MaxZoom - zoomControl.MinZoom) * 0.8 + 0.2;
            }
            

            // Draw Grid if calibration is ok
            DrawGrid();

            string modeDescription = m_CurrentMode.Description;
            if (!string.IsNullOrEmpty(modeDescription))
            {
                FormattedText formattedModeDescription = new FormattedText(modeDescription, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Verdana"),
                    m_DrawingSettings.TitleFontSize, m_DrawingSettings.TextColor, 0);

                _DrawingComponent.DrawingContext.DrawText(formattedModeDescription, new System.Windows.Point(10, 10));
            }

            // The origin is drawn in every mode, before the functions.
            IsoTracer.CoordinateSystem.Origin.Draw(_DrawingComponent);

            // Committed functions are drawn only in Draw and Free modes. Measure mode shows only
            // the origin and the measurement marks.
            if ((m_CurrentMode.ModeType == EnumModeType.Draw || m_CurrentMode.ModeType == EnumModeType.Free))
            {
                IDrawableElement selectElement = null;
                // The selected element is held back and drawn last so it appears on top. If
                // several are flagged as selected, only the last one found is held back.
                foreach (IDrawableElement element in Elements)
                {
                    if (element.IsSelected)
                    {
                        selectElement = element;
                    }
                    else
                    {
                        element.Draw(_DrawingComponent);
                    }
                }

                if (selectElement != null)
                {
                    selectElement.Draw(_DrawingComponent);
                }

                // The in-progress element is shown in Draw mode only.
                if (m_CurrentDrawElement != null && m_CurrentMode.ModeType != EnumModeType.Free)
                {
                    m_CurrentDrawElement.Draw(_DrawingComponent);
                }
            }

            DrawMeasure(_DrawingComponent);
        }

        /// <summary>
        /// Moves all seven request handlers from the old view model to the new one. Without the
        /// removal, a replaced view model would keep driving this canvas.
        /// </summary>
        protected override void OnISOTracerViewModelChanged(DependencyPropertyChangedEventArgs _E)
        {
            ISOTracerViewModel oldValue = _E.OldValue as ISOTracerViewModel;
            if (oldValue != null)
            {
                oldValue.ModeChangeRequest -= IsoTracerViewModelOnModeChangeRequest;
                oldValue.FunctionChangedRequest -= OnFunctionChangedRequest;
                oldValue.DrawModeChangeRequest -= OnDrawModeChangeRequest;
                oldValue.CleanRequest -= OnCleanRequest;
                oldValue.UndoRequest -= OnUndoRequest;
                oldValue.RedoRequest -= OnRedoRequest;
                oldValue.AutomaticAnchorsChangeRequest -= OnAutomaticAnchorChangeRequest;
            }
            ISOTracerViewModel newValue = _E.NewValue as ISOTracerViewModel;
            if (newValue != null)
            {
                newValue.ModeChangeRequest += IsoTracerViewModelOnModeChangeRequest;
                newValue.FunctionChangedRequest += OnFunctionChangedRequest;
                newValue.DrawModeChangeRequest += OnDrawModeChangeRequest;
                newValue.CleanRequest += OnCleanRequest;
                newValue.UndoRequest += OnUndoRequest;
                newValue.RedoRequest += OnRedoRequest;
                newValue.AutomaticAnchorsChangeRequest += OnAutomaticAnchorChangeRequest;
            }
        }

        /// <summary>
        /// Writes the field, not the property, so no bottom pane notification is sent.
        /// </summary>
        private void OnDrawModeChangeRequest(object _Sender, DrawModeEventArgs _E)
        {
            m_DrawMode = _E.DrawMode;
        }

        private void OnAutomaticAnchorChangeRequest(object _Sender, BooleanEventArgs _E)
        {
            AutomaticAnchorsEnabled = _E.Accepted;
        }

        /// <summary>
        /// Replaces one function with another at the same index, reusing its end points when both
        /// are moves.
        /// </summary>
        private void OnFunctionChangedRequest(object _Sender, FunctionChangedEventArgs _E)
        {
            ChangeFunctionType(_E.OldFunction, _E.NewFunction);
        }

        /// <summary>
        /// Clears all elements as one undo group. The in-progress element is then dropped, so the
        /// next click starts a new path.
        /// </summary>
        private void OnCleanRequest(object _Sender, EventArgs _E)
        {
            m_CommandManager.BeginGroup();
            Elements.RemoveAll();
            m_CommandManager.AddCommand(new FunctionBaseCommand(m_CurrentDrawElement,null,NotifyCollectionChangedAction.Add,this));
            m_CommandManager.EndGroup();
            m_CurrentDrawElement = null;
            
            Clean();
            InvalidateVisual();
        }

        private void OnUndoRequest(object _Sender, EventArgs _E)
        {
            try
            {
                // Undo failures are ignored. The finally block still rebuilds every function's
                // geometry from its current points and redraws.
                m_CommandManager.Undo();

            }
            catch 
            {
                //Ignored
            }
            finally
            {
                foreach (FunctionBase functionBase in Elements)
                {
                    functionBase.UpdateGeometry();
                }
                Clean();
                InvalidateVisual();
            }

        }

        /// <summary>
        /// Same handling as undo: errors are ignored, and geometry and the canvas are always
        /// refreshed.
        /// </summary>
        private void OnRedoRequest(object _Sender, EventArgs _E)
        {
            try
            {
                m_CommandManager.Redo();
            }
            catch
            {
                // Ignore
            }
            finally
            {
                foreach (FunctionBase functionBase in Elements)
                {
                    functionBase.UpdateGeometry();
                }
                Clean();
                InvalidateVisual();
            }

        }

        /// <summary>
        /// The mode is applied first, then the function. ChangeFunction may switch a Free request
        /// back to Draw.
        /// </summary>
        private void IsoTracerViewModelOnModeChangeRequest(object _Sender, ModeEventArgs _E)
        {
            ChangeMode(_E.Mode);
            ChangeFunction(_E.Function);
            InvalidateVisual();
        }

        protected override void OnMouseEnter(MouseEventArgs _E)
        {
            base.OnMouseEnter(_E);
        }

        /// <summary>
        /// Leaving the canvas ends any drag without recording an undo step. With DraggedAnchorPoint
        /// cleared, OnMouseUp then has no handle to finish.
        /// </summary>
        protected override void OnMouseLeave(MouseEventArgs _E)
        {
            base.OnMouseLeave(_E);

            m_Dragged = false;
            if (m_AnchorFunction != null)
            {
                m_AnchorFunction.DraggedAnchorPoint = null;
            }
        }

        /// <summary>
        /// Moves the in-progress element, moves a dragged handle, or updates hover, according to
        /// the mode. The canvas redraws after every move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs _E)
        {
            base.OnMouseMove(_E);
            // The opacity is reset here, and the Free drag branch below sets it to 0.2 again, so
            // the dragged handle stays faded while it moves.
            if (m_Dragged)
            {
                m_AnchorFunction.DraggedAnchorPoint.Opacity = 1;
            }

            // Converts the mouse position from canvas pixels into a point of the current
            // coordinate system.
            System.Windows.Point mousePosition = _E.GetPosition(this);
            Point position = IsoTracer.CoordinateSystem.CreatePoint(mousePosition.X, mousePosition.Y);

            switch (m_CurrentMode.ModeType)
            {
                case EnumModeType.Draw:
                    if (m_CurrentDrawElement != null)
                    {
                        Point newPoint = (Point)position.Clone();
                        // In Line or Angle mode, the snapped point is constrained relative to the
                        // element's FirstPoint by CalculateAnglePoint, using m_DrawMode.
                        if (DrawMode == EnumDrawMode.Angle || DrawMode == EnumDrawMode.Line)
                        {
                            MoveFunctionBase moveFunction = m_CurrentDrawElement as MoveFunctionBase;
                            if (moveFunction != null)
                            {
                                Point anchorPoint = GetAnchorPosition(position);
                                newPoint = CalculateAnglePoint(anchorPoint, moveFunction.FirstPoint, m_DrawMode);
                            }
                        }
                        else
                        {
                            newPoint = GetAnchorPosition(position);
                        }

                        m_CurrentDrawElement.Update(newPoint);
                    }
                    else
                    {
                        // Even with no element in progress, snapping still moves the pointer onto
                        // nearby anchors before the first click.
                        GetAnchorPosition(position);
                    }
                    break;
                case EnumModeType.Free:
                    // The dragged handle is moved to the snapped position, so handles also lock
                    // onto automatic anchors.
                    if (m_Dragged)
                    {
                        Point newPoint = (Point)m_Pointer.Position.Clone();
                        newPoint = GetAnchorPosition(position);
                        m_AnchorFunction.DraggedAnchorPoint.Move(newPoint.X, newPoint.Y);
                        m_AnchorFunction.DraggedAnchorPoint.Opacity = 0.2;

                        IsoTracer.HasChanged = true;
                    }
                    else
                    {
                        // Hover is tested for each element independently, so several overlapping
                        // elements can be hovered at once.
                        foreach (IDrawableElement element in Elements)
                        {
                            if (element.Intersect(position))
                            {
                                element.Hover();
                            }
                            else
                            {
                                element.Unhover();
                            }
                        }
                    }
                    break;
            }
            ISOTracerViewModel?.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
            InvalidateVisual();
        }

        /// <summary>
        /// Handles left clicks: committing points in Draw, selecting or starting a drag in Free,
        /// and adding points in Measure.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs _E)
        {
            base.OnMouseDown(_E);

            System.Windows.Point position = _E.GetPosition(this);
            // Clicks outside the canvas bounds are ignored.
            if (position.Y < 0 || position.Y > ActualHeight || position.X < 0 || position.X > ActualWidth )
            {
                return;
            }

            if (_E.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                switch (m_CurrentMode.ModeType)
                {
                    case EnumModeType.Draw:
                    {
                        FunctionBase oldFunction = m_CurrentDrawElement;
                        // The first click only starts an element at the pointer. Nothing is added
                        // to Elements or to the undo history yet.
                        if (m_CurrentDrawElement == null)
                        {
                            m_CurrentDrawElement =
                                FunctionBuilder.CreateFunction(m_CurrentFunction, IsoTracer.CoordinateSystem.Origin.Plan);
                            if (m_CurrentDrawElement != null)
                            {
                                m_CurrentDrawElement.Initialize(m_Pointer.Position);
                            }
                        }
                        else
                        {
                            Point point = m_Pointer.Position;
                            MoveFunctionBase moveFunction = m_CurrentDrawElement as MoveFunctionBase;
                            if (moveFunction != null)
                            {
                                // Without a Line or Angle constraint, the end snaps to the
                                // pointer. With a constraint, the SecondPoint already set by
                                // OnMouseMove is kept.
                                if (DrawMode != EnumDrawMode.Line && DrawMode != EnumDrawMode.Angle)
                                {
                                    moveFunction.SecondPoint = m_Pointer.Position;
                                }

                                point = moveFunction.SecondPoint;
                            }
                            // The committed element and the next element, which starts at the
                            // committed end point, are recorded together, so one undo removes the
                            // last segment. The path stays continuous from click to click.
                            m_CommandManager.BeginGroup();
                            Elements.Add(m_CurrentDrawElement);
                            m_CurrentDrawElement = FunctionBuilder.CreateFunction(m_CurrentFunction, IsoTracer.CoordinateSystem.Origin.Plan);
                            if (m_CurrentDrawElement != null)
                            {
                                m_CurrentDrawElement.Initialize(point);
                            }
                            m_CommandManager.AddCommand(new FunctionBaseCommand(oldFunction,m_CurrentDrawElement,NotifyCollectionChangedAction.Add,this));
                            m_CommandManager.EndGroup();
                        }

                        IsoTracer.HasChanged = true;
                    }
                        break;
                    case EnumModeType.Free:
                    {
                        AnchorPointBase anchorPointBase = _E.OriginalSource as AnchorPointBase;
                        // A press on an anchor handle starts a drag and snapshots clones of all
                        // elements for the undo step recorded in OnMouseUp.
                        if (anchorPointBase != null)
                        {
                            m_AnchorFunction.DraggedAnchorPoint = anchorPointBase;
                            m_Dragged = true;
                            //Saving the old Functions list to Undo/Redo
                            m_BeforeDragFunctions = Elements.ToList().Select(f=>(FunctionBase)f.Clone()).ToList();
                            UnhoverAll();
                        }
                        else
                        {
                            // Clicking a hovered function selects it, and clicking the already
                            // selected one deselects it. If several functions are hovered, the
                            // last in Elements order ends up selected.
                            if (Elements.Any(a => a.IsMouseHover))
                            {
                                FunctionBase previousFunction = SelectedFunction;
                                if (previousFunction != null)
                                {
                                    previousFunction.PropertyChanged -= UpdateAnchors;
                                }
                                UnselectAll();

                                foreach (FunctionBase element in Elements)
                                {
                                    if (element.IsMouseHover)
                                    {
                                        if (SelectedFunction != null)
                                        {
                                            SelectedFunction.PropertyChanged -= UpdateAnchors;
                                        }
                                        SelectedFunction = previousFunction == element ? null : element;
                                        if (SelectedFunction != null)
                                        {
                                            // UpdateAnchors follows the current selection, so
                                            // editing the selected function's properties rebuilds
                                            // its handles.
                                            SelectedFunction.PropertyChanged += UpdateAnchors;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                UnselectAll();
                            }
                        }
                        ISOTracerViewModel?.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
                    }
                        break;
                    case EnumModeType.Measure:
                        // Adds a copy of the pointer position, which may have been snapped to an
                        // anchor, to the measurement.
                        Point actuaPos = IsoTracer.CoordinateSystem.CreatePoint(m_Pointer.Position.X, m_Pointer.Position.Y);
                        m_Measure.AddPoint(actuaPos);
                        ISOTracerViewModel?.UpdateBottomPaneRequest(new BottomPaneInfoEventArgs(this));
                        break;
                }

                InvalidateVisual();
            }
        }

        /// <summary>
        /// Removes all child elements, including grid lines, anchor handles and anchor markers, and
        /// marks the grid for redrawing.
        /// </summary>
        private void Clean()
        {
            Children.Clear();
            InvalidateVisual();
            m_GridIsDrawn = false;
        }

        /// <summary>
        /// Rebuilds the handles after a property change on the selected function, except during a
        /// drag, when rebuilding would remove the handle being dragged.
        /// </summary>
        private void UpdateAnchors(object sender, PropertyChangedEventArgs e)
        {
            if (!m_Dragged)
            {
                DrawAnchorPoints(this, (FunctionBase) sender, (FunctionBase) sender);
            }
        }
       
        /// <summary>
        /// Ends a drag and records it as one undo step that goes back to the pre-drag clones.
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            if (m_AnchorFunction != null)
            {
                if (m_AnchorFunction.DraggedAnchorPoint != null)
                {
                    m_AnchorFunction.DraggedAnchorPoint.Opacity = 1;
                }

                m_AnchorFunction.DraggedAnchorPoint = null;

                //Saving the new Functions list to Undo/Redo
                if (m_Dragged)
                {
                    // Same swap as in ElementOnPropertyChanged: the pre-drag clones go in
                    // unrecorded, and the recorded group restores the live objects, so undo
                    // returns to the snapshot.
                    List<FunctionBase> srcIsoTracerFunctions = Elements.ToList();
                    m_CommandManager.Suspend();
                    Elements.RemoveAll();
                    m_BeforeDragFunctions.ForEach(f=>Elements.Add(f));
                    m_CommandManager.Resume();

                    m_CommandManager.BeginGroup();
                    Elements.RemoveAll();
                    srcIsoTracerFunctions.ForEach(f=>Elements.Add(f));
                    m_CommandManager.AddCommand(new FunctionBaseCommand((FunctionBase)m_CurrentDrawElement.Clone(), m_CurrentDrawElement, NotifyCollectionChangedAction.Add, this));
                    m_CommandManager.EndGroup();
                    m_BeforeDragFunctions.Clear();
                }
            }

            // Cleared on every mouse up, even when no drag was in progress.
            m_Dragged = false;
        }

        /// <summary>
        /// In Draw and Measure mode, Shift toggles the Angle constraint and Ctrl toggles the Line
        /// constraint. Pressing one while the other is active switches straight to the new one.
        /// </summary>
        protected override void OnKeyAction(Key _Key, bool _IsDown)
        {
            if (_IsDown)
            {
                if (m_CurrentMode.ModeType == EnumModeType.Draw || m_CurrentMode.ModeType == EnumModeType.Measure)
                {
                    switch (_Key)
                    {
                        case Key.LeftShift:
                        case Key.RightShift:
                        {
                            if (DrawMode != EnumDrawMode.Angle)
                            {
                                DrawMode = EnumDrawMode.Angle;
                            }
                            else if (DrawMode == EnumDrawMode.Angle)
                            {
                                DrawMode = EnumDrawMode.Free;
                            }
                        }
                            break;
                        case Key.LeftCtrl:
                        case Key.RightCtrl:
                        {
                            if (DrawMode != EnumDrawMode.Line)
                            {
                                DrawMode = EnumDrawMode.Line;
                            }
                            else if (DrawMode == EnumDrawMode.Line)
                            {
                                DrawMode = EnumDrawMode.Free;
                            }
                        }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// m_CurrentMode is read after the global shortcuts have run, so a global shortcut that
        /// changes the mode passes the key on to the new mode's shortcut list.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs _E)
        {
            base.OnKeyDown(_E);
            Key key = _E.Key;

            DoDownShortCut(m_GlobalShortcuts,key);
            DoDownShortCut(m_CurrentMode.ShortCuts,key);
            DoDownShortCut(CustomShortcuts,key);
            
            InvalidateVisual();
        }

        protected override void OnKeyUp(KeyEventArgs _E)
        {
            base.OnKeyUp(_E);
            Key key = _E.Key;

            DoUpShortCut(m_GlobalShortcuts, key);
            DoUpShortCut(m_CurrentMode.ShortCuts, key);
            DoUpShortCut(CustomShortcuts, key);
            
            InvalidateVisual();
        }

        #endregion
    }
}
