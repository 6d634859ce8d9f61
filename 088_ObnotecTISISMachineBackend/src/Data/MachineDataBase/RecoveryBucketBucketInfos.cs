using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Recovery bucket position info
    /// </summary>
    public class RecoveryBucketBucketInfos : INotifyPropertyChanged
    {
        private byte number;
        /// <summary>
        /// Recovery bucket number
        /// </summary>
        public byte Number { get => number; set => number = value; }

        /// <summary>
        /// The preset on recovery bucket
        /// </summary>
        private SingleValueData<int> preset;
        /// <summary>
        /// Get or Set the preset value
        /// </summary>
        public SingleValueData<int> Preset
        {
            get { return preset; }
            set
            {
                preset = value;
                // The name raised here is "RecoveryPreset", not the property name "Preset", so a
                // binding on Preset is not told of a replacement. Only swapping the whole
                // SingleValueData object raises it; a change to its inner value does not.
                OnPropertyChanged("RecoveryPreset");
            }
        }

        /// <summary>
        /// the recovery bucket info
        /// </summary>
        /// <param name="_BucketNumbert"></param>
        public RecoveryBucketBucketInfos(int _BucketNumbert)
        {
            // The cast to byte keeps only the low 8 bits, e.g. 256 becomes 0 and 300 becomes 44.
            // The full int is still what indexes the preset array below.
            Number = (byte)_BucketNumbert;
            // Reads one element of the bucket preset array, indexed by the bucket number.
            Preset = new SingleValueData<int>(EnumCncPlcVariablesAccess.RecuparationBucketPresets, DriveWrapper.cIax, _BucketNumbert, EnumCncValueArrayType.SingleValues, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
        }
        #region INotifyPropertyChangedImplement  

        /// <summary>
        /// Required implementation of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to launch the event onPropertyChanged
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var changed = PropertyChanged;
            changed?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
