/*
 * Implements the first wizard screen. A new file moves the StepManager on with code 0 and no
 * shared objects. A file picked in a dialog or from the recent-files list moves it on with code 1
 * and one shared object named FileName that holds the path. Hover and context-menu handlers
 * highlight list item grids with the theme accent brush. m_SelectedGrid tracks the grid whose menu
 * is open, so its highlight stays and clicks on other items are ignored meanwhile. Its step
 * members share nothing, and its reset and dispose methods do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ISOTracer.Controls.Wizard;
using ISOTracer.Data;
using ISOTracer.MRU;
using ISOTracer.Steps;
using ISOTracer.Windows;
using Obnotec.TISIS.Localization;
using MahApps.Metro;
using System.Diagnostics;
using ISOTracer.Drawing.Canvas;
using System.IO;

namespace ISOTracer.Views.Welcome
{
    /// <summary>
    /// Interaction logic for WelcomeScreenView.xaml
    /// </summary>
    public partial class WelcomeScreenView : IStepView, IResettable, IDisposable
    {
        /// <summary>
        /// The list item grid whose context menu is open, or null when no menu is open.
        /// </summary>
        private Grid m_SelectedGrid;

        public WelcomeScreenView()
        {
            // Set before InitializeComponent so bindings in the XAML resolve against this view.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Click handlers call NextStep on it without a null check, so it must be assigned before
        /// the screen is used.
        /// </summary>
        public StepManager StepManager { get; set; }

        #region Events

        private void NewFileButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            StepManager.NextStep(new StepResult(0, new SharedObject[0]));
        }

        private void OpenFileButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            string fileName;
            // Moves on only when OpenFile returns true and supplies the chosen path.
            if (ISOTracerManager.Instance.OpenFile(out fileName))
            {
                StepManager.NextStep(new StepResult(1, new[]
                {
                    new SharedObject()
                    {
                        PropertyName = "FileName",
                        Object = fileName
                    }
                }));
            }
        }

        private void MRUFileItemOnMouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            var fe = _Sender as FrameworkElement;
            if (fe == null) return;

            // While a context menu is open on one item, clicks on other items do nothing; the item
            // that owns the menu can still be opened.
            if (m_SelectedGrid != null && m_SelectedGrid != fe) return;

            // The item's Tag holds the file path passed on as FileName.
            if (fe.Tag != null)
            {
                StepManager.NextStep(new StepResult(1, new[]
                {
                    new SharedObject()
                    {
                        PropertyName = "FileName",
                        Object = fe.Tag.ToString()
                    }
                }));
            }
        }

        private void SelectGrid(Grid _Grid)
        {
            // The brush comes from the main window's theme; if the resource is not a
            // SolidColorBrush, the cast gives null and the grid is left with no background.
            _Grid.Background = ThemeManager.GetResourceFromAppStyle(Application.Current.MainWindow, "AccentColorBrush") as System.Windows.Media.SolidColorBrush;
        }

        private void UnselectGrid(Grid _Grid)
        {
            _Grid.Background = null;
        }

        private void MRUItemOnMouseEnter(object _Sender, MouseEventArgs _E)
        {
            var grid = _Sender as Grid;
            if (grid == null) return;

            SelectGrid(grid);
        }

        private void MRUItemOnMouseLeave(object _Sender, MouseEventArgs _E)
        {
            var grid = _Sender as Grid;
            if (grid == null) return;

            // Keeps the highlight while this grid's menu is open; the closing handler removes it.
            if (!grid.ContextMenu.IsOpen)
            {
                UnselectGrid(grid);
            }
        }

        private void MRUItemOnContextMenuOpening(object _Sender, ContextMenuEventArgs _E)
        {
            // Clears the previous item's highlight before a new item becomes the selected one.
            if (m_SelectedGrid != null)
            {
                UnselectGrid(m_SelectedGrid);
            }

            var grid = _Sender as Grid;
            if (grid == null) return;

            m_SelectedGrid = grid;

            SelectGrid(m_SelectedGrid);
        }

        private void MRUItemOnContextMenuClosing(object _Sender, ContextMenuEventArgs _E)
        {
            var grid = _Sender as Grid;
            if (grid == null) return;

            // Also clears m_SelectedGrid, so clicks on every item work again.
            UnselectGrid(grid);
            m_SelectedGrid = null;
        }

        private void OpenFileLocationMenuItemOnClick(object _Sender, RoutedEventArgs _E)
        {
            var fe = _Sender as FrameworkElement;
            if (fe == null) return;

            if (fe.Tag != null)
            {
                var path = fe.Tag.ToString();
                // Only existing paths open explorer.exe. For C:\a\b.txt the arguments are /select,
                // "C:\a\b.txt", which opens the folder with that file selected.
                if (File.Exists(path))
                {
                    var startInfo = new ProcessStartInfo()
                    {
                        FileName = "explorer.exe",
                        Arguments = "/select, \"" + path + "\""
                    };

                    new Process()
                    {
                        StartInfo = startInfo
                    }.Start();
                }
            }
        }

        private void ClearMRUFileButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Empties the whole recent-files list.
            MRUManager.InstanceOf.Clear();
        }

        private void SettingsButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            Window settingsWindows = new SettingsWindow();
            settingsWindows.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the settings window closes; setting Owner keeps it tied to
            // the main window.
            settingsWindows.ShowDialog();
        }

        private void DeleteFromMRUListMenuItemOnClick(object _Sender, RoutedEventArgs _E)
        {
            var fe = _Sender as FrameworkElement;
            if (fe == null) return;

            if (fe.Tag != null)
            {
                string fileName = fe.Tag.ToString();
                // Removes the entry matching the item's path from the recent-files list.
                MRUManager.InstanceOf.Remove(fileName);
            }
        }

        #endregion

        #region IStepView implementation

        public string WindowTitle => LocalizationManager.GetLocalizedString("ISOTracerWelcomeViewTitle");

        public void OnNavigateTo(int _CodeResult, SharedObject[] _Results)
        {            
        }

        public SharedObject[] GetSharedObject()
        {
            // This screen passes nothing to the next step.
            return null;
        }

        #endregion

        #region IResettable implementation

        public void Reset()
        {
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {

        }

        #endregion
    }
}
