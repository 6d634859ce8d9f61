/*
 * Provides a find-and-replace window for a raw ISO editor view. The window is its own binding
 * source, so the search text, the replace text and the case and whole-word options land in its
 * properties. Each button handler passes those values to the parent view's FindNext, FindPrev,
 * Replace, ReplaceAll or FindCount. The dialog keeps no search position of its own: the parent
 * view reports a bool or a count, and the handlers turn that into a warning when nothing matched
 * or an information box holding the count.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Search;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Views.RawISOEditorView
{
    /// <summary>
    /// Interaction logic for RawISOFindAndReplaceDialog.xaml
    /// </summary>
    public partial class RawISOFindAndReplaceDialog : TISISWindow
        , System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The parent editor view does every search and replacement; it is set once in the
        /// constructor, before any handler can use it.
        /// </summary>
        private RawISOEditionMainView m_ParentView = null;
        private string m_FindText;
        private bool m_IsCaseSensitive;
        private bool m_IsWholeWord;
        private string m_ReplaceText;

        public RawISOFindAndReplaceDialog(RawISOEditionMainView _View)
        {
            // Set before InitializeComponent so the bindings declared in XAML resolve against this
            // dialog as soon as they are built.
            DataContext = this;
            InitializeComponent();
            m_ParentView = _View;
            // The owner is the window that hosts the parent view, so the dialog stays above it.
            Owner = Window.GetWindow(m_ParentView);
            // An empty string rather than null lets the empty-text guards in the find handlers
            // skip searching until the user types something; WholeWord keeps its default of false.
            FindText = "";
            CaseSensitive = false;
            // findTextBox exists only after InitializeComponent, so focusing it must come last.
            findTextBox.Focus();
        }

        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public string FindText
        {
            get { return m_FindText; }
            set
            {
                m_FindText = value;
                OnPropertyChanged("FindText");
            }
        }

        public bool CaseSensitive
        {
            get { return m_IsCaseSensitive; }
            set
            {
                m_IsCaseSensitive = value;
                OnPropertyChanged("CaseSensitive");
            }
        }

        public bool WholeWord
        {
            get { return m_IsWholeWord; }
            set
            {
                m_IsWholeWord = value;
                OnPropertyChanged("WholeWord");
            }
        }

        public string ReplaceText
        {
            get { return m_ReplaceText; }
            set
            {
                m_ReplaceText = value;
                OnPropertyChanged("ReplaceText");
            }
        }

        private void ButtonFindNext_OnClick(object _Sender, RoutedEventArgs _E)
        {
            FindNext();
        }

        /// <summary>
        /// Public so that Enter in the find box can reuse it; with FindText "" it does nothing,
        /// otherwise a false result from the parent view shows the warning.
        /// </summary>
        public void FindNext()
        {
            if (FindText != "")
            {
                if (!m_ParentView.FindNext(FindText, CaseSensitive, WholeWord))
                {
                    MessageBox.Show(this, UI.FindAndReplaceDialog_NO_MATCHES_FOUND, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void ButtonFindPrevious_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (FindText != "")
            {
                if (!m_ParentView.FindPrev(FindText, CaseSensitive, WholeWord))
                {
                    MessageBox.Show(this, UI.FindAndReplaceDialog_NO_MATCHES_FOUND, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void ButtonReplace_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (FindText != "")
            {
                if (!m_ParentView.Replace(FindText, ReplaceText, CaseSensitive, WholeWord))
                {
                    MessageBox.Show(this, UI.FindAndReplaceDialog_NO_MATCHES_FOUND, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void ButtonReplaceAll_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (FindText != "")
            {
                // The count picks the message: 0 shows the warning, while for example 3 fills the
                // MATCHES_REPLACED format with 3.
                int replacements = m_ParentView.ReplaceAll(FindText, ReplaceText, CaseSensitive, WholeWord);
                if (replacements == 0)
                {
                    MessageBox.Show(this, UI.FindAndReplaceDialog_NO_MATCHES_FOUND, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show(this, string.Format(UI.FindAndReplaceDialog_MATCHES_REPLACED, replacements), "", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local before the null test means a handler removed between
            // the test and the call cannot leave a null delegate to invoke.
            var evt = PropertyChanged;

            if (evt != null)
            {
                evt(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }

        private void ButtonFindCount_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // A count of 0 shows the warning and returns early; any other count fills the
            // MATCHES_FOUND format.
            int CountFound = m_ParentView.FindCount(FindText, CaseSensitive, WholeWord);
            if (CountFound == 0)
            {
                MessageBox.Show(this, UI.FindAndReplaceDialog_NO_MATCHES_FOUND, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            MessageBox.Show(this, string.Format(UI.FindAndReplaceDialog_MATCHES_FOUND, CountFound), "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void FindAndReplaceDialog_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Escape pressed anywhere in the window closes the dialog.
            if (_E.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }
        }

        private void FindTextBox_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Enter in the find box runs a forward search, then moves focus to the Find Next
            // button.
            if (_E.Key == Key.Enter)
            {
                FindNext();
                findNextButton.Focus();
            }
        }
    }
}
