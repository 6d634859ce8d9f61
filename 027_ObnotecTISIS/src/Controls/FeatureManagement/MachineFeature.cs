using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.Controls.FeatureManagement
{
    /// <summary>
    /// Represents a machine feature configuration.
    /// </summary>
    public partial class MachineFeature : INotifyPropertyChanged
    {
        #region private properties
        private EnumMachineType mMachineType;
        private ObservableCollection<Feature> mFeatures;
        private EnumMachineSubtype mMachineSubtype;
        #endregion

        #region public events
        // Event to notify when the value changes
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region public properties
        /// <summary>
        /// Feature machine type
        /// </summary>
        public EnumMachineType MachineType
        {
            get { return mMachineType; }
            set
            {
                mMachineType = value;
                OnPropertyChanged(TisisResources.IsMachineTypePropertyId);
            }
        }

        /// <summary>
        /// Feature machine subtype
        /// </summary>
        public EnumMachineSubtype MachineSubtype
        {
            get { return mMachineSubtype; }
            set
            {
                mMachineSubtype = value;
                // The subtype is kept for display or binding only; saving keys the machine and
                // file on MachineType alone.
                OnPropertyChanged(TisisResources.IsMachineSubtyeMPropertyId);
            }
        }

        /// <summary>
        /// Feature list for the function
        /// </summary>
        public ObservableCollection<Feature> Features
        {
            get { return mFeatures; }
            set
            {
                mFeatures = value;
                // Replacing the whole list raises a change here, but edits inside the list rely on
                // the collection's own notifications.
                OnPropertyChanged(TisisResources.IsFeaturesPropertyId);
            }
        }

        public MachineFeature()
        {
            // Defaults to FAO with no subtype, so an entry whose type is never set is saved
            // against the FAO machine.
            MachineType = EnumMachineType.FAO;
            MachineSubtype = EnumMachineSubtype.None;
            // Starts empty, so a new entry saves the machine's flags unchanged.
            Features = new ObservableCollection<Feature>();
        }

        #endregion


        /// <summary>
        /// Allows MachineFeature to notifies the controls that the MachineFeature has been changed.
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Raise the PropertyChanged event if there are any subscribers
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
