/*
 * Maps two boolean machine settings, PartRecuperatorPresent and PneumaticRecuperator, onto a
 * single EnumPartRecuperatorModel value in both directions. Reading PartRecuperatorModel derives
 * the model from the current flag values each time. Assigning it sends the matching flag values
 * through SendValueToMachine and then raises PropertyChanged. Both flags are created in the
 * constructor from resource strings, so the property can be read as soon as the object exists.
 */
using System.ComponentModel;
using Holders;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Pooling;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class PartRecuperatorSystemInfos : INotifyPropertyChanged
    {
        public PartRecuperatorSystemInfos()
        {
            PartRecuperatorPresent = new SingleValueData<bool>(ResourceStringReader.ReadString(21163), MachineConstants.GetAlways);
            PneumaticRecuperator = new SingleValueData<bool>(ResourceStringReader.ReadString(21208), MachineConstants.GetAlways);
        }

        #region Attributes

        /// <summary>
        /// Holds only the last computed or assigned model; the getter overwrites it on every read,
        /// so the flags, not this field, decide what is returned.
        /// </summary>
        private EnumPartRecuperatorModel _PartRecuperatorModel;

        #endregion Attributes

        #region Properties

        public SingleValueData<bool> PartRecuperatorPresent { get; set; }

        public SingleValueData<bool> PneumaticRecuperator { get; set; }

        public EnumPartRecuperatorModel PartRecuperatorModel
        {
            get
            {
                // Presence wins: with PartRecuperatorPresent false the model is None whatever
                // PneumaticRecuperator holds; present plus pneumatic gives Pneumatic, present
                // alone gives Motorised.
                if (PartRecuperatorPresent.Value == true)
                {
                    if (PneumaticRecuperator.Value == true)
                    {
                        _PartRecuperatorModel = EnumPartRecuperatorModel.Pneumatic;
                    }
                    else
                    {
                        _PartRecuperatorModel = EnumPartRecuperatorModel.Motorised;
                    }
                }
                else
                {
                    _PartRecuperatorModel = EnumPartRecuperatorModel.None;
                }
                return _PartRecuperatorModel;
            }
            set
            {
                switch (value)
                {
                    case EnumPartRecuperatorModel.Pneumatic:
                        PartRecuperatorPresent.SendValueToMachine(true);
                        PneumaticRecuperator.SendValueToMachine(true);
                        _PartRecuperatorModel = EnumPartRecuperatorModel.Pneumatic;
                        break;

                    case EnumPartRecuperatorModel.Motorised:
                        PartRecuperatorPresent.SendValueToMachine(true);
                        PneumaticRecuperator.SendValueToMachine(false);
                        _PartRecuperatorModel = EnumPartRecuperatorModel.Motorised;
                        break;

                    // Only presence is sent as false; PneumaticRecuperator keeps its value, which
                    // the getter ignores while presence is false.
                    case EnumPartRecuperatorModel.None:
                        PartRecuperatorPresent.SendValueToMachine(false);
                        _PartRecuperatorModel = EnumPartRecuperatorModel.None;
                        break;
                }

                // Raised for every assignment, including an unchanged model or a value outside the
                // three cases, which sends nothing to the machine.
                OnPropertyChanged("PartRecuperatorModel");
            }
        }

        #endregion Properties

        #region Property Changed

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Property Changed
    }
}
