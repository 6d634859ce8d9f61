/*
 * Holds the settings of one high-frequency spindle. It stores a spindle number offset by a
 * constant read through ResourceBlobReader. It also holds two bool SingleValueData items bound to
 * named CNC variables and indexed by the raw spindle number passed to the constructor. The three
 * properties are plain get/set wrappers, and none of their setters calls OnPropertyChanged.
 */
namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using global::Holders;
    using global::TISIS.MachineBackend.Access.Data;
    using global::TISIS.MachineBackend.Access.Data.Enum;

    public class HighFrequencySpindleInfos : INotifyPropertyChanged
    {
        private int _Number;

        private SingleValueData<bool> _Activation;

        private SingleValueData<bool> _StopWhenSpindleStop;

        public HighFrequencySpindleInfos(int _SpindleNumber)
        {
            // Number is the constructor argument shifted by a ResourceBlobReader constant, while
            // both SingleValueData items below receive the unshifted _SpindleNumber as their array
            // index.
            this.Number = _SpindleNumber + ResourceBlobReader.ReadInt32(9628);
            // Each item gets a CNC variable name, the object from InstanceHolder0702.Invoke(), a
            // ResourceBlobReader constant, the spindle index, and a last constant cast to
            // EnumCncArrayValueAccesType.
            this.Activation = new SingleValueData<bool>("HpSpindleRpmActivation",
                                                        InstanceHolder0702.Invoke(),
                                                        ResourceBlobReader.ReadInt32(9632),
                                                        _SpindleNumber,
                                                        (EnumCncArrayValueAccesType)ResourceBlobReader.ReadInt32(9636));
            this.StopWhenSpindleStop = new SingleValueData<bool>("HpSpindleStopWhenSpindleRpmZero",
                                                                 InstanceHolder0702.Invoke(),
                                                                 ResourceBlobReader.ReadInt32(9640),
                                                                 _SpindleNumber,
                                                                 (EnumCncArrayValueAccesType)ResourceBlobReader.ReadInt32(9644));
        }

        public int Number
        {
            get
            {
                return this._Number;
            }

            set
            {
                this._Number = value;
            }
        }

        public SingleValueData<bool> Activation
        {
            get
            {
                return this._Activation;
            }

            set
            {
                this._Activation = value;
            }
        }

        public SingleValueData<bool> StopWhenSpindleStop
        {
            get
            {
                return this._StopWhenSpindleStop;
            }

            set
            {
                this._StopWhenSpindleStop = value;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Defaults the property name to the calling member. It returns without effect when no
        /// handler is attached, and copying the delegate first keeps a concurrent unsubscribe from
        /// nulling it between the check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
