/*
 * Hosts the main window of a two-file comparison tool, and serves as its own data context so that
 * XAML bindings reach the view model through the MainViewModel property. The Open handler asks for
 * exactly two .cnc or .isocommand files and wraps them in a CompareParameter. When that parameter
 * reports no error, the handler passes its ExtDncFiles to MainViewModel.CreateDocumentView.
 * Buttons whose Tag carries an IView close, save or remove views from MainViewModel.Views, and two
 * collection filters split those views into top and bottom menus by Alignment. Closing the window
 * closes every view, then ends the process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Help;
using Obnotec.TISISDiff.Parameters.CompareParameter;

namespace Obnotec.TISISDiff
{
    public partial class MainWindow : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// The constructor leaves this null, so it must be assigned before any handler below runs,
        /// because each of them dereferences MainViewModel.
        /// </summary>
        private MainViewModel m_MainViewModel;
        /// <summary>
        /// Static, so one flag is shared by every window instance and can be read without a window
        /// reference; the preview key handlers set and clear it.
        /// </summary>
        public static bool KeyShiftIsDown;

        #endregion Members

        #region Properties

        public MainViewModel MainViewModel
        {
            get => m_MainViewModel;
            set
            {
                m_MainViewModel = value;
                // The name passed here must match the property name, or bindings to MainViewModel
                // will not refresh.
                OnPropertyChanged("MainViewModel");
            }
        }

        #endregion Properties
        
        #region Constructor

        public MainWindow()
        {
            InitializeComponent();

            // Pointing DataContext at the window itself lets XAML bindings resolve paths such as
            // MainViewModel.SelectedView.
            DataContext = this;
        }

        #endregion Constructor

        #region Event Handlers

        private void ButtonCloseView_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is Button button)
            {
                // The button's Tag carries the IView it acts on.
                if (button.Tag is IView view)
                {
                    view.Close();

                    // The selection is cleared when it matches the View of any listed view or
                    // sub-view, not only the one being closed. The scan runs before removal, so
                    // the closed view is still part of it.
                    foreach (IView baseView in MainViewModel.Views)
                    {
                        if (Equals(baseView.View, MainViewModel.SelectedView))
                            MainViewModel.SelectedView = null;

                        foreach (IView subView in baseView.SubViews)
                        {
                            if (Equals(subView.View, MainViewModel.SelectedView))
                                MainViewModel.SelectedView = null;
                        }
                    }

                    MainViewModel.Views.Remove(view);
                }
            }
        }

        private void Save_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is Button button && button.Tag is IView view)
            {
                view.Save();
            }
        }

        private void TopMenuViewCollection_OnFilter(object _Sender, FilterEventArgs _E)
        {
            var view = _E.Item as IView;
            // Only views aligned Top pass; the bottom filter below mirrors this for Bottom.
            _E.Accepted = view.Alignment == EnumViewAlignment.Top;
        }

        private void BottomMenuViewCollection_OnFilter(object _Sender, FilterEventArgs _E)
        {
            var view = _E.Item as IView;
            _E.Accepted = view.Alignment == EnumViewAlignment.Bottom;
        }

        private void MainWindow_OnClosing(object _Sender, CancelEventArgs _E)
        {
            // Cancel is never set, so the window always closes after each view is closed.
            foreach (IView view in MainViewModel.Views)
            {
                view.Close();
            }
        }

        private void MainWindow_OnPreviewKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Preview events tunnel down before child controls see the key, so the flag updates
            // even while a child has focus.
            if (_E.Key == Key.LeftShift || _E.Key == Key.RightShift)
            {
                KeyShiftIsDown = true;
            }
        }

        private void MainWindow_OnPreviewKeyUp(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.LeftShift || _E.Key == Key.RightShift)
            {
                KeyShiftIsDown = false;
            }
        }

        private void Open_OnClick(object _Sender, RoutedEventArgs _E)
        {
            OpenFileDialog lOpenFileDialog = new OpenFileDialog();
            lOpenFileDialog.Filter = "TISIS .cnc .isocommand|*.cnc;*.isocommand";
            lOpenFileDialog.Multiselect = true;
            lOpenFileDialog.Title = "Select two file to compare";
            bool? lResult = lOpenFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool; only true continues, and a cancelled dialog does
            // nothing.
            if (lResult == true)
            {
                // Any count other than two, for example three selected files, shows a localized
                // error and stops.
                if (lOpenFileDialog.FileNames.Length != 2)
                {
                    string lCaption = LocalizationManager.GetLocalizedString("Common_ErrorMessageBoxCaption", false);
                    MessageBox.Show(LocalizationManager.GetLocalizedString("Compare_OpenFileMustBeTwo", false), lCaption, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The first path in the dialog's FileNames becomes the original and the second
                // becomes the modified file.
                string lPathFileOriginal = lOpenFileDialog.FileNames[0];
                string lPathFileModified = lOpenFileDialog.FileNames[1];

                CompareParameter lCompareParameter = new CompareParameter(new CompareProgramParameter(lPathFileOriginal), new CompareProgramParameter(lPathFileModified));
                // When IsError is set, no view is created and this handler shows nothing.
                if (!lCompareParameter.IsError)
                {
                    MainViewModel.CreateDocumentView(lCompareParameter.ExtDncFiles);
                }
            }
        }

        private void Help_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The help window is created once and then reused; Owner is set on every call so that
            // it stays above this window.
            if (HelpWindow == null)
            {
                HelpWindow = new HelpWindow();
            }
            HelpWindow.Owner = this;
            HelpWindow.Show();
        }
        
        #endregion Event Handlers

        #region Properties

        private HelpWindow HelpWindow;

        #endregion Properties

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion INotifyPropertyChanged
        
        private void MainWindow_OnClosed(object _Sender, System.EventArgs _E)
        {
            // Ends the whole process with exit code 0 once this window has closed, taking down any
            // other open windows such as the help window.
            System.Environment.Exit(0);
        }
    }
}
