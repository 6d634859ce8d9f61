/*
 * Code-behind for the menu bar, which starts comparisons and opens help. The Open handler asks for
 * two program files, with one or two file dialogs, and wraps each path in a
 * CompareProgramParameter. These are paired in a CompareParameter, and if it reports no error its
 * files go to the bound MainViewModel to open a document view. The Help handler shows one help
 * window that is kept on the same view model. Both handlers use MainViewModel, so it must be bound
 * before either button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using Obnotec.TISISDiff.Help;
using Obnotec.TISISDiff.Parameters.CompareParameter;
using MessageBox = System.Windows.MessageBox;

namespace Obnotec.TISISDiff.Menu
{
    /// <summary>
    /// Logique d'interaction pour MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        public MenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to null and binds two-way unless a binding says otherwise, so the host's view
        /// model flows into this control.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(MenuView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)GetValue(MainViewModelProperty);
            }
            set
            {
                SetValue(MainViewModelProperty, value);
            }
        }

        private void Open_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // One filter string lists both the TISIS and CAM part-program formats. Multiselect
            // lets the user pick both files in one go.
            var _OpenFileDialog = new Microsoft.Win32.OpenFileDialog() { Filter = $"{Properties.Resources.TISIS_PART_PROGRAM};{Properties.Resources.PART_PROGRAM_CAM_FORMAT};", Multiselect = true, Title = LocalizationManager.GetLocalizedString("COMPARE_CHOOSE_FILES_TO_COMPARE") };
            if (_OpenFileDialog.ShowDialog() == true)
            {
                string _PathLeft = "";
                string _PathRight = "";
                // Picking a single file makes it the left side. The same dialog is then reopened
                // in single-select mode for the right side, and cancelling it abandons the whole
                // comparison.
                if (_OpenFileDialog.FileNames.Length < 2)
                {
                    _PathLeft = _OpenFileDialog.FileNames[0];
                    _OpenFileDialog.Multiselect = false;
                    _OpenFileDialog.Title = LocalizationManager.GetLocalizedString("COMPARE_CHOOSE_FILE_TO_COMPARE");
                    if (_OpenFileDialog.ShowDialog() == false)
                    {
                        return;
                    }
                    _PathRight = _OpenFileDialog.FileNames[0];
                }
                else if (_OpenFileDialog.FileNames.Length == 2)
                {
                    // With exactly two files, the left and right sides follow the order of
                    // FileNames.
                    _PathLeft = _OpenFileDialog.FileNames[0];
                    _PathRight = _OpenFileDialog.FileNames[1];
                }
                else if (_OpenFileDialog.FileNames.Length > 2)
                {
                    var _Title = LocalizationManager.GetLocalizedString("COMPARE_TOO_MUCH_FILE_TITLE");
                    var _Result = MessageBox.Show(LocalizationManager.GetLocalizedString("COMPARE_TOO_MUCH_FILE_MESSAGE"), _Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Each CompareProgramParameter checks its file as it is built and shows its own
                // error box, so this handler only needs to test IsError.
                var _ParamComp = new CompareParameter(
                    new CompareProgramParameter(_PathLeft),
                     new CompareProgramParameter(_PathRight)
                     );

                if (!_ParamComp.IsError)
                    this.MainViewModel.CreateDocumentView(_ParamComp.ExtDncFiles);
            }
        }

        private void Help_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The window is created lazily and kept on the view model, so later clicks reuse it.
            // Its owner is set again on each click.
            if (MainViewModel.HelpWindow == null)
            {
                MainViewModel.HelpWindow = new HelpWindow();
            }
            MainViewModel.HelpWindow.Owner = Application.Current.MainWindow;
            MainViewModel.HelpWindow.Show();
        }
    }
}
