/*
 * A find-and-replace window that binds its own search options to its controls and passes each
 * button action to the ISOProgramEditor it was given, searching across that editor's
 * ProgramEditors. The dialog is its own DataContext, so each property setter raises
 * PropertyChanged to keep the bound controls in step. Find next, find previous, replace and
 * replace all return early on an empty search string. Actions that find nothing show a localized
 * "cannot find" message, and the counting actions show a localized text followed by the count.
 * Escape closes the window, and Return in the search box runs find next.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Localization;

namespace ISOTextEditor.Search
    {
    public partial class FindAndReplaceDialog : TISISWindow, INotifyPropertyChanged
        {
        /// <summary>
        /// The editor does all searching and replacing, and the dialog stores no match position of
        /// its own, so where each search starts is decided by the editor.
        /// </summary>
        private ISOProgramEditor m_Editor;
        private string m_FindText;
        private bool m_CaseSensitive;
        private string m_ReplaceText;
        private bool m_WholeWord;

        public FindAndReplaceDialog(ISOProgramEditor _Editor)
            {
            // Setting DataContext to the dialog itself makes the bindings in the markup read and
            // write the properties below.
            DataContext = this;
            InitializeComponent();
            m_Editor = _Editor;
            // The search box is prefilled with the editor's last search string. Replace text and
            // case sensitivity are reset on each opening, while WholeWord keeps its field default
            // of false.
            FindText = m_Editor.LastFindString;
            ReplaceText = "";
            CaseSensitive = false;
            // Focus goes to the search box so the user can type a term and press Return at once.
            m_FindTextBox.Focus();
            }

        public string FindText
            {
            get
                {
                return m_FindText;
                }
            set
                {
                m_FindText = value;
                // CallerMemberName fills in "FindText" as the property name, which bound controls
                // use to know which value to refresh.
                OnPropertyChanged();
                }
            }

        public bool CaseSensitive
            {
            get
                {
                return m_CaseSensitive;
                }
            set
                {
                m_CaseSensitive = value;
                OnPropertyChanged();
                }
            }

        public bool WholeWord
            {
            get
                {
                return m_WholeWord;
                }
            set
                {
                m_WholeWord = value;
                OnPropertyChanged();
                }
            }

        public string ReplaceText
            {
            get
                {
                return m_ReplaceText;
                }
            set
                {
                m_ReplaceText = value;
                OnPropertyChanged();
                }
            }
        private void ButtonFindNext_OnClick(object _Sender, RoutedEventArgs _E)
            {
            FindNext();
            }

        /// <summary>
        /// This is public and shared by the button and the Return handler, so both run the same
        /// search.
        /// </summary>
        public void FindNext()
            {
            // Only the empty string is skipped here.
            if (FindText == "")
                return;

            if (!m_Editor.FindNext(FindText, m_Editor.ProgramEditors, CaseSensitive, WholeWord))
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgCannotFind"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

        private void ButtonFindPrevious_OnClick(object _Sender, RoutedEventArgs _E)
            {
            if (FindText == "")
                return;

            if (!m_Editor.FindPrevious(FindText, m_Editor.ProgramEditors, CaseSensitive, WholeWord))
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgCannotFind"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

        private void ButtonReplace_OnClick(object _Sender, RoutedEventArgs _E)
            {
            if (FindText == "")
                return;

            bool changed;
            // A false result means there was no match to replace, and the not-found message is
            // shown.
            if (!m_Editor.Replace(FindText, ReplaceText, m_Editor.ProgramEditors, out changed, CaseSensitive, WholeWord))
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgCannotFind"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

        private void ButtonReplaceAll_OnClick(object _Sender, RoutedEventArgs _E)
            {
            if (FindText == "")
                return;

            // ReplaceAll returns the number of replacements. For example, 3 shows the count
            // message ending in " 3", while 0 shows the not-found message instead.
            int count = m_Editor.ReplaceAll(FindText, ReplaceText, m_Editor.ProgramEditors, CaseSensitive, WholeWord);
            if (count == 0)
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgCannotFind"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgReplaceAllCount") + " " + count, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
            {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
                changed(this, new PropertyChangedEventArgs(_PropertyName));
            }

        private void ButtonFindCount_OnClick(object _Sender, RoutedEventArgs _E)
            {
            // FindCount returns the number of matches. A nonzero count is appended to the
            // localized text, and 0 shows the not-found message.
            int count = m_Editor.FindCount(FindText, m_Editor.ProgramEditors, CaseSensitive, WholeWord);
            if (count == 0)
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgCannotFind"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else
                MessageBox.Show(this, LocalizationManager.GetLocalizedString("FindAndReplaceMsgFindCount") + " " + count, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        private void FindAndReplaceDialog_OnKeyDown(object _Sender, KeyEventArgs _E)
            {
            // Escape closes the dialog without running any further search or replace.
            if (_E.Key == Key.Escape)
                {
                Close();
                }
            }

        private void FindTextBox_OnKeyDown(object _Sender, KeyEventArgs _E)
            {
            if (_E.Key == Key.Return)
                {
                FindNext();
                // After the search, focus moves from the search box to the find next button.
                m_BtFindNext.Focus();
                }
            }
        }
    }
