/*
 * Represents a Custom10 stop over a start and end time, built on StopCodeBase. Adding two such
 * stops yields one stop from the earlier start to the later end. Add and Clone both carry this
 * instance's Id over to the new object.
 */
using System;
using System.Runtime.Serialization;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    /// <summary>
    /// A Custom10 stop code.
    /// </summary>
    [DataContract]
    public class Custom10StopCode : StopCodeBase
    {
        #region constructors

        public Custom10StopCode()
            : this(DateTime.Now, DateTime.Now)
        {

        }

        public Custom10StopCode(DateTime _StartDateTime, DateTime _EndDateTime)
            : base(_StartDateTime, _EndDateTime)
        {

        }

        #endregion

        #region operator overrides

        /// <summary>
        /// If the second operand is null, Add returns null and so does this operator.
        /// </summary>
        public static Custom10StopCode operator +(Custom10StopCode _Obj1, Custom10StopCode _Obj2)
        {
            return (Custom10StopCode)_Obj1.Add(_Obj2);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns null when the other stop code is null or of another kind. Example: 08:00–09:00
        /// plus 08:30–10:00 gives 08:00–10:00. Disjoint stops such as 08:00–09:00 plus 11:00–12:00
        /// give 08:00–12:00, which also covers the gap. The result keeps this instance's Id, not
        /// the other's.
        /// </summary>
        public override StopCodeBase Add(StopCodeBase _OtherStopCode)
        {
            Custom10StopCode otherStopCode = _OtherStopCode as Custom10StopCode;

            if (otherStopCode == null)
            {
                return null;
            }

            DateTime startDateTime = this.StartDateTime.Min(otherStopCode.StartDateTime);
            DateTime endDateTime = this.EndDateTime.Max(otherStopCode.EndDateTime);

            return new Custom10StopCode(startDateTime, endDateTime)
            {
                Id = this.Id
            };
        }

        public override object Clone()
        {
            return new Custom10StopCode(this.StartDateTime, this.EndDateTime)
            {
                Id = this.Id
            };
        }

        public override string ToString()
        {
            return this.Id.ToString()
                + " " + this.StartDateTime.ToString()
                + " " + this.EndDateTime.ToString()
                + " " + this.StopCode.ToString();
        }

        #endregion

        #region properties

        /// <summary>
        /// Fixed for this class; ToString prints it last.
        /// </summary>
        public override EnumStopCode StopCode
        {
            get
            {
                return EnumStopCode.Custom10;
            }
        }

        #endregion
    }
}
