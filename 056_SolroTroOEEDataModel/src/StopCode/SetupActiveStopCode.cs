/*
 * Represents a stop period with the SetupActive stop code, holding only the interval and Id from
 * StopCodeBase. Add and the + operator join two SetupActive periods into one that spans both, and
 * Clone copies one. Each result carries Id but not WorkOrderId.
 */
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel.StopCode;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    [DataContract]
    public class SetupActiveStopCode : StopCodeBase
    {
        #region Constructor
        public SetupActiveStopCode() : this(System.DateTime.Now, System.DateTime.Now) { }

        public SetupActiveStopCode(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }
        #endregion // Constructor

        #region Operator
        public static SetupActiveStopCode operator +(SetupActiveStopCode _Obj1, SetupActiveStopCode _Obj2)
        {
            return (SetupActiveStopCode)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        /// <summary>
        /// Merges only with another SetupActiveStopCode; a different stop code or null gives null.
        /// For 09:00–09:15 and 09:10–09:45 the result is 09:00–09:45 with this side's Id.
        /// </summary>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            var summaryStopCode = _OtherStopCode as SetupActiveStopCode;
            if (summaryStopCode == null) return null;

            System.DateTime dtMin = StartDateTime.Min(summaryStopCode.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(summaryStopCode.EndDateTime);

            return new SetupActiveStopCode(dtMin, dtMax){Id = Id};
        }
        public override object Clone()
        {
            return new SetupActiveStopCode(StartDateTime, EndDateTime){Id = Id};
        }
        public override string ToString()
        {
            // Prints Id, start, end and stop code separated by spaces; the getters return the
            // stored UTC values.
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + StopCode.ToString();
        }

        #region Property
        /// <summary>
        /// Found in <see cref="EnumStopCode"/>
        /// </summary>
        public override EnumStopCode StopCode { get { return EnumStopCode.SetupActive; }}
        #endregion // Property
    }
}
