/*
 * Ribbon Home tab whose button click handlers send file, source, compare, zone and subprogram
 * commands to the MainWindow found from this control. Most handlers make a single MainWindow call.
 * The TTFTX handler first asks for a .tspk or .txt file. The retrieve handler checks for a DNC
 * device, lets the user pick a program and builds a file name from its first channel's CNC path.
 * The subprogram manager handler checks a user right first.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Text;
using System.Xml.XPath;
using Obnotec.TISIS.IntegrationServices.Monitoring;
using Obnotec.TISIS.Controls.RetrieveNCProgram;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.StringExtension;

namespace Obnotec.TISIS.Controls.Ribbon
{
    /// <summary>
    ///     Logique d'interaction pour HomeTabItem.xaml
    /// </summary>
    public partial class HomeTabItem : TabItem
    {
        public HomeTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default and two-way binding by default, so a binding on
        /// MainViewModel writes back to its source without stating Mode.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(HomeTabItem),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainWindow.GetMainWindow(this).OpenFile();
        }

        private void ButtonOpenTTFTX_OnClick(object _Sender, RoutedEventArgs _E)
        {
            OpenFileDialog lDlg = new OpenFileDialog
            {
                Filter = "tspk files(*.tspk)|*.tspk|txt files (*.txt)|*.txt",
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false,
                AddExtension = true,
                RestoreDirectory = true
            };

            bool? lResult = lDlg.ShowDialog();
            // Only an explicit false cancels; a null dialog result still goes on to open the file
            // name.
            if (lResult != null && lResult == false)
                return;

            MainWindow.GetMainWindow(this).Open(lDlg.FileName);
        }

        private void ButtonNew_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The parameterless call creates a plain source; the subprogram button passes true
            // instead.
            MainWindow.GetMainWindow(this).NewSource();
        }

        public MainViewModel MainViewModel
        {
            get => (MainViewModel)GetValue(MainViewModelProperty);
            set => SetValue(MainViewModelProperty, value);
        }

        private void ButtonOpenCatalog_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainWindow.GetMainWindow(this).OpenFileDialog();
        }

        private void ButtonCompare_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainWindow.GetMainWindow(this).CompareFileDialog(null);
        }

        private void ButtonOpenZone_OnClick(object sender, RoutedEventArgs e)
        {
            MainWindow.GetMainWindow(this).GetZoneFileDialog();
        }

        private void ButtonRetrieve_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // On failure, error holds a key that the else branch localizes and shows.
            if (DncHelper.TryGetDncDevice(MainWindow.GetMainWindow(this).DeviceSettings, out string error))
            {
                SelectNCProgramDialog selectDialog = new SelectNCProgramDialog(MainWindow.GetMainWindow(this).DeviceSettings);
                selectDialog.Owner = MainWindow.GetMainWindow(this);
                // Set before showing the dialog; whatever value it holds after the dialog closes
                // is passed to RetrieveFile.
                selectDialog.IsGetWholeFile = true;
                if (selectDialog.ShowDialog() == true)
                {
                    NCProgramInfo program = selectDialog.SelectedNCProgramInfo;

                    // Only the first channel's path is used, so a program with no channels would
                    // throw here.
                    string barePath = program.Channels.First().CNCPath;
                    //only keep everything between the back slashes
                    if (barePath.IndexOf('\\') > 0)
                        barePath = barePath.Substring(1, barePath.IndexOf('\\', 1));

                    // Removes every O or o, then edge backslashes and a trailing pipe, so "\O1234"
                    // becomes "1234".
                    barePath = barePath.Replace("O", "").Replace("o", "").TrimEnd('\\').TrimStart('\\').TrimEnd('|');

                    // Names the extension check rejects get ".NC" appended.
                    if (!barePath.IsValidNCProgramName())
                        barePath += ".NC";

                    MainWindow.GetMainWindow(this).RetrieveFile(program.ProgramNumber, selectDialog.IsGetWholeFile, barePath);
                }
            }
            else
            {
                MessageBoxResult result = MessageBox.Show(StringLocalizer.GetString(error), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void ButtonNewSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainWindow.GetMainWindow(this).NewSource(true);
        }

        private void ButtonOpenSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainWindow.GetMainWindow(this).OpenSubProgram();
        }

        private void ButtonManageSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Users without library-setting access get a localized warning and the manager dialog
            // never opens.
            if (!TISIS.UserRights.UserRights.Instance.HasRight(Right.EnumApplicationOption.UserCanAccessLibrarySetting))
            {
                MessageBoxResult lResult = MessageBox.Show(this, StringLocalizer.Instance.GetLocalizedString("UserRightNoAccess"),
                    StringLocalizer.Instance.GetLocalizedString("WARNING"), MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            // Open source subroutine
            bool? result = new SubProgramManagerDialogView(MainWindow.GetMainWindow(this)).ShowDialog();
        }
	}
}
