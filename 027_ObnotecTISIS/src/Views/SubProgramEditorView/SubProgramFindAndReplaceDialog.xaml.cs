/*
 * Lets the user search and replace text in the sub program editor that opened it. Each button
 * handler reads the search box and passes it, with the case and whole-word flags, to the matching
 * method on the editor view. A message box then says when nothing was found, or how many matches
 * were counted or replaced. The dialog is its own binding source and raises PropertyChanged from
 * each property setter, so the XAML controls stay in step. Escape closes it with a false dialog
 * result, and Enter in the search box runs a forward search.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    /// <summary>
    /// Prozor za traženje i zamjenu teksta unutar uređivanja teksta radnog programa.
    /// </summary>
    public partial class SubProgramFindAndReplaceDialog : TISISWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Editor view given to the constructor; every search, count and replace call goes through
        /// it, and its window becomes this dialog's owner.
        /// </summary>
        private SubProgramEditionMainView _SubProgramEditionView;
        private string _FindText;
        private bool _CaseSensitive;
        private string _ReplaceText;
        private bool _WholeWord;

        public SubProgramFindAndReplaceDialog(SubProgramEditionMainView _View)
        {
            // Set before InitializeComponent so the XAML bindings resolve against this instance's
            // properties from the start.
            DataContext = this;
            InitializeComponent();
            _SubProgramEditionView = _View;
            Owner = Window.GetWindow(_SubProgramEditionView);
            // Going through the property raises PropertyChanged, so a bound search box starts
            // empty; CaseSensitive keeps its default false and ReplaceText stays null until set.
            FindText = "";
            // Whole-word matching starts from the stored application setting rather than off.
            WholeWord = SettingsClient.Instance.AppFindAndReplaceWholeWordValue;
            FindTextBox.Focus();
        }

        public string FindText
        {
            get
            {
                return _FindText;
            }
            set
            {
                _FindText = value;
                OnPropertyChanged();
            }
        }

        public bool CaseSensitive
        {
            get
            {
                return _CaseSensitive;
            }
            set
            {
                _CaseSensitive = value;
                OnPropertyChanged();
            }
        }

        public bool WholeWord
        {
            get
            {
                return _WholeWord;
            }
            set
            {
                _WholeWord = value;
                OnPropertyChanged();
            }
        }

        public string ReplaceText
        {
            get
            {
                return _ReplaceText;
            }
            set
            {
                _ReplaceText = value;
                OnPropertyChanged();
            }
        }

        private void ButtonFindNext_OnClick(object _Sender, RoutedEventArgs _E)
        {
            FindNext();
        }

        /// <summary>
        /// Metoda za pronalazak teksta unutar radnog programa prema parametarima za pretraživanje. 
        /// </summary>
        public void FindNext()
        {
            // Empty search text does nothing, with no call to the view and no message; a false
            // result from FindText means no match and shows the not-found message with the
            // searched text.
            if (CommonHelper.Instance.IsStringNotEmpty(FindTextBox.Text) == true)
            {
                bool _Result = _SubProgramEditionView.FindText(FindTextBox.Text, CaseSensitive, WholeWord);

                if (!_Result)
                {
                    MessageBox.Show(Message.Get(MessageDictionary.SEARCH_TEXT_NOT_FOUND, FindTextBox.Text));
                }
            }
        }

        private void ButtonFindPrevious_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (CommonHelper.Instance.IsStringNotEmpty(FindTextBox.Text) == true)
            {
                bool _Result = _SubProgramEditionView.FindPreviousText(FindTextBox.Text, CaseSensitive, WholeWord);

                if (!_Result)
                {
                    MessageBox.Show(Message.Get(MessageDictionary.SEARCH_TEXT_NOT_FOUND, FindTextBox.Text));
                }
            }
        }

        private void ButtonReplace_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (CommonHelper.Instance.IsStringNotEmpty(FindTextBox.Text) == true)
            {
                // ReplaceText is passed as it stands, so it is null if the user never set it.
                bool _Result = _SubProgramEditionView.ReplaceText(FindTextBox.Text, ReplaceText, CaseSensitive, WholeWord);

                if (!_Result)
                {
                    MessageBox.Show(Message.Get(MessageDictionary.SEARCH_TEXT_NOT_FOUND, FindTextBox.Text));
                }
            }
        }

        private void ButtonReplaceAll_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (CommonHelper.Instance.IsStringNotEmpty(FindTextBox.Text) == true)
            {
                int _ReplacedAmount = _SubProgramEditionView.ReplaceAllText(FindTextBox.Text, ReplaceText, CaseSensitive, WholeWord);

                // A count of zero shows the not-found message and returns; otherwise, for example
                // after 3 replacements, the searched text and the count 3 go into the information
                // message.
                if (_ReplacedAmount == 0)
                {
                    MessageBox.Show(Message.Get(MessageDictionary.SEARCH_TEXT_NOT_FOUND, FindTextBox.Text));

                    return;
                }

                MessageBox.Show(Message.Get(MessageDictionary.REPLACE_ALL_COUNT, FindTextBox.Text, _ReplacedAmount), "", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setting WholeWord raises
        /// PropertyChanged for "WholeWord".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local means a subscriber removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;

            if (propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        private void ButtonFindCount_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Counts all matches of the box text; zero leads to the not-found message, and any
            // other count to an information message with that number.
            int _CountAll = _SubProgramEditionView.FindCount(FindTextBox.Text, CaseSensitive, WholeWord);

            if (_CountAll == 0)
            {
                MessageBox.Show(Message.Get(MessageDictionary.SEARCH_TEXT_NOT_FOUND, FindTextBox.Text));

                return;
            }

            MessageBox.Show(Message.Get(MessageDictionary.FIND_ALL_COUNT, FindTextBox.Text, _CountAll), "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void FindAndReplaceDialog_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Escape)
            {
                // Setting DialogResult requires the dialog to have been opened with ShowDialog;
                // WPF throws InvalidOperationException otherwise.
                DialogResult = false;
                Close();
            }
        }

        private void FindTextBox_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Enter)
            {
                // Runs the same search as the find-next button, after which focus moves to that
                // button.
                FindNext();
                FindNextButton.Focus();
            }
        }
    }
}
