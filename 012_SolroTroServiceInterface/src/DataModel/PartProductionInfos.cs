/*
 * Holds part production figures as bindable properties: part counts (done, to do, per work order,
 * total), part times (minimum, maximum, average, last), and the current program, work order and
 * material strings. Every setter stores its value and then calls OnPropertyChanged, so subscribers
 * hear of each assignment, even one that repeats the current value. Equals compares all twelve
 * values one by one, and Clone returns an independent copy with no subscribers. The properties
 * carry DataMember and node attributes, but this class itself never reads them.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using SolroTro.ServiceInterface.Attributes;

namespace SolroTro.ServiceInterface.DataModel
{
    public partial class PartProductionInfos : INotifyPropertyChanged, IEquatable<PartProductionInfos>, ICloneable
    {
        #region members
        /// <summary>
        /// Counts and times start at zero and strings at null, so two freshly built instances
        /// compare equal through Equals.
        /// </summary>
        private int _PartDone=0;
        private int _PartToDo = 0;
        private int _PartWorkOrder = 0;
        private int _PartTotal = 0;
        private double _MinPartTime = 0F;
        private double _MaxPartTime = 0F;
        private double _AveragePartTime = 0F;
        private double _PartTime = 0F;
        private string _ProgramName = null;
        private string _ProgramComment = null;
        private string _WorkOrderId = null;
        private string _MaterialNumber = null;


        #endregion members

        #region constructor

        /// <summary>
        /// Does nothing beyond the field initializers above, so a new instance raises no
        /// PropertyChanged events until a property is assigned.
        /// </summary>
        public PartProductionInfos()
        {
        }

        #endregion constructor

        #region properties
        /// <summary>
        /// Number of part done
        /// </summary>
        [DataMember]
        [UmatiNode(11, 6002, false)]
        [OPCUANode("PartDone", PropertyServerConfigurationName = "NbPartDone")]
        public int PartDone
        {
            get => _PartDone;
            // No check against the old value: setting PartDone to 5 twice raises PropertyChanged
            // twice. The other setters follow the same pattern.
            set{_PartDone=value; OnPropertyChanged(nameof(PartDone));}
        }

        /// <summary>
        /// Number of part to do
        /// </summary>
        [DataMember]
        [UmatiNode(11, 6003, false)]
        [OPCUANode("PartToDo", PropertyServerConfigurationName = "NbPartToDo")]
        public int PartToDo
        {
            get => _PartToDo;
            set{_PartToDo=value; OnPropertyChanged(nameof(PartToDo));}
        }

        /// <summary>
        /// Number of part of the work order
        /// </summary>
        [DataMember]
        [OPCUANode("PartWorkOrder")]
        public int PartWorkOrder
        {
            get => _PartWorkOrder;
            set { _PartWorkOrder = value; OnPropertyChanged(nameof(PartWorkOrder)); }
        }

        /// <summary>
        /// Total number of part
        /// </summary>
        [DataMember]
        [OPCUANode("PartTotal", PropertyServerConfigurationName = "NbPartTotal")]
        public int PartTotal
        {
            get => _PartTotal;
            set{_PartTotal=value; OnPropertyChanged(nameof(PartTotal));}
        }

        /// <summary>
        /// Minimum part time
        /// </summary>
        [DataMember]
        [OPCUANode("MinPartTime", NotInServerConfiguration = true)]
        public double MinPartTime
        {
            get => _MinPartTime;
            set{_MinPartTime=value; OnPropertyChanged(nameof(MinPartTime));}
        }

        /// <summary>
        /// Maximum part time
        /// </summary>
        [DataMember]
        [OPCUANode("MaxPartTime", NotInServerConfiguration = true)]
        public double MaxPartTime
        {
            get => _MaxPartTime;
            set{_MaxPartTime=value; OnPropertyChanged(nameof(MaxPartTime));}
        }

        /// <summary>
        /// Average part time
        /// </summary>
        [DataMember]
        [OPCUANode("AveragePartTime", NotInServerConfiguration = true)]
        public double AveragePartTime
        {
            get => _AveragePartTime;
            set{_AveragePartTime=value; OnPropertyChanged(nameof(AveragePartTime));}
        }

        /// <summary>
        /// Last part time
        /// </summary>
        [DataMember]
        [OPCUANode("PartTime")]
        public double PartTime
        {
            get => _PartTime;
            set{_PartTime=value; OnPropertyChanged(nameof(PartTime));}
        }

        /// <summary>
        /// Name of current selected program
        /// </summary>
        [DataMember]
        [UmatiNode(11, 6004, false)]
        [OPCUANode("ProgramName", NotInServerConfiguration = true)]
        public string ProgramName
        {
            get => _ProgramName;
            set{_ProgramName=value; OnPropertyChanged(nameof(ProgramName));}
        }

        /// <summary>
        /// Comment of current selected program
        /// </summary>
        [DataMember]
        [OPCUANode("ProgramComment", NotInServerConfiguration = true)]
        public string ProgramComment
        {
            get => _ProgramComment;
            set{_ProgramComment=value; OnPropertyChanged(nameof(ProgramComment));}

        }

        /// <summary>
        /// Work order Id
        /// </summary>
        [DataMember]
        [OPCUANode("WorkOrderId")]
        public string WorkOrderId
        {
            get => _WorkOrderId;
            set{_WorkOrderId=value; OnPropertyChanged(nameof(WorkOrderId));}
        }

        /// <summary>
        /// Material number
        /// </summary>
        [DataMember]
        [OPCUANode("MaterialNumber")]
        public string MaterialNumber
        {
            get => _MaterialNumber;
            set{_MaterialNumber=value; OnPropertyChanged(nameof(MaterialNumber));}
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Returns false at the first field that differs, checking counts first, then times, then
        /// strings. Passing null throws NullReferenceException at the first access to other.
        /// </summary>
        public bool Equals(PartProductionInfos other)
        {
            if (this.PartDone != other.PartDone)
                return false;

            if (this.PartToDo != other.PartToDo)
                return false;

            if (this.PartWorkOrder != other.PartWorkOrder)
                return false;

            if (this.PartTotal != other.PartTotal)
                return false;

            // Doubles are compared exactly. A time of 1.0000001 differs from 1.0. A NaN time never
            // equals anything, so an instance holding NaN is not equal even to its own clone.
            if (this.MinPartTime != other.MinPartTime)
                return false;

            if (this.MaxPartTime != other.MaxPartTime)
                return false;

            if (this.AveragePartTime != other.AveragePartTime)
                return false;

            if (this.PartTime != other.PartTime)
                return false;

            // CompareOrdinal returns 0 for two nulls, so null equals null. Null against any
            // string, including an empty one, gives a nonzero result and false. The comparison is
            // case-sensitive, so "P1" and "p1" differ.
            if (string.CompareOrdinal(this.ProgramName, other.ProgramName) != 0)
                return false;

            if (string.CompareOrdinal(this.ProgramComment, other.ProgramComment) != 0)
                return false;

            if (string.CompareOrdinal(this.WorkOrderId, other.WorkOrderId) != 0)
                return false;

            if (string.CompareOrdinal(this.MaterialNumber, other.MaterialNumber) != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Raised by every property setter with the property's name, and by nothing else in this
        /// class.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means the null check and the call use the same
            // value, even if another thread removes the last handler in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion methods

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public object Clone()
        {
            // Every field is a value type or an immutable string, so a shallow MemberwiseClone is
            // a full independent copy. Subscribers to PropertyChanged are not carried over.
            PartProductionInfos clone = (PartProductionInfos)this.MemberwiseClone();
            // MemberwiseClone copies the delegate field too. Without this line, setting a property
            // on the clone would call the source's listeners, passing the clone as sender.
            clone.PropertyChanged = null;
            return clone;
        }
        #endregion
    }
}
