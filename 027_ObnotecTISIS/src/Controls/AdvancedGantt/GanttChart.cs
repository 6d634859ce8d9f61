namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    #region Using Directives

    using ICSharpCode.AvalonEdit.Document;
    using ISOTextEditor;
    using ISOTextEditor.Errors;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Controls.AdvancedGantt.Data;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Document;

    #endregion Using Directives

    /// <summary>
    /// Interaction logic for GanttChartControl
    /// </summary>
    public partial class GanttChart : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        /// <summary>
        /// The advanced gantt channel height
        /// </summary>
        public static int s_AdvancedGanttChannelHeight = 30;

        /// <summary>
        /// The gantt channel height
        /// </summary>
        public static int s_GanttChannelHeight = 25;

        private IEditionView editionView;
        private double totalTime;
        private ProgramEditor selectedEditor;
        private EnumGanttDisplayMode displayMode;
        private double ganttResolution;
        private Data.Reticle reticle;
        private bool mainLoopMode;
        private double zoomFactor;
        private double channelHeight;
        private SynchronizationInsertData synchronizationInsertData;
        private ObservableCollection<ProgramEditor> programEditorList;
        private bool isInMachiningMode;
        private bool isPTODocument;

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GanttChart"/> class.
        /// </summary>
        public GanttChart()
        {
            // Sizes are set before the Reticle is created, because it is constructed with this
            // instance.
            ChannelHeight = 25;
            ColumnWidth = 6;
            ColumnMargin = 2;
            LineMargin = 1;

            Reticle = new Data.Reticle(this);

            ZoomFactor = 1;
            // Forces the first GanttResolution set to notify even when it equals the default 0.
            ForceGanttResolutionRefresh = true;
            // Machining mode means the current user lacks the read-write Gantt right. It is
            // recomputed whenever the current user changes.
            IsInMachiningMode = !App.CurrentUser.HasRight(global::TISIS.UserRights.Data.Right.UserRightsEnum.EnableAdvancedGanttReadWrite);
            App.CurrentUserChanged += OnCurrentUserChanged;
        }

        /// <summary>
        /// Called when the current user changed.
        /// </summary>
        /// <param name="_Sender">The sender of the event.</param>
        /// <param name="_Args">Event arguments given with the event.</param>
        private void OnCurrentUserChanged(object _Sender, EventArgs _Args)
        {
            IsInMachiningMode = !App.CurrentUser.HasRight(global::TISIS.UserRights.Data.Right.UserRightsEnum.EnableAdvancedGanttReadWrite);
        }
        #endregion

        #region Public Events

        /// <summary>
        /// The property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The synchronization insert ended
        /// </summary>
        public event EventHandler<EventArgs> SynchronizationInsertEnded;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets or sets the channel height.
        /// </summary>
        /// <value>
        /// The height of the channel.
        /// </value>
        public double ChannelHeight
        {
            get { return channelHeight; }
            set
            {
                channelHeight = value;
                OnPropertyChanged();
                // Both derived heights depend on ChannelHeight, so their bindings are notified as
                // well.
                OnPropertyChanged("ChannelHeaderHeight");
                OnPropertyChanged(nameof(SynchronizationAnchorHeight));
            }
        }

        /// <summary>
        /// Gets the height of the channel header.
        /// </summary>
        /// <value>
        /// The height of the channel header.
        /// </value>
        public double ChannelHeaderHeight
        {
            // Slightly less than the channel height. With the default of 25 this gives 24.8.
            get { return ChannelHeight - 0.2; }
        }

        /// <summary>
        /// Gets the width of the column and margin.
        /// </summary>
        /// <value>
        /// The width of the column and margin.
        /// </value>
        public double ColumnWidthAndMargin
        {
            // One column slot is the width plus a margin on each side. With the defaults that is 6
            // + 2 × 2 = 10.
            get { return ColumnWidth + 2 * ColumnMargin; }
        }

        /// <summary>
        /// Gets or sets the width of the column.
        /// </summary>
        /// <value>
        /// The width of the column.
        /// </value>
        public double ColumnWidth { get; set; }

        /// <summary>
        /// Gets or sets the column margin.
        /// </summary>
        /// <value>
        /// The column margin.
        /// </value>
        public double ColumnMargin { get; set; }

        /// <summary>
        /// Gets the operation margin.
        /// </summary>
        /// <value>
        /// The operation margin.
        /// </value>
        public Thickness OperationMargin
        {
            // Each side gets half the column margin, so two neighbouring operations are one full
            // margin apart.
            get { return new Thickness(ColumnMargin / 2, 1, ColumnMargin / 2, 1); }
        }

        /// <summary>
        /// Gets the height of the synchronization anchor.
        /// </summary>
        /// <value>
        /// The height of the synchronization anchor.
        /// </value>
        public double SynchronizationAnchorHeight
        {
            // The anchor is half a channel high, for example 12.5 for a channel height of 25.
            get { return ChannelHeight / 2; }
        }

        /// <summary>
        /// Gets or sets the line margin.
        /// </summary>
        /// <value>
        /// The line margin.
        /// </value>
        public double LineMargin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in reticle drag drop.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in reticle drag drop; otherwise, <c>false</c>.
        /// </value>
        public bool IsInReticleDragDrop { get; set; }

        /// <summary>
        /// Gets or sets the reticle.
        /// </summary>
        /// <value>
        /// The reticle.
        /// </value>
        public Data.Reticle Reticle
        {
            get { return reticle; }
            set
            {
                reticle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sends the reticle at time.
        /// </summary>
        /// <param name="_Time">The time.</param>
        /// <param name="_SetKeyboardFocus">if set to <c>true</c> keyboard focus will be set.</param>
        /// <param name="_SynchronizedToExecutingLine">if set to <c>true</c> synchronize to the executing line.</param>
        public void SendReticleAtTime(double _Time, bool _SetKeyboardFocus = true, bool _SynchronizedToExecutingLine = true)
        {
            if (Reticle != null)
            {
                Reticle.Time = _Time;
                // The caret follows the snapped time rather than the raw time, so it lands on the
                // same position the reticle shows.
                SendCarretAtTime(Reticle.SnappedTime, _SetKeyboardFocus, _SynchronizedToExecutingLine);
            }
        }

        /// <summary>
        /// Gets the maximum column.
        /// </summary>
        /// <value>
        /// The maximum column.
        /// </value>
        public int MaxColumn
        {
            get
            {
                int maxRow = 0;

                try
                {
                    // Any non-empty SynchronizedStepList counts. With no synchronized step in any
                    // editor there is nothing to measure, so the default width of 5 columns is
                    // used.
                    if (EditionView.Document.Content.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedStepList).Count() == 0)
                    {
                        return 5;
                    }

                    if (!MainLoopMode)
                    {
                        maxRow = EditionView.Document.Content.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedStepList).SelectMany(_SynchronizedStep => _SynchronizedStep.Operations).Max(_Operation => _Operation.GanttColumn);
                    }
                    else
                    {
                        // Start at Int32.MaxValue so that the first editor always lowers it. With
                        // no editors it stays there and the subtraction below goes far negative,
                        // which the check after the try turns into 5.
                        int maxDivider = Int32.MaxValue;

                        foreach (ProgramEditor editor in EditionView.Document.Content.ProgramEditors)
                        {
                            // Counts the operations this editor has before its main loop. The
                            // smallest count over all editors is the column offset removed from
                            // the main-loop columns.
                            int currentColumn = editor.SynchronizedStepList.Where(_SynchronizedStep => !_SynchronizedStep.IsInMainLoop).SelectMany(_SynchronizedStep => _SynchronizedStep.Operations).Count();

                            if (currentColumn < maxDivider)
                            {
                                maxDivider = currentColumn;
                            }
                        }

                        // Main-loop width is the highest GanttColumn among main-loop operations
                        // minus that smallest pre-loop count. For example, a highest column of 12
                        // and a smallest pre-loop count of 4 give 8.
                        maxRow = EditionView.Document.Content.ProgramEditors.SelectMany(_Editor => _Editor.SynchronizedStepList).Where(_SynchronizedStep => _SynchronizedStep.IsInMainLoop).SelectMany(_SynchronizedStep => _SynchronizedStep.Operations).Max(_Operation => _Operation.GanttColumn) - maxDivider;
                    }
                }
                catch (Exception)
                {
                }

                // Zero, negative or failed results all fall back to 5 columns, so the view never
                // gets an empty or negative width.
                if (maxRow <= 0)
                {
                    return 5;
                }

                return maxRow;
            }
        }

        /// <summary>
        /// Gets or sets the edition view.
        /// </summary>
        /// <value>
        /// The edition view.
        /// </value>
        public IEditionView EditionView
        {
            get { return editionView; }
            set
            {
                editionView = value;
                editionView.Document.PropertyChanged += OnDocumentPropertyChanged;
                IsPTODocument = editionView.Document is PTODocument;
                editionView.EditorList.PropertyChanged += OnEditorListPropertyChanged;
                // Maps the list's selected text editor back to its ProgramEditor wrapper. The
                // result is null when no wrapper matches.
                SelectedEditor = editionView.EditorList.Editors.FirstOrDefault(_Editor => _Editor.Editor == editionView.EditorList.SelectedEditor);
                editionView.Project.Settings.GanttSettings.PropertyChanged += OnGanttSettingsPropertyChanged;
                editionView.Project.Settings.GanttSettings.MainLoop.PropertyChanged += OnMainLoopSettingsPropertyChanged;

                // Main-loop mode applies only when the machine's post processor is the enum
                // default. It must be set before UpdateTotalTime, which reads MainLoopMode to
                // choose between main-loop time and total time.
                MainLoopMode = editionView.Project.Settings.GanttSettings.MainLoop.IsEnabled && EditionView.Document.Machine.PostProcessor == default(EnumPostProcessor);

                // UpdateChannelHeight also copies the display mode from the settings. That goes
                // through DisplayMode, which writes the same value back to the settings.
                UpdateChannelHeight();
                UpdateTotalTime();

                // Keeps the editors that were subscribed here, so OnDocumentPropertyChanged can
                // unsubscribe exactly those editors when the list is rebuilt.
                programEditorList = new ObservableCollection<ProgramEditor>();

                foreach (ProgramEditor editor in editionView.EditorList.Editors)
                {
                    editor.PropertyChanged += OnEditorPropertyChanged;
                    programEditorList.Add(editor);
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the selected editor.
        /// </summary>
        /// <value>
        /// The selected editor.
        /// </value>
        public ProgramEditor SelectedEditor
        {
            get { return selectedEditor; }
            set
            {
                selectedEditor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        /// <value>
        /// The display mode.
        /// </value>
        public EnumGanttDisplayMode DisplayMode
        {
            get { return displayMode; }
            set
            {
                displayMode = value;

                if (EditionView != null)
                {
                    // Persists the mode in the project's Gantt settings once an edition view is
                    // set.
                    EditionView.Project.Settings.GanttSettings.DisplayMode = value;
                }

                OnPropertyChanged();
                // IsGanttMode is derived from DisplayMode, so its bindings are notified as well.
                OnPropertyChanged("IsGanttMode");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in gantt mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is in gantt mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsGanttMode
        {
            get { return DisplayMode == EnumGanttDisplayMode.Gantt; }
            set
            {
                // false maps to Text mode. Any other display mode can only be set through
                // DisplayMode.
                if (value)
                {
                    DisplayMode = EnumGanttDisplayMode.Gantt;
                }
                else
                {
                    DisplayMode = EnumGanttDisplayMode.Text;
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in machining mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in machining mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsInMachiningMode
        {
            get { return isInMachiningMode; }
            set
            {
                isInMachiningMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the synchronization insert data data.
        /// </summary>
        /// <value>
        /// The synchronization insert data data.
        /// </value>
        public SynchronizationInsertData SynchronizationInsertDataData
        {
            get { return synchronizationInsertData; }
            set
            {
                synchronizationInsertData = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>
        /// The time.
        /// </value>
        public double TotalTime
        {
            get { return totalTime; }
            set
            {
                totalTime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the edited document is a PTO document.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is pto type]; otherwise, <c>false</c>.
        /// </value>
        public bool IsPTODocument
        {
            get { return isPTODocument; }
            set
            {
                isPTODocument = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the zoom factor.
        /// </summary>
        /// <value>
        /// The zoom factor.
        /// </value>
        public double ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                zoomFactor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the gantt resolution.
        /// </summary>
        /// <value>
        /// The gantt resolution.
        /// </value>
        public double GanttResolution
        {
            get { return ganttResolution; }
            set
            {
                // Notifies only on a real change, or once after a forced refresh. The flag is
                // cleared on that first set.
                if (ganttResolution != value || ForceGanttResolutionRefresh)
                {
                    ganttResolution = value;
                    ForceGanttResolutionRefresh = false;

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The gantt resolution (the ruler's name for <see cref="GanttResolution"/>).
        /// </summary>
        public double Resolution
        {
            get { return GanttResolution; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [force gantt resolution refresh].
        /// </summary>
        /// <value>
        /// <c>true</c> if [force gantt resolution refresh]; otherwise, <c>false</c>.
        /// </value>
        public bool ForceGanttResolutionRefresh { get; set; }

        /// <summary>
        /// Gets a value indicating whether [synchronization error].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [synchronization error]; otherwise, <c>false</c>.
        /// </value>
        public bool SynchronizationError
        {
            // True when any editor holds a SynchronizationError. This needs EditionView to be set.
            get { return EditionView.Document.Content.ProgramEditors.SelectMany(_Editor => _Editor.Errors).Any(_Error => _Error is SynchronizationError); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in main loop mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in main loop mode; otherwise, <c>false</c>.
        /// </value>
        public bool MainLoopMode
        {
            get { return mainLoopMode; }
            set
            {
                mainLoopMode = value;
                OnPropertyChanged();
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Sends the carret at offset.
        /// </summary>
        /// <param name="_Editor">The editor.</param>
        /// <param name="_Offset">The offset.</param>
        public void SendCarretAtOffset(ProgramEditor _Editor, int _Offset)
        {
            // The editor is selected before its offset changes. The Offset change triggers
            // UpdateSelectedOperations, which compares against SelectedEditor.
            SelectedEditor = _Editor;
            _Editor.Offset = _Offset;
            // The TextView is made focusable first, otherwise the focus calls below have no effect
            // on it.
            _Editor.Editor.TextArea.TextView.Focusable = true;
            FocusManager.SetFocusedElement(_Editor.Editor, _Editor.Editor.TextArea.TextView);
            _Editor.Editor.TextArea.TextView.Focus();
            _Editor.Editor.TextArea.Caret.BringCaretToView();
            _Editor.Editor.TextArea.Caret.Show();
            Keyboard.Focus(_Editor.Editor.TextArea.TextView);
        }

        /// <summary>
        /// Sends the carret at time.
        /// </summary>
        /// <param name="_Time">The time.</param>
        /// <param name="_SetKeyboardFocus">if set to <c>true</c> [set keyboard focus].</param>
        /// <param name="_SynchronizedToExecutingLine">if set to <c>true</c> [synchronized to executing line].</param>
        public void SendCarretAtTime(double _Time, bool _SetKeyboardFocus = true, bool _SynchronizedToExecutingLine = true)
        {
            foreach (ProgramEditor editor in EditionView.EditorList.Editors)
            {
                if (_SynchronizedToExecutingLine)
                {
                    // Takes the first visible line whose [TimeOfLine, LineEndTime] range holds the
                    // time, with both ends inclusive. The method returns there, so only one editor
                    // gets the caret per call.
                    foreach (KeyValuePair<ProgramEditor.LineTime, int> item in editor.ExecutingLineSynchronizedList)
                    {
                        // In main-loop mode only lines of main-loop steps are eligible, because
                        // the time axis then covers only the main loop.
                        if (!MainLoopMode || item.Key.Step != null && item.Key.Step.IsInMainLoop)
                        {
                            if (item.Key.Step != null)
                            {
                                if (item.Key.Step.Channel.IsVisible)
                                {
                                    if (item.Key.TimeOfLine <= _Time)
                                    {
                                        if (item.Key.LineEndTime >= _Time)
                                        {
                                            if (_SetKeyboardFocus)
                                            {
                                                editor.Editor.TextArea.TextView.Focusable = true;
                                                FocusManager.SetFocusedElement(editor.Editor, editor.Editor.TextArea.TextView);
                                                editor.Editor.TextArea.TextView.Focus();
                                            }
                                            else
                                            {
                                                // Without keyboard focus the selection is updated
                                                // directly. With focus, the focus change itself is
                                                // expected to drive the selected editor.
                                                SelectedEditor = editor;
                                            }

                                            // Line numbers start at 1. A value outside
                                            // 1..LineCount would make GetLineByNumber throw, so
                                            // the caret is not moved for such a value.
                                            if (item.Value > 0 && item.Value <= editor.Editor.LineCount)
                                            {
                                                editor.Offset = editor.Document.GetLineByNumber(item.Value).Offset;
                                                editor.Editor.TextArea.Caret.BringCaretToView();
                                            }

                                            if (_SetKeyboardFocus)
                                            {
                                                Keyboard.Focus(editor.Editor);
                                            }

                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // In synchronized mode editors with no matching line are skipped, and the
                    // anchor code below is never reached.
                    continue;
                }

                int currentLine = editor.ExecutingLine;

                // ExecutingLine 0 means no line is executing. The caret then falls back to line 1,
                // or to the last line with a positive duration.
                if (currentLine == 0)
                {
                    currentLine = 1;

                    KeyValuePair<int, ProgramEditor.LineTime> lastTimedLine = editor.LineTimeList.LastOrDefault(_Item => _Item.Value.Duration > 0);

                    // LastOrDefault on a KeyValuePair yields a default pair with a null Value when
                    // nothing matches, so a null Value means there is no timed line.
                    if (lastTimedLine.Value != null)
                    {
                        currentLine = editor.Document.GetLineByNumber(lastTimedLine.Key).LineNumber;
                    }
                }

                if (editor.SynchronizationAnchor != null)
                {
                    double anchorHeight = editor.SynchronizationAnchor.Height;
                    // Places the anchor in proportion to the line's position in the document. For
                    // example, line 50 of 200 on a track of 400 gives 100. With an anchor height
                    // of 20 the anchor's top is at 90, kept within 0..MaximumPosition.
                    double lineRatio = currentLine / (double)editor.Editor.Document.LineCount;
                    double anchorPosition = editor.SynchronizationAnchor.TrackLength * lineRatio;
                    double maximumPosition = editor.SynchronizationAnchor.MaximumPosition;

                    editor.SynchronizationAnchor.Position = Math.Min(Math.Max(anchorPosition - anchorHeight / 2, 0), maximumPosition);
                }
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]
        string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Handles the PropertyChanged event of the gantt settings.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_EventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnGanttSettingsPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
        {
            if (_EventArgs.PropertyName == "IsAdvanced")
            {
                UpdateChannelHeight();
            }
        }

        /// <summary>
        /// Updates the channel height and the display mode from the gantt settings.
        /// </summary>
        private void UpdateChannelHeight()
        {
            // The advanced layout uses the taller static channel height (30 by default, 25
            // otherwise).
            if (editionView.Project.Settings.GanttSettings.IsAdvanced)
            {
                ChannelHeight = s_AdvancedGanttChannelHeight;
            }
            else
            {
                ChannelHeight = s_GanttChannelHeight;
            }

            DisplayMode = EditionView.Project.Settings.GanttSettings.DisplayMode;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the main loop settings.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_EventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnMainLoopSettingsPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
        {
            if (_EventArgs.PropertyName == "IsEnabled")
            {
                // Main-loop changes are ignored unless the post processor is the default one,
                // which keeps the same rule as the EditionView setter.
                if (EditionView.Document.Machine.PostProcessor == default(EnumPostProcessor))
                {
                    MainLoopMode = editionView.Project.Settings.GanttSettings.MainLoop.IsEnabled;
                    UpdateTotalTime();
                }
            }
        }

        /// <summary>
        /// Updates the total time from the document.
        /// </summary>
        private void UpdateTotalTime()
        {
            if (MainLoopMode)
            {
                TotalTime = EditionView.Document.MainLoopTime;
                return;
            }

            TotalTime = EditionView.Document.TotalTime;
        }

        /// <summary>
        /// Called when [editor property changed].
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_PropertyChangedEventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnEditorPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == "Offset")
            {
                // In machining mode the caret does not move the reticle, but the operation
                // selection is still updated.
                if (!IsInMachiningMode)
                {
                    SynchronizeReticleWithCaret(_Sender as ProgramEditor);
                }

                UpdateSelectedOperations();
            }

            // Raised for every editor property change, not only Offset, because errors may change
            // with any of them.
            OnPropertyChanged("SynchronizationError");
        }

        /// <summary>
        /// Moves the reticle to the time of the line holding the caret.
        /// </summary>
        /// <param name="_ProgramEditor">The program editor.</param>
        private void SynchronizeReticleWithCaret(ProgramEditor _ProgramEditor)
        {
            // While the reticle is being dragged, the drag drives the caret. Moving the reticle
            // here as well would feed the caret position back into it.
            if (!IsInReticleDragDrop && _ProgramEditor != null)
            {
                DocumentLine caretLine = _ProgramEditor.Document.GetLineByOffset(_ProgramEditor.Offset);

                // The reticle moves only when the caret line is one that the synchronized list
                // maps to a time. On any other line it stays where it is.
                if (_ProgramEditor.ExecutingLineSynchronizedList.ContainsValue(caretLine.LineNumber))
                {
                    // Outside machining mode the time comes from LineTimeList. In machining mode
                    // it comes from the first synchronized entry for that line.
                    if (!IsInMachiningMode)
                    {
                        if (_ProgramEditor.LineTimeList.ContainsKey(caretLine.LineNumber))
                        {
                            Reticle.Time = _ProgramEditor.LineTimeList[caretLine.LineNumber].TimeOfLine;
                        }
                    }
                    else
                    {
                        KeyValuePair<ProgramEditor.LineTime, int> lineTime = _ProgramEditor.ExecutingLineSynchronizedList.FirstOrDefault(_Item => _Item.Value == caretLine.LineNumber);

                        if (lineTime.Key != null)
                        {
                            Reticle.Time = lineTime.Key.TimeOfLine;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the operations of the selected editor that hold the caret line.
        /// </summary>
        private void UpdateSelectedOperations()
        {
            try
            {
                if (EditionView != null)
                {
                    foreach (ProgramEditor editor in EditionView.EditorList.Editors)
                    {
                        foreach (Operation operation in editor.SynchronizedStepList.SelectMany(_SynchronizedStep => _SynchronizedStep.Operations))
                        {
                            if (editor == SelectedEditor)
                            {
                                // Offsets beyond the current text, for example after an edit
                                // shortened the text, would make GetLineByOffset throw. Such
                                // operations keep their previous IsSelected value.
                                if (operation.StartOffset <= editor.Document.TextLength)
                                {
                                    if (operation.EndOffset <= editor.Document.TextLength)
                                    {
                                        int caretLineNumber = editor.Document.GetLineByOffset(editor.Offset).LineNumber;
                                        DocumentLine startLine = editor.Document.GetLineByOffset(operation.StartOffset);
                                        DocumentLine endLine = editor.Document.GetLineByOffset(operation.EndOffset);

                                        // An operation covers lines from its start line up to, but
                                        // not including, its end line. A caret on the end line
                                        // therefore does not select it.
                                        if (caretLineNumber >= startLine.LineNumber && caretLineNumber < endLine.LineNumber)
                                        {
                                            operation.IsSelected = true;
                                            continue;
                                        }

                                        operation.IsSelected = false;
                                    }
                                }
                            }
                            else
                            {
                                // Only the selected editor can have selected operations. Every
                                // operation in the other editors is cleared.
                                operation.IsSelected = false;
                            }
                        }
                    }
                }
            }
            catch (Exception _Exception)
            {
                Logger.WriteEntry(Logger.EventLogName, _Exception, 1, EventLogEntryType.Error, 0);
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the editor list.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_EventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnEditorListPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
        {
            if (_EventArgs.PropertyName == "SelectedEditor")
            {
                SelectedEditor = editionView.EditorList.Editors.FirstOrDefault(_Editor => _Editor.Editor == editionView.EditorList.SelectedEditor);
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the document.
        /// </summary>
        /// <param name="_Sender">The sender.</param>
        /// <param name="_EventArgs">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnDocumentPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
        {
            if (_EventArgs.PropertyName == "TotalTime")
            {
                // A new total time rescales the axis. The flag makes the next GanttResolution set
                // notify even when the value is unchanged.
                ForceGanttResolutionRefresh = true;
                UpdateTotalTime();
                SynchronizeReticleWithCaret(EditionView.EditorList.Editors.FirstOrDefault(_Editor => _Editor.Editor == EditionView.EditorList.SelectedEditor));
            }

            if (_EventArgs.PropertyName == "Editors")
            {
                // Unsubscribe the old editors before rebuilding, so that no editor is handled
                // twice and removed editors are no longer handled.
                foreach (ProgramEditor editor in programEditorList)
                {
                    editor.PropertyChanged -= OnEditorPropertyChanged;
                }

                programEditorList = new ObservableCollection<ProgramEditor>();

                foreach (ProgramEditor editor in editionView.EditorList.Editors)
                {
                    editor.PropertyChanged += OnEditorPropertyChanged;
                    programEditorList.Add(editor);
                }
            }
        }

        #endregion Private Methods

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes from the editors currently in the list, and from the document, editor
            // list and both settings objects.
            if (EditionView != null)
            {
                foreach (ProgramEditor editor in editionView.EditorList.Editors)
                {
                    editor.PropertyChanged -= OnEditorPropertyChanged;
                }

                editionView.Document.PropertyChanged -= OnDocumentPropertyChanged;
                editionView.EditorList.PropertyChanged -= OnEditorListPropertyChanged;
                EditionView.Project.Settings.GanttSettings.PropertyChanged -= OnGanttSettingsPropertyChanged;
                EditionView.Project.Settings.GanttSettings.MainLoop.PropertyChanged -= OnMainLoopSettingsPropertyChanged;
            }

            // Always detached, even without an edition view, because the constructor always
            // subscribes.
            App.CurrentUserChanged -= OnCurrentUserChanged;
        }

        /// <summary>
        /// Called when [synchronization insert end].
        /// </summary>
        public void SynchronizationInsertEnd()
        {
            EventHandler<EventArgs> handler = SynchronizationInsertEnded;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion IDisposable Members
    }
}
