/*
 * Implements a service with Start and Stop entry points and a MachineDatabase property that
 * notifies listeners when it is replaced. Start runs a guarded setup: after an initial call, it
 * goes on only when a check returns nonzero. It then reads 32-bit integers from ResourceBlobReader
 * at fixed offsets and uses them as indexes into nested object chains reached from this instance.
 * Each reached object's RefreshEnabled flag is set from the integer that follows its indexes, and
 * a final call ends the block. Stop makes a single call.
 */
using Service = Obnotec.TISIS.Service;
using MachineBDData = Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Holders;

namespace Obnotec.TISIS.MachineBackend
{
    public class MachineService : Service.IService, System.ComponentModel.INotifyPropertyChanged
    {
        #region Public Properties

        /// <summary>
        /// Backing field for MachineDatabase; it starts null and changes only through the setter,
        /// so every replacement raises PropertyChanged.
        /// </summary>
        private MachineBDData.Machine _MachineDatabase;
        public MachineBDData.Machine MachineDatabase
        {
            get { return _MachineDatabase; }
            set
            {
                // The value is stored before notifying, so a handler that reads MachineDatabase
                // sees the new value; assigning an equal value still raises the event.
                _MachineDatabase = value;
                OnPropertyChanged();
            }
        }
        #endregion

        public MachineService()
        {
        }

        #region INotifyPropertyChanged Membres

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name, so the MachineDatabase setter
        /// reports "MachineDatabase" without passing it.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        public void Start()
        {
            InstanceHolder1292.Invoke();
            // Every blob read below runs only when this call returns nonzero; a zero result leaves
            // Start with only the first call done.
            if (SingletonHolder1182.Invoke() != 0)
            {
                // The integer at offset 0 is cast to short, which keeps only its low 16 bits.
                SingletonHolder060.Invoke(this, InstanceHolder145.Invoke((short)ResourceBlobReader.ReadInt32(0)));

                // Records here are 8 bytes: an index at offset and a flag at offset + 4, where any
                // nonzero flag means true. Offsets 4, 12, 20 and 28 give four records, the last
                // ending at byte 36.
                for (int offset = 4; offset <= 28; offset += 8)
                {
                    Holder0172.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 4) != 0;
                }

                // Records here are 12 bytes: two indexes at offset and offset + 4, then the flag
                // at offset + 8. From 36 to 216 that is 16 records, the last ending at byte 228
                // where the next loop starts.
                for (int offset = 36; offset <= 216; offset += 12)
                {
                    Holder038.InvokeVirtual(InstanceHolder0256.InvokeVirtual(SingletonHolder133.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))), ResourceBlobReader.ReadInt32(offset + 4))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 8) != 0;
                }

                for (int offset = 228; offset <= 252; offset += 8)
                {
                    InstanceHolder0664.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 4) != 0;
                }

                // Same 12-byte layout as above; offsets 260 to 440 give 16 records, ending at byte
                // 452.
                for (int offset = 260; offset <= 440; offset += 12)
                {
                    SingletonHolder0713.InvokeVirtual(InstanceHolder0256.InvokeVirtual(SingletonHolder133.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))), ResourceBlobReader.ReadInt32(offset + 4))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 8) != 0;
                }

                for (int offset = 452; offset <= 476; offset += 8)
                {
                    ValueHolder0452.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 4) != 0;
                }

                for (int offset = 484; offset <= 508; offset += 8)
                {
                    ConstantsHolder36.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 4) != 0;
                }

                // 12-byte records at 516 through 576 give six records, ending at 588 where the two
                // single flags are read.
                for (int offset = 516; offset <= 576; offset += 12)
                {
                    ManifestBuilder.InvokeVirtual(InstanceHolder0055.InvokeVirtual(InstanceHolder0566.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))), ResourceBlobReader.ReadInt32(offset + 4))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 8) != 0;
                }

                // Single flags without an index take 4 bytes each, here offsets 588 and 592, just
                // before the 8-byte records that start at 596.
                SingletonHolder0644.InvokeVirtual(GoodsReceipts.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(588) != 0;
                InstanceHolder0022.InvokeVirtual(GoodsReceipts.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(592) != 0;

                for (int offset = 596; offset <= 620; offset += 8)
                {
                    ShippingRoute.InvokeVirtual(InstanceHolder1335.InvokeVirtual(InstanceHolder0224.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))), ResourceBlobReader.ReadInt32(offset))).RefreshEnabled = ResourceBlobReader.ReadInt32(offset + 4) != 0;
                }

                // Four single flags at 628, 632, 636 and 640 follow the last 8-byte record, which
                // ends at 628.
                SingletonHolder0953.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(628) != 0;
                InstanceHolder1218.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(632) != 0;
                InstanceHolder072.InvokeVirtual(InstanceHolder0534.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(636) != 0;
                InstanceHolder0746.InvokeVirtual(SingletonHolder0443.InvokeVirtual(InstanceHolder0902.Invoke(this))).RefreshEnabled = ResourceBlobReader.ReadInt32(640) != 0;
                // Runs only after every flag above has been set, and only inside the guarded
                // block.
                Holder0932.Invoke();
            }
        }

        public void Stop()
        {
            // Stop does not check whether Start ran or passed its guard.
            InstanceHolder039.Invoke();
        }
    }
}
