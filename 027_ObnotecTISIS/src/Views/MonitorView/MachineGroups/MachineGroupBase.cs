/*
 * The base for named groups of TRIMachine objects in the monitor view; subclasses supply only
 * GroupName. Replacing Machines or GroupCollectionViewSource raises PropertyChanged so bindings
 * re-read them, while additions and removals inside the list are reported by the
 * ObservableCollection itself. UpdateLocalization re-raises GroupName so language-dependent names
 * are fetched again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    public abstract partial class MachineGroupBase : INotifyPropertyChanged
    {
        private ObservableCollection<TRIMachine> machines;
        private MachineCollectionViewSource groupCollectionViewSource;
        public abstract string GroupName { get; }

        protected MachineGroupBase()
        {
            // Starts empty, so Machines is non-null unless a caller assigns null.
            machines = new ObservableCollection<TRIMachine>();
        }

        public ObservableCollection<TRIMachine> Machines
        {
            get { return machines; }
            set
            {
                machines = value;
                OnPropertyChanged("Machines");
            }
        }

        public MachineCollectionViewSource GroupCollectionViewSource
        {
            get { return groupCollectionViewSource; }
            set
            {
                groupCollectionViewSource = value;
                OnPropertyChanged("GroupCollectionViewSource");
            }
        }

        public void UpdateLocalization()
        {
            // Raising GroupName makes bindings call the subclass getter again, which re-reads the
            // localized text.
            OnPropertyChanged("GroupName");
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name when no argument is given, though the
        /// setters here pass names explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
