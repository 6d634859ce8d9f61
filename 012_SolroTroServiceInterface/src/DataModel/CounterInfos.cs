/*
 * Holds four integer counters as a change-notifying data object. Each setter stores its value in a
 * backing field and then raises PropertyChanged with a name taken from the running setter method,
 * so listeners see every write. Equals compares all four counters by value, and Clone yields a
 * copy with no subscribers. The attributes mark each counter for data contract serialization and
 * OPC UA exposure, and only PowerOnTime also carries a UmatiNode mapping.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using SolroTro.ServiceInterface.Attributes;

namespace SolroTro.ServiceInterface.DataModel
{
	public class CounterInfos : INotifyPropertyChanged, IEquatable<CounterInfos>, ICloneable
	{
		#region Constructor

		public CounterInfos()
		{
		}

		#endregion

		#region Public Members

        [DataMember]
	    [OPCUANode]
        [UmatiNode(9,6016,_IsDynamic:false)]
	    public int PowerOnTime
	    {
	        get { return _PowerOnTime; }
	        set
	        {
	            _PowerOnTime = value;
	            // The event fires on every set, even when the new value equals the old one.
	            this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
	        }
	    }
        [DataMember]
        [OPCUANode]
        public int RunTime
	    {
	        get { return _RunTime; }
	        set
	        {
	            _RunTime = value;
                this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
            }
	    }

        [DataMember]
        [OPCUANode]
        public int CuttingTime
        {
            get { return _CuttingTime; }
            set
            {
                _CuttingTime = value;
                this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

        [DataMember]
        [OPCUANode]
        public int CycleTime
        {
            get { return _CycleTime; }
            set
            {
                _CycleTime = value;
                this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

		#region Public Properties

		#endregion

		#region Public Methods
		#endregion

		#region IEquatable<CounterInfos>
		/// <summary>
		/// Value equality over all four counters; _Other must not be null, since its members are
		/// read without a check.
		/// </summary>
		public bool Equals(CounterInfos _Other)
		{
            return PowerOnTime == _Other.PowerOnTime &&
                RunTime == _Other.RunTime &&
                CuttingTime == _Other.CuttingTime &&
                CycleTime == _Other.CycleTime;
		}
		#endregion IEquatable<CounterInfos>

		#region Protected Methods

		protected virtual void OnPropertyChanged(string _PropertyName)
		{
		    // Copying the delegate to a local keeps the null check and the call on the same
		    // subscriber list, even if another thread unsubscribes in between.
		    var handler = PropertyChanged;
		    handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion Protected Methods

		#region Private Fields
		private int _PowerOnTime;
        private int _RunTime;
        private int _CuttingTime;
        private int _CycleTime;
        #endregion Private Fields

        /// <summary>
        /// Shallow copy. All fields are ints, so the copy is independent; the PropertyChanged
        /// subscribers of the source are not carried over.
        /// </summary>
        public object Clone()
        {
            CounterInfos clone = (CounterInfos)this.MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
        }
    }
}
