/*
 * Base class for the stop-code periods. It stores a start and end in UTC, an Id and an optional
 * WorkOrderId, and leaves the stop-code value, merging and copying to subclasses. Times are
 * normalized with ToUniversalTime on write and labelled as UTC on read, so callers may pass local
 * or UTC values. Clip and IsContainedIn convert their arguments the same way before comparing.
 * MergeStopCodeList joins two time-sorted lists and relies on the subclasses' Add to fuse only
 * same-type neighbours at the seam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel.StopCode;
using SolroTro.Common.Extensions;

namespace SolroTro.OEE.DataModel.StopCode
{
    // The KnownType entries let the DataContract serializer write and read these subclasses
    // wherever a StopCodeBase is declared. A subclass that is not listed here cannot be
    // deserialized in that position.
    [DataContract(IsReference = true)]
    [KnownType(typeof(DefaultStopCode))]
    [KnownType(typeof(MaintenancePlannedStopCode))]
    [KnownType(typeof(MaintenanceUnplannedStopCode))]
    [KnownType(typeof(WaitingNoJobStopCode))]
    [KnownType(typeof(WaitingNoOperatorStopCode))]
    [KnownType(typeof(WaitingBarstockStopCode))]
    [KnownType(typeof(WaitingToolsStopCode))]
    [KnownType(typeof(WaitingOtherStopCode))]
    [KnownType(typeof(MalfunctionBarloaderStopCode))]
    [KnownType(typeof(MalfunctionChipConveyorStopCode))]
    [KnownType(typeof(MalfunctionOtherStopCode))]
    [KnownType(typeof(OtherWarmupStopCode))]
    [KnownType(typeof(OtherMeetingStopCode))]
    [KnownType(typeof(HolidayStopCode))]
    [KnownType(typeof(OtherCleaningStopCode))]
    [KnownType(typeof(OtherDevelopmentStopCode))]
    [KnownType(typeof(OtherTrainingStopCode))]
    [KnownType(typeof(OtherProgrammingStopCode))]
    [KnownType(typeof(OtherPartialShiftStopCode))]
    [KnownType(typeof(SetupActiveStopCode))]
    [KnownType(typeof(SetupWaitingStopCode))]
    [KnownType(typeof(SetupFirstPieceStopCode))]
    [KnownType(typeof(Custom1StopCode))]
    [KnownType(typeof(Custom2StopCode))]
    [KnownType(typeof(Custom3StopCode))]
    [KnownType(typeof(Custom4StopCode))]
    [KnownType(typeof(Custom5StopCode))]
    [KnownType(typeof(Custom6StopCode))]
    [KnownType(typeof(Custom7StopCode))]
    [KnownType(typeof(Custom8StopCode))]
    [KnownType(typeof(Custom9StopCode))]
    [KnownType(typeof(Custom10StopCode))]
    [KnownType(typeof(NotDefinedStopCode))]
    public abstract class StopCodeBase : ICloneable, IEntity
    {
        #region Constructor
        protected StopCodeBase(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
        {
            StartDateTime = _StartDateTime;
            EndDateTime = _EndDateTime;
        }

        protected StopCodeBase() : this(System.DateTime.Now, System.DateTime.Now) { }
        #endregion // Constructor

        #region Property
        /// <summary>
        /// Found in <see cref="EnumStopCode"/>
        /// </summary>
        [IgnoreDataMember]
        public abstract EnumStopCode StopCode { get; }
        #endregion // Property

        #region Abstract Methods
        /// <summary>
        /// Add the provided <see cref="StopCodeBase"/> with this instance.
        /// 
        /// If possible, merge the 2 instances else returns null.
        /// </summary>
        /// <param name="_OtherStopCode"></param>
        /// <returns></returns>
        public abstract StopCodeBase Add(StopCodeBase _OtherStopCode);

        public abstract object Clone();
        #endregion // Abstract Methods

        #region StopCodeBase implementation
        #region DB management
        [DataMember]
        public int Id { get { return m_Id; } set { m_Id = value; } }

        private int m_Id;
        #endregion // DB management

        #region Data
        [DataMember]
        public System.DateTime StartDateTime
        {
            get { return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc); }
            // ToUniversalTime converts Local values and treats Unspecified values as local, while
            // Utc values pass through unchanged. For example, 10:00 local at UTC+2 is stored as
            // 08:00.
            set { m_StartDateTime = value.ToUniversalTime(); }
        }

        [DataMember]
        public System.DateTime EndDateTime
        {
            get { return DateTime.SpecifyKind(m_EndDateTime, DateTimeKind.Utc); }
            set { m_EndDateTime = value.ToUniversalTime(); }
        }

        // NotMapped keeps Entity Framework from storing this computed value. It is negative
        // whenever EndDateTime precedes StartDateTime.
        [NotMapped]
        public System.TimeSpan Duration
        {
            get { return EndDateTime - StartDateTime; }
        }

        private System.DateTime m_StartDateTime;
        private System.DateTime m_EndDateTime;
        #endregion // Data

        #region WorkOrder management
        /// <summary>
        /// [0;n] numbers for a work order.
        /// NULL or Empty string if no work order
        /// </summary>
        [DataMember]
        public string WorkOrderId { get { return m_WorkOrderId; } set { m_WorkOrderId = value; } }

        private string m_WorkOrderId;
        #endregion // WorkOrder management
        #endregion // StopCodeBase implementation

        #region Operator
        // Returns whatever the left operand's Add returns, so mismatched types give null and a
        // null left operand throws NullReferenceException.
        public static StopCodeBase operator +(StopCodeBase _Obj1, StopCodeBase _Obj2)
        {
            return _Obj1.Add(_Obj2);
        }
        #endregion // Operator

        // Both bounds are inclusive: a stop from 10:00 to 11:00 counts as contained in the window
        // 10:00–11:00.
        public virtual bool IsContainedIn(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
        {
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();

            return StartDateTime >= _StartDateTime && EndDateTime <= _EndDateTime;
        }

        // Works on a Clone, so this instance is left unchanged and the result holds whatever the
        // subclass's Clone copies. For example, a 10:00–11:00 stop clipped to 10:30–12:00 becomes
        // 10:30–11:00. With no overlap, such as a 12:00–13:00 window, it becomes 12:00–11:00 and
        // its Duration is negative.
        public virtual StopCodeBase Clip(System.DateTime _StartDateTime, System.DateTime _EndDateTime)
        {
            var newOne = (StopCodeBase)Clone();

            // The arguments are converted to UTC first to compare with the stored UTC values.
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();

            if (_StartDateTime > newOne.StartDateTime) newOne.StartDateTime = _StartDateTime;
            if (_EndDateTime < newOne.EndDateTime) newOne.EndDateTime = _EndDateTime;

            return newOne;
        }

        /// <summary>
        /// Merge 2 list of stop code, and do union of first last and second first (is needed).
        /// Both lists must be sorted by time.
        /// </summary>
        /// <param name="_List1"></param>
        /// <param name="_List2"></param>
        /// <returns>A merged list, or the other list if one of them is null or empty</returns>
        public static List<StopCodeBase> MergeStopCodeList(List<StopCodeBase> _List1, List<StopCodeBase> _List2)
        {
            // A null or empty first list returns the second list itself, so the result is null
            // when the second is null. The mirrored check below behaves the same way.
            if ((_List1 == null || _List1.Count == 0)) return _List2;
            if ((_List2 == null || _List2.Count == 0)) return _List1;

            var baseLast = _List1.Last();
            var otherFirst = _List2.First();

            var newList = new List<StopCodeBase>();

            // In the Default, SetupActive and SetupWaiting codes, Add succeeds only for the same
            // type and does not check that the two items touch in time. The merged code therefore
            // also covers any gap between them.
            StopCodeBase mergedStopCode = baseLast.Add(otherFirst);
            if (mergedStopCode != null)
            {
                newList.AddRange(_List1);
                // For example, [Default 08–09, SetupActive 09–10] and [SetupActive 10–11, Default
                // 11–12] give [Default 08–09, SetupActive 09–11, Default 11–12]. Neither input
                // list is modified.
                newList.Remove(baseLast);
                newList.Add(mergedStopCode);
                newList.AddRange(_List2.Skip(1));
                return newList;
            }

            newList.AddRange(_List1);
            newList.AddRange(_List2);
            return newList;
        }
    }
}
