#region Using

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using JetBrains.Annotations;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Controls.PartVariable.Controls;
using Obnotec.TISIS.Database.PartVariableRules;
using TISIS.UserRights.Data.Right;

#endregion

namespace Obnotec.TISIS.Controls.PartVariable.MachinePartConstant
{
    /// <summary>
    ///     Logique d'interaction pour MachinePartConstantControl.xaml
    /// </summary>
    public partial class MachinePartConstantControl : UserControl, INotifyPropertyChanged, IPartVariable, IDisposable
    {
        #region Fields

        #region PrivateFields

        /// <summary>
        /// Indicates if the modification on the data are enabled.
        /// </summary>
        private bool m_ModificationEnabled;

        /// <summary>
        /// Liste des différents niveaux de la variable machine (usinage, modèle etc.)
        /// </summary>
        private ObservableCollection<PartVariableValue> m_PartVariables;

        /// <summary>
        /// Objet gérant les dépendances et les descriptions des variables 
        /// </summary>
        private PartVariableRulesBase m_PartVariableRules;

        /// <summary>
        /// Catégorie de la variable machine pour les comparaisons.
        /// </summary>
        private EnumVariableCategory m_Category;

        /// <summary>
        /// Nom de la catégorie de la variable machine localisé (utilisateur)
        /// </summary>
        private string m_CategoryLocalisedName;

        /// <summary>
        /// Unité de mesure de la variable machine
        /// </summary>
        private EnumUnit m_Unit;

        /// <summary>
        /// Référence pour le MainViewModel
        /// </summary>
        private MainViewModel m_MainViewModel;

        /// <summary>
        /// Index de la variable machine actuelle dans le groupe.
        /// </summary>
        private int m_SelectedVariable;

        /// <summary>
        /// Current tooltip Visible.
        /// </summary>
        private ToolTip m_CurrentToolTip;

        /// <summary>
        /// Timer to close the tooltip
        /// </summary>
        private Timer m_TimerOpenToolTip;

        /// <summary>
        /// Part File From Database
        /// </summary>
        private PartFile m_PartFile;

        #endregion //PrivateFields

        #endregion //Fields

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MachinePartConstantControl()
        {
            // Rights are read before InitializeComponent so the first binding of the restore
            // images sees the current value.
            ModificationEnabled = UserRightsManager.HasRight(UserRightsEnum.EditPartVariable);

            //Init the component
            InitializeComponent();
            // The control is its own DataContext, so the PartVariables binding in the XAML
            // resolves against this instance.
            DataContext = this;
            //Init the timer.
            m_TimerOpenToolTip = new Timer();
            // Interval is in milliseconds. A tooltip opened by a tap closes about 400 ms after the
            // last tap on it.
            m_TimerOpenToolTip.Interval = 400;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
            m_TimerOpenToolTip.Elapsed += ToolTipTimerOnElapsed;
            //Subscribe to UserRights changed.
            UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;
        }

        #endregion //Constructor

        #region ClassMethods


        #region  public Methods

        /// <summary>
        /// Calcule la nouvelle valeur
        /// </summary>
        public void ComputeAndRefreshPartVariable()
        {
            // TisisCalcul is called on m_PartVariables without a null check, so PartVariables must
            // be set before Loaded fires.
            m_PartVariables.TisisCalcul();
            // Raising PartVariables lets the CollectionViewSource bound to it reread the values.
            OnPropertyChanged(nameof(PartVariables));
        }

        #endregion //public Methods

        #region private methods

        /// <summary>
        ///     Close the tooltip after the delay
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void ToolTipTimerOnElapsed(object _Sender, ElapsedEventArgs _E)
        {
            // Disabling first makes the timer fire once for each tap instead of repeating every
            // 400 ms.
            m_TimerOpenToolTip.Enabled = false;
            // The tooltip is a WPF element, so it must be closed on the dispatcher thread and not
            // from the timer thread.
            Application.Current.Dispatcher.BeginInvoke(new Action(CloseCurrentToolTip), DispatcherPriority.Normal);
        }

        /// <summary>
        ///     Ferme le tooltip courant.
        /// </summary>
        private void CloseCurrentToolTip()
        {
            if (m_CurrentToolTip != null)
            {
                m_CurrentToolTip.IsOpen = false;
                // Clearing PlacementTarget releases the reference to the row grid the tooltip was
                // attached to.
                m_CurrentToolTip.PlacementTarget = null;
            }
            m_CurrentToolTip = null;
        }

        /// <summary>
        ///     Quand les droits changes, on met à jour l'état d'activation des boutons.
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_EventArgs"></param>
        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            ModificationEnabled = UserRightsManager.HasRight(UserRightsEnum.EditPartVariable);
        }

        #endregion //private methods

