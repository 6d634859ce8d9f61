/*
 * Keeps a cached list of the CNC's active alarms that is re-read through Refresh no more often
 * than the pooling interval. The constructor takes the starting alarm number from the CNC, builds
 * a number-to-name map from the machine configuration's axes and spindles, and registers the
 * instance in the shared pooled-value list. Each successful read rebuilds the list, rewrites axis
 * and spindle numbers in the messages to their configured names, and stores the result. Storing
 * notifies listeners on the UI dispatcher only when the content differs. It may then raise the two
 * threshold events with a copy of the raw read list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using TISIS.MachineBackend.Access.Alarm;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Pooling;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class AlarmInfos : INotifyPropertyChanged, IAutoRefreshValue
    {
        /// <summary>
        /// Exposes the same flag as RefreshEnabled under the IAutoRefreshValue member name.
        /// </summary>
        public bool IsEnabled => RefreshEnabled;
        /// <summary>
        /// Event raised when the alarm count exceeds the upper limit
        /// </summary>
        public event EventHandler<EventArgsAlarm> EventAlarmListRaiseUp;

        /// <summary>
        /// Event raised when the alarm count exceeds the lower limit
        /// </summary>
        public event EventHandler<EventArgsAlarm> EventAlarmListRaiseDown;

        // Number of new alarm decode
        private SingleValueData<int> numberAlarmDecode;

        // Last refresh datetime
        private DateTime lastRefreshDateTime;

        // Last alarm number
        private short lastAlarmNbr;

        // Cnc info
        private CncInfos cncInfos;

        // List of axis and spindle
        private Dictionary<string, string> axisAndSpindleNames;

        // Alarm list
        private FanucAlarmList fanucAlarmList = new FanucAlarmList();

        // Pooling interval
        private TimeSpan poolingInterval;

        // Notify refresh
        private bool refreshEnabled;

        /// <summary>
        /// Backing field for ActiveAlarms; only replaced through the ActiveAlarmsCachedValue setter
        /// so change notification stays tied to real content changes.
        /// </summary>
        private List<FanucAlarm> activeAlarmsCachedValue;

        public AlarmInfos(CncInfos _CncInfos, TimeSpan _PoolingInterval)
        {
            this.cncInfos = _CncInfos;
            // The starting alarm number is read once here and is passed unchanged to every later
            // alarm read.
            this.lastAlarmNbr = new Oa021Reader().ReadItem(this.cncInfos);
            this.PoolingInterval = _PoolingInterval;
            this.ActiveAlarmsCachedValue = new List<FanucAlarm>();
            // The decode count is read from this variable on each refresh and passed to the alarm
            // reader.
            this.NumberAlarmDecode = new SingleValueData<int>("#3006", MachineConstants.GetAlways);

            // Registration happens before the name map is filled, so the map is still null if
            // anything uses this instance between these two lines.
            PoolingService.PooledValueList.AddUnique(this);
            this.FillAxisAndSpindleList(_CncInfos);
        }

        /// <summary>
        /// Number of new alarm decode
        /// </summary>
        public SingleValueData<int> NumberAlarmDecode
        {
            get { return this.numberAlarmDecode; }

            set { this.numberAlarmDecode = value; }
        }

        /// <summary>
        /// Last refresh datetime
        /// </summary>
        private DateTime LastRefreshDateTime
        {
            get { return this.lastRefreshDateTime; }

            set { this.lastRefreshDateTime = value; }
        }

        /// <summary>
        /// Pooling interval
        /// </summary>
        public TimeSpan PoolingInterval
        {
            get { return this.poolingInterval; }

            set { this.poolingInterval = value; }
        }

        /// <summary>
        /// Active Alarms
        /// </summary>
        public List<FanucAlarm> ActiveAlarms
        {
            get
            {
                return this.ActiveAlarmsCachedValue;
            }
        }

        /// <summary>
        /// Notify refresh
        /// </summary>
        public bool RefreshEnabled
        {
            get { return this.refreshEnabled; }

            set { this.refreshEnabled = value; }
        }

        /// <summary>
        /// Last alarm cached value
        /// </summary>
        private List<FanucAlarm> ActiveAlarmsCachedValue
        {
            get { return this.activeAlarmsCachedValue; }

            // Assigning an equal list is a no-op, so repeated refreshes with the same alarms raise
            // no notifications. Both the caller's member name and "ActiveValue" are announced on a
            // change.
            set
            {
                if (!CompareList(this.activeAlarmsCachedValue, value))
                {
                    this.activeAlarmsCachedValue = value;
                    this.OnPropertyChanged();
                    this.OnPropertyChanged(@"ActiveValue");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notification about propertychanged
        /// </summary>
        /// <param name="_PropertyName">property changed name</param>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers the dispatcher round-trip is skipped entirely, which is the case
            // during construction.
            if (this.PropertyChanged == null)
            {
                return;
            }

            // Invoke runs the handler synchronously on the UI thread, so the polling caller blocks
            // until listeners finish. The handler is re-read inside because subscriptions may
            // change before the dispatcher runs it.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                var handler = this.PropertyChanged;
                if (handler == null)
                {
                    return;
                }

                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }));
        }

        /// <summary>
        /// Refresh Alarm Info
        /// </summary>
        /// <returns>new data</returns>
        public bool Refresh()
        {
            bool returnedValue = false;
            // LastRefreshDateTime starts at DateTime.MinValue, so the first call always passes the
            // interval check and reads. Later calls within the interval return false without
            // touching the CNC.
            if (this.ActiveAlarms != null)
            {
                if ((DateTime.Now - this.LastRefreshDateTime) > this.PoolingInterval)
                {
                    returnedValue = this.fanucAlarmList.ReadItem(this.lastAlarmNbr, this.NumberAlarmDecode.ActiveValue);
                    // The timestamp is updated even when the read reports no new data, so a failed
                    // read still waits a full interval before retrying.
                    this.LastRefreshDateTime = DateTime.Now;
                    if (returnedValue)
                    {
                        var newFanucAlarmList = new List<FanucAlarm>();

                        foreach (var currentNewAlarm in this.fanucAlarmList)
                        {
                            // An alarm already cached with the same Number, AxisNumber and Group
                            // is kept as the existing object instead of the freshly read one. This
                            // preserves any state listeners hold on it.
                            var foundAlarm = this.ActiveAlarms.FirstOrDefault(currentOldAlarm => currentOldAlarm.Number == currentNewAlarm.Number && currentOldAlarm.AxisNumber == currentNewAlarm.AxisNumber && currentOldAlarm.Group == currentNewAlarm.Group);

                            if (foundAlarm != null)
                            {
                                newFanucAlarmList.Add(foundAlarm);
                            }
                            else
                            {
                                newFanucAlarmList.Add(currentNewAlarm);
                            }
                        }

                        // Names are substituted in place on the alarm objects, including reused
                        // ones, before the list is stored.
                        this.TranslateAxisAndSpindleName(newFanucAlarmList);
                        this.ActiveAlarmsCachedValue = newFanucAlarmList.ToList();
#pragma warning disable 618
                        // Both checks compare the raw read count, not the merged list. Either,
                        // both or neither event can fire on the same refresh.
                        if (this.fanucAlarmList.Count > MachineInfos.CncOldNumberMax)
                        {
                            if (this.EventAlarmListRaiseUp != null)
                            {
                                this.EventAlarmListRaiseUp(this, new EventArgsAlarm(this.fanucAlarmList.ToList()));
                            }
                        }

                        if (this.fanucAlarmList.Count > MachineInfos.CncOldNumberMin)
                        {
                            if (this.EventAlarmListRaiseDown != null)
                            {
                                this.EventAlarmListRaiseDown(this, new EventArgsAlarm(this.fanucAlarmList.ToList()));
                            }
                        }
#pragma warning restore 618
                    }
                }
            }

            return returnedValue;
        }

        /// <summary>
        /// Compares the lists as sets of Equals matches, ignoring order. A null on either side
        /// counts as different. The counts are checked but multiplicity is not: [A, A, B] and [A,
        /// B, B] compare equal because each item of the first has some match in the second.
        /// </summary>
        private static bool CompareList(List<FanucAlarm> _LocalList, List<FanucAlarm> _NewList)
        {
            if (_LocalList == null || _NewList == null || _LocalList.Count != _NewList.Count)
            {
                return false;
            }

            foreach (var localItem in _LocalList)
            {
                var refoundButNotPresent = true;
                foreach (var newItem in _NewList)
                {
                    if (localItem.Equals(newItem))
                    {
                        refoundButNotPresent = false;
                        break;
                    }
                }

                if (refoundButNotPresent)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only entries whose name differs from the number are added. For example, axis 1 named "X"
        /// maps "1" to "X", while axis 2 named "2" is skipped. Dictionary.Add throws if an axis and
        /// a spindle share a number string. Without a machine configuration the map stays empty and
        /// messages pass through unchanged.
        /// </summary>
        private void FillAxisAndSpindleList(CncInfos CncInfos)
        {
            this.axisAndSpindleNames = new Dictionary<string, string>();
            if (CncInfos.MachineInfos.GetMachineConfiguration() != null)
            {
                foreach (var axis in CncInfos.MachineInfos.GetMachineConfiguration().Axis)
                {
                    if (axis.Number.ToString() != axis.Name)
                    {
                        this.axisAndSpindleNames.Add(axis.Number.ToString(), axis.Name);
                    }
                }

                foreach (var spindle in CncInfos.MachineInfos.GetMachineConfiguration().Spindle)
                {
                    if (spindle.LogicalSpindleNumber.ToString() != spindle.Name)
                    {
                        this.axisAndSpindleNames.Add(spindle.LogicalSpindleNumber.ToString(), spindle.Name);
                    }
                }
            }
        }

        private void TranslateAxisAndSpindleName(List<FanucAlarm> _FanucAlarmList)
        {
            foreach (var item in _FanucAlarmList)
            {
                item.Message = this.TranslateAxisAndSpindleName(item.Message);
            }
        }

        public string TranslateAxisAndSpindleName(string _Message)
        {
            var message = _Message;
            foreach (var axisOrSpindle in this.axisAndSpindleNames)
            {
                // Each key is used as a regex pattern and all matches are replaced. With the map
                // "1"→"X", "Axis 1 overtravel" becomes "Axis X overtravel". Replacements run in
                // dictionary order, each on the previous result.
                message = Regex.Replace(message, axisOrSpindle.Key, axisOrSpindle.Value, RegexOptions.Compiled);
            }

            return message;
        }
    }
}
