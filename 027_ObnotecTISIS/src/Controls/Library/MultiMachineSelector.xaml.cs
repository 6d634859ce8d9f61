/*
 * A WPF toggle button keeps a list of tickable machine-type items and mirrors their ticked state
 * into the SelectedMachines dependency property. The constructor builds one item per enum value
 * that TISIS.Version.IsAllowedMachine accepts, skipping two generator types, and subscribes to
 * each item's change event. Ticking or unticking an item adds or removes its type in
 * SelectedMachines through item_PropertyChanged. Assigning a new list, or changing an observable
 * one, resets every item's IsSelected through InitializeSelection. Buttons in the popup tick all
 * items, untick all items or close selectorPopup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Controls.Library
{
    using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
    public partial class MultiMachineSelector : ToggleButton
    {
        #region Fields:

        /// <summary>
        /// Backing list for Machines, filled once by the constructor.
        /// </summary>
        private IList<MachineSelectionItem> _Machines;

        /// <summary>
        /// One tickable row per machine type; its change event is how the owning selector learns
        /// that IsSelected changed.
        /// </summary>
        public class MachineSelectionItem : INotifyPropertyChanged
        {
            #region Fields:

            private EnumMachineType _MachineType;

            private bool _IsSelected;

            #endregion // Fields:

            #region Constructors:

            public MachineSelectionItem()
            {
            }

            #endregion // Constructors:

            #region Properties:

            public EnumMachineType MachineType
            {
                get { return _MachineType; }
                set
                {
                    _MachineType = value;
                    OnPropertyChanged();
                }
            }

            public bool IsSelected
            {
                get { return _IsSelected; }
                set
                {
                    // The event is raised on every assignment, even when the value is unchanged.
                    _IsSelected = value;
                    OnPropertyChanged();
                }
            }
            #endregion // Properties:

            #region Events:

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// CallerMemberName fills in the calling property's name, so the IsSelected setter
            /// reports "IsSelected".
            /// </summary>
            protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
            {
                // Reading the handler into a local first means a listener that unsubscribes
                // between the null check and the call cannot cause a null invocation.
                PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
                if (propertyChangedEventHandler != null) propertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }

            #endregion // Events:
        }

        #endregion // Fields:

        #region Constructors:

        public MultiMachineSelector()
        {
            this.InitializeComponent();

            // The list must exist before the loop below adds to it.
            Machines = new ObservableCollection<MachineSelectionItem>();

            foreach (EnumMachineType enumMachineType in System.Enum.GetValues(typeof(EnumMachineType)))
            {
                if (TISIS.Version.IsAllowedMachine(enumMachineType))
                {
                    // These two generator types are left out even when they are allowed.
                    if (enumMachineType == EnumMachineType.Generator_DerakaneI || enumMachineType == EnumMachineType.Generator_DerakaneNoPalletI)
                        continue;
                    // MachineType is set in the initializer before the handler is attached, so
                    // this assignment does not reach item_PropertyChanged.
                    MachineSelectionItem item = new MachineSelectionItem { MachineType = enumMachineType};
                    // From here on, every IsSelected change on this item is mirrored into
                    // SelectedMachines.
                    item.PropertyChanged += item_PropertyChanged;
                    this.Machines.Add(item);
                }
            }

            // Each instance starts with its own list; a binding or local value still takes precedence.
            this.SetCurrentValue(SelectedMachinesProperty, new List<EnumMachineType>());
        }

        #endregion // Constructors:

        #region Dependency properties:

        public static readonly DependencyProperty ButtonImageMachineTypeProperty
            = DependencyProperty.Register("ButtonImageMachineType",
                                          typeof (EnumMachineType),
                                          typeof (MultiMachineSelector),
                                          new FrameworkPropertyMetadata(EnumMachineType.None,
                                                                        FrameworkPropertyMetadataOptions.
                                                                            AffectsMeasure));

        public EnumMachineType ButtonImageMachineType
        {
            get { return (EnumMachineType) GetValue(ButtonImageMachineTypeProperty); }
            set { SetValue(ButtonImageMachineTypeProperty, value); }
        }

        /// <summary>
        /// The List in this metadata is created once, when the type is loaded, and every control
        /// that keeps the default sees that same instance.
        /// </summary>
        public static readonly DependencyProperty SelectedMachinesProperty =
            DependencyProperty.Register("SelectedMachines",
                                        typeof (IList<EnumMachineType>),
                                        typeof (MultiMachineSelector),
                                        new FrameworkPropertyMetadata(new List<EnumMachineType>(),
                                                                      FrameworkPropertyMetadataOptions.
                                                                          AffectsMeasure,
                                                                      SelectedMachinesPropertyChangedCallback));

        /// <summary>
        /// Runs whenever a different list is assigned. A null list leaves every item's state as it
        /// was. A non-null list is copied into the items at once and, if it raises collection
        /// events, is listened to for later changes.
        /// </summary>
        private static void SelectedMachinesPropertyChangedCallback(DependencyObject _DependencyObject,
                                                                    DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            MultiMachineSelector multiMachineSelector = (MultiMachineSelector) _DependencyObject;
            IList<EnumMachineType> enumMachineTypes = (IList<EnumMachineType>) _DependencyPropertyChangedEventArgs.NewValue;
            if (enumMachineTypes != null)
            {
                multiMachineSelector.InitializeSelection();
                if (enumMachineTypes is INotifyCollectionChanged)
                {
                    (enumMachineTypes as INotifyCollectionChanged).CollectionChanged +=
                        multiMachineSelector.MultiMachineSelector_CollectionChanged;
                }
            }
        }

        private void MultiMachineSelector_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InitializeSelection();
        }

        /// <summary>
        /// Sets each item's IsSelected from membership in SelectedMachines. Each assignment raises
        /// item_PropertyChanged, but the item then already agrees with the list, so nothing is
        /// added or removed. For example, with the list {A}, item A is set true and is already
        /// contained, and item B is set false and is not contained, so both calls do nothing.
        /// </summary>
        private void InitializeSelection()
        {
            foreach (MachineSelectionItem machineSelectionItem in this.Machines)
            {
                if (this.SelectedMachines.Contains(machineSelectionItem.MachineType))
                    machineSelectionItem.IsSelected = true;
                else
                    machineSelectionItem.IsSelected = false;
            }
        }

        /// <summary>
        /// After a successful Add the method returns. When the item is ticked but its type is
        /// already listed, the removal branch below is reached but skipped, because IsSelected is
        /// true.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MachineSelectionItem machineSelectionItem = sender as MachineSelectionItem;
            if (machineSelectionItem != null && this.SelectedMachines != null)
            {
                if (machineSelectionItem.IsSelected)
                {
                    if (!this.SelectedMachines.Contains(machineSelectionItem.MachineType))
                    {
                        // If the list is observable, this Add raises CollectionChanged, which runs
                        // InitializeSelection again. That pass changes nothing, because the items
                        // already match the list.
                        this.SelectedMachines.Add(machineSelectionItem.MachineType);
                        return;
                    }
                }
                if (!machineSelectionItem.IsSelected)
                {
                    if (this.SelectedMachines.Contains(machineSelectionItem.MachineType))
                    {
                        this.SelectedMachines.Remove(machineSelectionItem.MachineType);
                    }
                }
            }
        }
        public IList<EnumMachineType> SelectedMachines
        {
            get { return (IList<EnumMachineType>) GetValue(SelectedMachinesProperty); }
            set { SetValue(SelectedMachinesProperty, value); }
        }

        #endregion // Dependency Properties:

        #region Properties:

        /// <summary>
        /// Items the popup shows; those created by the constructor are wired to
        /// item_PropertyChanged.
        /// </summary>
        public IList<MachineSelectionItem> Machines
        {
            get { return _Machines; }
            set
            {
                _Machines = value;
                OnPropertyChanged("Machines");
            }
        }

        #endregion // Properties:

        #region Event handlers:

        /// <summary>
        /// Each assignment goes through item_PropertyChanged, which adds every type that is not yet
        /// in SelectedMachines.
        /// </summary>
        private void ButtonSelectAll_OnClick(object _Sender, RoutedEventArgs _E)
        {
            foreach (MachineSelectionItem machineSelectionItem in this.Machines)
            {
                machineSelectionItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Each assignment goes through item_PropertyChanged, which removes every listed type from
        /// SelectedMachines.
        /// </summary>
        private void ButtonSelectNone_OnClick(object _Sender, RoutedEventArgs _E)
        {
            foreach (MachineSelectionItem machineSelectionItem in this.Machines)
            {
                machineSelectionItem.IsSelected = false;
            }
        }

        /// <summary>
        /// SelectedMachines is already updated as each item changes, so closing the popup is all
        /// that is left to do.
        /// </summary>
        private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.selectorPopup.IsOpen = false;
        }

        #endregion // Event handlers:

        #region Events:

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same null-safe raise pattern as MachineSelectionItem.OnPropertyChanged.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler propertyChangedEventHandler = this.PropertyChanged;
            if (propertyChangedEventHandler != null) propertyChangedEventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion // Events:
    }
}
