/*
 * Exposes a computed value through the same pooled, refreshable interface as a CNC variable, with
 * no controller variable behind it, so CncDataAccessInfos is null. Refresh fills the cache from
 * the supplied RefreshFunction at most once per PoolingInterval. The setter forwards writes to the
 * optional WriteFunction. The instance registers itself in PoolingService.PooledValueList when it
 * is built, and notifications are sent through the application dispatcher.
 */
using System;
using System.Collections.Generic;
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

    public partial class PooledSpecialValueData<T> : CncSingleDataBase<T>, INotifyPropertyChanged, IAutoRefreshValue where T : IConvertible
    {
        public TimeSpan PoolingInterval;
        public bool RefreshEnabled;

        private T _CachedValue;

        private Func<T> RefreshFunction;
        private Action<T> WriteFunction;

        public event PropertyChangedEventHandler PropertyChanged;

        public PooledSpecialValueData(string _CncVariableName,TimeSpan _PoolingInterval, Func<T> _RefreshFunction, Action<T> _WriteFunction = null)
        {
            this.CncDataName = _CncVariableName;
            this.CncDataAccessInfos = null;
            this.PoolingInterval = _PoolingInterval;

            // RefreshFunction is first called only after one interval, so the cache holds
            // default(T) until then unless the setter runs.
            this.LastRefreshDateTime = DateTime.Now;

            // An infinite interval means RefreshFunction is never called by Refresh.
            this.RefreshEnabled = (_PoolingInterval != Timeout.InfiniteTimeSpan);

            this.RefreshFunction = _RefreshFunction;
            this.WriteFunction = _WriteFunction;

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
                // The cache is updated before WriteFunction runs. Without a WriteFunction, the
                // setter changes only the local value.
                this.CachedValue = value;

                Action<T> _WriteFunction = this.WriteFunction;

                if (_WriteFunction != null)
                    _WriteFunction(value);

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
            if (this.RefreshEnabled)
            {
                if (DateTime.Now > this.LastRefreshDateTime + this.PoolingInterval)
                {
                    // Assigning the backing field skips the equality check, so every refresh that
                    // runs raises CncDataValue even when the value is unchanged.
                    this._CachedValue = this.RefreshFunction();
                    OnPropertyChanged("CncDataValue");

                    this.LastRefreshDateTime = DateTime.Now;
                }
            }

            // The method returns true whether or not the interval has passed, unlike
            // PooledSingleValueData.Refresh.
            return true;
        }

        protected override void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                Dispatcher _Disp = CncSimpleDataBase.CurrentAppDispatcher;
                // The call is queued at Background priority, and the handler is read again inside
                // the callback because subscribers may leave first.
                _Disp.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    PropertyChangedEventHandler _Handler = PropertyChanged;
                    if (_Handler != null)
                        _Handler(this, new PropertyChangedEventArgs(_PropertyName));
                }));// importantes il faut garder le thread du UI
            }
        }
    }
}
