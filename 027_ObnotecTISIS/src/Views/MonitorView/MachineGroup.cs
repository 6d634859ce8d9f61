/*
 * Holds one group of machines of a single type for a monitoring view: the machine type, an
 * observable list of machines and a collection view source, each raising PropertyChanged when its
 * property is assigned. The display name is worked out from MachineType on every read rather than
 * stored, and setting MachineType raises a change for MachineType only.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.ServiceInterface.DataModel.MachineInfos;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Views.MonitorView
{
    public class MachineGroup : INotifyPropertyChanged
    {
        #region Public Properties

        public string GroupName
        {
            get
            {
                // Unknown machines get a localized catch-all label instead of a type-derived name.
                if (MachineType == EnumMachineType.Unknownmachine)
                    return Localization.LocalizationManager.GetLocalizedString("COMMON_OtherMachines");

                // A fresh converter runs on each read, using the invariant culture; the as cast
                // yields null if the converter returns anything other than a string.
                return new Common.Converters.MachineTypeToMachineNameConverter().Convert(MachineType, typeof(String), null, System.Globalization.CultureInfo.InvariantCulture) as String;
            }
        }

        private EnumMachineType _MachineType;
        public EnumMachineType MachineType
        {
            get { return _MachineType; }
            set
            {
                _MachineType = value;
                OnPropertyChanged("MachineType");
            }
        }

        private ObservableCollection<TRIMachine> _Machines;
        public ObservableCollection<TRIMachine> Machines
        {
            get { return _Machines; }
            set
            {
                // Assigning a new collection raises Machines; adding or removing items raises only
                // the collection's own change events.
                _Machines = value;
                OnPropertyChanged("Machines");
            }
        }

        private MachineCollectionViewSource _GroupCollectionViewSource;
        public MachineCollectionViewSource GroupCollectionViewSource
        {
            get { return _GroupCollectionViewSource; }
            set
            {
                _GroupCollectionViewSource = value;
                OnPropertyChanged("GroupCollectionViewSource");
            }
        }

        #endregion

        #region Constructor

        public MachineGroup()
        {
            // Starting with an empty collection means callers can add machines without a null
            // check.
            Machines = new ObservableCollection<TRIMachine>();
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When called without an argument, CallerMemberName supplies the calling member's name;
        /// the setters here pass their names explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