        #endregion //ClassMethods

        #region Properties and events

        #region Properties


        /// <summary>
        /// Liste des différents niveaux de la variable machine (usinage, modèle etc.)
        /// </summary>
        public ObservableCollection<PartVariableValue> PartVariables
        {
            get { return m_PartVariables; }
            set
            {
                if (m_PartVariables != null)
                {
                    // Detach from the old items first so that replaced items no longer trigger
                    // recalculation on this control.
                    foreach (var partVariable in m_PartVariables)
                    {
                        partVariable.PropertyChanged -= PartVariableOnPropertyChanged;
                    }
                }
                // Items added to or removed from the same collection later are never subscribed or
                // unsubscribed; only the set of items present at assignment is watched.
                m_PartVariables = value;
                if (m_PartVariables != null)
                {
                    foreach (var partVariable in m_PartVariables)
                    {
                        partVariable.PropertyChanged += PartVariableOnPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Evenement pour recalculer les valeurs lorsqu'un changement de modèle est fait.
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_PropertyChangedEventArgs"></param>
        private void PartVariableOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            if (_PropertyChangedEventArgs.PropertyName == nameof(PartVariableValue.Unit))
            {
                // Only levels above Task react to a Unit change; at Task or below nothing is
                // recalculated here.
                if (SelectedVariable > (int)EnumMachineVariableLevel.Task)
                {
                    // On recupere la partvariable Modele
                    var partVar = PartVariables.FirstOrDefault(part => part.Index == SelectedVariable);
                    if (partVar != null)
                    {
                        // On recupere le nombre de modele
                        if (partVar.Unit != null && MainViewModel.GetVariableValue(partVar.Unit).Value > 1)
                        {
                            // When the model count read from the main view model is above 1, the
                            // selection moves to level index 2. The filter tests the index, so
                            // this changes which level is shown.
                            SelectedVariable = 2;
                        }
                    }
                    // This runs whenever the selected level is above Task, even when partVar was
                    // not found or the model count was 1 or less.
                    ComputeAndRefreshPartVariable();
                }
            }
        }

        /// <summary>
        /// Règle de précalculs des valeurs de la variable
        /// </summary>
        public PartVariableRulesBase PartVariableRules
        {
            get { return m_PartVariableRules; }
            set { m_PartVariableRules = value; }
        }

        /// <summary>
        /// Catégorie de la variable machine pour les comparaisons.
        /// </summary>
        public EnumVariableCategory Category
        {
            get { return m_Category; }
            set { m_Category = value; }
        }

        /// <summary>
        /// Nom de la catégorie de la variable machine localisé (utilisateur)
        /// </summary>
        public string CategoryLocalisedName
        {
            get { return m_CategoryLocalisedName; }
            set { m_CategoryLocalisedName = value; }
        }

        /// <summary>
        /// Unité de mesure de la variable machine
        /// </summary>
        public EnumUnit Unit
        {
            get { return m_Unit; }
            set { m_Unit = value; }
        }

        /// <summary>
        /// Référence pour le MainViewModel
        /// </summary>
        public MainViewModel MainViewModel
        {
            get { return m_MainViewModel; }
            set { m_MainViewModel = value; }
        }

        public static int WidthImage { get; set; } = 30;
        public static int HeightImage { get; set; } = 30;

        /// <summary>
        /// This raises a change notification, so the IsEnabled bindings on the restore images follow
        /// the current value. A later rights change updates both the field and the
        /// images.
        /// </summary>
        public bool ModificationEnabled
        {
            get { return m_ModificationEnabled; }
            set { m_ModificationEnabled = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Index de la variable machine actuelle dans le groupe.
        /// </summary>
        public int SelectedVariable
        {
            get { return m_SelectedVariable; }
            set
            {
                // The value is always stored and notified, even when it is unchanged. Notifying
                // does not by itself refresh the VariablesView filter.
                m_SelectedVariable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Part File From Database
        /// </summary>
        public PartFile PartFile
        {
            get { return m_PartFile; }
            set { m_PartFile = value; }
        }

        #endregion //Properties

        #region Events

        /// <summary>
        /// Permet de filtrer la collection pour n'afficher que les contraintes machines de mêmes catégorie.
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void VariableFilter(object _Sender, FilterEventArgs _E)
        {
            if (!(_E.Item is PartVariableValue currentItem))
            {
                // Items that are not PartVariableValue are always hidden.
                _E.Accepted = false;
                return;
            }
            // Only the entry whose Index equals the selected level passes, so at most one level is
            // shown at a time when indexes are unique.
            _E.Accepted = currentItem.Index == SelectedVariable;
        }

        /// <summary>
        /// Quand sur le field de la variable
        /// </summary>
        private void FieldOnGotFocus(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is PartVariableAdvancedFieldControl visual)
            {
                // The field's Tag must be a boxed int index; any other Tag leaves the selection
                // unchanged.
                if (visual.Tag is int index)
                {
                    SelectedVariable = index;
                }
            }
        }

        /// <summary>
        ///     Perte du focus sur un field
        /// </summary>
        private void FieldOnLostFocus(object _Sender, RoutedEventArgs _E)
        {
            // Losing focus always returns the selection to the Task level, whichever field had
            // focus.
            SelectedVariable = (int)EnumMachineVariableLevel.Task;
        }

        /// <summary>
        /// Lorsque l'on appuie sur un tooltip de variable
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void HelpToolTipOnTouchDown(object _Sender, MouseButtonEventArgs _E)
        {
            if (_Sender is Grid tData)
            {
                if (tData.ToolTip is ToolTip tToolTip)
                {
                    //Stop and init the tooltip timer.
                    m_TimerOpenToolTip.Enabled = false;
                    // Tapping the row that is already open keeps its tooltip open and only
                    // restarts the delay.
                    if (m_CurrentToolTip != tToolTip)
                    {
                        CloseCurrentToolTip();
                        m_CurrentToolTip = tToolTip;
                        m_CurrentToolTip.PlacementTarget = tData;
                        m_CurrentToolTip.IsOpen = true;
                        // HasDropShadow is set only after IsOpen, so the first opening of a
                        // tooltip may still draw its shadow.
                        m_CurrentToolTip.HasDropShadow = false;
                    }
                    m_TimerOpenToolTip.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Lorsque le tooltip de  la variable est visible
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void HelpToolTipOnOpened(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is ToolTip tToolTip)
            {
                // A tooltip opened by hover takes over from one opened by a tap, and the pending
                // close is cancelled so it cannot close the new tooltip.
                if (m_CurrentToolTip != tToolTip)
                {
                    m_TimerOpenToolTip.Enabled = false;
                    CloseCurrentToolTip();
                    m_CurrentToolTip = tToolTip;
                }
            }
        }

        #region Notify PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var tHandler = PropertyChanged;
            tHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion //Notify PropertyChanged

        /// <summary>
        /// Lorsque l'on appuie sur le button de restauration de la variable.
        /// </summary>
        /// <param name="_Sender"></param>
        /// <param name="_E"></param>
        private void RestoreVariable(object _Sender, EventArgs _E)
        {
            if (_Sender is Image image)
            {
                if (image.Tag is PartVariableValue partVariableCurrent)
                {
                    // Convert.ToBoolean on an int is false only for zero, so restoring runs for
                    // every selected level except index 0.
                    if (Convert.ToBoolean(SelectedVariable))
                    {
                        // Falls back to the Task level entry and copies it for the selected level;
                        // FirstOrDefault yields null when no Task entry exists, and Copy is then
                        // called on null before the null check below can help.
                        var tPartVariableToRestore = PartVariables.FirstOrDefault(_PartVariable => _PartVariable.Index == (int)EnumMachineVariableLevel.Task).Copy(SelectedVariable);
                        if (tPartVariableToRestore != null)
                        {
                            // Unit is copied so the restored level does not share the same object
                            // with the copy taken from the Task level.
                            partVariableCurrent.Unit = tPartVariableToRestore.Unit?.Copy();
                            partVariableCurrent.Description = tPartVariableToRestore.Description;
                            // The restored entry is linked to itself rather than to the Task entry
                            // it was copied from.
                            partVariableCurrent.LinkedPartVariableValue = partVariableCurrent;
                        }
                    }
                }
            }
        }

        #region IDisposable

        /// <summary>
        /// Only event links are removed. The timer itself is not disposed, and callers must call
        /// Dispose, or the static RightsChanged event keeps this control alive.
        /// </summary>
        public void Dispose()
        {
            UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
            m_TimerOpenToolTip.Elapsed -= ToolTipTimerOnElapsed;
        }

        #endregion //IDisposable

        #endregion

        #region UserControlEvents

        private void MachinePartVariableControlOnLoaded(object _Sender, RoutedEventArgs _E)
        {
            ComputeAndRefreshPartVariable();
        }

        private void MachinePartVariableControlOnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            // Unloading closes any open tooltip and stops the timer, but keeps the
            // m_CurrentToolTip reference.
            if (m_CurrentToolTip != null)
            {
                m_CurrentToolTip.PlacementTarget = null;
                m_CurrentToolTip.IsOpen = false;
            }

            // Stopping the timer keeps a pending close from being queued after unload. A close
            // that is already queued still runs.
            m_TimerOpenToolTip.Enabled = false;
        }

        #endregion //UserControlEvents
        #endregion //Properties and events
    }
}
