/*
 * Draws a time diagram of machining operations, with one row per program channel, and keeps a
 * draggable time cursor (the reticle) in step with the caret of the matching text editor.
 * RefreshDiagram handles every redraw trigger: size changes, zoom, mode switches and changes to
 * the document's TotalTime. It picks DrawGantt, which places operations by start time and sizes
 * them by duration, or DrawOperationPlan, which places them in equal-width columns. Caret moves
 * reach RefreshReticlePositionFromCaret through Caret_PositionChanged, and reticle drags reach
 * RefreshCaretPositionFromReticle through m_Canvas_DragOver; the onAvoidBindingLoop flag stops the
 * two paths from feeding each other. DrawGantt must run before the reticle can be shown or
 * dragged, because it creates the reticle canvas, sets the canvas-units-per-second factor and, in
 * flag mode, moves the time origin mPartTime that the other time conversions subtract.
 */
namespace Obnotec.TISIS.Controls.GanttDiagram
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    using Abstract;
    using ISOTextEditor;
    using ISOTextEditor.Data;
    using Obnotec.TISIS.Library.Data;
    using DNCLib.Part.Data;
    using Obnotec.TISIS.Views.DocumentView;
    using ISIS.ISOAnalyzer.Data.MachineActions;
    using TISIS.Views.EditionView;
    using Obnotec.TISIS.Views.Tools;

    public partial class GanttControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// InitializeComponent must run first because it creates m_Canvas from the markup, and the
        /// DragOver subscription below needs that field. Size changes redraw the diagram. Loaded
        /// and Unloaded add and remove the caret listeners, and visibility changes toggle the
        /// editors' Gantt mode.
        /// </summary>
        public GanttControl()
        {
            this.InitializeComponent();
            this.SizeChanged += this.CanvasOnSizeChanged;
            this.Loaded += this.GanttControl_Loaded;
            this.Unloaded += this.GanttControl_Unloaded;
            this.IsVisibleChanged += this.GanttControl_IsVisibleChanged;
            m_Canvas.DragOver += this.m_Canvas_DragOver;
        }

        /// <summary>
        /// Binds two-way by default, so a binding writes back without stating Mode. Setting it
        /// subscribes to the document's property changes and selects the first program editor.
        /// Loaded, Unloaded, visibility changes and the redraw methods read it without a null
        /// check, so it has to be set before the control loads.
        /// </summary>
        public static readonly DependencyProperty EditionMainViewProperty = DependencyProperty.Register(nameof(EditionMainView), typeof(Obnotec.TISIS.Views.EditionView.EditionMainView),
            typeof(GanttControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, EditionMainViewPropertyChangedCallback));

        /// <summary>
        /// Starts true. Turning it on forces IsOperationPlan off. RefreshDiagram draws the Gantt
        /// view whenever this is true and the operation plan otherwise.
        /// </summary>
        public static readonly DependencyProperty IsGanttProperty = DependencyProperty.Register(nameof(IsGantt), typeof(bool), typeof(GanttControl), new FrameworkPropertyMetadata(
            true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsGanttPropertyChangedCallback));

        /// <summary>
        /// Starts true. In flag mode the drawing hides each channel's operations up to its
        /// start-timer step. It also scales time to the document's PartTime when that is nonzero
        /// and moves the time origin. Turning it off resets that origin shift to zero.
        /// </summary>
        public static readonly DependencyProperty IsFlagProperty = DependencyProperty.Register(nameof(IsFlag), typeof(bool), typeof(GanttControl), new FrameworkPropertyMetadata(
            true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsFlagPropertyChangedCallback));

        /// <summary>
        /// Starts false. Turning it on forces IsGantt off. RefreshDiagram does not read this
        /// property, so the plan appears only because IsGantt became false.
        /// </summary>
        public static readonly DependencyProperty IsOperationPlanProperty = DependencyProperty.Register(nameof(IsOperationPlan), typeof(bool),
            typeof(GanttControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsOperationPlanChangedCallback));

        /// <summary>
        /// Used as the delay in milliseconds before an operation popup opens after the pointer
        /// enters its node or the popup.
        /// </summary>
        private readonly int mNumberOfDashedLineInSeconds = 1000;
        private readonly Brush mReticleBrush = new SolidColorBrush(Color.FromRgb(107, 182, 68));
        /// <summary>
        /// Holds the draggable time cursor. DrawGantt rebuilds it on every call, and it is null
        /// until the first call, which RefreshReticle and the drag handler check for.
        /// </summary>
        private Canvas mReticleCanvas;
        /// <summary>
        /// Cursor time in seconds, relative to the shifted origin mPartTime. It is set through
        /// ReticleTime so that the cursor is redrawn.
        /// </summary>
        private double mReticleTime;
        /// <summary>
        /// Canvas width divided by the time span shown, so a time in seconds multiplied by it gives
        /// an x position. Only DrawGantt sets it; the drag handler divides by it to turn an x
        /// position back into a time.
        /// </summary>
        private double mCoefficientMillimeterToSecond;
        /// <summary>
        /// Backing field for SelectedEditor: the editor whose caret drives the reticle and whose
        /// channel segment is highlighted.
        /// </summary>
        private ProgramEditor mSelectedEditor;
        /// <summary>
        /// Multiplies the viewer width to give the Gantt canvas width. It is set to 1 on load and
        /// the zoom-out button keeps it at 1 or above.
        /// </summary>
        private double mZoomFactor;
        /// <summary>
        /// Fill of the narrow marker drawn at the start of each visible step.
        /// </summary>
        private readonly Brush mFlagLineColorBrush = new SolidColorBrush(Color.FromRgb(255, 235, 0));
        /// <summary>
        /// Time origin shift in seconds. DrawGantt sets it in flag mode to where the timed part
        /// begins. Gantt positions, the reticle time and the popup's TimeBeforeTimerStart are
        /// computed against it.
        /// </summary>
        private double mPartTime;
        private readonly Brush mPrimitiveReticleBrush = new SolidColorBrush(Colors.White);
        /// <summary>
        /// Backing field for SelectedLine, the caret line last synced with the reticle.
        /// </summary>
        private int mSelectedLine;
        private readonly Brush mShiningReticleGrandeBrush = new SolidColorBrush(Colors.White);
        private readonly Brush mScaleTopRectangleBorderColorBrush = new SolidColorBrush(Colors.Black);
        private readonly Brush mScaleTopRectangleColorBrush = new SolidColorBrush(Color.FromRgb(202, 203, 203));
        private readonly Brush mScaleLegendTickColorBrush = new SolidColorBrush(Colors.Black);
        private readonly Brush mScaleLegendColorBrush = new SolidColorBrush(Color.FromRgb(74, 75, 75));
        private readonly Brush mScaleLineColorBrush = new SolidColorBrush(Colors.Black);
        private readonly Brush mScaleDashedLineColorBrush = new SolidColorBrush(Color.FromRgb(55, 55, 55));
        private readonly Brush mScaleLegendMainTickColorBrush = new SolidColorBrush(Color.FromRgb(184, 184, 184));
        private readonly Brush mChannelBackgroundColorBrush = new SolidColorBrush(Color.FromRgb(54, 55, 55));
        private readonly Brush mChannelBackgroundHorizontalLineColorBrush = new SolidColorBrush(Color.FromRgb(37, 37, 37));
        /// <summary>
        /// Delay in milliseconds before a popup closes after the pointer leaves. The popup's
        /// MouseEnter cancels the pending close, so the pointer can move from a node into its popup
        /// within this time.
        /// </summary>
        private readonly int mDelayToClosePopUp = 200;
        /// <summary>
        /// Height of the time scale band at the top; channel rows start below it.
        /// </summary>
        private readonly double mScaleHeight = 30;
        /// <summary>
        /// Height of each channel row; row i starts at mScaleHeight + i * mChannelHeight.
        /// </summary>
        private readonly double mChannelHeight = 25;

        /// <summary>
        /// Guards against subscribing the caret handlers twice when Loaded fires again without an
        /// Unloaded in between.
        /// </summary>
        private bool mIsCaretListenerAdded;
        /// <summary>
        /// Set while a reticle drag moves the caret, so the caret event that follows does not
        /// recompute the reticle from the caret and work against the drag.
        /// </summary>
        private bool onAvoidBindingLoop;
        private double mDiagramScrollValue;

        /// <summary>
        /// Reacts only to the drag started by m_Reticle_MouseDown, which it recognises because the
        /// payload is the reticle canvas itself. The pointer x is divided by the units-per-second
        /// factor. Example: a 1000-wide canvas showing 50 s gives a factor of 20, so x = 300
        /// becomes 15 s.
        /// </summary>
        private void m_Canvas_DragOver(object sender, DragEventArgs e)
        {
            if (this.mReticleCanvas != null && e.Data.GetData(this.mReticleCanvas.GetType()) == this.mReticleCanvas)
            {
                // Raised before the caret moves and cleared afterwards.
                // RefreshReticlePositionFromCaret, reached through the caret event, therefore
                // leaves ReticleTime alone.
                this.onAvoidBindingLoop = true;
                var position = e.GetPosition(this.m_Canvas);

                this.ReticleTime = position.X / this.mCoefficientMillimeterToSecond;

                // Keeps the time just above zero when the pointer is at or left of the canvas
                // edge, so the cursor never goes negative.
                if (this.ReticleTime < 0.001)
                {
                    this.ReticleTime = 0.001;
                }

                this.RefreshCaretPositionFromReticle();
                this.onAvoidBindingLoop = false;
            }
        }

        /// <summary>
        /// The editor uses Gantt mode while the diagram is visible and leaves it when the diagram
        /// is hidden.
        /// </summary>
        private void GanttControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.EditionMainView.ISOProgramEditor.IsInGanttMode = this.IsVisible;
        }

        /// <summary>
        /// Removes the caret handlers added on load and resets the flag so that the next load adds
        /// them again. Gantt mode is switched off whether or not handlers were attached.
        /// </summary>
        private void GanttControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.mIsCaretListenerAdded)
            {
                foreach (var programEditor in this.EditionMainView.ISOProgramEditor.ProgramEditors)
                {
                    programEditor.TextEditor.TextArea.Caret.PositionChanged -= this.Caret_PositionChanged;
                }

                this.mIsCaretListenerAdded = false;
            }

            this.EditionMainView.ISOProgramEditor.IsInGanttMode = false;
        }

        /// <summary>
        /// Subscribes to the caret of every editor present at this moment. Setting ZoomFactor to 1
        /// also triggers the first full redraw, because its setter calls RefreshDiagram.
        /// </summary>
        private void GanttControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.mIsCaretListenerAdded)
            {
                foreach (var programEditor in this.EditionMainView.ISOProgramEditor.ProgramEditors)
                {
                    programEditor.TextEditor.TextArea.Caret.PositionChanged += this.Caret_PositionChanged;
                }

                this.ZoomFactor = 1;
                this.mIsCaretListenerAdded = true;
            }
        }

        /// <summary>
        /// Ignores which caret raised the event and takes the editor that the editor panel reports
        /// as selected. If none matches, SelectedEditor becomes null and the reticle refresh does
        /// nothing.
        /// </summary>
        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            var programEditor =
                EditionMainView.ISOProgramEditor.ProgramEditors.FirstOrDefault(
                    _Editor => _Editor.TextEditor == EditionMainView.ISOProgramEditor.SelectedEditor);
            this.SelectedEditor = programEditor;

            this.RefreshReticlePositionFromCaret();
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the editor is the same. RefreshReticle
        /// colours this editor's channel segment yellow.
        /// </summary>
        public ProgramEditor SelectedEditor
        {
            get
            {
                return this.mSelectedEditor;
            }

            set
            {
                this.mSelectedEditor = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Every set redraws the whole diagram, even when the value is unchanged, because the Gantt
        /// canvas width is the viewer width times this factor.
        /// </summary>
        public double ZoomFactor
        {
            get
            {
                return this.mZoomFactor;
            }

            set
            {
                this.mZoomFactor = value;
                this.OnPropertyChanged();
                this.RefreshDiagram();
            }
        }

        // Methods
        public void RefreshCaretPositionFromReticle()
        {
            // Finds the machine action under the reticle by rebuilding each action's start time.
            // The start is the step's first operation start, plus the durations of the actions
            // before it, minus mPartTime. Only critical-path steps with operations are checked.
            // Example: first operation at 10 s, actions of 2, 3 and 4 s, mPartTime 0 and reticle
            // at 13 s give starts of 10, 12 and 15, and only the second action covers 13.
            foreach (var synchronizedStep in
                this.EditionMainView.ISOProgramEditor.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedSteps))
            {
                if (synchronizedStep.IsInCriticalPath && synchronizedStep.Operations.Count != 0)
                {
                    foreach (var machineAction in synchronizedStep.MachineActions)
                    {
                        double lStartTimer =
                            (synchronizedStep.Operations.First().StartTime +
                                synchronizedStep.MachineActions.TakeWhile(_Action => _Action != machineAction).Sum(_Action => _Action.Duration)) - this.mPartTime;

                        // The interval is half-open, so a reticle exactly on a boundary selects
                        // the later action. The loops keep going after a match, so if several
                        // actions match, the caret ends on the last one.
                        if (lStartTimer <= this.ReticleTime)
                        {
                            if ((lStartTimer + machineAction.Duration) > this.ReticleTime)
                            {
                                // Looks up the editor that owns the step, because the search ran
                                // over the steps of all editors.
                                var programEditor = EditionMainView.ISOProgramEditor.ProgramEditors.FirstOrDefault(_Editor => _Editor.SynchronizedSteps.Contains(synchronizedStep));
                                if (programEditor != null)
                                {
                                    //Allow the program editor to have the focus before putting the carret
                                    programEditor.TextEditor.TextArea.TextView.Focusable = true;
                                    FocusManager.SetFocusedElement(programEditor.TextEditor, programEditor.TextEditor.TextArea.TextView);
                                    programEditor.TextEditor.TextArea.TextView.Focus();

                                    // The caret goes to the start of the block that holds the
                                    // action, and SelectedLine follows that offset's line.
                                    programEditor.SetCarretPosition(machineAction.Function.Block.StartOffset);
                                    this.SelectedLine = programEditor.Document.GetLineByOffset(machineAction.Function.Block.StartOffset).LineNumber;
                                    programEditor.TextEditor.TextArea.Caret.BringCaretToView();
                                    // Keyboard focus goes to the editor last, after logical focus
                                    // and the caret are set.
                                    var result = Keyboard.Focus(programEditor.TextEditor);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set; both the caret-to-reticle and reticle-to-caret
        /// paths write it.
        /// </summary>
        public int SelectedLine
        {
            get
            {
                return this.mSelectedLine;
            }

            set
            {
                this.mSelectedLine = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Turns the caret line into a time. A step counts once its first operation starts at or
        /// before one past the line end, which gives that operation's start time. Each machine
        /// action whose block ends on or before the line end moves the time to that action's end.
        /// Later matches overwrite earlier ones. Example: an operation at offset 100 starting at 5
        /// s, with actions ending at offsets 120 (2 s) and 140 (3 s), and a line end of 130: the
        /// time goes to 5, then to 5 + 0 + 2 = 7.
        /// </summary>
        public void RefreshReticlePositionFromCaret()
        {
            if (this.SelectedEditor != null)
            {
                // Skipped during a reticle drag, so the caret move caused by the drag does not
                // pull the reticle back.
                if ((!this.onAvoidBindingLoop) && (this.SelectedEditor.TextEditor != null))
                {
                    var lProgramEditor = this.SelectedEditor;

                    var carretLineNumber = lProgramEditor.TextEditor.Document.GetLineByOffset(lProgramEditor.TextEditor.TextArea.Caret.Offset).LineNumber;
                    this.SelectedLine = carretLineNumber;
                    // End offset of the caret line, used as the cut-off for which operations and
                    // actions count as reached.
                    var lLineEndOffset = lProgramEditor.TextEditor.Document.GetLineByNumber(carretLineNumber).EndOffset;

                    // Stays 0 when no step has been reached, which puts the reticle at minus
                    // mPartTime.
                    double lReticlePosition = 0;

                    if (lProgramEditor.SynchronizedSteps != null)
                    {
                        foreach (var lSynchronizedStep in lProgramEditor.SynchronizedSteps)
                        {
                            if (lSynchronizedStep.Operations.Count != 0)
                            {
                                if (lSynchronizedStep.Operations.First().StartOffset <= lLineEndOffset + 1)
                                {
                                    lReticlePosition = lSynchronizedStep.Operations.First().StartTime;
                                }

                                foreach (var lMachineAction in lSynchronizedStep.MachineActions)
                                {
                                    if (lMachineAction.Function.Block.EndOffset <= lLineEndOffset)
                                    {
                                        lReticlePosition = lSynchronizedStep.Operations.First().StartTime +
                                            lSynchronizedStep.MachineActions.TakeWhile(_Action => _Action != lMachineAction).Sum(_Action => _Action.Duration) + lMachineAction.Duration;
                                    }
                                }
                            }
                        }
                    }

                    // A time beyond the document's total leaves ReticleTime unchanged. Otherwise
                    // the time is shifted by mPartTime into the diagram's frame.
                    if (lReticlePosition <= this.EditionMainView.Document.TotalTime)
                    {
                        this.ReticleTime = lReticlePosition - this.mPartTime;
                    }
                }
            }
        }

        /// <summary>
        /// Setting redraws the cursor first. It then raises change notices for both this property
        /// and the derived ReticlePartTime, so bound displays stay in step.
        /// </summary>
        public double ReticleTime
        {
            get
            {
                return this.mReticleTime;
            }

            set
            {
                this.mReticleTime = value;
                this.RefreshReticle();
                this.OnPropertyChanged();
                this.OnPropertyChanged("ReticlePartTime");
            }
        }

        /// <summary>
        /// Cursor time for display, never below zero. In flag mode ReticleTime is only clamped at
        /// zero. Otherwise mPartTime is subtracted before clamping, and that shift is zero once
        /// flag mode has been turned off. Example: with flag mode off, ReticleTime 4 gives 4 and
        /// ReticleTime -1 gives 0.
        /// </summary>
        public double ReticlePartTime
        {
            get
            {
                double time = 0;
                if (this.IsFlag)
                {
                    if (this.mReticleTime > 0)
                    {
                        time = this.mReticleTime;
                    }
                }
                else
                {
                    time = this.mReticleTime - this.mPartTime;
                    if (time < 0)
                    {
                        time = 0;
                    }
                }

                return time;
            }
        }

        /// <summary>
        /// Any size change redraws, because the canvas width and the time-to-x factor come from the
        /// viewer width.
        /// </summary>
        private void CanvasOnSizeChanged(object _Sender, SizeChangedEventArgs _SizeChangedEventArgs)
        {
            this.RefreshDiagram();
        }

        /// <summary>
        /// Uses only the new value. It subscribes this control to the new document's
        /// PropertyChanged so that TotalTime changes cause a redraw. It also picks the first
        /// program editor as the selected one, which is null when there are no editors.
        /// </summary>
        private static void EditionMainViewPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var lGanttControl = (GanttControl)_DependencyObject;
            var lEditionMainView = (Obnotec.TISIS.Views.EditionView.EditionMainView)_DependencyPropertyChangedEventArgs.NewValue;
            lEditionMainView.Document.PropertyChanged += lGanttControl.Document_PropertyChanged;

            lGanttControl.SelectedEditor = lEditionMainView.ISOProgramEditor.ProgramEditors.FirstOrDefault();
        }

        /// <summary>
        /// Only TotalTime matters here: the time-to-x factor and the empty-diagram guard in
        /// RefreshDiagram depend on it.
        /// </summary>
        private void Document_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TotalTime")
            {
                this.RefreshDiagram();
            }
        }

        public Obnotec.TISIS.Views.EditionView.EditionMainView EditionMainView
        {
            get { return (Obnotec.TISIS.Views.EditionView.EditionMainView)this.GetValue(GanttControl.EditionMainViewProperty); }
            set { this.SetValue(GanttControl.EditionMainViewProperty, value); }
        }

        /// <summary>
        /// Turning Gantt on switches the operation plan off, and that property's callback redraws
        /// as well. The diagram is redrawn here in either case.
        /// </summary>
        private static void IsGanttPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var lGanttControl = _DependencyObject as GanttControl;
            var lIsActived = (bool)_DependencyPropertyChangedEventArgs.NewValue;
            if (lIsActived)
            {
                lGanttControl.IsOperationPlan = false;
            }

            lGanttControl.RefreshDiagram();
        }

        public bool IsGantt
        {
            get { return (bool)this.GetValue(GanttControl.IsGanttProperty); }
            set { this.SetValue(GanttControl.IsGanttProperty, value); }
        }

        /// <summary>
        /// Leaving flag mode clears the origin shift, because only flag-mode drawing sets
        /// mPartTime. The diagram is then redrawn.
        /// </summary>
        private static void IsFlagPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var lGanttControl = _DependencyObject as GanttControl;
            var lIsActived = (bool)_DependencyPropertyChangedEventArgs.NewValue;
            if (!lIsActived)
            {
                lGanttControl.mPartTime = 0;
            }

            lGanttControl.RefreshDiagram();
        }

        public bool IsFlag
        {
            get { return (bool)this.GetValue(GanttControl.IsFlagProperty); }
            set { this.SetValue(GanttControl.IsFlagProperty, value); }
        }

        /// <summary>
        /// Turning the plan on switches Gantt off, which is what makes RefreshDiagram draw the
        /// plan. Every change redraws.
        /// </summary>
        private static void IsOperationPlanChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var lGanttControl = _DependencyObject as GanttControl;
            var lIsActived = (bool)_DependencyPropertyChangedEventArgs.NewValue;
            if (lIsActived)
            {
                lGanttControl.IsGantt = false;
            }

            lGanttControl.RefreshDiagram();
        }

        public bool IsOperationPlan
        {
            get { return (bool)this.GetValue(GanttControl.IsOperationPlanProperty); }
            set { this.SetValue(GanttControl.IsOperationPlanProperty, value); }
        }

        /// <summary>
        /// Setting scrolls the viewer horizontally to the given offset, then notifies bindings.
        /// </summary>
        public double DiagramScrollValue
        {
            get
            {
                return this.mDiagramScrollValue;
            }

            set
            {
                this.mDiagramScrollValue = value;
                this.m_DiagramScrollViewer.ScrollToHorizontalOffset(value);
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilds the cursor's contents and moves it. Nothing happens before the control has a
        /// width, outside Gantt mode, or before DrawGantt has created the reticle canvas.
        /// </summary>
        public void RefreshReticle()
        {
            // ReSharper disable CompareOfFloatsByEqualityOperator
            if (this.ActualWidth != 0)
            {
                if (this.IsGantt)
                {
                    if (this.mReticleCanvas != null)
                    {
                        // ReSharper restore CompareOfFloatsByEqualityOperator
                        this.mReticleCanvas.Children.Clear();

                        // Round
                        var lUpShinningReticle = new Image();
                        // A 13-wide round image centred on the cursor's vertical axis and drawn
                        // above the row segments.
                        lUpShinningReticle.Source = new BitmapImage(new Uri("/Obnotec.TISIS;component/Resources/Images/rond-conducteur.png", UriKind.Relative));
                        lUpShinningReticle.Width = 13;
                        lUpShinningReticle.Stretch = Stretch.Uniform;
                        Canvas.SetTop(lUpShinningReticle, 2);
                        Canvas.SetLeft(lUpShinningReticle, (this.mReticleCanvas.Width / 2) - (lUpShinningReticle.Width / 2));
                        Panel.SetZIndex(lUpShinningReticle, 2000);
                        this.mReticleCanvas.Children.Add(lUpShinningReticle);

                        // Adds one 4-wide segment per channel, stacked at the row pitch and offset
                        // by half the scale height. The borders make the segments read as one
                        // outlined bar: the first segment has no bottom edge, the last has no top
                        // edge, and middle ones have only sides. With a single editor the first
                        // case applies.
                        for (var i = 0; i < this.EditionMainView.ISOProgramEditor.ProgramEditors.Count; i++)
                        {
                            var lEditor = this.EditionMainView.ISOProgramEditor.ProgramEditors[i];

                            var lUpShinningReticlePrimitive = new Border();
                            lUpShinningReticlePrimitive.Height = this.mChannelHeight;
                            lUpShinningReticlePrimitive.Width = 4;
                            if (i == 0)
                            {
                                lUpShinningReticlePrimitive.BorderThickness = new Thickness(1, 1, 1, 0);
                            }
                            else if (i == this.EditionMainView.ISOProgramEditor.ProgramEditors.Count - 1)
                            {
                                lUpShinningReticlePrimitive.BorderThickness = new Thickness(1, 0, 1, 1);
                            }
                            else
                            {
                                lUpShinningReticlePrimitive.BorderThickness = new Thickness(1, 0, 1, 0);
                            }

                            Canvas.SetTop(lUpShinningReticlePrimitive, this.mChannelHeight * i + this.mScaleHeight / 2);
                            Canvas.SetLeft(lUpShinningReticlePrimitive, (this.mReticleCanvas.Width / 2) - (lUpShinningReticlePrimitive.Width / 2));

                            // The selected editor's segment is yellow; all the others are light
                            // grey.
                            if (lEditor == this.SelectedEditor)
                            {
                                lUpShinningReticlePrimitive.Background = new SolidColorBrush(Colors.Yellow);
                                lUpShinningReticlePrimitive.BorderBrush = new SolidColorBrush(Colors.Black);
                            }
                            else
                            {
                                lUpShinningReticlePrimitive.Background = new SolidColorBrush(Colors.LightGray);
                                lUpShinningReticlePrimitive.BorderBrush = new SolidColorBrush(Colors.Black);
                            }

                            var childrenIndex = this.mReticleCanvas.Children.Add(lUpShinningReticlePrimitive);
                        }

                        // Centres the cursor on its time. Example: factor 20, ReticleTime 15 and
                        // width 15 give left = 300 - 7.5 = 292.5.
                        Canvas.SetLeft(this.mReticleCanvas, this.ReticleTime * this.mCoefficientMillimeterToSecond - (this.mReticleCanvas.Width / 2));
                    }
                }
            }
        }

        /// <summary>
        /// Draws only when the control has a width and TotalTime is a finite, nonzero number, and
        /// IsGantt alone picks the mode. In every other case the canvas is emptied, and any child
        /// that implements IDisposable is disposed before removal.
        /// </summary>
        public void RefreshDiagram()
        {
            // ReSharper disable once CompareOfFloatsByEqualityOperator
            if (this.ActualWidth != 0)
            {
                // ReSharper disable once CompareOfFloatsByEqualityOperator
                if (this.EditionMainView.Document.TotalTime != 0)
                {
                    if (!double.IsInfinity(this.EditionMainView.Document.TotalTime))
                    {
                        if (!double.IsNaN(this.EditionMainView.Document.TotalTime))
                        {
                            if (this.IsGantt)
                            {
                                this.DrawGantt();
                            }
                            else
                            {
                                this.DrawOperationPlan();
                            }

                            return;
                        }
                    }
                }
            }

            foreach (var lDisposable in this.m_Canvas.Children.OfType<IDisposable>())
            {
                lDisposable.Dispose();
            }

            this.m_Canvas.Children.Clear();
        }

        /// <summary>
        /// Lays operations out in equal columns by their Column index instead of by time, with one
        /// row per channel. Any exception while building is caught and dropped, leaving whatever
        /// was added before it.
        /// </summary>
        public void DrawOperationPlan()
        {
            try
            {
                // The editor leaves Gantt mode while the plan is shown.
                this.EditionMainView.ISOProgramEditor.IsInGanttMode = false;

                // Operation size domain
                this.m_Canvas.Width = this.m_DiagramScrollViewer.ActualWidth;

                // Gap between cells and the minimum cell width. The plan ignores ZoomFactor: its
                // width starts at the viewer width and is recomputed once the column count is
                // known.
                var cabinetWidth = 5;
                var minCabinetWidth = 50;
                // Column index that maps to x = 0. In flag mode it moves to just after a
                // start-timer step so that hidden columns take no space. It is declared once for
                // all channels, so a shift made in one row also applies to the rows drawn after
                // it.
                double currentColumn = 0;

                // Clear children
                foreach (var lDisposable in this.m_Canvas.Children.OfType<IDisposable>())
                {
                    lDisposable.Dispose();
                }

                this.m_Canvas.Children.Clear();

                // Background color setting
                this.m_Canvas.Background = this.mChannelBackgroundColorBrush;

                // Verify if not initialized
                // ReSharper disable once CompareOfFloatsByEqualityOperator
                if (this.m_Canvas.Width == 0)
                {
                    // A zero width means the viewer has no layout yet. The canvas stays empty
                    // until the next size change redraws it.
                    return;
                }

                long column = 0;

                // Compute cabinet count
                if ((this.IsFlag))
                {
                    // In flag mode only the columns that will be shown are counted: for each
                    // channel, the steps after a start-timer step through the next stop-timer
                    // step. The start-timer step itself is left out, which matches the drawing
                    // loop below, where its operations are hidden too.
                    int minimumCellIndex = int.MaxValue;
                    int maximumCellIndex = int.MinValue;

                    foreach (var lEditor in EditionMainView.ISOProgramEditor.ProgramEditors)
                    {
                        bool isCurrentOperationInCriticalPath = false;
                        foreach (var lSynchronizedStep in lEditor.SynchronizedSteps)
                        {
                            // This check runs before the start test, so a step is counted only
                            // when an earlier step turned counting on. A stop step's own
                            // operations are still counted before counting ends.
                            if (isCurrentOperationInCriticalPath)
                            {
                                if (lSynchronizedStep.MachineActions.Any(_Action => _Action is StopTimerAction))
                                {
                                    isCurrentOperationInCriticalPath = false;
                                }

                                foreach (var cOperation in lSynchronizedStep.Operations)
                                {
                                    if (cOperation.Column > maximumCellIndex)
                                    {
                                        maximumCellIndex = cOperation.Column;
                                    }

                                    if (cOperation.Column < minimumCellIndex)
                                    {
                                        minimumCellIndex = cOperation.Column;
                                    }
                                }
                            }

                            if (!isCurrentOperationInCriticalPath)
                            {
                                if (lSynchronizedStep.MachineActions.Any(_Action => _Action is StartTimerAction))
                                {
                                    isCurrentOperationInCriticalPath = true;
                                }
                            }
                        }
                    }

                    // Untouched sentinels mean no step fell inside a timed range, so the count
                    // falls back to all columns. Example: shown columns 3 to 6 give 6 - 3 + 1 = 4.
                    if (minimumCellIndex != int.MaxValue && maximumCellIndex != int.MinValue)
                    {
                        column = (maximumCellIndex - minimumCellIndex) + 1;
                    }
                    else
                    {
                        column = EditionMainView.ISOProgramEditor.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedSteps).SelectMany(_Step => _Step.Operations).Max(_Operation => _Operation.Column) + 1;
                    }
                }
                else
                {
                    // Outside flag mode every column from 0 to the highest index is kept, so the
                    // count is the highest Column plus one. Max throws on an empty sequence, and
                    // the surrounding catch absorbs it, so a document without operations gets an
                    // empty plan.
                    column = EditionMainView.ISOProgramEditor.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedSteps).SelectMany(_Step => _Step.Operations).Max(_Operation => _Operation.Column) + 1;
                }

                // Cell width is the viewer width less the gaps, shared equally, but never under
                // 50; the canvas width is then set to fit exactly. Example: width 1000 with 4
                // columns gives (1000 - 20) / 4 = 245, and the canvas stays 1000. With 30 columns
                // the result is 28.3, which is raised to 50, so the canvas becomes 55 * 30 = 1650
                // and scrolls.
                var cabinetTrueWith = Math.Max(minCabinetWidth, (this.m_Canvas.Width - column * cabinetWidth) / column);
                this.m_Canvas.Width = (cabinetTrueWith + cabinetWidth) * column;

                for (var i = 0; i < EditionMainView.ISOProgramEditor.ProgramEditors.Count; i++)
                {
                    // Rows follow the channels sorted by program path, so row i holds the i-th
                    // path, not the i-th editor in the list. The sort is redone on every pass.
                    var editor = EditionMainView.ISOProgramEditor.ProgramEditors.OrderBy(_Editor => _Editor.Program.Path).ToArray()[i];

                    // lMerge decides whether operations are drawn. In flag mode a channel with a
                    // start-timer step starts hidden and becomes visible after that step; a
                    // stop-timer step hides it again.
                    var lMerge = true;
                    var lSynchronizedStep = editor.SynchronizedSteps.FirstOrDefault(
                        _Step => _Step.MachineActions.Any(_Action => _Action is StartTimerAction));

                    if (this.IsFlag && lSynchronizedStep != null)
                    {
                        lMerge = false;
                    }

                    if (editor.SynchronizedSteps != null)
                    {
                        // Top of this channel's row, below the scale band.
                        var cabinetYPosition = this.mChannelHeight * i + this.mScaleHeight;

                        foreach (var lSynchronizedStep2 in editor.SynchronizedSteps)
                        {
                            foreach (var @operation in lSynchronizedStep2.Operations)
                            {
                                OperationCanvas canvasNode = null;
                                if (lMerge)
                                {
                                    // One timer per node, shared by the enter and leave handlers
                                    // of the node and of its popup. Each event stops any pending
                                    // timer and starts its own, so only the latest event takes
                                    // effect.
                                    DispatcherTimer lShowTimeMouseOver = null;
                                    canvasNode = new OperationCanvas(this.EditionMainView.Document, this);

                                    canvasNode.Tag = @operation;
                                    canvasNode.Height = this.mChannelHeight;
                                    canvasNode.Width = cabinetTrueWith;
                                    canvasNode.Operation = @operation;
                                    // The popup is built on the first hover only and kept for
                                    // later hovers. Its Tag and DataContext carry the operation,
                                    // which the button handlers read back from Tag. The time shift
                                    // it shows is mPartTime at the moment of that first hover.
                                    canvasNode.MouseEnter += (_Sender, _Args) =>
                                    {
                                        if (canvasNode.PopUp == null)
                                        {
                                            var lNewPopup = new OperationPopup();
                                            lNewPopup.Tag = @operation;
                                            lNewPopup.TimeBeforeTimerStart = this.mPartTime;
                                            lNewPopup.OperationStartLine = editor.Document.GetLineByOffset(@operation.StartOffset).LineNumber;
                                            lNewPopup.OperationEndLine = editor.Document.GetLineByOffset(@operation.EndOffset).LineNumber - 1;
                                            lNewPopup.Show2DPlotButtonClick += this.popup_Show2DPlotButtonClick;
                                            lNewPopup.DeleteOperationButtonClick += this.Popup_DeleteOperationButtonClick;
                                            lNewPopup.AddToLibraryButtonClick += this.popup_AddToLibraryButtonClick;
                                            lNewPopup.ShowToolOperationLeftMouseDownEvent += this.popup_ShowToolOperationLeftMouseDown;
                                            lNewPopup.EditButtonClick += this.Popup_EditButtonClick;

                                            canvasNode.PopUp = lNewPopup;

                                            lNewPopup.Placement = PlacementMode.Mouse;
                                            lNewPopup.DataContext = @operation;
                                            // Entering the popup cancels the close scheduled when
                                            // the pointer left the node, so moving from the node
                                            // into its popup keeps it open.
                                            lNewPopup.MouseEnter += (_PopupSender, _PopupArgs) =>
                                            {
                                                if (lShowTimeMouseOver != null)
                                                {
                                                    lShowTimeMouseOver.Stop();
                                                }

                                                lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                                lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mNumberOfDashedLineInSeconds);
                                                lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                                {
                                                    lNewPopup.IsOpen = true;
                                                    lShowTimeMouseOver.Stop();
                                                };
                                                lShowTimeMouseOver.Start();
                                            };
                                            lNewPopup.MouseLeave += (_PopupSender, _PopupArgs) =>
                                            {
                                                if (lShowTimeMouseOver != null)
                                                {
                                                    lShowTimeMouseOver.Stop();
                                                }

                                                lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                                lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mDelayToClosePopUp);
                                                lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                                {
                                                    lNewPopup.IsOpen = false;
                                                    lShowTimeMouseOver.Stop();
                                                };
                                                lShowTimeMouseOver.Start();
                                            };
                                            canvasNode.Children.Add(lNewPopup);
                                        }

                                        // Opens the popup after the hover delay; leaving before
                                        // the timer fires stops it.
                                        if (lShowTimeMouseOver != null)
                                        {
                                            lShowTimeMouseOver.Stop();
                                        }

                                        lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                        lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mNumberOfDashedLineInSeconds);
                                        lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                        {
                                            canvasNode.PopUp.IsOpen = true;
                                            lShowTimeMouseOver.Stop();
                                        };
                                        lShowTimeMouseOver.Start();
                                    };
                                    // Closes the popup after the short close delay; the popup's
                                    // own enter handler can still cancel the close.
                                    canvasNode.MouseLeave += (_Sender, _Args) =>
                                    {
                                        if (lShowTimeMouseOver != null)
                                        {
                                            lShowTimeMouseOver.Stop();
                                        }

                                        lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                        lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mDelayToClosePopUp);
                                        lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                        {
                                            canvasNode.PopUp.IsOpen = false;
                                            lShowTimeMouseOver.Stop();
                                        };
                                        lShowTimeMouseOver.Start();
                                    };

                                    // x is the column's offset from currentColumn times the cell
                                    // pitch. Example: with a pitch of 250 and currentColumn 2,
                                    // column 5 sits at 750.
                                    Canvas.SetLeft(canvasNode, (cabinetTrueWith + cabinetWidth) * (@operation.Column - currentColumn));
                                    Canvas.SetTop(canvasNode, cabinetYPosition);
                                    // The step's critical-path state is written onto the operation
                                    // on each draw, replacing any earlier value.
                                    if (lSynchronizedStep2.IsInCriticalPath)
                                    {
                                        canvasNode.Operation.IsInCriticalPath = true;
                                    }
                                    else
                                    {
                                        canvasNode.Operation.IsInCriticalPath = false;
                                    }

                                    var childrenIndex = this.m_Canvas.Children.Add(canvasNode);
                                }
                            }

                            // A 2-wide yellow marker at the left edge of the step's first
                            // operation, placed above the nodes at z-index 1000.
                            if (lMerge)
                            {
                                // Start timer action indicator
                                if (lSynchronizedStep2.Operations.Count != 0)
                                {
                                    var lStartTimerBorder = new Rectangle();
                                    lStartTimerBorder.Fill = this.mFlagLineColorBrush;

                                    lStartTimerBorder.Height = this.mChannelHeight;
                                    lStartTimerBorder.Width = 2;
                                    Panel.SetZIndex(lStartTimerBorder, 1000);
                                    Canvas.SetTop(lStartTimerBorder, cabinetYPosition);
                                    Canvas.SetLeft(lStartTimerBorder, (cabinetTrueWith + cabinetWidth) * (lSynchronizedStep2.Operations[0].Column - currentColumn));

                                    var childrenIndex = this.m_Canvas.Children.Add(lStartTimerBorder);
                                }
                            }

                            // lMerge is cleared here, before the start test. A step holding both
                            // actions therefore shifts currentColumn in the start test, and the
                            // stop test below then hides the channel again.
                            var lStopTimerAction = lSynchronizedStep2.MachineActions.FirstOrDefault(
                                _Action => _Action is StopTimerAction);
                            if (this.IsFlag && lStopTimerAction != null)
                            {
                                lMerge = false;
                            }

                            // On a start-timer step with operations, a hidden channel moves
                            // currentColumn to the column after the step's last operation, so that
                            // column maps to x = 0, and drawing resumes. Critical-path steps also
                            // get an image and a full-height white line at that column boundary.
                            if (lSynchronizedStep2.MachineActions.Any(_Action => _Action is StartTimerAction))
                            {
                                if (lSynchronizedStep2.Operations.Count != 0)
                                {
                                    if (!lMerge)
                                    {
                                        currentColumn = lSynchronizedStep2.Operations.Last().Column + 1;
                                    }

                                    lMerge = true;

                                    if (lSynchronizedStep2.IsInCriticalPath)
                                    {
                                        var lStopTimerImage = new Image();
                                        lStopTimerImage.Source = new BitmapImage(new Uri("/Obnotec.TISIS;component/Resources/Images/end-reticle.png", UriKind.Relative));
                                        lStopTimerImage.Height = 15;
                                        lStopTimerImage.Stretch = Stretch.Uniform;
                                        Canvas.SetTop(lStopTimerImage, 2);
                                        Canvas.SetLeft(lStopTimerImage, ((lSynchronizedStep2.Operations.Last().Column + 1) - currentColumn) * (cabinetWidth + cabinetTrueWith));
                                        Panel.SetZIndex(lStopTimerImage, 2000);
                                        var childrenIndex = this.m_Canvas.Children.Add(lStopTimerImage);

                                        var lStopTimerBorder = new Rectangle();
                                        lStopTimerBorder.Fill = this.mPrimitiveReticleBrush;

                                        // The line spans the control height less 33 units and
                                        // starts 15 below the top, matching the size of the
                                        // reticle canvas.
                                        lStopTimerBorder.Height = this.ActualHeight - 18 - 15;
                                        lStopTimerBorder.Width = 2;
                                        Panel.SetZIndex(lStopTimerBorder, 2000);
                                        Canvas.SetTop(lStopTimerBorder, 15);
                                        Canvas.SetLeft(lStopTimerBorder, ((lSynchronizedStep2.Operations.Last().Column + 1) - currentColumn) * (cabinetWidth + cabinetTrueWith));
                                        childrenIndex = this.m_Canvas.Children.Add(lStopTimerBorder);
                                    }
                                }
                            }

                            // A stop-timer step on the critical path gets a different image and
                            // line. They are set back from the next column boundary by the gap
                            // plus a further 12 for the image, or half the line width for the
                            // line, so they sit at the last cell's right edge. In flag mode the
                            // channel is hidden from here on.
                            if (lSynchronizedStep2.MachineActions.Any(_Action => _Action is StopTimerAction))
                            {
                                if (lSynchronizedStep2.Operations.Count != 0)
                                {
                                    if (lSynchronizedStep2.IsInCriticalPath)
                                    {
                                        var lStopTimerImage = new Image();
                                        lStopTimerImage.Source = new BitmapImage(new Uri("/Obnotec.TISIS;component/Resources/Images/partCounter-start.png", UriKind.Relative));
                                        lStopTimerImage.Height = 15;
                                        lStopTimerImage.Stretch = Stretch.Uniform;
                                        Canvas.SetTop(lStopTimerImage, 2);
                                        Canvas.SetLeft(lStopTimerImage, ((lSynchronizedStep2.Operations.Last().Column + 1) - currentColumn) * (cabinetWidth + cabinetTrueWith) - cabinetWidth - 12);
                                        Panel.SetZIndex(lStopTimerImage, 2000);
                                        this.m_Canvas.Children.Add(lStopTimerImage);

                                        var lStopTimerBorder = new Rectangle();
                                        lStopTimerBorder.Fill = this.mShiningReticleGrandeBrush;

                                        lStopTimerBorder.Height = this.ActualHeight - 18 - 15;
                                        lStopTimerBorder.Width = 2;
                                        Panel.SetZIndex(lStopTimerBorder, 2000);
                                        Canvas.SetTop(lStopTimerBorder, 15);
                                        Canvas.SetLeft(lStopTimerBorder, ((lSynchronizedStep2.Operations.Last().Column + 1) - currentColumn) * (cabinetWidth + cabinetTrueWith) - cabinetWidth - lStopTimerBorder.Width / 2);
                                        this.m_Canvas.Children.Add(lStopTimerBorder);
                                    }

                                    if (this.IsFlag)
                                    {
                                        lMerge = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places each operation at its start time and sizes it by its duration, with one row per
        /// channel, then draws the time scale and the grid. The time-to-x factor and the reticle
        /// canvas are set up before the operations, and the scale uses the same factor. Exceptions
        /// are caught and dropped, keeping whatever was added before them.
        /// </summary>
        public void DrawGantt()
        {
            try
            {
                // The editor is put in Gantt mode whenever this view is drawn.
                this.EditionMainView.ISOProgramEditor.IsInGanttMode = true;
                double differenceWithCriticalPath = 0;

                // Clear children
                foreach (var lDisposable in this.m_Canvas.Children.OfType<IDisposable>())
                {
                    lDisposable.Dispose();
                }

                this.m_Canvas.Children.Clear();

                // Fit it to the parent
                this.m_Canvas.Width = this.m_DiagramScrollViewer.ActualWidth * this.ZoomFactor;

                // Background color setting
                this.m_Canvas.Background = this.mChannelBackgroundColorBrush;

                // Verify if not initialized
                // ReSharper disable once CompareOfFloatsByEqualityOperator
                if (this.m_Canvas.Width == 0)
                {
                    // A zero width means the viewer has no layout yet; the next size change
                    // redraws.
                    return;
                }

                // Time span mapped onto the canvas width: TotalTime, or PartTime in flag mode when
                // PartTime is nonzero.
                var lTotalTime = this.EditionMainView.Document.TotalTime;

                if (this.IsFlag)
                {
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    if (this.EditionMainView.Document.PartTime != 0)
                    {
                        lTotalTime = this.EditionMainView.Document.PartTime;
                    }
                }

                // Example: a viewer 800 wide at zoom 2 with a 40 s span gives a width of 1600 and
                // 40 units per second. RefreshDiagram has already filtered out a zero, NaN or
                // infinite TotalTime.
                this.mCoefficientMillimeterToSecond = this.m_Canvas.Width / lTotalTime;

                // A new reticle canvas replaces the old one on each draw; the old one left with
                // the cleared children. Its transparent background makes the whole 15-wide strip
                // respond to the mouse, not only its drawn parts.
                this.mReticleCanvas = new Canvas();
                this.mReticleCanvas.Height = this.ActualHeight - 18 - 15;
                this.mReticleCanvas.Width = 15;
                this.mReticleCanvas.Background = new SolidColorBrush(Colors.Transparent);

                this.mReticleCanvas.ForceCursor = true;
                this.mReticleCanvas.Cursor = Cursors.ScrollWE;
                // Pressing on the cursor starts a drag, which m_Canvas_DragOver then follows.
                this.mReticleCanvas.MouseDown += this.m_Reticle_MouseDown;

                Panel.SetZIndex(this.mReticleCanvas, 10000);
                Canvas.SetTop(this.mReticleCanvas, 15);
                var childrenIndex = this.m_Canvas.Children.Add(this.mReticleCanvas);
                // Positions the cursor from the caret using mPartTime as it stood before this
                // draw, because the loop below recomputes it. RefreshReticle is then called
                // directly, because the caret refresh sets ReticleTime only when an editor is
                // selected, no drag is running and the time is within the total.
                this.RefreshReticlePositionFromCaret();
                this.RefreshReticle();

                for (var i = 0; i < EditionMainView.ISOProgramEditor.ProgramEditors.Count; i++)
                {
                    // Rows are ordered by program path, as in the plan view.
                    var editor = EditionMainView.ISOProgramEditor.ProgramEditors.OrderBy(_Editor => _Editor.Program.Path).ToArray()[i];

                    // As in the plan, lMerge says whether operations are drawn; in flag mode a
                    // channel with a start-timer step is hidden until that step.
                    var lMerge = true;
                    var lStartTimerStep = editor.SynchronizedSteps.FirstOrDefault(
                        _Step => _Step.MachineActions.Any(_Action => _Action is StartTimerAction));

                    if (this.IsFlag && lStartTimerStep != null)
                    {
                        lMerge = false;
                    }

                    if (editor.SynchronizedSteps != null)
                    {
                        var channelYPosition = this.mChannelHeight * i + this.mScaleHeight;

                        foreach (var lSynchronizedStep in editor.SynchronizedSteps)
                        {
                            foreach (var @operation in lSynchronizedStep.Operations)
                            {
                                // Width comes from duration, and nodes under 1 unit wide are
                                // skipped entirely. Example: at 40 units per second a 0.02 s
                                // operation is 0.8 wide and is not drawn.
                                double calculatedOperationDuration = @operation.Duration * this.mCoefficientMillimeterToSecond - differenceWithCriticalPath * 2;
                                if (!(calculatedOperationDuration < 1))
                                {
                                    if (lMerge)
                                    {
                                        // The node's and popup's enter and leave handlers share
                                        // this timer, so each event replaces whatever open or
                                        // close was pending.
                                        DispatcherTimer lShowTimeMouseOver = null;
                                        OperationCanvas canvasNode = new OperationCanvas(this.EditionMainView.Document, this);

                                        canvasNode.Tag = @operation;
                                        canvasNode.Height = this.mChannelHeight;
                                        canvasNode.Width = calculatedOperationDuration;
                                        canvasNode.Operation = @operation;
                                        // The popup is built on hover when the node has none and
                                        // carries the operation in Tag and DataContext for the
                                        // button handlers.
                                        canvasNode.MouseEnter += (_Sender, _Args) =>
                                        {
                                            if (canvasNode.PopUp == null)
                                            {
                                                var lNewPopup = new OperationPopup();
                                                lNewPopup.Tag = @operation;
                                                lNewPopup.TimeBeforeTimerStart = this.mPartTime;
                                                lNewPopup.OperationStartLine = editor.Document.GetLineByOffset(@operation.StartOffset).LineNumber;
                                                lNewPopup.OperationEndLine = editor.Document.GetLineByOffset(@operation.EndOffset).LineNumber - 1;
                                                lNewPopup.Show2DPlotButtonClick += this.popup_Show2DPlotButtonClick;
                                                lNewPopup.DeleteOperationButtonClick += this.Popup_DeleteOperationButtonClick;
                                                lNewPopup.AddToLibraryButtonClick += this.popup_AddToLibraryButtonClick;
                                                lNewPopup.ShowToolOperationLeftMouseDownEvent += this.popup_ShowToolOperationLeftMouseDown;
                                                lNewPopup.EditButtonClick += this.Popup_EditButtonClick;

                                                canvasNode.PopUp = lNewPopup;

                                                lNewPopup.Placement = PlacementMode.Mouse;
                                                lNewPopup.DataContext = @operation;
                                                lNewPopup.MouseEnter += (_PopupSender, _PopupArgs) =>
                                                {
                                                    if (lShowTimeMouseOver != null)
                                                    {
                                                        lShowTimeMouseOver.Stop();
                                                    }

                                                    lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                                    lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mNumberOfDashedLineInSeconds);
                                                    lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                                    {
                                                        lNewPopup.IsOpen = true;
                                                        lShowTimeMouseOver.Stop();
                                                    };
                                                    lShowTimeMouseOver.Start();
                                                };
                                                lNewPopup.MouseLeave += (_PopupSender, _PopupArgs) =>
                                                {
                                                    if (lShowTimeMouseOver != null)
                                                    {
                                                        lShowTimeMouseOver.Stop();
                                                    }

                                                    lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                                    lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mDelayToClosePopUp);
                                                    lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                                    {
                                                        lNewPopup.IsOpen = false;
                                                        lShowTimeMouseOver.Stop();
                                                    };
                                                    lShowTimeMouseOver.Start();
                                                };
                                                canvasNode.Children.Add(lNewPopup);
                                            }

                                            if (lShowTimeMouseOver != null)
                                            {
                                                lShowTimeMouseOver.Stop();
                                            }

                                            lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                            lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mNumberOfDashedLineInSeconds);
                                            lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                            {
                                                canvasNode.PopUp.IsOpen = true;
                                                lShowTimeMouseOver.Stop();
                                            };
                                            lShowTimeMouseOver.Start();
                                        };
                                        // Unlike the plan view, the delayed close here also drops
                                        // the node's popup reference. The next hover therefore
                                        // builds a fresh popup with the current mPartTime, while
                                        // the closed popup stays among the node's children.
                                        canvasNode.MouseLeave += (_Sender, _Args) =>
                                        {
                                            if (lShowTimeMouseOver != null)
                                            {
                                                lShowTimeMouseOver.Stop();
                                            }

                                            lShowTimeMouseOver = new DispatcherTimer(DispatcherPriority.Normal);
                                            lShowTimeMouseOver.Interval = TimeSpan.FromMilliseconds(this.mDelayToClosePopUp);
                                            lShowTimeMouseOver.Tick += (_TimerSender, _TimerArgs) =>
                                            {
                                                canvasNode.PopUp.IsOpen = false;
                                                canvasNode.PopUp = null;

                                                lShowTimeMouseOver.Stop();
                                            };
                                            lShowTimeMouseOver.Start();
                                        };

                                        // x = factor * (start - mPartTime). Example: at 40 per
                                        // second, a start of 20 s with mPartTime 12.5 s puts the
                                        // node at 300.
                                        Canvas.SetLeft(canvasNode, this.mCoefficientMillimeterToSecond * (@operation.StartTime - this.mPartTime) + differenceWithCriticalPath);
                                        Canvas.SetTop(canvasNode, channelYPosition);
                                        if (lSynchronizedStep.IsInCriticalPath)
                                        {
                                            canvasNode.Operation.IsInCriticalPath = true;
                                        }
                                        else
                                        {
                                            canvasNode.Operation.IsInCriticalPath = false;
                                        }

                                        childrenIndex = this.m_Canvas.Children.Add(canvasNode);
                                    }
                                }
                            }

                            // A 2-wide yellow marker at the start time of the step's first
                            // operation, placed above the nodes.
                            if (lMerge)
                            {
                                // Start timer action indicator
                                if (lSynchronizedStep.Operations.Count != 0)
                                {
                                    var lStartTimerBorder = new Rectangle();
                                    lStartTimerBorder.Fill = this.mFlagLineColorBrush;

                                    lStartTimerBorder.Height = this.mChannelHeight;
                                    lStartTimerBorder.Width = 2;
                                    Panel.SetZIndex(lStartTimerBorder, 1000);
                                    Canvas.SetTop(lStartTimerBorder, channelYPosition);
                                    Canvas.SetLeft(lStartTimerBorder, this.mCoefficientMillimeterToSecond * (lSynchronizedStep.Operations.First().StartTime - this.mPartTime) + differenceWithCriticalPath);

                                    childrenIndex = this.m_Canvas.Children.Add(lStartTimerBorder);
                                }
                            }

                            // In flag mode a stop-timer step hides the channel before the start
                            // test runs.
                            var lStopTimerAction = lSynchronizedStep.MachineActions.FirstOrDefault(_Action => _Action is StopTimerAction);
                            if (this.IsFlag && lStopTimerAction != null)
                            {
                                lMerge = false;
                            }

                            if (lSynchronizedStep.MachineActions.Any(_Action => _Action is StartTimerAction))
                            {
                                if (lSynchronizedStep.Operations.Count != 0)
                                {
                                    // When a hidden channel reaches its start-timer step, the time
                                    // origin moves to where the timed part begins. That is the
                                    // next step's first operation start, or this step's last
                                    // operation end when the next step has no operations or there
                                    // is no next step. Example: this step ends at 12 s and the
                                    // next starts at 12.5 s, so mPartTime becomes 12.5. Because
                                    // the field is shared, rows drawn after this use the new
                                    // origin, and later channels may change it again.
                                    if (!lMerge)
                                    {
                                        var index = editor.SynchronizedSteps.IndexOf(lSynchronizedStep);
                                        if (index + 1 != editor.SynchronizedSteps.Count)
                                        {
                                            if (editor.SynchronizedSteps[index + 1].Operations.Count != 0)
                                            {
                                                this.mPartTime = editor.SynchronizedSteps[index + 1].Operations.First().StartTime;
                                            }
                                            else
                                            {
                                                this.mPartTime = lSynchronizedStep.Operations.Last().EndTime;
                                            }
                                        }
                                        else
                                        {
                                            this.mPartTime = lSynchronizedStep.Operations.Last().EndTime;
                                        }
                                    }

                                    lMerge = true;

                                    // Critical-path start-timer steps get an image 1 unit left of
                                    // the step's end time and a white line centred on that time.
                                    if (lSynchronizedStep.IsInCriticalPath)
                                    {
                                        var lStopTimerImage = new Image();
                                        lStopTimerImage.Source = new BitmapImage(new Uri("/Obnotec.TISIS;component/Resources/Images/end-reticle.png", UriKind.Relative));
                                        lStopTimerImage.Height = 15;
                                        lStopTimerImage.Stretch = Stretch.Uniform;
                                        Canvas.SetTop(lStopTimerImage, 2);
                                        Canvas.SetLeft(lStopTimerImage, this.mCoefficientMillimeterToSecond * (lSynchronizedStep.Operations.Last().EndTime - this.mPartTime) + differenceWithCriticalPath - 1);
                                        Panel.SetZIndex(lStopTimerImage, 2000);
                                        childrenIndex = this.m_Canvas.Children.Add(lStopTimerImage);

                                        var lStopTimerBorder = new Rectangle();
                                        lStopTimerBorder.Fill = this.mPrimitiveReticleBrush;

                                        lStopTimerBorder.Height = this.ActualHeight - 18 - 15;
                                        lStopTimerBorder.Width = 2;
                                        Panel.SetZIndex(lStopTimerBorder, 2000);
                                        Canvas.SetTop(lStopTimerBorder, 15);
                                        Canvas.SetLeft(lStopTimerBorder, this.mCoefficientMillimeterToSecond * (lSynchronizedStep.Operations.Last().EndTime - this.mPartTime) + differenceWithCriticalPath - lStopTimerBorder.Width / 2);
                                        childrenIndex = this.m_Canvas.Children.Add(lStopTimerBorder);
                                    }
                                }
                            }

                            // Stop-timer steps on the critical path get an image 12 units left of
                            // the step's end time and a line centred on it. In flag mode the
                            // channel is hidden from here on.
                            if (lSynchronizedStep.MachineActions.Any(_Action => _Action is StopTimerAction))
                            {
                                if (lSynchronizedStep.Operations.Count != 0)
                                {
                                    if (lSynchronizedStep.IsInCriticalPath)
                                    {
                                        var lStopTimerImage = new Image();
                                        lStopTimerImage.Source = new BitmapImage(new Uri("/Obnotec.TISIS;component/Resources/Images/partCounter-start.png", UriKind.Relative));
                                        lStopTimerImage.Height = 15;
                                        lStopTimerImage.Stretch = Stretch.Uniform;
                                        Canvas.SetTop(lStopTimerImage, 2);
                                        Canvas.SetLeft(lStopTimerImage, this.mCoefficientMillimeterToSecond * (lSynchronizedStep.Operations.Last().EndTime - this.mPartTime) + differenceWithCriticalPath - 12);
                                        Panel.SetZIndex(lStopTimerImage, 2000);
                                        childrenIndex = this.m_Canvas.Children.Add(lStopTimerImage);

                                        var lStopTimerBorder = new Rectangle();
                                        lStopTimerBorder.Fill = this.mShiningReticleGrandeBrush;

                                        lStopTimerBorder.Height = this.ActualHeight - 18 - 15;
                                        lStopTimerBorder.Width = 2;
                                        Panel.SetZIndex(lStopTimerBorder, 2000);
                                        Canvas.SetTop(lStopTimerBorder, 15);
                                        Canvas.SetLeft(lStopTimerBorder, this.mCoefficientMillimeterToSecond * (lSynchronizedStep.Operations.Last().EndTime - this.mPartTime) + differenceWithCriticalPath - lStopTimerBorder.Width / 2);
                                        childrenIndex = this.m_Canvas.Children.Add(lStopTimerBorder);
                                    }

                                    if (this.IsFlag)
                                    {
                                        lMerge = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Scale space domain
                var lScaleTopRectangleBorder = new SpecialCanvas();
                // The scale band is one drawn element that spans the canvas width at mScaleHeight
                // high. It is clipped so that labels near the edges do not spill out.
                Canvas.SetTop(lScaleTopRectangleBorder, 0);
                var lWidth = this.m_Canvas.Width;
                Canvas.SetLeft(lScaleTopRectangleBorder, 0);
                lScaleTopRectangleBorder.Width = lWidth;
                lScaleTopRectangleBorder.ClipToBounds = true;
                lScaleTopRectangleBorder.Height = this.mScaleHeight;

                // Compute number for each line
                double lLineTimerDuration = 0;
                int lStep;

                // Picks the tick interval by trying 0.5, 1 and 2 seconds, then 3, 4 and so on,
                // until ticks are at least 10 units apart. Example: width 400 and a 100 s span
                // give 2, 4 and 8 units for 0.5, 1 and 2 s, then 400 / 34 = 11.8 for 3 s, so ticks
                // are 3 s apart.
                do
                {
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    if (lLineTimerDuration == 0)
                    {
                        lLineTimerDuration = 0.5;
                    }
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    else if (lLineTimerDuration == 0.5)
                    {
                        lLineTimerDuration = 1;
                    }
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    else if (lLineTimerDuration == 1)
                    {
                        lLineTimerDuration = 2;
                    }
                    else
                    {
                        lLineTimerDuration++;
                    }

                    lStep = (int)Math.Ceiling(lTotalTime / lLineTimerDuration);
                } while ((lScaleTopRectangleBorder.Width / lStep) < 10);

                // Draws into the element's DrawingVisual; the content is committed when the
                // context is disposed at the end of the using block.
                using (DrawingContext lDrawingContext = lScaleTopRectangleBorder.mVisualHost.RenderOpen())
                {
                    // Draw background
                    lDrawingContext.DrawRectangle(this.mScaleLegendColorBrush, null, new Rect(0, 0, lScaleTopRectangleBorder.Width, lScaleTopRectangleBorder.Height));

                    // Create new Pen to figure out edges
                    var lScaleSeparator = new Pen(this.mScaleLineColorBrush, 1);
                    var lDashedLine = new Pen(this.mScaleDashedLineColorBrush, 1);

                    // Draw line separator
                    for (var y = 0; y < lStep; y++)
                    {
                        // Even ticks are long (half the band) and carry a label; odd ticks are
                        // short (a quarter) and use the darker pen. The first and last ticks are
                        // not drawn. Example: x = factor * y * interval, so with factor 4 and a 3
                        // s interval, tick 4 sits at 48 and is labelled 12.
                        var lShowLegend = false;
                        var lMainBrush = false;
                        var lLength = this.mScaleHeight * 0.25;
                        if ((y % 2) == 0)
                        {
                            lLength = this.mScaleHeight * 0.5;
                            lShowLegend = true;
                            lMainBrush = true;
                        }

                        if ((y != 0) && (y != lStep - 1))
                        {
                            // Draw short line on the bottom
                            if (lMainBrush)
                            {
                                lDrawingContext.DrawLine(lScaleSeparator, new Point(this.mCoefficientMillimeterToSecond * y * lLineTimerDuration, this.mScaleHeight - lLength), new Point(this.mCoefficientMillimeterToSecond * y * lLineTimerDuration, this.mScaleHeight));
                            }
                            else
                            {
                                lDrawingContext.DrawLine(lDashedLine, new Point(this.mCoefficientMillimeterToSecond * y * lLineTimerDuration, this.mScaleHeight - lLength), new Point(this.mCoefficientMillimeterToSecond * y * lLineTimerDuration, this.mScaleHeight));
                            }

                            // Draw legenda on the bottom
                            if (lShowLegend)
                            {
                                // Labels use the invariant culture and at most two decimals, so
                                // 1.5 s reads 1.5 and 3 s reads 3 in any locale.
                                var lFormattedText = new FormattedText(string.Format("{0:0.##}", (y * lLineTimerDuration)), System.Globalization.CultureInfo.InvariantCulture, System.Windows.FlowDirection.LeftToRight, new Typeface("Verdana"), 11, this.mScaleLegendMainTickColorBrush);
                                lFormattedText.TextAlignment = TextAlignment.Center;

                                lDrawingContext.DrawText(lFormattedText, new Point(this.mCoefficientMillimeterToSecond * y * lLineTimerDuration, 0));
                            }
                        }
                    }

                    // Closes the band with a line along its bottom edge.
                    lDrawingContext.DrawLine(new Pen(this.mChannelBackgroundHorizontalLineColorBrush, 1), new Point(0, this.mScaleHeight - 1), new Point(lWidth, this.mScaleHeight - 1));
                }

                childrenIndex = this.m_Canvas.Children.Add(lScaleTopRectangleBorder);

                // Grid element behind everything else at z-index -2000, with a line under each
                // channel row and a vertical line at each tick.
                var lLineSpaceDomain = new SpecialCanvas();
                Canvas.SetTop(lLineSpaceDomain, 0);
                Canvas.SetLeft(lLineSpaceDomain, 0);
                Panel.SetZIndex(lLineSpaceDomain, -2000);
                using (DrawingContext lDrawingContext = lLineSpaceDomain.mVisualHost.RenderOpen())
                {
                    var lDottedLine = new Pen(this.mChannelBackgroundHorizontalLineColorBrush, 1);
                    for (var k = 0; k < this.EditionMainView.ISOProgramEditor.ProgramEditors.Count; k++)
                    {
                        lDrawingContext.DrawLine(lDottedLine, new Point(0, this.mScaleHeight + this.mChannelHeight * (k + 1)), new Point(lWidth, this.mScaleHeight + this.mChannelHeight * (k + 1)));
                    }

                    // In the middle, draw the operations separation bars
                    for (double k = 0; k < lStep; k++)
                    {
                        var lHeight = this.m_Canvas.ActualHeight;
                        // Vertical lines run down from the scale band for the canvas's current
                        // ActualHeight, which was measured before this draw.
                        lDrawingContext.DrawLine(lDottedLine, new Point(this.mCoefficientMillimeterToSecond * k * lLineTimerDuration, this.mScaleHeight), new Point(this.mCoefficientMillimeterToSecond * k * lLineTimerDuration, lHeight + this.mScaleHeight));
                    }
                }

                childrenIndex = this.m_Canvas.Children.Add(lLineSpaceDomain);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Popup handlers receive the popup as sender and read the operation from its Tag. Removed
        /// operations are ignored; any other operation opens the document's edit dialog.
        /// </summary>
        private void Popup_EditButtonClick(object _Sender, EventArgs e)
        {
            var lOperation = (_Sender as FrameworkElement).Tag as Operation;
            if (lOperation != null)
            {
                if (!lOperation.IsRemoved)
                {
                    this.EditionMainView.Document.ShowEditOperationDialog(lOperation);
                }
            }
        }

        /// <summary>
        /// Deletes through the editor whose program matches the operation's program and asks the
        /// document to re-analyse the code. It then moves the caret to where the operation began,
        /// which also resyncs the reticle.
        /// </summary>
        private void Popup_DeleteOperationButtonClick(object _Sender, EventArgs _E)
        {
            var lOperation = (_Sender as FrameworkElement).Tag as Operation;
            if (lOperation != null)
            {
                if (!lOperation.IsRemoved)
                {
                    var lEditor = this.EditionMainView.Document.ProgramEditors.FirstOrDefault(_Editor => _Editor.Program == lOperation.Program);
                    if (lEditor != null)
                    {
                        lEditor.DeleteOperation(lOperation);
                        this.EditionMainView.Document.RequestAnalyseISOCode();
                        this.SendCarretAtOffset(lEditor, lOperation.StartOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the caret and focuses the editor in the same order as a reticle drag does. It then
        /// records the editor and line and recomputes the reticle from the new caret.
        /// </summary>
        public void SendCarretAtOffset(ProgramEditor _Editor, int _Offset)
        {
            _Editor.SetCarretPosition(_Offset);
            _Editor.TextEditor.TextArea.TextView.Focusable = true;
            FocusManager.SetFocusedElement(_Editor.TextEditor, _Editor.TextEditor.TextArea.TextView);
            _Editor.TextEditor.TextArea.TextView.Focus();
            _Editor.TextEditor.TextArea.Caret.BringCaretToView();
            _Editor.TextEditor.TextArea.Caret.Show();

            var result = Keyboard.Focus(_Editor.TextEditor);
            this.SelectedEditor = _Editor;
            this.SelectedLine = _Editor.Document.GetLineByOffset(_Offset).LineNumber;
            this.RefreshReticlePositionFromCaret();
        }

        /// <summary>
        /// Finds the document view that shows this document and its tools sub-view; nothing happens
        /// if either is missing. The tool is shown for the first program whose tool articles
        /// contain it, run through the dispatcher at Loaded priority. Once Invoke returns, the
        /// tools view is selected.
        /// </summary>
        private void popup_ShowToolOperationLeftMouseDown(object _Sender, GenericEventArgs<Obnotec.DNCLib.Part.Data.Tool> _E)
        {
            if ((_Sender as FrameworkElement).Tag is Operation)
            {
                var lViewSource =
                    this.EditionMainView.Document.MainViewModel.Views.OfType<DocumentView>().FirstOrDefault(_View => _View.Document == this.EditionMainView.Document);
                if (lViewSource != null)
                {
                    var lToolView = lViewSource.SubViews.FirstOrDefault(_SubView => _SubView is ToolsMainView) as ToolsMainView;
                    if (lToolView != null)
                    {
                        this.Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(() =>
                        {
                            var lProgram =
                            this.EditionMainView.Document.File.Programs.FirstOrDefault(
                                _Program => _Program.ToolArticles.SelectMany(_Article => _Article.Tools).Contains(_E.Value));
                            if (lProgram != null)
                            {
                                lToolView.ShowTool(lProgram.Path, _E.Value);
                            }
                        }));
                        this.EditionMainView.Document.MainViewModel.SelectedView = lToolView;
                    }
                }
            }
        }

        /// <summary>
        /// The owning editor is found by searching every step for the operation; if there is no
        /// owner, nothing opens.
        /// </summary>
        private void popup_Show2DPlotButtonClick(object sender, EventArgs e)
        {
            var lOperation = (sender as FrameworkElement).Tag as Operation;
            if (lOperation != null)
            {
                var lProgramEditor = EditionMainView.ISOProgramEditor.ProgramEditors.FirstOrDefault(_Editor => _Editor.SynchronizedSteps.Any(_Step => _Step.Operations.Contains(lOperation)));
                if (lProgramEditor != null)
                {
                    this.EditionMainView.Document.Show2DPlotDialog(lProgramEditor, lOperation);
                }
            }
        }

        /// <summary>
        /// Copies the operation into the library as a new item. Name, channel path, source id,
        /// machine type and unit come from the operation and the file, and the operation is
        /// serialized to XML into the item's Content. Any exception is caught, leaving the library
        /// as it stood at that point.
        /// </summary>
        private void popup_AddToLibraryButtonClick(object sender, EventArgs e)
        {
            var lOperation = (sender as FrameworkElement).Tag as Operation;

            if (lOperation != null)
            {
                try
                {
                    var lLibraryOperation = new LibraryOperation();

                    lLibraryOperation.Name = lOperation.Title;
                    lLibraryOperation.Channel = lOperation.Program.Path;
                    lLibraryOperation.OriginalOperationId = lOperation.Id;
                    lLibraryOperation.MachineType = this.EditionMainView.Document.File.Informations.MachineType;
                    lLibraryOperation.Unit = this.EditionMainView.Document.File.Informations.Unit;

                    // Removes every match of the synchronization patterns registered for this
                    // operation's program path from the code, then trims the result before storing
                    // it.
                    var lISOCode = lOperation.ISOCode;
                    foreach (var lSynchronizedEditor in this.EditionMainView.Document.SynchronizedCodeElement.SynchronizedGroups)
                    {
                        foreach (var lCode in lSynchronizedEditor.SynchronizedCodes.Where(_Code => _Code.PathNumber == lOperation.Program.Path))
                        {
                            lISOCode = lCode.RegExSynchronizedCode.Replace(lISOCode, "");
                        }
                    }

                    lLibraryOperation.IsoCode = lISOCode.Trim();

                    foreach (var lTool in lOperation.UsedTools)
                    {
                        lLibraryOperation.UsedTools.Add(new LibraryUsedTool
                        {
                            ToolNumber = lTool.ToolNumber,
                            ToolType = lTool.ToolType
                        });
                    }

                    // The icon is the first used tool's type; an operation with no tools leaves it
                    // unset.
                    if (lOperation.UsedTools.Count != 0)
                    {
                        lLibraryOperation.Icon = lLibraryOperation.UsedTools.First().ToolType;
                    }

                    var lItem = new LibraryItem();
                    lItem.Title = lLibraryOperation.Name;
                    lItem.LastUpdated = DateTime.Now;
                    lItem.Type = EnumLibraryElementType.Operation;
                    // The author is the operating-system user name of the current session.
                    lItem.Author = Environment.UserName;

                    // New items go after the highest existing position, and an empty library
                    // starts at 0. Example: positions 0, 1 and 4 give 5.
                    if (this.EditionMainView.Library.Items.Count == 0)
                    {
                        lItem.Position = 0;
                    }
                    else
                    {
                        lItem.Position = this.EditionMainView.Library.Items.Max(_Item => _Item.Position) + 1;
                    }

                    lItem.Tags.Add(new LibraryTag { Name = "Machine", Value = lLibraryOperation.MachineType.ToString() });
                    lItem.Tags.Add(new LibraryTag { Name = "Direction", Value = "Left To Right" });
                    lItem.Tags.Add(new LibraryTag { Name = "Unit", Value = lLibraryOperation.Unit.ToString() });

                    lItem.Element = lLibraryOperation;

                    // The selected library group prepares the item before its content is
                    // serialized and the item is added.
                    this.EditionMainView.SelectedLibraryGroup.InitializeForGroup(lItem);

                    var lLibraryOperationSerializer = new XmlSerializer(typeof(LibraryOperation));
                    using (var lStringWriter = new StringWriter())
                    {
                        lLibraryOperationSerializer.Serialize(lStringWriter, lLibraryOperation);
                        lItem.Content = lStringWriter.ToString();
                    }

                    // The library panel is opened and the new item selected only after the item
                    // has been added.
                    this.EditionMainView.Library.AddItem(lItem);

                    this.EditionMainView.IsLibraryOpen = true;
                    this.EditionMainView.SelectedLibraryGroup.SelectedItem = lItem;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Starts a move drag with the reticle canvas as its own payload. DoDragDrop blocks until
        /// the drag ends, and the DragOver handler moves the cursor in the meantime.
        /// </summary>
        private void m_Reticle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DragDrop.DoDragDrop(this.mReticleCanvas, this.mReticleCanvas, DragDropEffects.Move);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Adding the CallerMemberNameAttribute to allow us to just use 'OnPropertyChanged()' rather
        // than 'OnPropertyName(nameof(Property))'
        // Note: using CallerMemberNameAttribute requires using .NET 4.5 or higher and C#5
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied first, so a subscriber removed between the check and the call
            // cannot lead to a call on null.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Zoom steps down by one but not below 1. At 1 the value is set again and the diagram
        /// still redraws.
        /// </summary>
        private void ButtonZoomOut_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var lZoomFactor = this.ZoomFactor;
            lZoomFactor--;
            if (lZoomFactor < 1)
            {
                lZoomFactor = 1;
            }

            this.ZoomFactor = lZoomFactor;
        }

        /// <summary>
        /// Zoom steps up by one with no upper limit; each step widens the Gantt canvas by another
        /// viewer width.
        /// </summary>
        private void ButtonZoomIn_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var lZoomFactor = this.ZoomFactor;
            lZoomFactor++;
            this.ZoomFactor = lZoomFactor;
        }

        /// <summary>
        /// A FrameworkElement that shows a single DrawingVisual as its only visual child; callers
        /// draw into mVisualHost through RenderOpen.
        /// </summary>
        private class SpecialCanvas : FrameworkElement
        {
            public DrawingVisual mVisualHost;

            public SpecialCanvas()
            {
                this.mVisualHost = new DrawingVisual();
            }

            protected override int VisualChildrenCount
            {
                get { return 1; }
            }

            /// <summary>
            /// Returns the single visual for any index, because the reported child count is always
            /// 1.
            /// </summary>
            protected override Visual GetVisualChild(int index)
            {
                return this.mVisualHost;
            }
        }
    }
}
