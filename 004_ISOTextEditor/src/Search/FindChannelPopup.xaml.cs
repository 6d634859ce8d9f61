/*
 * Popup for searching by a typed channel text: it binds to itself, converts the entered text and
 * passes each search request on as an event carrying the text and the channel number given at
 * construction. F3 and the Find Next button raise ForwardFindRequest, and F4 and Find Previous
 * raise BackwardFindRequest; the subscriber performs the search. The text box takes keyboard focus
 * when the popup opens and selects all its text when focused, so a new query replaces the old one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ISOTextEditor.Search
{
    /// <summary>
    /// Interaction logic for FindChannelPopup.xaml
    /// </summary>
    internal partial class FindChannelPopup: Popup, INotifyPropertyChanged
    {
        #region Private members

        /// <summary>
        /// Holds the value after the FindText setter has converted it, not the raw typed text.
        /// </summary>
        private string m_FindText;

        #endregion Private members

        #region Constructor

        public FindChannelPopup(int _ChannelSearch)
        {
            ChannelSearch = _ChannelSearch;
            InitializeComponent();
            // XAML bindings resolve against this popup's own properties, such as FindText.
            DataContext = this;
        }

        #endregion Constructor

        #region Properties

        public string FindText
        {
            get => m_FindText;
            set
            {
                m_FindText = value;
                // Null or empty text is kept as is; any other text is replaced by the result of
                // FieldAddressName.GetChannelIndicatorByVisibleChannelIndicator, so search events
                // carry the converted form.
                if (!string.IsNullOrEmpty(m_FindText))
                    m_FindText = FieldAddressName.GetChannelIndicatorByVisibleChannelIndicator(m_FindText);

                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("FindText");
            }
        }

        /// <summary>
        /// The channel number, copied unchanged into each SearchChannelEventArgs.
        /// </summary>
        public int ChannelSearch { get; set; }

        #endregion Properties

        #region Event handlers

        private void ButtonCloseOnClick(object _Sender,
                                        RoutedEventArgs _E)
        {
            // Only closes the popup; FindText keeps its value.
            IsOpen = false;
        }

        private void TextBoxOnGotFocus(object _Sender,
                                       RoutedEventArgs _E)
        {
            if (_Sender is TextBox textBox)
            {
                textBox.SelectAll();
                // Handled stops further processing of the event along its route.
                _E.Handled = true;
            }
        }

        private void TextBoxOnPreviewMouseLeftButtonDown(object _Sender,
                                                         MouseButtonEventArgs _E)
        {
            if (_Sender is TextBox textBox)
            {
                // Applies only to a click on a text box that does not yet have focus; once it is
                // focused, clicks behave normally so the caret can be placed.
                if (!textBox.IsKeyboardFocusWithin)
                {
                    var parent = textBox.Parent as Border;

                    // Continues only when the nearest FindChannelPopup at or above the text box's
                    // Border parent has the Name "FindChannelPopup".
                    if (VisualTreeHelperEx.FindAncestorOrSelf<FindChannelPopup>(parent).Name == nameof(FindChannelPopup))
                    {
                        // Marking the press handled stops the default click handling, which would
                        // otherwise collapse the selection made by SelectAll in TextBoxOnGotFocus.
                        _E.Handled = true;
                        textBox.Focus();
                    }
                }
            }
        }

        private void FindChannelPopup_OnOpened(object _Sender,
                                               System.EventArgs _E)
        {
            // Keyboard focus goes to the element named TextBox as soon as the popup opens, so
            // typing can start at once.
            var item = Keyboard.Focus(TextBox);
        }

        private void FindChannelPopup_OnPreviewKeyDown(object _Sender,
                                                       KeyEventArgs _E)
        {
            var key = _E.Key;

            // F3 and F4 act only while focus is inside the text box; elsewhere in the popup these
            // keys are ignored here.
            if (TextBox.IsKeyboardFocusWithin)
            {
                if (key == Key.F3)
                {
                    OnForwardFindRequest(new SearchChannelEventArgs(FindText, ChannelSearch));
                }
                else if (key == Key.F4)
                {
                    OnBackwardFindRequest(new SearchChannelEventArgs(FindText, ChannelSearch));
                }
            }
        }

        private void ButtonFindPrevious_OnClick(object _Sender,
                                                RoutedEventArgs _E)
        {
            OnBackwardFindRequest(new SearchChannelEventArgs(FindText, ChannelSearch));
        }

        private void ButtonFindNext_OnClick(object _Sender,
                                            RoutedEventArgs _E)
        {
            OnForwardFindRequest(new SearchChannelEventArgs(FindText, ChannelSearch));
        }

        #endregion Event handlers

        #region Events

        public event System.EventHandler<SearchChannelEventArgs> BackwardFindRequest;

        protected virtual void OnBackwardFindRequest(SearchChannelEventArgs _E)
        {
            // If there are no subscribers, the request is dropped.
            BackwardFindRequest?.Invoke(this, _E);
        }

        public event System.EventHandler<SearchChannelEventArgs> ForwardFindRequest;

        protected virtual void OnForwardFindRequest(SearchChannelEventArgs _E)
        {
            ForwardFindRequest?.Invoke(this, _E);
        }

        #endregion Events

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name when none is passed; FindText passes its name
        /// explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged Members
    }

    /// <summary>
    /// Аргументы для события
    /// </summary>
    public partial class SearchChannelEventArgs
    {
        /// <summary>
        /// Data carrier holding the converted search text and the channel number of the popup that
        /// raised the request.
        /// </summary>
        public SearchChannelEventArgs(string _Text, int _ChannelsSearch)
        {
            Text = _Text;
            ChannelsSearch = _ChannelsSearch;
        }

        public string Text { get; set; }

        public int ChannelsSearch { get; set; }
    }
}
