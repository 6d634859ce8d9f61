/*
 * Represents a stop period with the SetupWaiting stop code, built on the interval and Id of
 * StopCodeBase. Add merges two SetupWaiting periods into one that spans both, and Clone produces
 * an independent copy. The source's WorkOrderId is carried into neither result.
 */
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel.StopCode;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    [DataContract]
    public class SetupWaitingStopCode : StopCodeBase
    {
        #region Constructor
        /// <summary>
        /// Start and end come from separate DateTime.Now calls, and the base setters store them in
        /// UTC.
        /// </summary>
        public SetupWaitingStopCode() : this(System.DateTime.Now, System.DateTime.Now) { }

        public SetupWaitingStopCode(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }
        #endregion // Constructor

        #region Operator
        public static SetupWaitingStopCode operator +(SetupWaitingStopCode _Obj1, SetupWaitingStopCode _Obj2)
        {
            return (SetupWaitingStopCode)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        /// <summary>
        /// A null argument or a different stop-code type yields null. Otherwise the result runs
        /// from the Min of both starts to the Max of both ends and keeps this side's Id.
        /// </summary>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            var summaryStopCode = _OtherStopCode as SetupWaitingStopCode;
            if (summaryStopCode == null) return null;

            System.DateTime dtMin = StartDateTime.Min(summaryStopCode.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(summaryStopCode.EndDateTime);

            return new SetupWaitingStopCode(dtMin, dtMax){Id = Id};
        }
        public override object Clone()
        {
            return new SetupWaitingStopCode(StartDateTime, EndDateTime){Id = Id};
        }
        public override string ToString()
        {
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + StopCode.ToString();
        }

        #region Property
        /// <summary>
        /// Found in <see cref="EnumStopCode"/>
        /// </summary>
        public override EnumStopCode StopCode { get { return EnumStopCode.SetupWaiting; }}
        #endregion // Property
    }
}
