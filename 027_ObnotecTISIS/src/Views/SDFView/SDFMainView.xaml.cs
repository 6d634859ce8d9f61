/*
 * Hosts the SDF control as a non-closable view docked at the bottom of the main window. Initialize
 * takes the local NC controller from the first NCControllerService and follows its NCState. When
 * that state becomes Ok the control is shown, provided the view is selected. It is stopped when
 * the controller stops answering or goes from Ok to Busy. Show and the Loaded handler read
 * NCController, so Initialize must have set it first.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Obnotec.TISIS.Services.Focas;
using Obnotec.TISIS.Services.Focas.Configuration;

namespace Obnotec.TISIS.Views.SDFView
{
    /// <summary>
    /// Interaction logic for SDFMainView.xaml
    /// </summary>
    public partial class SDFMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
    {
        #region Private Properties

        private MainViewModel _mainViewModel;

        private bool _visibleInMainMenu;

        private bool _isSelected;

        private NCController _nCController;

        /// <summary>
        /// Starting at NoAnswer means the first Ok report counts as a change and can show the
        /// control.
        /// </summary>
        private EnumNCState _lastState = EnumNCState.NoAnswer;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public SDFMainView()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return "SDF"; }
        }

        public UserControl View
        {
            get { return this; }
        }

        public UserControl MenuBar
        {
            get 
            {
                // Each read builds a new menu bar linked back to this view and its view model.
                return new SDFMenuBar() { MainViewModel = MainViewModel, SDFMainView = this };
            }
        }

        public void Show()
        {
            // When the state is not Ok the control stays hidden; the state handler shows it later.
            if (NCController.NCState == EnumNCState.Ok)
            {
                this.SDFControl.Show();
            }
        }

        public void Hide()
        {
            this.SDFControl.Hide();
        }

        public bool IsClosable
        {
            get { return false; }
        }

        public bool Close()
        {
            return false;
        }

        public bool VisibleInMainMenu
        {
            get
            {
                return _visibleInMainMenu;
            }
            set
            {
                _visibleInMainMenu = value;
                OnPropertyChanged("VisibleInMainMenu");
            }
        }

        public EnumViewAlignment Alignment
        {
            get { return EnumViewAlignment.Bottom; }
        }

        public ImageSource Image 
        {
            get 
            {
                // A new bitmap is built on every read. Image and ImageSelected both point at
                // SDFOff in the Obnotec.TISIS assembly, so selection does not change the icon.
                BitmapImage source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("/Obnotec.TISIS;component/Images/SDFOff.png", UriKind.Relative);
                source.EndInit();
                return source;
            } 
        }

        public ImageSource ImageSelected 
        {
            get
            {
                BitmapImage source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri("/Obnotec.TISIS;component/Images/SDFOff.png", UriKind.Relative);
                source.EndInit();
                return source;
            }
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            // If no NCControllerService is registered, NCController stays unset and no state
            // changes are followed.
            var ncControllerService = this.MainViewModel.Services
                .OfType<NCControllerService>()
                .FirstOrDefault();

            if (ncControllerService != null)
            {
                this.NCController = ncControllerService.LocalController;

                this.NCController.PropertyChanged += this.NCController_PropertyChanged;
            }
        }

        private void NCController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NCState")
            {
                // Repeated reports of the same state are ignored.
                if (this.NCController.NCState != this._lastState)
                {
                    // The SDF is stopped when the controller reaches NoAnswer from any state, or
                    // Busy straight after Ok. NoAnswer followed by Busy neither stops nor shows
                    // it.
                    if (this.NCController.NCState == EnumNCState.NoAnswer || 
                        (this.NCController.NCState == EnumNCState.Busy && this._lastState == EnumNCState.Ok))
                    {
                        this.SDFControl.StopSDF();

                        // After stopping, focus and activation go back to the main window.
                        bool result = Application.Current.MainWindow.Focus();
                        Application.Current.MainWindow.Activate();
                    }
                    else
                    {
                        if (this.NCController.NCState == EnumNCState.Ok)
                        {
                            // An unselected view is not shown here; its own Show call handles that
                            // later.
                            if (this.IsSelected)
                            {
                                this.SDFControl.Show();
                            }
                        }
                    }

                    // The state is recorded on every change, including changes that trigger
                    // nothing.
                    this._lastState = this.NCController.NCState;
                }
            }
        }

        public NCController NCController 
        {
            get
            {
                return this._nCController;
            }
            set
            {
                this._nCController = value;
                OnPropertyChanged("NCController");
            }
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return this._mainViewModel;
            }
            set
            {
                this._mainViewModel = value;
                OnPropertyChanged("MainViewModel");
            }
        }

        private void SDFMainView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            if (this.NCController.NCState == EnumNCState.Ok)
            {
                this.SDFControl.Show();
            }
        }

        /// <summary>
        /// Only the SDF control is disposed here.
        /// </summary>
        public void Dispose()
        {
            SDFControl.Dispose();
        }

        /// <summary>
        /// Each read returns a new empty collection, so the view has no subviews.
        /// </summary>
        public ObservableCollection<IView> SubViews { get { return new ObservableCollection<IView>(); } }

        public bool IsChildExpanded { get { return false; } }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Keyboard shortcuts are ignored by this view.
        /// </summary>
        public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
        {
        }

        public void SendKeyToSDF(string _Key)
        {
            this.SDFControl.SendKey(_Key);
        }

        public MahApps.Metro.Controls.WindowCommands LeftWindowCommands
        {
            // Each read gives new empty window commands, so the view adds none.
            get { return new MahApps.Metro.Controls.WindowCommands(); }
        }

        public MahApps.Metro.Controls.WindowCommands RightWindowCommands
        {
            get { return new MahApps.Metro.Controls.WindowCommands(); }
        }

        public void SetInputFocus()
        {
            this.SDFControl.SetInputFocus();
        }

        public MahApps.Metro.Controls.FlyoutsControl Flyouts
        {
            get { return new MahApps.Metro.Controls.FlyoutsControl(); }
        }

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
