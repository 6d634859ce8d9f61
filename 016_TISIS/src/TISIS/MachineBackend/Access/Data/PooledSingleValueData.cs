/*
 * Keeps a cached copy of one CNC variable, found by name in CncVariableList, and adds itself to
 * PoolingService.PooledValueList so that whatever walks that list can call Refresh. Refresh reads
 * the controller through GetCncDataValue at most once per PoolingInterval. Writing CncDataValue
 * sends the value to the controller and then updates the cache. Change notifications are queued to
 * the application dispatcher, so bound handlers run on its thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Threading;

namespace TISIS.MachineBackend.Access.Data
{
    using TISIS.MachineBackend.Access.Data.Enum;
    using TISIS.MachineBackend.Access.Exceptions;
    using TISIS.MachineBackend.Access.Pooling;
    using Obnotec.TISIS.MachineBackend.Wrapper;

    public partial class PooledSingleValueData<T> : CncSingleDataBase<T>, INotifyPropertyChanged, IAutoRefreshValue where T : IConvertible
    {
        public TimeSpan PoolingInterval;
        public bool RefreshEnabled;

        private T _CachedValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public PooledSingleValueData(string _CncVariableName,TimeSpan _PoolingInterval)
        {
            // Names are matched exactly and case-sensitively with ==; an unknown name throws
            // CncVariableNotFoundException and nothing is registered.
            CncVariable _VariableExists = CncVariableList.VC.FirstOrDefault(o => o.CncItemName == _CncVariableName);

            if (_VariableExists != null)
            {
                this.CncDataName = _CncVariableName;
                this.CncDataAccessInfos = _VariableExists;
                this.PoolingInterval = _PoolingInterval;

                // MinValue makes the first Refresh read the controller at once instead of waiting
                // one interval.
                this.LastRefreshDateTime = DateTime.MinValue;
                    
                // Timeout.InfiniteTimeSpan turns off automatic refresh, so the value then changes
                // only through the setter.
                this.RefreshEnabled = (_PoolingInterval != Timeout.InfiniteTimeSpan);

                PoolingService.PooledValueList.Add(this);
            }
            else
                throw new CncVariableNotFoundException(_CncVariableName);
        }

        public PooledSingleValueData(string _CncVariableName,TimeSpan _PoolingInterval, int _Path, int _Axis, EnumCncArrayValueAccesType _AccesType)
        {
            CncVariable _TempVar = CncVariableList.GetCncVariable(_CncVariableName, _Path, _Axis, _AccesType);

            this.CncDataName = _TempVar.CncItemName;
            this.CncDataAccessInfos = _TempVar;
            this.PoolingInterval = _PoolingInterval;

            // Unlike the name-only constructor, the first automatic read happens only after one
            // full interval.
            this.LastRefreshDateTime = DateTime.Now;

            this.RefreshEnabled = (_PoolingInterval != Timeout.InfiniteTimeSpan);

            PoolingService.PooledValueList.Add(this);
        }

        public override T CncDataValue
        {
            get
            {
                return this.CachedValue;
            }
            set
            {
                // The controller is written before the cache, so if SetCncDataValue throws, the
                // cached value stays as it was.
                SetCncDataValue(value);
                this.CachedValue = value;

                OnPropertyChanged("CncDataValue");
            }
        }

        private T CachedValue
        {
            get
            {
                return this._CachedValue;
            }
            set
            {
                // Only a real change raises the event, so a refresh that returns the same value
                // stays silent.
                if (!EqualityComparer<T>.Default.Equals(this._CachedValue, value))
                {
                    this._CachedValue = value;
                    OnPropertyChanged("CncDataValue");
                }
            }
        }

        private DateTime LastRefreshDateTime { get; set; }
        
        public bool Refresh()
        {
            // With the constructor's setting, this check keeps the negative infinite interval from
            // being added to LastRefreshDateTime.
            if (this.RefreshEnabled)
            {
                // The comparison is strict. With a 500 ms interval and the last read at t, a call
                // at t+400 ms returns false and a call at t+600 ms reads again and returns true.
                if (DateTime.Now > this.LastRefreshDateTime + this.PoolingInterval)
                {
                    this.CachedValue = GetCncDataValue();

                    this.LastRefreshDateTime = DateTime.Now;

                    return true;
                }
            }

            return false;
        }

        protected override void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                Dispatcher _Disp = CncSimpleDataBase.CurrentAppDispatcher;
                // The call is queued at Background priority, so a calling pooling thread does not
                // wait for the UI.
                _Disp.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    // The handler is read again inside the callback because subscribers may have
                    // left before it runs.
                    PropertyChangedEventHandler _Handler = PropertyChanged;
                    if (_Handler != null)
                        _Handler(this, new PropertyChangedEventArgs(_PropertyName));
                }));
            }
        }
    }
}
