/*
 * Accumulates how many whole seconds were spent in each stop category between a start and an end
 * time. AddState takes one StopCodeBase interval, widens this summary's span to cover it and adds
 * its Duration to the counter picked by its StopCode. Default goes to RunningTime, while
 * NotDefined and all Custom codes are pooled in CustomerOEEField1Time. Add and + combine two
 * summaries field by field into a new object without touching either input. The three dates are
 * stored and returned as UTC.
 */
namespace SolroTro.OEE.DataModel.StopCode
{
using System;
using System.Linq;
using SolroTro.Common.Extensions;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

	[DataContract]
	public class StopCodeSummary : IEntity
	{
		/// <summary>
		/// The setter converts to UTC, with Local or Unspecified values treated as local time:
		/// 12:00 at UTC+2 is stored as 10:00. The getter stamps the stored value as Utc, so callers
		/// always read a Utc-kind DateTime.
		/// </summary>
		private DateTime m_StartDateTime;
		[DataMember]
		public DateTime StartDateTime
        {
            get { return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc); }
            set { m_StartDateTime = value.ToUniversalTime(); }
        }
		
		/// <summary>
		/// Follows the same UTC rule as StartDateTime. AddState only ever moves it later.
		/// </summary>
		private DateTime m_EndDateTime;
		[DataMember]
		public DateTime EndDateTime
        {
            get { return DateTime.SpecifyKind(m_EndDateTime, DateTimeKind.Utc); }
            set { m_EndDateTime = value.ToUniversalTime(); }
        }

		/// <summary>
		/// Follows the same UTC rule. Nothing in this class assigns it and Add does not copy it, so
		/// a merged or new summary reports default(DateTime) marked Utc.
		/// </summary>
		private DateTime m_LastUpdated;
		[DataMember]
		public DateTime LastUpdated
		{
			get { return DateTime.SpecifyKind(m_LastUpdated, DateTimeKind.Utc); }
			set { m_LastUpdated = value.ToUniversalTime(); }
		}

		/// <summary>
		/// Seconds counted for the Default stop code. These counters have no DataMember attribute,
		/// so DataContractSerializer leaves them out; only the three dates and Id are serialized.
		/// </summary>
		private int m_RunningTime;
		public int RunningTime
		{
			get { return m_RunningTime; }
			set { m_RunningTime = value; }
		}

		/// <summary>
		/// Every counter holds whole seconds. AddState casts TotalSeconds to int, which drops the
		/// fraction, so 90.9 s adds 90. An int tops out at 2,147,483,647 seconds, roughly 68 years.
		/// </summary>
		private int m_MaintenancePlannedTime;
		public int MaintenancePlannedTime
		{
			get { return m_MaintenancePlannedTime; }
			set { m_MaintenancePlannedTime = value; }
		}

		private int m_MaintenanceUnplannedTime;
		public int MaintenanceUnplannedTime
		{
			get { return m_MaintenanceUnplannedTime; }
			set { m_MaintenanceUnplannedTime = value; }
		}

		private int m_WaitingNoJobTime;
		public int WaitingNoJobTime
		{
			get { return m_WaitingNoJobTime; }
			set { m_WaitingNoJobTime = value; }
		}

		private int m_WaitingNoOperatorTime;
		public int WaitingNoOperatorTime
		{
			get { return m_WaitingNoOperatorTime; }
			set { m_WaitingNoOperatorTime = value; }
		}

		private int m_WaitingBarstockTime;
		public int WaitingBarstockTime
		{
			get { return m_WaitingBarstockTime; }
			set { m_WaitingBarstockTime = value; }
		}

		private int m_WaitingToolsTime;
		public int WaitingToolsTime
		{
			get { return m_WaitingToolsTime; }
			set { m_WaitingToolsTime = value; }
		}

		private int m_WaitingOtherTime;
		public int WaitingOtherTime
		{
			get { return m_WaitingOtherTime; }
			set { m_WaitingOtherTime = value; }
		}

		private int m_MalfunctionBarloaderTime;
		public int MalfunctionBarloaderTime
		{
			get { return m_MalfunctionBarloaderTime; }
			set { m_MalfunctionBarloaderTime = value; }
		}

		private int m_MalfunctionChipConveyorTime;
		public int MalfunctionChipConveyorTime
		{
			get { return m_MalfunctionChipConveyorTime; }
			set { m_MalfunctionChipConveyorTime = value; }
		}

