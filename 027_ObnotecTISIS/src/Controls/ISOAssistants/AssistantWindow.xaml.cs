/*
 * Shows the assistant entries through the "FunctionISO" CollectionViewSource resource and filters
 * them by the G-code and M-code toggles and by a search text; each of those setters refreshes the
 * view so that FunctionISOOnFilter runs again for every item. Double-clicking an entry inserts its
 * text below the caret line of the focused editor of the ProgramDocumentBase held in DataContext.
 * The window reports its state to that document through AssistantDockPaneClose, passing true on
 * activation and false on deactivation or close. When the picked assistant has more than one item,
 * the window listens to the document's PropertyChanged until assistant changes exist, and
 * FunctionSelected marks that waiting period.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    /// <summary>
    /// Interaction logic for AssistantWindow.xaml
    /// </summary>
    public partial class AssistantWindow : TISISWindow, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Supplies the editor settings read on Escape and the call that closes this window.
        /// </summary>
        MainViewModel _MainViewModel;
        /// <summary>
        /// The constructor turns the G-code filter on and the M-code filter off, so the list starts
        /// out filtered through ContainAny.
        /// </summary>
        bool _IsFilterGCodeActive;
        bool _IsFilterMCodeActive;
        string _SearchFunctionText;
        bool _FunctionSelected;
        #endregion Fields

        #region Constructors
        public AssistantWindow()
        {
            this.InitializeComponent();
            _IsFilterGCodeActive = true;
            _IsFilterMCodeActive = false;
            _SearchFunctionText = "";

            this.KeyDown += this.AssistantWindow_KeyDown;
            this.Closed += this.AssistantWindow_Closed;
            this.Activated += this.AssistantWindow_Activated;
            this.Deactivated += this.AssistantWindow_Deactivated;
        }

        /// <summary>
        /// Besides reporting false, this detaches DocumentOnPropertyChanged so the closed window
        /// stops reacting to the document; removing a handler that was never added has no effect on
        /// a C# event.
        /// </summary>
        private void AssistantWindow_Closed(object? _Sender, EventArgs _E)
        {
            ProgramDocumentBase? _Doc = this.Document;
            _Doc?.AssistantDockPaneClose(false);
            if (_Doc != null) _Doc.PropertyChanged -= this.DocumentOnPropertyChanged;
        }

        private void AssistantWindow_Deactivated(object? _Sender, EventArgs _E)
        {
            ProgramDocumentBase? _Doc = this.Document;
            _Doc?.AssistantDockPaneClose(false);
        }

        private void AssistantWindow_Activated(object? _Sender, EventArgs _E)
        {
            ProgramDocumentBase? _Doc = this.Document;
            _Doc?.AssistantDockPaneClose(true);
        }

        /// <summary>
        /// Escape closes the window only when the CloseAssistantOnEscape setting is on; other keys
        /// are ignored.
        /// </summary>
        private void AssistantWindow_KeyDown(object _Sender, KeyEventArgs _E)
        {
            if(_E.Key == Key.Escape)
            {
                if(MainViewModel.Settings.Editor.CloseAssistantOnEscape)
                {
                    MainViewModel.CloseAssistantWindow(this.Document);
                }
            }
        }

        /// <summary>
        /// Returns quietly if the resource is missing or its view does not exist yet; otherwise
        /// Refresh re-runs the filter over all items.
        /// </summary>
        private void UpdateFunctionList()
        {
            if(this.Resources["FunctionISO"] is not CollectionViewSource _CollectionView)
                return;
            if(_CollectionView.View is not ICollectionView _CollectionViewView)
            {
                return;
            }

            _CollectionViewView.Refresh();
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Each filter setter refreshes the list before raising PropertyChanged, so bound controls
        /// see the new value only after the view has already been filtered by it.
        /// </summary>
        public bool IsFilterGCodeActive
        {
            get => _IsFilterGCodeActive;
            set
            {
                _IsFilterGCodeActive = value;
                UpdateFunctionList();
                OnPropertyChanged(nameof(IsFilterGCodeActive));
            }
        }

        public bool IsFilterMCodeActive
        {
            get => _IsFilterMCodeActive;
            set
            {
                _IsFilterMCodeActive = value;
                UpdateFunctionList();
                OnPropertyChanged(nameof(IsFilterMCodeActive));
            }
        }

        public string SearchFunctionText
        {
            get => _SearchFunctionText;
            set
            {
                _SearchFunctionText = value;
                UpdateFunctionList();
                OnPropertyChanged(nameof(SearchFunctionText));
            }
        }

        /// <summary>
        /// Set to true when a multi-item assistant is picked and back to false once the document
        /// reports assistant changes.
        /// </summary>
        public bool FunctionSelected
        {
            get => _FunctionSelected;
            set
            {
                _FunctionSelected = value;
                OnPropertyChanged(nameof(FunctionSelected));
            }
        }

        public MainViewModel MainViewModel
        {
            get => _MainViewModel;
            set
            {
                _MainViewModel = value;
                OnPropertyChanged(nameof(MainViewModel));
            }
        }

        /// <summary>
        /// Null whenever DataContext is not a ProgramDocumentBase.
        /// </summary>
        public ProgramDocumentBase Document => this.DataContext as ProgramDocumentBase;
        #endregion Properties

        #region Methods
        private void ListViewItemOnMouseDoubleClick(object? _Sender, MouseButtonEventArgs _E)
        {
            ListViewItem? _ListViewItem = _Sender as ListViewItem;

            if (_ListViewItem == null)
                return;

            ISOAssistantData _ISOAssistantData = (ISOAssistantData) _ListViewItem.DataContext;
            ProgramDocumentBase _Doc = this.Document;

            // Only the editor that currently has focus receives text; if none has focus, the
            // double-click does nothing.
            ProgramEditor? _ProgramEditor   = _Doc.EditorView.ProgramEditors.FirstOrDefault(_O => _O.IsEditorHavingFocus);

            if (_ProgramEditor is not null)
            {
                // Takes the first assistant from the factory, always passing G95 feed mode and the
                // current program's feed rate.
                ISOAssistantBase? _ISOAssistantBase = _ISOAssistantData.AssistantFactory.GetISOAssistants(_ProgramEditor, _Doc.Document.CurrentProgram.EtherCATInfo, EnumFeedMode.G95, _Doc.Document.CurrentProgram.Feedrate).FirstOrDefault();
                if (_ISOAssistantBase is not null)
                {
                    if (_ISOAssistantBase.Items.Count > 1)
                    {
                        _Doc.AssistantDockPaneClose(true);
                        _Doc.PropertyChanged -= this.DocumentOnPropertyChanged;
                        // Removing before adding keeps exactly one subscription even after
                        // repeated double-clicks.
                        _Doc.PropertyChanged += this.DocumentOnPropertyChanged;
                        this.FunctionSelected = true;
                    }
                }

                DocumentLine           _LineActual  = _ProgramEditor.Document.GetLineByOffset(_ProgramEditor.CaretOffset);
                // The whole document text is copied, the new text is spliced in after the caret
                // line, and the full text is then replaced in the editor.
                StringBuilder          _StrIndentLine = new(_ProgramEditor.Document.Text);
                StringBuilder          _StrNewText    = new StringBuilder();
                int                    _NewOffset     = _LineActual.EndOffset;

                // A non-empty caret line gets a line break first. Example: "G1 X10" ending at
                // offset 6 gives insertion "\n" plus entry, and the caret goes to offset 7, the
                // start of the inserted entry.
                if (!String.IsNullOrEmpty(_ProgramEditor.Document.GetText(_LineActual)))
                {
                    _StrNewText.Append('\n');
                    _NewOffset += 1;
                }
                _StrNewText.Append(_ISOAssistantData.ToString());

                _StrIndentLine.Insert(_LineActual.EndOffset, _StrNewText);
                _ProgramEditor.ReplaceText(_StrIndentLine.ToString(), true);

                _ProgramEditor.CaretOffset = _NewOffset;

                // An assistant with no items closes the window right after inserting.
                if (_ISOAssistantBase is not null)
                {
                    if (_ISOAssistantBase.Items.Count == 0)
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on IsAssistantOpen notifications and only once AssistantChanges has entries;
        /// it then detaches itself, so it runs at most once per subscription.
        /// </summary>
        private void DocumentOnPropertyChanged(object? _Sender, PropertyChangedEventArgs _E)
        {
            ProgramDocumentBase _Doc = this.Document;

            if (_E.PropertyName == nameof(ProgramDocumentBase.IsAssistantOpen))
            {
                if (_Doc.AssistantChanges.Count > 0)
                {
                    _Doc.AssistantDockPaneClose(true);
                    _Doc.PropertyChanged -= this.DocumentOnPropertyChanged;
                    this.FunctionSelected = false;
                }
            }
        }

        /// <summary>
        /// Only width changes are checked. If the right edge passes the primary screen width, the
        /// window is moved: with a 1920×1080 screen and an 800×600 window, Left = (1920−800)/4−20 =
        /// 260 and Top = (1080−600)/5 = 96.
        /// </summary>
        private void AssistantWindowOnSizeChanged(object _Sender, SizeChangedEventArgs _E)
        {
            if (!_E.WidthChanged)
                return;

            if (this.Left + _E.NewSize.Width > SystemParameters.PrimaryScreenWidth)
            {
                this.Left = (SystemParameters.PrimaryScreenWidth - Width) / 4 - 20;

                this.Top = (SystemParameters.PrimaryScreenHeight - Height) / 5;
            }
        }

        /// <summary>
        /// Two stages: the G/M toggles decide acceptance, and then, for accepted items only, a
        /// non-blank search text must match the code, the description or a mapped message.
        /// </summary>
        private void FunctionISOOnFilter(object sender, FilterEventArgs e)
        {
            if (e != null && e.Item is ISOAssistantData _AssistantData)
            {
                int _SearchFunctionPosition;

                // With both toggles off every item passes; otherwise ContainAny gets both flags
                // and the codes "G0" to "G3".
                if (IsFilterGCodeActive == false && IsFilterMCodeActive == false)
                {
                    e.Accepted = true;
                }
                else
                {
                    e.Accepted = _AssistantData.CodeFunction.ContainAny(IsFilterGCodeActive, IsFilterMCodeActive, "G0", "G1", "G2", "G3");
                }

                if (e.Accepted)
                {
                    if (String.IsNullOrWhiteSpace(SearchFunctionText))
                    {
                        return;
                    }

                    // Matches are case-insensitive; a hit in CodeFunction keeps the item without
                    // further checks.
                    _SearchFunctionPosition = _AssistantData.CodeFunction.OrdinalIndexOf(SearchFunctionText, StringComparison.InvariantCultureIgnoreCase);
                    if (_SearchFunctionPosition >= 0)
                        return;
                    // The description is searched only for items with IsLocalValidation set.
                    if (_AssistantData.IsLocalValidation && _AssistantData.Description.OrdinalContainsIgnoreCase(SearchFunctionText))
                        return;

                    // The dictionary is loaded from the XML file only while the item's
                    // MapAssistantDictionary is still null, so each item loads it at most once.
                    _AssistantData.MapAssistantDictionary ??= XmlHelper.Deserialize<MapAssistantDictionary>("Data/FeatureFile/MapAssistant.xml");

                    bool   _FoundSearchResult = false;
                    string _MapsNames = _AssistantData.MapAssistantFunction;

                    // MapAssistantFunction is split on ';', and each part is appended to
                    // CodeFunction to form the lookup key; the item is kept if any found message
                    // contains the search text.
                    foreach (string _MapName in _MapsNames.Split(';'))
                    {
                        string _MapAssistantMessageValue = _AssistantData.MapAssistantDictionary?.GetValueMapAssistantByName(_AssistantData.CodeFunction + _MapName)!;

                        if (_MapAssistantMessageValue is not null)
                        {
                            _SearchFunctionPosition = _MapAssistantMessageValue.OrdinalIndexOf(SearchFunctionText, StringComparison.InvariantCultureIgnoreCase);

                            if (_SearchFunctionPosition >= 0)
                            {
                                _FoundSearchResult = true;
                            }
                        }
                    }

                    // Items whose keys find no message, or no matching message, are rejected.
                    e.Accepted = _FoundSearchResult;
                }
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler _Handler = PropertyChanged;
            _Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged
    }
}
