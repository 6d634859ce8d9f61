/*
 * Shows machines through the "MachinesViewSource" collection view, filtered by a combo box choice
 * of All, CAD or Failure. A click on a machine button opens that machine in the monitor view. The
 * constructor reads two monitoring rights, fills and selects the combo, and subscribes to two
 * rights-changed events that only Dispose removes. When MainViewModel is assigned, the tile takes
 * the filter mode stored in its TrayPlant model. Each later combo change refreshes the view and
 * writes the mode back to that model. Rights, choices and filter are exposed for binding through
 * PropertyChanged.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Right;
using static Obnotec.TISIS.Settings.Configuration.GeneralSettings;
using Obnotec.TISIS.Views.MonitorView;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Manager;

namespace Obnotec.TISIS.Controls.Tiles
{
    /// <summary>
    /// Interaction logic for MachinePlantTile.xaml
    /// </summary>
    public partial class MachinePlantTile : Tile, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Backs SelectedFilter; the filter callback reads it for every item, so a change only
        /// shows after the view is refreshed.
        /// </summary>
        private FilterMode filterMode;
        private bool applicationRightMonitor;
        private bool userRightMonitor;
        private ObservableCollection<FilterMode> cbChoices;

        public MachinePlantTile()
        {
            InitializeComponent();

            // Both rights are read once here and re-read by the two change handlers below.
            UserRightMonitor = UserRightsManager.Instance.CheckRight(UserRightsEnum.Monitoring);
            ApplicationRightMonitor = RightManager.Instance.UserProfile.IsAccessible(EnumApplicationOption.MonitorSurveillance);

            CbChoices = new ObservableCollection<FilterMode>();

            // The handler is attached before SelectedItem is set below, so that assignment already
            // runs Selector_OnSelectionChanged; MainViewModel is still null then, so nothing is
            // written to TrayPlant.
            filterComboBox.ItemsSource = CbChoices;
            filterComboBox.SelectionChanged += Selector_OnSelectionChanged;

            CbChoices.Add(FilterMode.All);
            CbChoices.Add(FilterMode.CAD);
            CbChoices.Add(FilterMode.Failure);

            // All was just added, so this yields All; for a missing value FirstOrDefault would
            // give the enum's default instead.
            SelectedFilter = CbChoices.FirstOrDefault(_Cbf => _Cbf == FilterMode.All);

            filterComboBox.SelectedItem = SelectedFilter;

            // RightsChanged is a static event, so it keeps this tile reachable until Dispose
            // unsubscribes it.
            UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;
            RightManager.Instance.RightChanged += RightManagerOnRightChanged;
        }

        #region Propriétés de dépendences

        /// <summary>
        /// Assigning the view model runs PropertyChangedCallback, which pulls the stored filter
        /// from the model into the combo.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register("MainViewModel", typeof (MainViewModel), typeof (MachinePlantTile),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, PropertyChangedCallback));

        /// <summary>
        /// Evénement sur le changement du modèle de vue
        /// </summary>
        /// <param name="_DependencyObject"></param>
        /// <param name="_DependencyPropertyChangedEventArgs"></param>
        private static void PropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            MachinePlantTile tile = _DependencyObject as MachinePlantTile;

            if (tile != null)
            {
                // A null or non-MainViewModel value leaves the current filter unchanged.
                if (_DependencyPropertyChangedEventArgs.NewValue is MainViewModel mainViewModel &&
                    mainViewModel != null)
                {
                    // If the stored mode is not one of the three choices, FirstOrDefault returns
                    // the enum's default value.
                    FilterMode defaultFilterMode = tile.CbChoices.FirstOrDefault(_Cbf => _Cbf == mainViewModel.GetModel<TrayPlant>().GetFilterMode());

                    tile.SelectedFilter = defaultFilterMode;

                    // When this differs from the current selection, SelectionChanged fires,
                    // refreshing the view and writing the same mode back to TrayPlant; when it is
                    // equal, no event and no refresh occur.
                    tile.filterComboBox.SelectedItem = tile.SelectedFilter;
                }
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

        /// <summary>
        /// The setter raises PropertyChanged even for an equal value and does not refresh the
        /// machine view itself.
        /// </summary>
        public FilterMode SelectedFilter 
        { 
            get{ return this.filterMode;}
            set
            {
                this.filterMode = value;
                OnPropertyChanged();

            }
        }

        private void RightManagerOnRightChanged(object _Sender, EventArgs _EventArgs)
        {
            ApplicationRightMonitor = RightManager.Instance.UserProfile.IsAccessible(EnumApplicationOption.MonitorSurveillance);
        }
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            UserRightMonitor = UserRightsManager.Instance.CheckRight(UserRightsEnum.Monitoring);
        }

        public bool ApplicationRightMonitor
        {
            get { return applicationRightMonitor; }
            set
            {
                applicationRightMonitor = value;
                OnPropertyChanged();
            }
        }
        public bool UserRightMonitor
        {
            get { return userRightMonitor; }
            set
            {
                userRightMonitor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Evénement de filtrage de TRIMachine
        /// (Permet d'afficher en fonction du filtre)
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void MachinesViewSource_OnFilter(object _Sender, FilterEventArgs _E)
        {
            // Worked case: a machine with a non-null status that is not LinkFailure and
            // IsProduction false is shown under CAD whatever IsOnline is, and hidden under
            // Failure, which needs both IsProduction and IsFailure.
            TRIMachine machine = _E.Item as TRIMachine;

            if (machine != null)
            {
                if (machine.Status != null) //Si la donnée est null, aucun des deux filtres ne fonctionnenera, on cache donc systématiquement les machines déconnectées.
                {
                    if (machine.Status.Type != StatusCodeEnum.LinkFailure)
                    {
                        if (SelectedFilter == FilterMode.All) // On affiche toutes les machines connectées
                        {
                            _E.Accepted = machine.IsOnline; 
                        }
                        else if (SelectedFilter == FilterMode.CAD) // On affiche les machines connectées et celles qui sont hors production
                        {
                            _E.Accepted = !machine.IsProduction; 
                        }
                        else
                        {
                            _E.Accepted = machine.IsProduction && machine.IsFailure; // On affiche les machines connectées, hors pause et en défaut.
                        }
                        
                    }
                    else
                    {
                        _E.Accepted = false; // Pas d'affichage car machine déconnectée.
                    }
                }
                else
                {
                    _E.Accepted = false; // Pas d'affichage car la donnée manque.
                }
            }
            else
            {
                _E.Accepted = false; // Pas de données donc on affiche rien.
            }
        }

        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ButtonMachine_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Nothing happens unless a view model exists and one of its SelectedChild entries is a
            // MonitorMainView.
            if (MainViewModel != null)
            {
                //Récupération de la fenêtre.
                MonitorMainView ownerForm = MainViewModel.SelectedChild.OfType<MonitorMainView>().FirstOrDefault();

                if (ownerForm != null)
                {
                    // The clicked button's DataContext is the machine row; if it is not a
                    // TRIMachine, null is passed on.
                    ownerForm.SetSelectedMachine((_Sender as Button).DataContext as TRIMachine);

                    //-- Actualisation de la barre de contrôle.
                    MainViewModel.SelectedView = ownerForm;
                }   
            }
        }

        /// <summary>
        /// Liste des choix découlant du filtre a appliquer sur les TRIMachines
        /// </summary>
        public ObservableCollection<FilterMode> CbChoices
        {
            get
            {
                return cbChoices;
            }
            set
            {
                cbChoices = value;
                OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first keeps the null check and the call on the same handler
            // list even if a subscriber leaves in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region Evénement

        /// <summary>
        /// Changement de choix du filtre sur les machines de la tuile
        /// </summary> 
        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // This requires a FilterMode to be selected, since the unboxing cast cannot take a
            // null item.
            SelectedFilter = (FilterMode)(_Sender as ComboBox).SelectedItem;

            // The filter result is not recomputed on its own when SelectedFilter changes; Refresh
            // makes the view call MachinesViewSource_OnFilter again for every machine.
            CollectionViewSource machinesViewSource =
                      (CollectionViewSource)Resources["MachinesViewSource"];

            if (machinesViewSource != null)
            {
                if (machinesViewSource != null)
                {
                    var machinesView = machinesViewSource.View;

                    machinesView?.Refresh();
                }
            }

            if (MainViewModel != null)
            {
                // Storing the choice in TrayPlant lets a tile later given the same view model
                // restore it in PropertyChangedCallback.
                MainViewModel.GetModel<TrayPlant>().SetFilterMode(SelectedFilter);
            }
        }

        /// <summary>
        /// Calling this more than once is harmless, because removing a handler that is not
        /// subscribed has no effect.
        /// </summary>
        public void Dispose()
        {

            UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
            RightManager.Instance.RightChanged -= RightManagerOnRightChanged;
        }
        #endregion
    }
}