		private int m_MalfunctionOtherTime;
		public int MalfunctionOtherTime
		{
			get { return m_MalfunctionOtherTime; }
			set { m_MalfunctionOtherTime = value; }
		}

		private int m_OtherWarmupTime;
		public int OtherWarmupTime
		{
			get { return m_OtherWarmupTime; }
			set { m_OtherWarmupTime = value; }
		}

		private int m_OtherMeetingTime;
		public int OtherMeetingTime
		{
			get { return m_OtherMeetingTime; }
			set { m_OtherMeetingTime = value; }
		}

		private int m_HolidayTime;
		public int HolidayTime
		{
			get { return m_HolidayTime; }
			set { m_HolidayTime = value; }
		}

		private int m_OtherCleaningTime;
		public int OtherCleaningTime
		{
			get { return m_OtherCleaningTime; }
			set { m_OtherCleaningTime = value; }
		}

		private int m_OtherDevelopmentTime;
		public int OtherDevelopmentTime
		{
			get { return m_OtherDevelopmentTime; }
			set { m_OtherDevelopmentTime = value; }
		}

		private int m_OtherTrainingTime;
		public int OtherTrainingTime
		{
			get { return m_OtherTrainingTime; }
			set { m_OtherTrainingTime = value; }
		}

		private int m_OtherProgrammingTime;
		public int OtherProgrammingTime
		{
			get { return m_OtherProgrammingTime; }
			set { m_OtherProgrammingTime = value; }
		}

		private int m_OtherPartialShiftTime;
		public int OtherPartialShiftTime
		{
			get { return m_OtherPartialShiftTime; }
			set { m_OtherPartialShiftTime = value; }
		}

		private int m_SetupActiveTime;
		public int SetupActiveTime
		{
			get { return m_SetupActiveTime; }
			set { m_SetupActiveTime = value; }
		}

		private int m_SetupWaitingTime;
		public int SetupWaitingTime
		{
			get { return m_SetupWaitingTime; }
			set { m_SetupWaitingTime = value; }
		}

		private int m_SetupFirstPieceTime;
		public int SetupFirstPieceTime
		{
			get { return m_SetupFirstPieceTime; }
			set { m_SetupFirstPieceTime = value; }
		}

		/// <summary>
		/// This is the shared bucket: NotDefined and Custom1 through Custom10 all add here, so the
		/// summary cannot separate them.
		/// </summary>
		private int m_CustomerOEEField1Time;
		public int CustomerOEEField1Time
		{
			get { return m_CustomerOEEField1Time; }
			set { m_CustomerOEEField1Time = value; }
		}

		#region CONSTRUCTOR
		/// <summary>
		/// Both ends take the current local time, which the setters turn into UTC. A summary built
		/// at 10:00 that then receives an 08:00–08:30 interval through AddState spans 08:00–10:00,
		/// because the start moves back but the end only moves later.
		/// </summary>
		public StopCodeSummary()
            : this(DateTime.Now, DateTime.Now)
		{
		}

