/*
 * Keeps an array-valued CNC variable in a cache that is refreshed by polling rather than on each
 * read. Each instance adds itself to PoolingService.PooledValueList and reads once when it is
 * constructed. After that, Refresh reads the controller again once PoolingInterval has passed,
 * provided RefreshEnabled is set, and the CncDataValue getter only returns the cache. Changes
 * raise PropertyChanged for CncDataValue through the current thread's Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Access.Pooling;

namespace TISIS.MachineBackend.Access.Data
{
    public partial class PooledMultipleValueData<T> : CncMultipleDataBase<T>, INotifyPropertyChanged, IAutoRefreshValue where T : IConvertible
    {
        public TimeSpan PoolingInterval;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool RefreshEnabled;

        private T[] _CachedValue;

        /// <summary>
        /// The first assignment, made at the end of a constructor, only stores the array and raises
        /// no event.
        /// </summary>
        public T[] CachedValue
        {
            get { return _CachedValue; }

            set
            {
                if (_CachedValue == null)
                {
                    _CachedValue = value;
                    return;
                }

                // A null array or one of a different length replaces the cache outright.
                if (value == null || value.Length != _CachedValue.Length)
                {
                    _CachedValue = value;
                    OnPropertyChanged(nameof(CncDataValue));
                    return;
                }

                for (int lIx = 0; lIx < value.Length; lIx++)
                {
                    if (!EqualityComparer<T>.Default.Equals(_CachedValue[lIx], value[lIx]))
                    {
                        _CachedValue = value;
                        OnPropertyChanged(nameof(CncDataValue));
                        break;
                    }
                }
            }
        }

        private DateTime LastRefreshDateTime { get; set; }

        public override T[] CncDataValue
        {
            get
            {
                // No controller read happens here; the cache changes only through Refresh, Force
                // or the setter.
                return CachedValue;
            }

            set
            {
                SetCncDataValue(value);
                CachedValue = value;
                OnPropertyChanged(nameof(CncDataValue));
            }
        }

        public PooledMultipleValueData(string _CncVariableName, TimeSpan _PoolingInterval)
        {
            var lCncVariable = Variables.FirstOrDefault(_CncVar => _CncVar.DataName == _CncVariableName);

            if (lCncVariable != null)
            {
                CncDataName = _CncVariableName;
                CncDataAccessInfos = lCncVariable.DataAccessinfos;
                PoolingInterval = _PoolingInterval;

                // Because the clock starts just before the initial read, the first Refresh waits a
                // full interval.
                LastRefreshDateTime = DateTime.Now;
                RefreshEnabled = true;
                PoolingService.PooledValueList.Add(this);
            }
            else
            {
                throw new InvalidOperationException(_CncVariableName);
            }

            CachedValue = GetCncDataValue();
        }

        public PooledMultipleValueData(string _CncVariableName, TimeSpan _PoolingInterval, int _Path, int _Axis, EnumCncArrayValueAccesType _AccesType)
        {
            var pLookupNode = MCFXmlNameLookup.LookupNodeFromXml(_CncVariableName, _Path, _Axis, _AccesType);

            CncDataName = pLookupNode.DataName;
            CncDataAccessInfos = pLookupNode.DataAccessinfos;
            PoolingInterval = _PoolingInterval;

            LastRefreshDateTime = DateTime.Now;
            RefreshEnabled = true;
            PoolingService.PooledValueList.Add(this);

            CachedValue = GetCncDataValue();
        }

        /// <summary>
        /// Reads the whole array, replaces one slot and writes all of it back. An index outside the
        /// array throws before anything is written.
        /// </summary>
        public void Force(T _Value, int _Index)
        {
            var lValues = GetCncDataValue();
            // Writes into the freshly read array and updates the cache through the setter.
            lValues[_Index] = _Value;
            SetCncDataValue(lValues);
            CachedValue = lValues;
        }

        /// <summary>
        /// Returns true only when it read the controller. Example: with a 1 s interval and the last
        /// refresh at time t, calls at t+0.5 s and at exactly t+1 s return false because the
        /// comparison is strict, while a call at t+1.2 s reads.
        /// </summary>
        public bool Refresh()
        {
            if (RefreshEnabled)
            {
                if (DateTime.Now > LastRefreshDateTime + PoolingInterval)
                {
                    CachedValue = GetCncDataValue();
                    LastRefreshDateTime = DateTime.Now;
                    return true;
                }
            }

            return false;
        }

        protected override void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            // Handlers run through the calling thread's Dispatcher at Render priority. The event
            // is copied to a local variable and checked for null again inside the callback.
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Render, new Action(() =>
            {
                var lHandler = PropertyChanged;
                if (lHandler != null)
                {
                    lHandler(this, new PropertyChangedEventArgs(_PropertyName));
                }
            }));
        }
    }
}
