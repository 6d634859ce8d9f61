/*
 * Polls the machine's actual feed rate for one coordinate system path and publishes it as
 * FeedRate, with change notification raised on the WPF UI thread. The constructor registers the
 * instance in PoolingService.PooledValueList, and its Refresh method reads the feed only while the
 * DNC connection is up and RefreshEnabled is true. An operator-call machine state switches
 * RefreshEnabled off, so reading stays stopped until some caller turns it back on. Refresh also
 * writes the shared CoordinatesystemService.CoordinateSystemPath, so instances for different paths
 * switch that global value in turn.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Holders;
using TISIS.MachineBackend.Access;
using TISIS.MachineBackend.Access.Pooling;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class MachiningInfos : INotifyPropertyChanged, IAutoRefreshValue
    {
        public bool IsEnabled => RefreshEnabled;
        public MachiningInfos(int _Path, TimeSpan _PoolingInterval)
        {
            _CoordinateSystemPath = _Path;
            this.PoolingInterval = _PoolingInterval;
            // The starting feed rate comes from resource data and goes to the field, not the
            // property, so no PropertyChanged is raised during construction.
            _FeedRate = ResourceBlobReader.ReadDouble(6752);
            // Registration comes last, after path, interval and initial feed are set, so the
            // instance is fully initialized once it is in the shared list.
            PoolingService.PooledValueList.Add(this);
        }

        #region Attributes

        private Double _FeedRate;
        private DateTime _LastRefreshDateTime;
        private Int32 _CoordinateSystemPath;
        private TimeSpan _PoolingInterval;
        /// <summary>
        /// Defaults to false, so a new instance reads nothing in Refresh until RefreshEnabled is
        /// set to true from outside.
        /// </summary>
        private Boolean _RefreshEnabled;

        #endregion Attributes

        #region Properties

        public Double FeedRate
        {
            get
            {
                return _FeedRate;
            }
            private set
            {
                // Exact double comparison: a differing reading, e.g. 120.0 replacing 100.0, raises
                // FeedRate, while an identical reading stays silent.
                if (_FeedRate != value)
                {
                    _FeedRate = value;
                    OnPropertyChanged("FeedRate");
                }
            }
        }

        private DateTime LastRefreshDateTime
        {
            get
            {
                return _LastRefreshDateTime;
            }

            set
            {
                _LastRefreshDateTime = value;
            }
        }

        public TimeSpan PoolingInterval
        {
            get
            {
                return _PoolingInterval;
            }

            set
            {
                _PoolingInterval = value;
            }
        }

        public Boolean RefreshEnabled
        {
            get
            {
                return _RefreshEnabled;
            }

            set
            {
                _RefreshEnabled = value;
            }
        }

        #endregion Properties
        #region Methods

        public Boolean Refresh()
        {
            Boolean lRefreshEnabled = true;
            if (DccService.Instance.IsConnected)
            {
                // Either operator-call state disables further reads and leaves FeedRate at its
                // last published value.
                if (EnumMachineOperationState.OperatorCallWithoutProcessPause == MachineStateService.MachineOperationState || EnumMachineOperationState.OperatorCall == MachineStateService.MachineOperationState)
                {
                    RefreshEnabled = false;
                    lRefreshEnabled = true;
                }
                else if (RefreshEnabled)
                {
                    UInt16 lUint16 = ShortLongWrapper.ToUint16((Int16)DllDnc.dnc_actual_feed());

                    // Writing only when the paths differ avoids touching the shared path on every
                    // poll when it already matches.
                    if (CoordinatesystemService.CoordinateSystemPath != _CoordinateSystemPath)
                    {
                        CoordinatesystemService.CoordinateSystemPath = _CoordinateSystemPath;
                    }
                    FeedRate = AxisConverter<AxisLinear>.ToUserUnit(lUint16);
                }
            }

            return lRefreshEnabled;
        }

        #endregion Methods

        #region Property changed event

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String _PropertyName = null)
        {
            if (null != PropertyChanged)
            {
                // Invoke is synchronous, so the refreshing thread waits until the UI dispatcher
                // has raised the event, at a priority read from resource data. The inner null
                // check covers subscribers removed before the dispatched delegate runs.
                Application.Current.Dispatcher.Invoke((DispatcherPriority)ResourceBlobReader.ReadInt32(6748), new Action(() =>
              {
                  if (null != PropertyChanged)
                  {
                      PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
                  }
              }));
            }
        }

        #endregion Property changed event
    }
}
