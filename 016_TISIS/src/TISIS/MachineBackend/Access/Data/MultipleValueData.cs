/*
 * Wraps an array-valued CNC variable behind a cached CncDataValue property that raises change
 * notifications. The constructors resolve the variable's access info and size the cache to its
 * item count. The getter then either reads the controller once and keeps that result, or reads it
 * again whenever the refresh span has passed. Every cache assignment goes through the CachedValue
 * setter, which raises PropertyChanged for CncDataValue only when the array really differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Exceptions;

namespace TISIS.MachineBackend.Access.Data
{
    public class MultipleValueData<T> : CncMultipleDataBase<T>, INotifyPropertyChanged where T : IConvertible
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private T[] _CachedValue;

        private DateTime LastUpdateDateTime { get; set; }
        private TimeSpan RefreshDateTimeSpan { get; set; }
        /// <summary>
        /// An array equal element by element to the cached one is ignored, so repeated reads of an
        /// unchanged value raise no events.
        /// </summary>
        private T[] CachedValue
        {
            get { return _CachedValue; }

            set
            {
                if (_CachedValue == null)
                {
                    _CachedValue = value;
                }

                // A null array or one of a different length replaces the cache outright.
                if (value == null || value.Length != _CachedValue.Length)
                {
                    _CachedValue = value;
                    OnPropertyChanged(nameof(CncDataValue));
                    return;
                }

                // The first mismatching element replaces the whole array and ends the loop.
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

        /// <summary>
        /// Set when the refresh span passed in was TimeSpan.MinValue, which means the controller is
        /// read only on the first get.
        /// </summary>
        private bool GetOnlyOnce { get; set; }
        private bool ValueInitialized
        {
            get;
            set;
        }
        public override T[] CncDataValue
        {
            get
            {
                if (GetOnlyOnce)
                {
                    if (!ValueInitialized)
                    {
                        CachedValue = GetCncDataValue();
                        ValueInitialized = true;
                    }

                    return CachedValue;
                }

                // Example: with a 500 ms span and the last read at 10:00:00.000, a get at
                // 10:00:00.300 returns the cache and one at 10:00:00.600 reads again. Because
                // LastUpdateDateTime starts at DateTime.MinValue, the first get normally reads.
                if (DateTime.Now - LastUpdateDateTime < RefreshDateTimeSpan)
                {
                    return CachedValue;
                }

                CachedValue = GetCncDataValue();
                LastUpdateDateTime = DateTime.Now;
                return CachedValue;
            }

            set
            {
                // The controller is written first, so an exception from the write leaves the cache
                // unchanged.
                SetCncDataValue(value);
                CachedValue = value;
                OnPropertyChanged(nameof(CncDataValue));
            }
        }

        public MultipleValueData(string _CncVariableName, TimeSpan _RefreshDateTimeSpan)
        {
            // Matches DataName exactly in the shared Variables list; an unknown name throws
            // CncVariableNotFoundException.
            var lCncVariable = Variables.FirstOrDefault(_CncVar => _CncVar.DataName == _CncVariableName);

            if (lCncVariable != null)
            {
                CncDataName = _CncVariableName;
                CncDataAccessInfos = lCncVariable.DataAccessinfos;
                GetOnlyOnce = _RefreshDateTimeSpan == TimeSpan.MinValue;
                ValueInitialized = false;
                RefreshDateTimeSpan = _RefreshDateTimeSpan;
                LastUpdateDateTime = DateTime.MinValue;
                // Because the cache is sized in advance, the first read is compared against
                // default(T) elements, so a first read of all defaults raises no event.
                _CachedValue = new T[lCncVariable.DataAccessinfos.Items];
            }
            else
            {
                throw new CncVariableNotFoundException(_CncVariableName);
            }
        }

        public MultipleValueData(string _CncVariableName, TimeSpan _RefreshDateTimeSpan, int _Path, int _Axis, EnumCncArrayValueAccesType _AccesType)
        {
            var pLookupNode = MCFXmlNameLookup.LookupNodeFromXml(_CncVariableName, _Path, _Axis, _AccesType);

            CncDataName = pLookupNode.DataName;
            CncDataAccessInfos = pLookupNode.DataAccessinfos;
            GetOnlyOnce = _RefreshDateTimeSpan == TimeSpan.MinValue;
            ValueInitialized = false;
            RefreshDateTimeSpan = _RefreshDateTimeSpan;
            LastUpdateDateTime = DateTime.MinValue;
            _CachedValue = new T[pLookupNode.DataAccessinfos.Items];
        }

        /// <summary>
        /// Runs handlers synchronously on the calling thread and does nothing when none are
        /// attached.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
