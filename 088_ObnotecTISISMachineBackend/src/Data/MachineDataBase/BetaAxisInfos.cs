/*
 * Describes one axis: its name, a raw integer position read under a key built from the axis
 * number, and a derived double position. The Name and Position setters raise PropertyChanged, but
 * the PositionValue setter does not.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class BetaAxisInfos : INotifyPropertyChanged
    {
        public readonly CncInfos CncInfos;		
		
		public BetaAxisInfos(CncInfos _CncInfos, int _AxisNumber, string _AxisName)
        {
            CncInfos = _CncInfos;
            Name = _AxisName;
            // The key is the prefix plus the axis number, so axis 2 reads "PositionValue2".
            PositionValue = new SingleValueData<int>("PositionValue" + _AxisNumber, MachineConstants.GetAlways);                        
            // The lambda reads PositionValue.Value on every call, so replacing PositionValue
            // changes what Position reports. For example, a raw value of 12800 divided by 6400.0
            // gives 2.0.
            Position = new PooledSpecialValueData<double>("Position", TimeSpan.FromMilliseconds(100), () => PositionValue.Value / 6400.0, null);
        }

        string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged();
            }
        }

        SingleValueData<int> _PositionValue;
        public SingleValueData<int> PositionValue
        {
            get
            {
                return _PositionValue;
            }
            set
            {
                _PositionValue = value;
            }
        }

        PooledSpecialValueData<double> _Position;
        public PooledSpecialValueData<double> Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the event into a local avoids a null call if the last handler unsubscribes
            // between the check and the invoke.
            var __PropertyChanged = PropertyChanged;
            if (__PropertyChanged != null)
                __PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
