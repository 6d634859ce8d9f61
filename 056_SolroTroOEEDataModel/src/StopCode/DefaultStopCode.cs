/*
 * Represents a stop period classified as the Default stop code, with no data beyond the interval
 * and Id kept by StopCodeBase. Add merges two Default stop codes into one that spans both, and
 * Clone copies one. Both copy Id but not WorkOrderId, which stays null in the result.
 */
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel.StopCode;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    [DataContract]
    public class DefaultStopCode : StopCodeBase
    {
        #region Constructor
        /// <summary>
        /// DateTime.Now has local kind, and the StopCodeBase setters convert it to UTC before
        /// storing it.
        /// </summary>
        public DefaultStopCode() : this(System.DateTime.Now, System.DateTime.Now) { }

        public DefaultStopCode(System.DateTime _StartDateTime, System.DateTime _EndDateTime) : base(_StartDateTime, _EndDateTime) { }
        #endregion // Constructor

        #region Operator
        public static DefaultStopCode operator +(DefaultStopCode _Obj1, DefaultStopCode _Obj2)
        {
            return (DefaultStopCode)_Obj1.Add(_Obj2);
        }
        #endregion // Operator

        /// <summary>
        /// Returns null for a null or non-Default argument, which lets
        /// StopCodeBase.MergeStopCodeList keep two different codes apart.
        /// </summary>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            var summaryStopCode = _OtherStopCode as DefaultStopCode;
            if (summaryStopCode == null) return null;

            System.DateTime dtMin = StartDateTime.Min(summaryStopCode.StartDateTime);
            System.DateTime dtMax = EndDateTime.Max(summaryStopCode.EndDateTime);

            return new DefaultStopCode(dtMin, dtMax){Id = Id};
        }
        public override object Clone()
        {
            return new DefaultStopCode(StartDateTime, EndDateTime){Id = Id};
        }
        public override string ToString()
        {
            return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + StopCode.ToString();
        }

        #region Property
        /// <summary>
        /// Found in <see cref="EnumStopCode"/>
        /// </summary>
        public override EnumStopCode StopCode { get { return EnumStopCode.Default; }}



        #endregion // Property
    }
}
