/*
 * A WPF menu bar control that turns button clicks into dialogs and actions on the shared main view
 * model. Settings opens the machine setup dialog, add article opens a modal article package window
 * for a chosen cassette template file, and exit closes the application's main window. Connect
 * machine collects a machine in a dialog, then asks the discovery service to connect on a pool
 * thread. A host sets MainViewModel and MachinePlantView, and the handlers read MainViewModel when
 * clicked.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Monitoring;
using Microsoft.Win32;
using Obnotec.TISIS.Monitoring.Data.RoS;
using Obnotec.TISIS.ISOAnalyzer;
using GongSolutions.Wpf.DragDrop.Utilities;
using Obnotec.TISIS.Service.Print.CardPrinter.Data;
using Obnotec.TISIS.Service.Print.CardPrinter.FileProcessingIO;
using System.Diagnostics.Eventing.Reader;
using Encryptor;
using PreventiveMaintenance.Controls.Controls.DataSetList;
using System.Windows.Controls.Primitives;
using Obnotec.TISIS.Controls.CustomContextMenu;
using Obnotec.TISIS.Controls.AddMachine;
using Obnotec.TISIS.Controls.Overview.Usb;
using Obnotec.TISIS.Logs.LoggingSystem.Enums;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineLogger;
using SolroTro.Client.Discovery;
using Obnotec.TISIS.Controls.AddNewArticlePackages;

namespace Obnotec.TISIS.Views.MonitorView.MachinePlant
{
    /// <summary>
    /// Interaction logic for MachinePlantMenuBar.xaml
    /// </summary>
    public partial class MachinePlantMenuBar : UserControl, INotifyPropertyChanged
    {
        #region Constructors

        public MachinePlantMenuBar()
        {
            InitializeComponent();
            // Bindings in the XAML then resolve against this control's own properties, and a
            // DataContext set by a parent no longer flows into this control.
            DataContext = this;
        }
        #endregion

        #region DependencyProperties

        /// <summary>
        /// Defaults to null until a host sets it; a change causes a re-render.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(MachinePlantMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MachinePlantViewProperty =
    DependencyProperty.Register("MachinePlantView", typeof(MachinePlantView), typeof(MachinePlantMenuBar),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public MachinePlantView MachinePlantView
        {
            get
            {
                return (MachinePlantView)GetValue(MachinePlantViewProperty);
            }
            set
            {
                SetValue(MachinePlantViewProperty, value);
            }
        }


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
        #endregion

        #region Event

        /// <summary>
        /// Settings-Button: Opens Settings Dialog
        /// </summary>
        /// <param name="_Sender">UI Element which triggers event</param>
        /// <param name="_E">Args</param>
        private void ButtonSettings_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Hands the current MainViewModel to the setup dialog.
            Preferences.MachineSetup.MachineSetupDialog.Open(MainViewModel);
        }

        /// <summary>
        /// Add Article Button Onclick
        /// </summary>
        private void ButtonAddArticle_OnClick(object _Sender, RoutedEventArgs _E) {
            var dialog = new OpenFileDialog();
            // Only the starting folder, under the eHome root; the user can still browse elsewhere.
            dialog.InitialDirectory = GlobalVariables.eHome + @"\Fanuc\TemplateLib\Cassettes";
            dialog.Multiselect = false;

            // Short-circuits in order: cancelling stops before FileName is read, a name such as
            // "A_TBH_1.xml" is skipped, and so is any file that PackagesManager reports as package
            // designs.
            if (dialog.ShowDialog() == true && !dialog.FileName.Contains("_TBH_") && PackagesManager.CheckIfIsPackageDesigns(dialog.FileName) == false) {
                AddNewArticlePackage articlePackagesWindow = new AddNewArticlePackage();
                articlePackagesWindow.Owner = Window.GetWindow(this);
                // The new window binds against this menu bar, so it can reach MainViewModel
                // through it.
                articlePackagesWindow.DataContext = this;
                // Keeps only the bare name, so "...\Cassettes\A12.xml" becomes "A12".
                articlePackagesWindow.TemplateCassettesFileName = System.IO.Path.GetFileNameWithoutExtension(dialog.FileName);

                // Show window modally
                articlePackagesWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Button Exit Onclick
        /// </summary>
        private void ButtonExit_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Closes the application's main window rather than whichever window hosts this
            // control.
            Application.Current.MainWindow.Close();
        }

        private void ButtonConnectMachine_OnClick(object _Sender, RoutedEventArgs _E)
        {
            AddMachineDialog lDialog = new AddMachineDialog();
            lDialog.Owner = Window.GetWindow(this);

            bool? lRes = lDialog.ShowDialog();
            // A null result (closed without a result) and false both skip the connect.
            if (lRes.HasValue == true && lRes.Value == true)
            {
                // Read here on the UI thread, because a dependency property can only be read on
                // its owning thread; the pool thread below uses these copies.
                var machinePlantViewModel = MainViewModel;
                var machinePlantDispatcher = Dispatcher;
                if (machinePlantViewModel == null)
                    return;
                
                ThreadStart threadStart = () =>
                {
                    // Every exception is caught inside the work item, so none escapes on the pool
                    // thread.
                    try
                    {
                        TRIMachine machine = lDialog.Machine;
                        
                        // Uses the first discovery service among the view model's service objects;
                        // with none, nothing is attempted.
                        var dcService = machinePlantViewModel.ServiceObjects.OfType<SolroTroDiscoveryService>().FirstOrDefault();
                        if (dcService != null)
                        {
                            // MachineNr must parse as an int; text such as "M7" throws
                            // FormatException, which lands in the catch below.
                            TRIServerInfos serverInfos = new TRIServerInfos(machine.ServiceIP, machine.ServicePort, int.Parse(machine.MachineNr));
                            dcService.TryConnect(serverInfos);
                        }
                    }
                    catch (Exception)
                    {
                        machinePlantDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                        {

                        });
                    }
                };
                // Runs the connect attempt off the UI thread, so the click handler returns at
                // once.
                ThreadPool.QueueUserWorkItem((_Args) =>
                {
                    threadStart();
                });
            }
        }
       
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// The event that is triggered if a value of a var changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to trigger the <see cref="PropertyChanged"/>-Event
        /// </summary>
        /// <param name="_PropertyName">The property name.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Through CallerMemberName, a call from a property setter passes that property's name;
            // with no subscribers nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
