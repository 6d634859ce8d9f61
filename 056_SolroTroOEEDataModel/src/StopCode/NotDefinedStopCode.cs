/*
 * Represents a stop interval whose code is NotDefined, reusing StopCodeBase's start, end and Id.
 * Add and + merge two NotDefined intervals into a new object, and Clone copies one.
 * StopCodeSummary.AddState counts NotDefined seconds in CustomerOEEField1Time, the same counter
 * used by Custom1 to Custom10.
 */
namespace SolroTro.OEE.DataModel.StopCode
{
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SolroTro.Common;
using SolroTro.Common.Logger;
	using SolroTro.Common.Extensions;
using SolroTro.WCFCommon.Services;

[DataContract]
	public class NotDefinedStopCode : StopCodeBase
	{
		#region CONSTRUCTOR

		/// <summary>
		/// Separate DateTime.Now reads give a span of zero or a few ticks.
		/// </summary>
		public NotDefinedStopCode()
			: this (DateTime.Now, DateTime.Now)
		{
		}


		public NotDefinedStopCode(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
			: base( _StartDateTime, _EndDateTime)
		{
		}  
		#endregion
		
		#region OPERATOR
		
		public static NotDefinedStopCode operator +(NotDefinedStopCode _Obj1, NotDefinedStopCode _Obj2)
		{
			return (NotDefinedStopCode) _Obj1.Add(_Obj2);
		}
        
		public override StopCodeBase Add(StopCodeBase _OtherStopCode)
		{
			// Merging only works between two NotDefinedStopCode objects. Otherwise the cast gives
			// null and Add returns null. The result always keeps this Id.
			NotDefinedStopCode _OtherActivity = _OtherStopCode as NotDefinedStopCode;
			if ( _OtherActivity == null)
				return null;
			
			DateTime tmStartDateTime = this.StartDateTime.Min(_OtherActivity.StartDateTime);
			DateTime tmEndDateTime = this.EndDateTime.Max(_OtherActivity.EndDateTime);
			
			return  new NotDefinedStopCode( tmStartDateTime, tmEndDateTime) {Id = this.Id};
			
		}
		#endregion

		
		#region INHERITANCE

		public override object Clone()
		{
			return new NotDefinedStopCode(StartDateTime, EndDateTime) {Id = this.Id};
		}
   
		public override string ToString()
		{
			return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + StopCode.ToString();
		}

        public override EnumStopCode StopCode
        {
            get { return EnumStopCode.NotDefined; }
        }
		
		#endregion

	}
}
