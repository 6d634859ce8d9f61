using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// StopCode of the Machine.
    /// </summary>
    public class MachineStopCode : INotifyPropertyChanged, IHistoryElement
    {
        private EnumStopCode _StopCodeId;
        private string _Message;
        private long _TimeStamp;

        public MachineStopCode() {}

        #region Properties
        /// <summary>
        /// Gets or sets the StopCodeId.
        /// </summary>
        /// <value>
        /// The StopCodeId.
        /// </value>
        [DataMember]
        public EnumStopCode StopCodeId { 
            get { return _StopCodeId; }
            set { _StopCodeId = value; OnPropertyChanged("StopCodeId"); }
        }
        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        /// <value>
        /// The Message.
        /// </value>
        [DataMember]
        public string Message { 
            get { return _Message; }
            set { _Message = value; OnPropertyChanged("Message"); }
        }
        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>
        /// The time stamp.
        /// </value>
        [DataMember]
        public long TimeStamp { 
            get { return _TimeStamp; }
            set { _TimeStamp = value; OnPropertyChanged("TimeStamp"); }
        }
        /// <summary>
        /// Gets or sets the time, converted from and to the time stamp.
        /// </summary>
        /// <value>
        /// The time.
        /// </value>
        [IgnoreDataMember]
        public DateTime Time
        {
            // Only TimeStamp is serialized, so this is a computed view of it; the getter never
            // caches and the setter raises PropertyChanged for "TimeStamp", not "Time".
            get { return FromTimeStamp(TimeStamp); }
            set { TimeStamp = ToTimeStamp(value); }
        }
        #endregion

        #region Time conversion
        /// <summary>
        /// Converts a time into a time stamp.
        /// </summary>
        /// <param name="_Time">The time.</param>
        /// <returns>The time stamp.</returns>
        private long ToTimeStamp(DateTime _Time)
        {
            // Integer division drops the remainder, so ticks finer than one stamp unit are lost
            // and a round trip through FromTimeStamp can return an earlier time.
            return (_Time.Ticks - Support.PackedResourceReader.ReadInt64(116)) / Support.PackedResourceReader.ReadInt32(124);
        }

        /// <summary>
        /// Converts a time stamp into a time.
        /// </summary>
        /// <param name="_TimeStamp">The time stamp.</param>
        /// <returns>The time.</returns>
        private DateTime FromTimeStamp(long _TimeStamp)
        {
            // Must stay the inverse of ToTimeStamp; the offsets and scale read here are used by
            // both directions and must agree.
            return new DateTime(_TimeStamp * Support.PackedResourceReader.ReadInt32(128) + Support.PackedResourceReader.ReadInt64(132));
        }
        #endregion

        #region Property Changed handling
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        private void OnPropertyChanged(string _PropertyName)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot make the call fail.
            PropertyChangedEventHandler _PropertyChangedEvent = PropertyChanged;
            if (_PropertyChangedEvent != null)
                _PropertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
