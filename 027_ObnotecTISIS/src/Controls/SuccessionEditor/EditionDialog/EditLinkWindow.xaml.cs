/*
 * Edits one diagram link between two program nodes as a succession rule: the event that triggers
 * it, a count, and, when the event is None, a list of conditions chained by logical operators. The
 * constructor builds the event choices and looks for an existing SuccessionEventLink for the
 * diagram link. If one exists, the dialog edits a clone of its model, so the original stays as it
 * was until ApplyModifiedValues copies the fields back; otherwise a new SuccessionEventLink is
 * added to the shared collection. Closing compares the clone with the original and asks whether to
 * save, discard or stay. The expression text-box handlers revalidate condition tokens, color the
 * box and drive one shared hint tooltip.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using MahApps.Metro.Controls;
    using MindFusion.Diagramming.Wpf;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Part.Data.Succession;
    using Obnotec.DNCLib.Part.Data.Succession.Conditions;
    using Obnotec.DNCLib.Part.Extensions;
    using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
    using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
    
    public partial class EditLinkWindow : MetroWindow, INotifyPropertyChanged {
        /// <summary>
        /// The diagram link being edited. Its Origin and Destination are cast to ProgramNodeView,
        /// and its Tag holds the EnumSuccessionEvent, which is null for a link not yet configured.
        /// </summary>
        private DiagramLink m_Link;
        
        /// <summary>
        /// Collection supplied by the caller. It is read to find events already used from the same
        /// origin and to find this link's model, and it is appended to when a new link is saved.
        /// </summary>
        private ObservableCollection<SuccessionEventLink> m_SuccessionEventLinks;
        
        /// <summary>
        /// Set to true by the Yes path of OnClosing so that ApplyModifiedValues does not call Close
        /// again while the window is already closing.
        /// </summary>
        private bool m_ConditionChanged;
        
        private List<EnumSuccessionEvent> m_AvailableEvents;
        
        /// <summary>
        /// Model of the existing SuccessionEventLink, or null when the diagram link has none yet;
        /// ApplyModifiedValues writes the edits into this instance.
        /// </summary>
        private ProgramSuccessionLink m_ProgramSuccessionLinkOriginal;
        
        /// <summary>
        /// Working copy exposed as NewSuccessionEventLink: a clone of the original, or a fresh link
        /// when there is no original.
        /// </summary>
        private ProgramSuccessionLink m_ProgramSuccessionLink;
        
        private bool m_ShowPreviewISO;
        
        /// <summary>
        /// One tooltip shared by every expression text box; each handler moves its PlacementTarget
        /// to the box it serves.
        /// </summary>
        private ToolTip m_ConditionHintToolTip;
        
        /// <summary>
        /// Offers only And and Or; the code itself sets None on the last condition.
        /// </summary>
        private List<EnumSuccessionLogicalOperator> m_LogicalOperators;
        
        /// <summary>
        /// Backing delegate for PropertyChanged, replaced atomically by the event accessors.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <summary>
        /// Runs only Initialize; it neither loads the XAML nor sets a link or working copy.
        /// </summary>
        public EditLinkWindow() {
            this.Initialize();
        }
        
        /// <summary>
        /// Order matters: Initialize must create the lists before they are filled, the working link
        /// must exist before the conditions are normalized, and DataContext is assigned last.
        /// </summary>
        public EditLinkWindow(DiagramLink _Link, ObservableCollection<SuccessionEventLink> _SuccessionEventLinks, List<EnumSuccessionEvent> _AvailableMachineEvents) {
            this.m_Link = _Link;
            this.m_SuccessionEventLinks = _SuccessionEventLinks;
            this.Initialize();
            // None is always offered. Every other event is offered only when no link in the
            // collection from the same origin node already carries it. Example: the origin has
            // links tagged A and B, so a new link from it offers None and every event except A and
            // B.
            foreach (var l_Event in Enum.GetValues(typeof(EnumSuccessionEvent))) {
                if (((EnumSuccessionEvent)(l_Event)) == EnumSuccessionEvent.None) {
                    this.m_AvailableEvents.Add(((EnumSuccessionEvent)(l_Event)));
                }
                else {
                    // Unboxing the Tag requires every link in the collection to carry a non-null
                    // EnumSuccessionEvent tag.
                    if ((this.m_SuccessionEventLinks.Any(l_Link => (Equals(l_Link.Link.Origin, this.m_Link.Origin)
                                && (((EnumSuccessionEvent)(l_Link.Link.Tag)) == ((EnumSuccessionEvent)(l_Event))))) == false)) {
                        this.m_AvailableEvents.Add(((EnumSuccessionEvent)(l_Event)));
                    }
                }
            }
            // When this link is itself in the collection, the loop filtered out its own event, so
            // the event is appended here to stay selectable.
            if (this.m_Link.Tag != null) {
                this.m_AvailableEvents.Add(((EnumSuccessionEvent)(this.m_Link.Tag)));
            }
            // WorkpieceFinished is offered even when another link from the same origin already
            // uses it.
            if ((this.m_AvailableEvents.Contains(EnumSuccessionEvent.WorkpieceFinished) == false)) {
                this.m_AvailableEvents.Add(EnumSuccessionEvent.WorkpieceFinished);
            }
            // First() takes the earliest entry in enum value order. The list is never empty
            // because None is always added. This fresh link is replaced by a clone below when an
            // existing model is found.
            this.NewSuccessionEventLink = new ProgramSuccessionLink {
                Source = ((ProgramNodeView)(_Link.Origin)).Program.Id, 
                Target = ((ProgramNodeView)(_Link.Destination)).Program.Id, 
                Event = this.AvailableEvents.First(),
            };
            this.m_ProgramSuccessionLinkOriginal = null;
            SuccessionEventLink _SuccessionEventLink = null;
            if ((this.m_Link.Tag != null)) {
                // A match requires the very same link instance, with the same endpoints and the
                // same event tag.
                _SuccessionEventLink = this.m_SuccessionEventLinks.FirstOrDefault(l_Link => ((l_Link.Link == this.m_Link)
                                && Equals(l_Link.Link.Origin, this.m_Link.Origin)
                                && Equals(l_Link.Link.Destination, this.m_Link.Destination)
                                && (((EnumSuccessionEvent)(l_Link.Link.Tag)) == ((EnumSuccessionEvent)(this.m_Link.Tag)))));
            }
            if ((_SuccessionEventLink != null)) {
                this.m_ProgramSuccessionLinkOriginal = _SuccessionEventLink.Model();
                // Editing a clone lets the later Equals(clone, original) checks detect whether
                // anything changed.
                this.m_ProgramSuccessionLink = ((ProgramSuccessionLink)(this.m_ProgramSuccessionLinkOriginal.Clone()));
                if ((this.m_ProgramSuccessionLinkOriginal.ExtensionData != null)) {
                    this.m_ProgramSuccessionLinkOriginal.ExtensionData.Reset();
                }
            }
            this.m_ConditionChanged = false;
            this.InitializeComponent();
            // Each condition is validated so that CurrentValidation is filled in for the confirm
            // command and for display. The last condition's operator is forced to None because
            // nothing follows it. Example: A And, B Or, C And becomes A And, B Or, C None.
            if (((this.m_ProgramSuccessionLink != null) 
                        && (this.m_ProgramSuccessionLink.Conditions != null))) {
                if ((this.m_ProgramSuccessionLink.Event == EnumSuccessionEvent.None)) {
                    for (int i = 0; (i < this.m_ProgramSuccessionLink.Conditions.Count); i = (i + 1)) {
                        var _Condition = this.m_ProgramSuccessionLink.Conditions[i];
                        var _ValidationResult = _Condition.Validate();
                        if ((i == (this.m_ProgramSuccessionLink.Conditions.Count - 1))) {
                            if ((_Condition.LogicalOperator != EnumSuccessionLogicalOperator.None)) {
                                _Condition.LogicalOperator = EnumSuccessionLogicalOperator.None;
                            }
                        }
                    }
                }
            }
            this.DataContext = this;
        }
        
        public System.Collections.Generic.List<Obnotec.DNCLib.Part.Data.EnumSuccessionEvent> AvailableEvents {
            get {
                return this.m_AvailableEvents;
            }
            set {
                this.m_AvailableEvents = value;
            }
        }
        
        /// <summary>
        /// The setter raises PropertyChanged so bindings pick up a replaced link. The list
        /// properties raise no notification, so replacing them after binding does not refresh the
        /// view.
        /// </summary>
        public Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink NewSuccessionEventLink {
            get {
                return this.m_ProgramSuccessionLink;
            }
            set {
                this.m_ProgramSuccessionLink = value;
                this.OnPropertyChanged();
            }
        }
        
        public System.Windows.Input.ICommand ConfirmButtonCommand {
            get;
            set;
        }
        
        public System.Windows.Controls.ToolTip ConditionHintToolTip {
            get {
                return this.m_ConditionHintToolTip;
            }
            set {
                this.m_ConditionHintToolTip = value;
            }
        }
        
        public System.Collections.Generic.List<Obnotec.DNCLib.Part.Data.Succession.Conditions.EnumSuccessionLogicalOperator> LogicalOperators {
            get {
                return this.m_LogicalOperators;
            }
            set {
                this.m_LogicalOperators = value;
            }
        }
        
        public bool ShowPreviewISO {
            get {
                return this.m_ShowPreviewISO;
            }
            set {
                this.m_ShowPreviewISO = value;
                this.OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Shared by both constructors. It creates the command, the lists and the hint tooltip
        /// before any data is loaded.
        /// </summary>
        private void Initialize() {
            this.ShowPreviewISO = false;
            // The confirm button is disabled only when the event is None and some condition's
            // validation is neither Valid nor Valid_Warning1. All() returns true for an empty
            // condition list.
            this.ConfirmButtonCommand = new RelayCommand(o => this.ApplyModifiedValues(), o => {
                if ((this.NewSuccessionEventLink != null)) {
                    if ((this.NewSuccessionEventLink.Event == EnumSuccessionEvent.None)) {
                        return this.NewSuccessionEventLink.Conditions.All(l_Condition => ((l_Condition.CurrentValidation.Valid == EnumSuccessionValidationResult.Valid)
                                        || (l_Condition.CurrentValidation.Valid == EnumSuccessionValidationResult.Valid_Warning1)));
                    }
                }
                return true;
            });
            this.m_AvailableEvents = new List<EnumSuccessionEvent>();
            this.m_LogicalOperators = new List<EnumSuccessionLogicalOperator>();
            this.m_LogicalOperators.Add(EnumSuccessionLogicalOperator.And);
            this.m_LogicalOperators.Add(EnumSuccessionLogicalOperator.Or);
            // The tooltip appears to the right of its target and closes by itself 3 seconds after
            // each opening. The 60000 ms show duration is an upper bound that the handler below
            // cuts short.
            this.ConditionHintToolTip = new ToolTip();
            ToolTipService.SetPlacement(this.ConditionHintToolTip, System.Windows.Controls.Primitives.PlacementMode.Right);
            this.ConditionHintToolTip.StaysOpen = false;
            ToolTipService.SetShowDuration(this.ConditionHintToolTip, 60000);
            // The async handler resumes on the UI thread's context after Task.Delay, so IsOpen is
            // set on the dispatcher thread.
            this.ConditionHintToolTip.Opened += async (l_Sender, l_E) => {
                var l_ToolTip = (l_Sender as ToolTip);
                await Task.Delay(3000);
                l_ToolTip.IsOpen = false;
            };
        }
        
        /// <summary>
        /// Returns null when the link may be saved, otherwise a localized error text.
        /// WorkpieceFinished always passes; every other event needs a Count of at least 1. Example:
        /// event None with Count 0 returns the "conditions empty" text.
        /// </summary>
        private String GetConditionValidationMessage() {
            if ((this.NewSuccessionEventLink.Event == EnumSuccessionEvent.WorkpieceFinished)) {
                return null;
            }
            String _ConditionValidationMessage = null;
            if ((this.NewSuccessionEventLink.Count < 1)) {
                _ConditionValidationMessage = Obnotec.TISIS.Localization.LanguageManager.GetString("TEXT_SUCCCESSION_CONDITIONS_EMPTY", true);
            }
            return _ConditionValidationMessage;
        }
        
        private void OnClosing(object _Sender, System.ComponentModel.CancelEventArgs _E) {
            // Clearing focus first makes a focused text box lose focus before the comparison
            // below.
            FocusManager.SetFocusedElement(this, null);
            // Yes saves and closes if the link is valid. No discards the changes and closes. Cancel
            // keeps the window open. Nothing is asked when the clone still equals the original.
            if ((Equals(this.m_ProgramSuccessionLink, this.m_ProgramSuccessionLinkOriginal) == false)) {
                var _MessageBoxResult = MessageBox.Show(Obnotec.TISIS.Localization.LanguageManager.GetString("TEXT_SUCCCESSION_WAOULDYOU_CONTINUEPROGRAM_SUCCESSION", true), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if ((_MessageBoxResult == MessageBoxResult.Yes)) {
                    // If validation fails, ApplyModifiedValues has already shown the error, so the
                    // flag is reset and the close is cancelled to keep the window open.
                    this.m_ConditionChanged = true;
                    this.ApplyModifiedValues();
                    if ((this.GetConditionValidationMessage() != null)) {
                        this.m_ConditionChanged = false;
                        _E.Cancel = true;
                    }
                }
                else {
                    if ((_MessageBoxResult == MessageBoxResult.Cancel)) {
                        _E.Cancel = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Called by the confirm command and by the Yes path of OnClosing. When validation passes
        /// and something changed, it writes the changes back. It then closes the window unless
        /// m_ConditionChanged shows that closing is already under way.
        /// </summary>
        private void ApplyModifiedValues() {
            if ((this.m_ProgramSuccessionLinkOriginal != null)) {
                if ((this.m_ProgramSuccessionLinkOriginal.ExtensionData != null)) {
                    this.m_ProgramSuccessionLinkOriginal.ExtensionData.Clear();
                }
            }
            var _ValidationMessage = this.GetConditionValidationMessage();
            if ((_ValidationMessage == null)) {
                // Nothing is written when the clone still equals the original.
                if ((Equals(this.m_ProgramSuccessionLink, this.m_ProgramSuccessionLinkOriginal) == false)) {
                    if ((this.NewSuccessionEventLink.Event == EnumSuccessionEvent.WorkpieceFinished)) {
                        // WorkpieceFinished carries no count.
                        this.NewSuccessionEventLink.Count = 0;
                    }
                    // Copies the fields into the original model instance taken from the
                    // collection. After this, Conditions is the same collection object in both
                    // links. A link without an original is added as a new SuccessionEventLink
                    // wrapping the working copy.
                    if ((this.m_ProgramSuccessionLinkOriginal != null)) {
                        this.m_ProgramSuccessionLinkOriginal.Event = this.NewSuccessionEventLink.Event;
                        this.m_ProgramSuccessionLinkOriginal.CustomData = this.NewSuccessionEventLink.CustomData;
                        this.m_ProgramSuccessionLinkOriginal.Count = this.NewSuccessionEventLink.Count;
                        this.m_ProgramSuccessionLinkOriginal.Conditions = this.NewSuccessionEventLink.Conditions;
                    }
                    else {
                        this.m_SuccessionEventLinks.Add(new SuccessionEventLink(this.m_Link, this.NewSuccessionEventLink));
                    }
                    // The diagram link's Tag and Text follow the chosen event, so the availability
                    // filter in later dialogs sees it.
                    this.m_Link.Tag = this.NewSuccessionEventLink.Event;
                    this.m_Link.Text = Obnotec.DNCLib.Part.Data.Succession.LinkTagEventTranslation.GetModelEquivalent(this.NewSuccessionEventLink.Event);
                }
                if ((this.m_ConditionChanged == false)) {
                    // Pointing the original at the working copy makes the Equals check in
                    // OnClosing find no change, so Close does not prompt again.
                    this.m_ProgramSuccessionLinkOriginal = this.NewSuccessionEventLink;
                    this.Close();
                    return;
                }
            }
            else {
                // The window stays open so the user can correct the link.
                var _Result = MessageBox.Show(_ValidationMessage, Obnotec.TISIS.Localization.LanguageManager.GetString("TEXT_ERROR", true), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        
        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E) {
            this.Close();
        }
        
        /// <summary>
        /// Removing a condition from the middle leaves the operators alone. Removing the last one
        /// sets the new last condition's operator to None. Example: A And, B And, C None with C
        /// removed becomes A And, B None.
        /// </summary>
        private void RemoveConditionOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E) {
            var _Node = (_Sender as Image);
            if ((_Node != null)) {
                var _Condition = (_Node.Tag as SuccessionCondition);
                if ((_Condition != null)) {
                    var _IsEndingCondition = (this.NewSuccessionEventLink.Conditions.IndexOf(_Condition) == (this.NewSuccessionEventLink.Conditions.Count - 1));
                    this.NewSuccessionEventLink.Conditions.Remove(_Condition);
                    if (_IsEndingCondition) {
                        var _LastParent = this.NewSuccessionEventLink.Conditions.LastOrDefault();
                        if ((_LastParent != null)) {
                            _LastParent.LogicalOperator = EnumSuccessionLogicalOperator.None;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The previous last condition gets And so the chain continues. The new
        /// DNCConditionEveryEvent is validated at once so its CurrentValidation is ready for the
        /// confirm command.
        /// </summary>
        private void AddConditionOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E) {
            var _LastParent = this.NewSuccessionEventLink.Conditions.LastOrDefault();
            if ((_LastParent != null)) {
                _LastParent.LogicalOperator = EnumSuccessionLogicalOperator.And;
            }
            var _NewCondition = new DNCConditionEveryEvent();
            var _ValidationResult = _NewCondition.Validate();
            this.NewSuccessionEventLink.Conditions.Add(_NewCondition);
        }
        
        /// <summary>
        /// Opens the hint at this box when the token's current validation is not Valid and the hint
        /// is not already open. The content shown is whatever the last LostFocus set.
        /// </summary>
        private void ExpressionTextBoxOnGotFocus(object _Sender, RoutedEventArgs _E) {
            var _TextBox = _Sender as TrackableTextBox;
            if ((_TextBox != null)) {
                var _Token = (_TextBox.DataContext as Obnotec.DNCLib.Part.Data.Succession.Conditions.SuccessionTokenBase);
                if ((_Token != null)) {
                    if ((this.ConditionHintToolTip.IsOpen == false)) {
                        var _CurrentValidation = _Token.CurrentValidation;
                        if ((_CurrentValidation.Valid != EnumSuccessionValidationResult.Valid)) {
                            this.ConditionHintToolTip.PlacementTarget = ((UIElement)(_Sender));
                            this.ConditionHintToolTip.IsOpen = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same rule as the focus handler, triggered by mouse capture instead.
        /// </summary>
        private void ExpressionTextBoxOnGotMouseCapture(object _Sender, MouseEventArgs _E) {
            var _TextBox = _Sender as TrackableTextBox;
            if ((_TextBox != null)) {
                var _Token = (_TextBox.DataContext as Obnotec.DNCLib.Part.Data.Succession.Conditions.SuccessionTokenBase);
                if ((_Token != null)) {
                    if ((this.ConditionHintToolTip.IsOpen == false)) {
                        var _CurrentValidation = _Token.CurrentValidation;
                        if ((_CurrentValidation.Valid != EnumSuccessionValidationResult.Valid)) {
                            this.ConditionHintToolTip.PlacementTarget = ((UIElement)(_Sender));
                            this.ConditionHintToolTip.IsOpen = true;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Revalidates the whole condition whose Left or Right is this token, or the token alone
        /// when no condition owns it. The box is then colored by the token's result: Valid gives
        /// white with no border, Valid_Warning1 gives yellow with a 2-pixel border, and anything
        /// else gives red with a 2-pixel border. The hint is closed in every case and its content
        /// is kept for the next opening.
        /// </summary>
        private void ExpressionTextBoxOnLostFocus(object _Sender, RoutedEventArgs _E) {
            var _TextBox = _Sender as TrackableTextBox;
            if ((_TextBox != null)) {
                var _Token = (_TextBox.DataContext as Obnotec.DNCLib.Part.Data.Succession.Conditions.SuccessionTokenBase);
                if ((_Token != null)) {
                    var _Condition = this.NewSuccessionEventLink.Conditions.FirstOrDefault(l_Condition => ((l_Condition.Left == _Token)
                                    || (l_Condition.Right == _Token)));
                    if ((_Condition != null)) {
                        var _ConditionValidation = _Condition.Validate();
                        if ((_ConditionValidation.Valid != EnumSuccessionValidationResult.Valid)) {
                            // A condition-level message is shown only when it has a non-empty key.
                            if ((string.IsNullOrEmpty(_ConditionValidation.Message) == false)) {
                                this.ConditionHintToolTip.Content = Obnotec.TISIS.Localization.LanguageManager.GetString(_ConditionValidation.Message, true);
                                this.ConditionHintToolTip.PlacementTarget = ((UIElement)(_Sender));
                            }
                        }
                    }
                    if ((_Condition == null)) {
                        _Token.Validate();
                    }
                    var _CurrentValidation = _Token.CurrentValidation;
                    if ((_CurrentValidation.Valid == EnumSuccessionValidationResult.Valid)) {
                        _TextBox.Background = new SolidColorBrush(Colors.White);
                        _TextBox.BorderThickness = new Thickness(0);
                        // "\\n" is the two characters backslash and n; for this message key they
                        // are turned into real line breaks.
                        if (_CurrentValidation.Message.Contains("TEXT_SUCCESSION_EDIT_LINK_CONDITION_SYMBOL_IN_USE_BY_MACHINE")) {
                            this.ConditionHintToolTip.Content = Obnotec.TISIS.Localization.LanguageManager.GetString(_CurrentValidation.Message, true).Replace("\\n", "\n");
                        }
                        else {
                            this.ConditionHintToolTip.Content = Obnotec.TISIS.Localization.LanguageManager.GetString(_CurrentValidation.Message, true);
                        }
                        this.ConditionHintToolTip.PlacementTarget = ((UIElement)(_Sender));
                        this.ConditionHintToolTip.IsOpen = false;
                        return;
                    }
                    if ((_CurrentValidation.Valid == EnumSuccessionValidationResult.Valid_Warning1)) {
                        // FindResource throws if "YellowBackgroundBrush" is not found in the
                        // window's resource lookup.
                        _TextBox.Background = ((SolidColorBrush)(this.FindResource("YellowBackgroundBrush")));
                        _TextBox.BorderThickness = new Thickness(2);
                        this.ConditionHintToolTip.Content = Obnotec.TISIS.Localization.LanguageManager.GetString(_CurrentValidation.Message, true);
                        this.ConditionHintToolTip.PlacementTarget = ((UIElement)(_Sender));
                        this.ConditionHintToolTip.IsOpen = false;
                        return;
                    }
                    _TextBox.Background = new SolidColorBrush(Colors.Red);
                    _TextBox.BorderThickness = new Thickness(2);
                    this.ConditionHintToolTip.IsOpen = false;
                }
            }
        }
        
        /// <summary>
        /// Sleeps 3 seconds on a thread-pool thread, then closes the tooltip through
        /// Dispatcher.Invoke, because UI objects may only be changed on their own thread.
        /// </summary>
        private void InfoToolTipOnOpened(object _Sender, RoutedEventArgs _E) {
            var _ToolTip = (_Sender as ToolTip);
            var _Task = Task.Factory.StartNew(() => System.Threading.Thread.Sleep(3000)).ContinueWith(l_Task => this.Dispatcher.Invoke(() => {
                _ToolTip.IsOpen = false;
            }));
        }
        
        /// <summary>
        /// A click opens the image's own ToolTip at the image, so the error text can be shown
        /// without hovering.
        /// </summary>
        private void ImageErrorOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E) {
            var _Node = (_Sender as Image);
            if ((_Node != null)) {
                var _Tooltip = (_Node.ToolTip as ToolTip);
                if ((_Tooltip != null)) {
                    _Tooltip.PlacementTarget = _Node;
                    _Tooltip.IsOpen = true;
                }
            }
        }
        
        /// <summary>
        /// The touch counterpart of the click handler above.
        /// </summary>
        private void ImageErrorOnTouchDown(object _Sender, TouchEventArgs _E) {
            var _Node = (_Sender as Image);
            if ((_Node != null)) {
                var _Tooltip = (_Node.ToolTip as ToolTip);
                if ((_Tooltip != null)) {
                    _Tooltip.PlacementTarget = _Node;
                    _Tooltip.IsOpen = true;
                }
            }
        }
        
        /// <summary>
        /// Reads the event already on the working link. None gets a single default condition if it
        /// has none, and any other event drops its conditions. Count then follows the event: a
        /// non-WorkpieceFinished event with Count 0 gets 1, and WorkpieceFinished gets 0. Example:
        /// switching from WorkpieceFinished (Count 0) to another event sets Count to 1.
        /// </summary>
        private void SuccessionEventOnSelectionChanged(object _Sender, SelectionChangedEventArgs _E) {
            if ((this.NewSuccessionEventLink.Event == EnumSuccessionEvent.None)) {
                if ((this.NewSuccessionEventLink.Conditions == null)) {
                    var _FirstCondition = new DNCConditionEveryEvent();
                    var _CurrentValidation = _FirstCondition.Validate();
                    var _NewNewSuccessionEventLink = this.NewSuccessionEventLink;
                    var _ConditionsID = new ObservableCollection<SuccessionCondition>();
                    _ConditionsID.Add(_FirstCondition);
                    _NewNewSuccessionEventLink.Conditions = _ConditionsID;
                }
            }
            else {
                this.NewSuccessionEventLink.Conditions = null;
            }
            if ((this.NewSuccessionEventLink.Event != EnumSuccessionEvent.WorkpieceFinished)
                        && (this.NewSuccessionEventLink.Count == 0)) {
                this.NewSuccessionEventLink.Count = 1;
                return;
            }
            if ((this.NewSuccessionEventLink.Event == EnumSuccessionEvent.WorkpieceFinished)) {
                this.NewSuccessionEventLink.Count = 0;
            }
        }

        /// <summary>
        /// Add and remove retry with CompareExchange until no other thread has replaced the
        /// delegate between the read and the swap, so no subscriber is lost without a lock.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = ((PropertyChangedEventHandler)(System.Delegate.Combine(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
            remove {
                PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                PropertyChangedEventHandler handler2;
                do {
                    handler2 = handler;
                    PropertyChangedEventHandler handler3 = ((PropertyChangedEventHandler)(System.Delegate.Remove(handler2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, handler3, handler2);
                }
                while ((handler != handler2));
            }
        }
        
        /// <summary>
        /// Reading the delegate into a local first means a concurrent remove cannot null it between
        /// the check and the call. CallerMemberName fills in the calling property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName()] string _PropertyName = null) {
            PropertyChangedEventHandler handler = this.PropertyChangedEvent;
            if ((handler == null)) {
                return;
            }
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        
        /// <summary>
        /// Toggles the preview; the ShowPreviewISO setter raises the change notification.
        /// </summary>
        private void ButtonBase_OnClick(object _Sender, RoutedEventArgs _E) {
            this.ShowPreviewISO = (this.ShowPreviewISO == false);
        }
    }
}