		/// <summary>
		/// Assigning through the properties normalises whatever Kind the arguments have to UTC.
		/// </summary>
		public StopCodeSummary(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
		{
			StartDateTime = _StartDateTime;
			EndDateTime = _EndDateTime;
		}
		#endregion

		#region OPERATOR
		/// <summary>
		/// A null left operand throws on the Add call. A null right operand throws inside Add when
		/// its counters are read.
		/// </summary>
		public static StopCodeSummary operator +(StopCodeSummary _Obj1, StopCodeSummary _Obj2)
		{
			return _Obj1.Add(_Obj2);
		}

		/// <summary>
		/// Each counter is the pairwise sum, so RunningTime 300 plus 120 gives 420. The span runs
		/// from Min of the two starts to Max of the two ends. Id comes from this summary only, and
		/// neither input is modified.
		/// </summary>
		public StopCodeSummary Add(StopCodeSummary _OtherStopCodeSummary)
		{
			// Plain int addition: large totals from both sides can exceed the int range.
			int tmRunningTime = this.RunningTime + _OtherStopCodeSummary.RunningTime;
			int tmMaintenancePlannedTime = this.MaintenancePlannedTime + _OtherStopCodeSummary.MaintenancePlannedTime;
			int tmMaintenanceUnplannedTime = this.MaintenanceUnplannedTime + _OtherStopCodeSummary.MaintenanceUnplannedTime;
			int tmWaitingNoJobTime = this.WaitingNoJobTime + _OtherStopCodeSummary.WaitingNoJobTime;
			int tmWaitingNoOperatorTime = this.WaitingNoOperatorTime + _OtherStopCodeSummary.WaitingNoOperatorTime;
			int tmWaitingBarstockTime = this.WaitingBarstockTime + _OtherStopCodeSummary.WaitingBarstockTime;
			int tmWaitingToolsTime = this.WaitingToolsTime + _OtherStopCodeSummary.WaitingToolsTime;
			int tmWaitingOtherTime = this.WaitingOtherTime + _OtherStopCodeSummary.WaitingOtherTime;
			int tmMalfunctionBarloaderTime = this.MalfunctionBarloaderTime + _OtherStopCodeSummary.MalfunctionBarloaderTime;
			int tmMalfunctionChipConveyorTime = this.MalfunctionChipConveyorTime + _OtherStopCodeSummary.MalfunctionChipConveyorTime;
			int tmMalfunctionOtherTime = this.MalfunctionOtherTime + _OtherStopCodeSummary.MalfunctionOtherTime;
			int tmOtherWarmupTime = this.OtherWarmupTime + _OtherStopCodeSummary.OtherWarmupTime;
			int tmOtherMeetingTime = this.OtherMeetingTime + _OtherStopCodeSummary.OtherMeetingTime;
			int tmHolidayTime = this.HolidayTime + _OtherStopCodeSummary.HolidayTime;
			int tmOtherCleaningTime = this.OtherCleaningTime + _OtherStopCodeSummary.OtherCleaningTime;
			int tmOtherDevelopmentTime = this.OtherDevelopmentTime + _OtherStopCodeSummary.OtherDevelopmentTime;
			int tmOtherTrainingTime = this.OtherTrainingTime + _OtherStopCodeSummary.OtherTrainingTime;
			int tmOtherProgrammingTime = this.OtherProgrammingTime + _OtherStopCodeSummary.OtherProgrammingTime;
			int tmOtherPartialShiftTime = this.OtherPartialShiftTime + _OtherStopCodeSummary.OtherPartialShiftTime;
			int tmSetupActiveTime = this.SetupActiveTime + _OtherStopCodeSummary.SetupActiveTime;
			int tmSetupWaitingTime = this.SetupWaitingTime + _OtherStopCodeSummary.SetupWaitingTime;
			int tmSetupFirstPieceTime = this.SetupFirstPieceTime + _OtherStopCodeSummary.SetupFirstPieceTime;
			int tmCustomerOEEField1Time = this.CustomerOEEField1Time + _OtherStopCodeSummary.CustomerOEEField1Time;

			DateTime tmStartDateTime = this.StartDateTime.Min(_OtherStopCodeSummary.StartDateTime);
			DateTime tmEndDateTime = this.EndDateTime.Max(_OtherStopCodeSummary.EndDateTime);

			// The object initializer runs after the constructor, so the dates pass through the UTC
			// setters first and Id and the counters are assigned afterwards.
			return new StopCodeSummary(tmStartDateTime, tmEndDateTime) {
				Id = this.Id,
				RunningTime = tmRunningTime,
				MaintenancePlannedTime = tmMaintenancePlannedTime,
				MaintenanceUnplannedTime = tmMaintenanceUnplannedTime,
				WaitingNoJobTime = tmWaitingNoJobTime,
				WaitingNoOperatorTime = tmWaitingNoOperatorTime,
				WaitingBarstockTime = tmWaitingBarstockTime,
				WaitingToolsTime = tmWaitingToolsTime,
				WaitingOtherTime = tmWaitingOtherTime,
				MalfunctionBarloaderTime = tmMalfunctionBarloaderTime,
				MalfunctionChipConveyorTime = tmMalfunctionChipConveyorTime,
				MalfunctionOtherTime = tmMalfunctionOtherTime,
				OtherWarmupTime = tmOtherWarmupTime,
				OtherMeetingTime = tmOtherMeetingTime,
				HolidayTime = tmHolidayTime,
				OtherCleaningTime = tmOtherCleaningTime,
				OtherDevelopmentTime = tmOtherDevelopmentTime,
				OtherTrainingTime = tmOtherTrainingTime,
				OtherProgrammingTime = tmOtherProgrammingTime,
				OtherPartialShiftTime = tmOtherPartialShiftTime,
				SetupActiveTime = tmSetupActiveTime,
				SetupWaitingTime = tmSetupWaitingTime,
				SetupFirstPieceTime = tmSetupFirstPieceTime,
				CustomerOEEField1Time = tmCustomerOEEField1Time
			};
		}
		#endregion

		/// <summary>
		/// Unlike the counters, Id is a DataMember. Add copies it from the left-hand summary.
		/// </summary>
		[DataMember]
        public int Id { get; set; }


		/// <summary>
		/// Changes this summary in place, unlike Add. The span only grows: an interval starting
		/// before StartDateTime pulls the start back, one ending after EndDateTime pushes the end
		/// out, and one lying inside leaves both alone. DateTime comparisons use ticks only and
		/// ignore Kind.
		/// </summary>
		public void AddState(StopCodeBase _StopCodeBase)
		{
			if (_StopCodeBase.StartDateTime < this.StartDateTime)
			{
				this.StartDateTime = _StopCodeBase.StartDateTime;
			}
			if (_StopCodeBase.EndDateTime > this.EndDateTime)
			{
				this.EndDateTime = _StopCodeBase.EndDateTime;
			}
			// A code without a case below adds no seconds, although the span above has already
			// been widened.
			switch (_StopCodeBase.StopCode)
			{
				// Default is the only code counted as running time.
				case EnumStopCode.Default:
					RunningTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.MaintenancePlanned:
					MaintenancePlannedTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.MaintenanceUnplanned:
					MaintenanceUnplannedTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.WaitingNoJob:
					WaitingNoJobTime += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.WaitingNoOperator:
					WaitingNoOperatorTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.WaitingBarstock:
					WaitingBarstockTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.WaitingTools:
					WaitingToolsTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.WaitingOther:
					WaitingOtherTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.MalfunctionBarloader:
					MalfunctionBarloaderTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.MalfunctionChipConveyor:
					MalfunctionChipConveyorTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.MalfunctionOther:
					MalfunctionOtherTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherWarmup:
					OtherWarmupTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherMeeting:
					OtherMeetingTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.Holiday:
					HolidayTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherCleaning:
					OtherCleaningTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherDevelopment:
					OtherDevelopmentTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherTraining:
					OtherTrainingTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherProgramming:
					OtherProgrammingTime += (int) _StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.OtherPartialShift:
					OtherPartialShiftTime += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.SetupActive:
					SetupActiveTime += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.SetupWaiting:
					SetupWaitingTime += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.SetupFirstPiece:
					SetupFirstPieceTime += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				// From here down to Custom10, every case adds to the same CustomerOEEField1Time
				// counter.
				case EnumStopCode.NotDefined:
					CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
				case EnumStopCode.Custom1:
					CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
					break;
                case EnumStopCode.Custom2:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom3:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom4:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom5:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom6:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom7:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom8:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom9:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
                case EnumStopCode.Custom10:
                    CustomerOEEField1Time += (int)_StopCodeBase.Duration.TotalSeconds;
                    break;
				
			}
		}

		/// <summary>
		/// Prints the raw counters in declaration order separated by single spaces, then two spaces
		/// and the UTC start and end. Id and LastUpdated are not included.
		/// </summary>
		public override string ToString()
		{
			return m_RunningTime.ToString() + " " + m_MaintenancePlannedTime.ToString() + " " + m_MaintenanceUnplannedTime.ToString() + " " + m_WaitingNoJobTime.ToString() + " " + m_WaitingNoOperatorTime.ToString() + " " + m_WaitingBarstockTime.ToString() + " " + m_WaitingToolsTime.ToString() + " " + m_WaitingOtherTime.ToString() + " " + m_MalfunctionBarloaderTime.ToString() + " " + m_MalfunctionChipConveyorTime.ToString() + " " + m_MalfunctionOtherTime.ToString() + " " + m_OtherWarmupTime.ToString() + " " + m_OtherMeetingTime.ToString() + " " + m_HolidayTime.ToString() + " " + m_OtherCleaningTime.ToString() + " " + m_OtherDevelopmentTime.ToString() + " " + m_OtherTrainingTime.ToString() + " " + m_OtherProgrammingTime.ToString() + " " + m_OtherPartialShiftTime.ToString() + " " + m_SetupActiveTime.ToString() + " " + m_SetupWaitingTime.ToString() + " " + m_SetupFirstPieceTime.ToString() + " " + m_CustomerOEEField1Time.ToString() + "  " + StartDateTime.ToString() + " " + EndDateTime.ToString();
		}
	}
}
