/*
 * Hosts the main window: it takes the view model, binds to itself, and routes keyboard input
 * either to window-level shortcuts or to the selected view. Window-level Undo and Redo commands
 * are always enabled and become synthetic Escape and Enter key presses fed through the same key
 * handler. The FullScreen flag drives taskbar hiding, window chrome, topmost state and right-click
 * suppression. Closing asks each closable view to close and can be cancelled. Once the window has
 * closed, it saves MRU and user settings, disposes views, stops services and ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Utilities;
using Keyboard = System.Windows.Input.Keyboard;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : INotifyPropertyChanged
    {
        #region Fields

        private MainViewModel _MainViewModel;
        private bool _FullScreen;
        #endregion Fields

        #region Constructors

        public MainWindow(MainViewModel _MainViewModel)
        {
            this.MainViewModel = _MainViewModel;
            // DataContext is the window itself, so XAML bindings reach the view model through the
            // MainViewModel property.
            DataContext = this;

            InitializeComponent();
            // Preview handlers are registered at window level, so they run before any inner
            // control handles Undo or Redo itself.
            System.Windows.Input.CommandManager.AddPreviewCanExecuteHandler(this, OnPreviewCanExecuteHandler);
            System.Windows.Input.CommandManager.AddPreviewExecutedHandler(this, OnPreviewExecutedEvent);

            //Disable the show of rightbutton menu instead of copy.
            PreviewMouseRightButtonDown += MainWindow_PreviewMouseRightButtonDown;
            PreviewMouseRightButtonUp += MainWindow_PreviewMouseRightButtonUp;

            Closed += MainWindow_Closed;
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Ends the whole process with exit code 0 as soon as the window closes.
            Environment.Exit(0);
        }


        private void OnPreviewCanExecuteHandler(object sender, CanExecuteRoutedEventArgs e)
        {
            // Undo and Redo are reported as executable and marked handled here, so they stay
            // enabled whichever control has focus.
            if (e.Command == ApplicationCommands.Undo)
            {
                e.CanExecute = true;
                e.Handled = true;
            }
            else if (e.Command == ApplicationCommands.Redo)
            {
                e.CanExecute = true;
                e.Handled = true;
            }
        }
        private void OnPreviewExecutedEvent(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Undo)
            {
                // Focus moves to FocusButton before the synthetic Escape is dispatched, so Undo
                // acts like pressing Escape in the main key handler.
                FocusButton.Focus();
                MainWindow_OnKeyDown(
                this,
                new KeyEventArgs(
                    null,
                    PresentationSource.FromDependencyObject(this),
                    0,
                    Key.Escape));

                e.Handled = true;
            }
            else if (e.Command == ApplicationCommands.Redo)
            {
                // Redo is mapped the same way, but to Enter.
                FocusButton.Focus();
                MainWindow_OnKeyDown(
                    this,
                    new KeyEventArgs(
                        null,
                        PresentationSource.FromDependencyObject(this),
                        0,
                        Key.Enter));
                e.Handled = true;
            }
        }
        /// <summary>
        /// MainViewModel
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return this._MainViewModel;
            }
            set
            {
                this._MainViewModel = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// FullScreen
        /// </summary>
        public bool FullScreen
        {
            get
            {
                return this._FullScreen;
            }
            set
            {
                this._FullScreen = value;

                // Entering full screen hides the taskbars first, then maximizes over the taskbar
                // area with no window style and keeps the window on top.
                if (this._FullScreen)
                {
                    this.HideDesktopTaskbars();
                    this.WindowState = WindowState.Maximized;
                    this.IgnoreTaskbarOnMaximize = true;
                    this.UseNoneWindowStyle = true;
                    this.Topmost = true;
                }
                else
                {
                    this.ShowDesktopTaskbars();
                    this.IgnoreTaskbarOnMaximize = false;
                    this.UseNoneWindowStyle = false;
                    this.Topmost = false;
                    // The window state goes back to Normal only after the chrome settings have
                    // been reverted.
                    this.WindowState = WindowState.Normal;
                }
            }
        }

        private void MainWindow_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // In full screen, right-button presses are swallowed at the preview stage, so no inner
            // control receives them and no context menu opens.
            if (this.FullScreen)
            {
                e.Handled = true;
            }
        }

        private void MainWindow_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.FullScreen)
            {
                e.Handled = true;
            }
        }

        private void HideDesktopTaskbars()
        {
            DesktopEnvironment.Hide(true);
        }

        private void ShowDesktopTaskbars()
        {
            DesktopEnvironment.Show();
        }

        #endregion Constructors

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local so that a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler _PropertyChanged = this.PropertyChanged;

            if (_PropertyChanged != null)
            {
                _PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion INotifyPropertyChanged Members

        #region Methods

        private void MainWindow_OnClosing(object _Sender, CancelEventArgs _E)
        {
            // ToList snapshots the closable views so that closing them cannot disturb the
            // enumeration. Each view is selected before Close is asked, and the first view that
            // refuses cancels the window closing and stops the loop.
            foreach (IView v in this.MainViewModel.Views.Where(_ => _.IsClosable).ToList())
            {
                this.MainViewModel.SelectedView = v;

                if (!v.Close())
                {
                    _E.Cancel = true;
                    break;
                }
            }

            // Borramos la clipboard para evitar que los datos queden en el sistema

            System.Windows.Clipboard.Clear();
        }

        private void MainWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // The target is the top-level view that either is selected or holds the selected view
            // among its sub-views; it is null when no view matches.
            IView _SelectedView = this.MainViewModel.Views.FirstOrDefault(_ => _ == this.MainViewModel.SelectedView || _.SubViews.Contains(this.MainViewModel.SelectedView));

            // Keyboard.Modifiers reads the live modifier state, so a synthetic key from Undo or
            // Redo is matched against whatever modifiers are actually held down.
            if (Keyboard.Modifiers == ModifierKeys.Alt && _E.Key == Key.Enter)
            {
                this.FullScreen = this.FullScreen == false;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.N)
            {
                this.MainViewModel.ShowNewProgramDialog();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.O)
            {
                this.MainViewModel.ShowOpenProgramDialog();
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.F4)
            {
                // Union keeps left-aligned menu views before right-aligned ones and drops
                // duplicates. Ctrl+F4 steps backward with wrap: with [A, B, C], A goes to C and C
                // goes to B. A target that is not in the list (index -1) also goes to the last
                // view.
                List<IView> _MainWindowViews = this.MainViewModel.Views.Where(_ => _.VisibleInMainMenu && _.Alignment == eViewAlignment.Left).ToList().Union(this.MainViewModel.Views.Where(_ => _.VisibleInMainMenu && _.Alignment == eViewAlignment.Right)).ToList();
                int _SelectedViewIndex = _MainWindowViews.IndexOf(_SelectedView);

                if (_SelectedViewIndex > 0)
                {
                    this.MainViewModel.SelectedView = _MainWindowViews[_SelectedViewIndex - 1];
                }
                else
                {
                    this.MainViewModel.SelectedView = _MainWindowViews[_MainWindowViews.Count - 1];
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.Tab)
            {
                List<IView> MainWindowViews = this.MainViewModel.Views.Where(_ => _.VisibleInMainMenu && _.Alignment == eViewAlignment.Left).ToList().Union(this.MainViewModel.Views.Where(_ => _.VisibleInMainMenu && _.Alignment == eViewAlignment.Right)).ToList();
                int _SelectedViewIndex = MainWindowViews.IndexOf(_SelectedView);

                // Ctrl+Tab steps forward with wrap: with [A, B, C], C goes to A. A target that is
                // not in the list (index -1) goes to the first view.
                if (_SelectedViewIndex < MainWindowViews.Count - 1)
                {
                    this.MainViewModel.SelectedView = MainWindowViews[_SelectedViewIndex + 1];
                }
                else
                {
                    this.MainViewModel.SelectedView = MainWindowViews[0];
                }
            }
            else if( Keyboard.Modifiers == ModifierKeys.Control && _E.Key == Key.W )
            {
                // Ctrl+W asks every closable view to close and ignores whether any of them
                // refuses.
                foreach( IView _View in this.MainViewModel.Views.Where( _ => _.IsClosable ).ToList() )
                {
                    _View.Close();
                }
            }
            else if(  _SelectedView != null )
            {
                // Any other key, including the synthetic Escape and Enter, is handed to the target
                // view.
                _SelectedView.ProcessKeyboardShortcut( _E );
            }
        }

        private void MainWindow_OnClosed(object _Sender, EventArgs _E)
        {
            // Lanzar los eventos necesarios para cerrar todos los formularios

            if (((App)System.Windows.Application.Current).HelpWindow != null)
            {
                // The help window is closed only if it exists and is not already closed.
                if (!((App)System.Windows.Application.Current).HelpWindow.IsClosed)
                {
                    ((App)System.Windows.Application.Current).HelpWindow.Close();
                }
            }

            // External pilot applications are closed only when the application rights include the
            // pilot menu option.
            if (RightManager.ApplicationRights[EnumApplicationOption.TISISPilotMenu])
            {
                foreach (var item in MainViewModel.Settings.TISISPilot.ExternalApplications)
                {
                    item.Close();
                }
            }

            // The MRU list and user settings are saved before any view, service or the view model
            // is disposed or stopped.
            MRU.MRUManager.SaveMRUStore(this.MainViewModel.MRUStore);
            SettingsManager.SaveUserSettings(this.MainViewModel.Settings);

            // Lanzar los Dispose de los Services y los datasets

            foreach (IView _View in this.MainViewModel.Views)
            {
                _View.Dispose();
            }

            foreach (Service.IService _Service in this.MainViewModel.Services)
            {
                _Service.Stop();
            }

            this.MainViewModel.Dispose();

            // Taskbars are shown again so that they return even if the window was closed in full
            // screen.
            DesktopEnvironment.Show();
        }

        private void ButtonFlightMode_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Each click flips flight mode on the network manager.
            this.MainViewModel.NetworkManager.FlightModeEnabled = this.MainViewModel.NetworkManager.FlightModeEnabled == false;
        }

        private void ButtonCurrentUser_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.UserPopup.IsOpen = true;
        }

        #endregion Methods

    }
}
