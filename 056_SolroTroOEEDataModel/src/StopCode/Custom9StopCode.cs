/*
 * A stop interval for Custom9, with start, end and Id held in StopCodeBase. Add or + returns a new
 * Custom9 covering both inputs without changing them, and Clone copies it. AddState counts its
 * seconds as CustomerOEEField1Time.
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
	public class Custom9StopCode : StopCodeBase
	{
		#region CONSTRUCTOR

		public Custom9StopCode()
			: this (DateTime.Now, DateTime.Now)
		{
		}


		public Custom9StopCode(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
			: base( _StartDateTime, _EndDateTime)
		{
		}  
		#endregion
		
		#region OPERATOR
		
		public static Custom9StopCode operator +(Custom9StopCode _Obj1, Custom9StopCode _Obj2)
		{
			// A null right operand passes through Add as null. A null left operand raises an
			// exception.
			return (Custom9StopCode) _Obj1.Add(_Obj2);
		}
        
		public override StopCodeBase Add(StopCodeBase _OtherStopCode)
		{
			// Any argument that is not a Custom9StopCode, including null, makes Add return null.
			// The merged result keeps this Id.
			Custom9StopCode _OtherActivity = _OtherStopCode as Custom9StopCode;
			if ( _OtherActivity == null)
				return null;
			
			DateTime tmStartDateTime = this.StartDateTime.Min(_OtherActivity.StartDateTime);
			DateTime tmEndDateTime = this.EndDateTime.Max(_OtherActivity.EndDateTime);
			
			return  new Custom9StopCode( tmStartDateTime, tmEndDateTime) {Id = this.Id};
			
		}
		#endregion

		
		#region INHERITANCE

		public override object Clone()
		{
			return new Custom9StopCode(StartDateTime, EndDateTime) {Id = this.Id};
		}
   
		public override string ToString()
		{
			return Id.ToString() + " " + StartDateTime.ToString() + " " + EndDateTime.ToString() + " " + StopCode.ToString();
		}

        public override EnumStopCode StopCode
        {
            get { return EnumStopCode.Custom9; }
        }
		
		#endregion

	}
}
