/*
 * Reads and writes stop-code records through the Entity Framework Core set StopCodes of a
 * StopCodeContext, which it reaches by casting the repository's base context. The read methods
 * return either tracked entities (GetAll, GetById, GetLastStopCode) or untracked lists filtered by
 * an inclusive Id range, by containment in a time window, or by overlap with one. The
 * create-or-update methods share one sequence: an untracked existence check on the start time,
 * then a tracked load of the match. After that they either hand a new record to the base Add or
 * set a new EndDateTime on the loaded one. None of these methods calls SaveChanges itself, so a
 * prolonged end only reaches the database when the context is saved.
 */
namespace SolroTro.OEE.Database.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.EntityFrameworkCore;

    using SolroTro.OEE.DataModel.StopCode;
    using SolroTro.OEE.Database.Context;

    /// <summary>
    /// Implements IStopCodeRepository on top of the generic Repository of StopCodeBase. Every kind
    /// of stop code is queried from the one StopCodes set, and the typed methods tell the kinds
    /// apart with OfType rather than with separate sets.
    /// </summary>
    public class StopCodeRepository : Repository<StopCodeBase>, IStopCodeRepository
    {
        /// <summary>
        /// Casts the base's m_DbContext with 'as', so it yields null instead of throwing if that
        /// context is not a StopCodeContext; every query below dereferences it and would then fail
        /// with a NullReferenceException.
        /// </summary>
        public StopCodeContext StopCodeContext => m_DbContext as StopCodeContext;

        /// <summary>
        /// Accepts only a StopCodeContext and passes it straight to the base constructor; nothing
        /// else is set up here.
        /// </summary>
        public StopCodeRepository(StopCodeContext _DbContext) : base(_DbContext)
        {
        }

        /// <summary>
        /// Loads every stop code into a list in one query. The entities are tracked, so edits to
        /// them are picked up when the context is saved, unlike the AsNoTracking range queries
        /// below. An empty table gives an empty list.
        /// </summary>
        public override IEnumerable<StopCodeBase> GetAll()
        {
            return StopCodeContext.StopCodes.ToList();
        }

        /// <summary>
        /// Sorts by StartDateTime ascending and takes the last, which is the latest-starting
        /// record; returns null when there are none. With no secondary sort key, which of several
        /// records sharing the latest start comes back is not fixed by this query. The result is
        /// tracked.
        /// </summary>
        public StopCodeBase GetLastStopCode()
        {
            return StopCodeContext.StopCodes.OrderBy(s => s.StartDateTime).LastOrDefault();
        }

        /// <summary>
        /// Find looks first among entities the context already tracks and only queries the database
        /// if none has this key; it returns null when no record has the Id.
        /// </summary>
        public override StopCodeBase GetById(int _Id)
        {
            return StopCodeContext.StopCodes.Find(_Id);
        }

        /// <summary>
        /// Both bounds are inclusive: 5 and 7 return Ids 5, 6 and 7, and a minimum above the
        /// maximum returns an empty list. Results are untracked, so changing them has no effect
        /// when the context is saved.
        /// </summary>
        public IList<StopCodeBase> GetStopCodesInIdRange(int _MinId, int _MaxId)
        {
            return StopCodeContext.StopCodes.Where(s => s.Id >= _MinId && s.Id <= _MaxId).AsNoTracking().ToList();
        }

        /// <summary>
        /// Returns only records lying wholly inside the window: StartDateTime at or after the start
        /// and EndDateTime at or before the end, with both bounds converted to UTC first. For a
        /// window 08:00–12:00, a record 09:00–11:00 is returned, but 07:00–09:00 and 11:00–13:00
        /// are not. ToUniversalTime treats an Unspecified-kind value as local time.
        /// </summary>
        public IList<StopCodeBase> GetStopCodesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            return StopCodeContext.StopCodes.Where(s => s.StartDateTime >= _StartDateTime.ToUniversalTime()
                                                     && s.EndDateTime <= _EndDateTime.ToUniversalTime()).AsNoTracking().ToList();
        }

        /// <summary>
        /// The negated test means record end after window start and record start before window end,
        /// so partial overlaps count. With a window 08:00–12:00, records 07:00–09:00 and
        /// 11:00–13:00 are returned, but 06:00–08:00 is not, because touching at an end point is
        /// not an overlap. Bounds are converted to UTC as in the containment query.
        /// </summary>
        public IList<StopCodeBase> GetStopCodesIntersectingWithDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            return StopCodeContext.StopCodes.Where(s => !(_StartDateTime.ToUniversalTime() >= s.EndDateTime
                                                       || s.StartDateTime >= _EndDateTime.ToUniversalTime())).AsNoTracking().ToList();
        }

        /// <summary>
        /// Generic form of the typed methods below. The caller supplies the stop-code object, and
        /// its StopCode value, together with the start time, decides whether an existing record is
        /// prolonged or the passed object itself is stored.
        /// </summary>
        public StopCodeBase CreateStopCode(StopCodeBase _StopCode, 
                                            DateTime _StartDateTime, 
                                            DateTime _EndDateTime, 
                                            string _WorkOrderId)
        {
            StopCodeBase stopCode = null;
            // The existence check filters on both the start time and the StopCode value of the
            // passed object. The load below applies the same filter, so it returns a record of
            // the same kind starting at that moment.
            if (StopCodeContext.StopCodes.AsNoTracking().AsEnumerable().Any(s => s.StartDateTime == _StartDateTime && s.StopCode == _StopCode.StopCode)) //not nice, AsNoTracking needed, otherwise we get an unmanaged Assertion exception, when stopCode is modified here
            {
                // This query is tracked, unlike the check above, so the context records the
                // EndDateTime change made to the returned entity. OfType<StopCodeBase> matches
                // every stored record here, so the kind is filtered by the StopCode value instead;
                // StopCode is not a column, so that filter runs on the loaded records.
                stopCode = StopCodeContext.StopCodes.OfType<StopCodeBase>().Where(s => s.StartDateTime == _StartDateTime).AsEnumerable().FirstOrDefault(s => s.StopCode == _StopCode.StopCode);
            }

            // Reached both when no record matched and when the check found one but the tracked
            // load did not return it.
            if (stopCode == null)
            {
                // The caller's object itself becomes the new entity, and its times and WorkOrderId
                // are overwritten here, so the caller sees these values on its own reference
                // afterwards.
                stopCode = _StopCode;
                stopCode.StartDateTime = _StartDateTime;
                stopCode.EndDateTime = _EndDateTime;
                stopCode.WorkOrderId = _WorkOrderId;
                // The start time is not converted to UTC before it is added, so a later call
                // matches only when it passes an equal DateTime.
                Add(stopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                // Only the end moves. The stored start and WorkOrderId stay, and the passed object
                // is not added to the context. The new end replaces the old one whatever its
                // value; it is not compared with the stored end.
                stopCode.EndDateTime = _EndDateTime;
            }

            // Returns the tracked existing record when one matched, otherwise the passed object,
            // now added.
            return stopCode;
        }

        /// <summary>
        /// Same create-or-prolong sequence for DefaultStopCode, keyed on StartDateTime within that
        /// type. Example: a first call with start 08:00 and end 08:05 adds a record; a second call
        /// with start 08:00 and end 08:10 finds it, sets its end to 08:10 and returns that same
        /// entity.
        /// </summary>
        public DefaultStopCode CreateOrUpdateDefaultStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            DefaultStopCode defaultStopCode = null;
            // OfType narrows the query to DefaultStopCode, so a record of another kind with the
            // same start does not count. This check is untracked and only answers yes or no; the
            // object to edit comes from the tracked query below.
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<DefaultStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                // Loaded with tracking so that the change tracker detects the EndDateTime
                // assignment further down. If several DefaultStopCode records share this start,
                // only the first one returned is changed, and no ordering fixes which one that is.
                defaultStopCode = StopCodeContext.StopCodes.OfType<DefaultStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (defaultStopCode == null)
            {
                // The constructor takes both times. WorkOrderId is set only on this path, so a
                // prolonged record keeps the work order it was created with.
                defaultStopCode = new DefaultStopCode(_StartDateTime, _EndDateTime);
                defaultStopCode.WorkOrderId = _WorkOrderId;
                Add(defaultStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                defaultStopCode.EndDateTime = _EndDateTime;
            }

            // Either the new entity or the tracked existing one. When the start matched, callers
            // get the stored instance back, not a fresh object.
            return defaultStopCode;
        }

        /// <summary>
        /// Creates or prolongs a MaintenancePlannedStopCode. The lookup key is the exact
        /// StartDateTime within this type only, so a MaintenanceUnplannedStopCode starting at the
        /// same moment is a separate record and is never prolonged here.
        /// </summary>
        public MaintenancePlannedStopCode CreateOrUpdateMaintenancePlannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            MaintenancePlannedStopCode maintenancePlannedStopCode = null;
            // The start is compared as passed, with no ToUniversalTime call, unlike the range
            // queries above; a repeat call must pass the same value as the one used at creation.
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<MaintenancePlannedStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                maintenancePlannedStopCode = StopCodeContext.StopCodes.OfType<MaintenancePlannedStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (maintenancePlannedStopCode == null)
            {
                maintenancePlannedStopCode = new MaintenancePlannedStopCode(_StartDateTime, _EndDateTime);
                maintenancePlannedStopCode.WorkOrderId = _WorkOrderId;
                Add(maintenancePlannedStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                maintenancePlannedStopCode.EndDateTime = _EndDateTime;
            }

            return maintenancePlannedStopCode;
        }

        /// <summary>
        /// Creates or prolongs a MaintenanceUnplannedStopCode. When a match exists, the database is
        /// queried twice: once untracked for the check and once tracked for the entity whose end is
        /// changed.
        /// </summary>
        public MaintenanceUnplannedStopCode CreateOrUpdateMaintenanceUnplannedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            MaintenanceUnplannedStopCode maintenanceUnplannedStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<MaintenanceUnplannedStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                maintenanceUnplannedStopCode = StopCodeContext.StopCodes.OfType<MaintenanceUnplannedStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (maintenanceUnplannedStopCode == null)
            {
                // New records are built from both times and then given the work order, in that
                // order.
                maintenanceUnplannedStopCode = new MaintenanceUnplannedStopCode(_StartDateTime, _EndDateTime);
                maintenanceUnplannedStopCode.WorkOrderId = _WorkOrderId;
                Add(maintenanceUnplannedStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                maintenanceUnplannedStopCode.EndDateTime = _EndDateTime;
            }

            return maintenanceUnplannedStopCode;
        }

        /// <summary>
        /// WaitingNoJobStopCode variant. Example: a record is created with start 10:00 and end
        /// 10:02. A later call with start 10:00, end 10:20 and a different work order only moves
        /// the end to 10:20, and the first work order stays on the record.
        /// </summary>
        public WaitingNoJobStopCode CreateOrUpdateWaitingNoJobStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            WaitingNoJobStopCode waitingNoJobStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<WaitingNoJobStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                waitingNoJobStopCode = StopCodeContext.StopCodes.OfType<WaitingNoJobStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (waitingNoJobStopCode == null)
            {
                waitingNoJobStopCode = new WaitingNoJobStopCode(_StartDateTime, _EndDateTime);
                waitingNoJobStopCode.WorkOrderId = _WorkOrderId;
                Add(waitingNoJobStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                waitingNoJobStopCode.EndDateTime = _EndDateTime;
            }

            return waitingNoJobStopCode;
        }

        /// <summary>
        /// WaitingNoOperatorStopCode variant. On the existing path this method only edits a tracked
        /// entity, so the new EndDateTime is written to the database only once the context is
        /// saved.
        /// </summary>
        public WaitingNoOperatorStopCode CreateOrUpdateWaitingNoOperatorStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            WaitingNoOperatorStopCode waitingNoOperatorStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<WaitingNoOperatorStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                waitingNoOperatorStopCode = StopCodeContext.StopCodes.OfType<WaitingNoOperatorStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (waitingNoOperatorStopCode == null)
            {
                waitingNoOperatorStopCode = new WaitingNoOperatorStopCode(_StartDateTime, _EndDateTime);
                waitingNoOperatorStopCode.WorkOrderId = _WorkOrderId;
                Add(waitingNoOperatorStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                waitingNoOperatorStopCode.EndDateTime = _EndDateTime;
            }

            return waitingNoOperatorStopCode;
        }

        /// <summary>
        /// WaitingBarstockStopCode variant. A start time that matches no record of this type always
        /// adds a new one, even if another record of this type overlaps the new interval, because
        /// only equal starts are compared.
        /// </summary>
        public WaitingBarstockStopCode CreateOrUpdateWaitingBarstockStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            WaitingBarstockStopCode waitingBarstockStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<WaitingBarstockStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                waitingBarstockStopCode = StopCodeContext.StopCodes.OfType<WaitingBarstockStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (waitingBarstockStopCode == null)
            {
                waitingBarstockStopCode = new WaitingBarstockStopCode(_StartDateTime, _EndDateTime);
                waitingBarstockStopCode.WorkOrderId = _WorkOrderId;
                Add(waitingBarstockStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                waitingBarstockStopCode.EndDateTime = _EndDateTime;
            }

            return waitingBarstockStopCode;
        }

        /// <summary>
        /// WaitingToolsStopCode variant. The end passed on a repeat call is written as is, so a
        /// value smaller than the stored end shortens the record instead of lengthening it.
        /// </summary>
        public WaitingToolsStopCode CreateOrUpdateWaitingToolsStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            WaitingToolsStopCode waitingToolsStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<WaitingToolsStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                waitingToolsStopCode = StopCodeContext.StopCodes.OfType<WaitingToolsStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (waitingToolsStopCode == null)
            {
                waitingToolsStopCode = new WaitingToolsStopCode(_StartDateTime, _EndDateTime);
                waitingToolsStopCode.WorkOrderId = _WorkOrderId;
                Add(waitingToolsStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                waitingToolsStopCode.EndDateTime = _EndDateTime;
            }

            return waitingToolsStopCode;
        }

        /// <summary>
        /// WaitingOtherStopCode variant. Within one context, two calls with the same start return
        /// the same tracked instance, because the context resolves the loaded row to the entity it
        /// already holds.
        /// </summary>
        public WaitingOtherStopCode CreateOrUpdateWaitingOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            WaitingOtherStopCode waitingOtherStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<WaitingOtherStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                waitingOtherStopCode = StopCodeContext.StopCodes.OfType<WaitingOtherStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (waitingOtherStopCode == null)
            {
                waitingOtherStopCode = new WaitingOtherStopCode(_StartDateTime, _EndDateTime);
                waitingOtherStopCode.WorkOrderId = _WorkOrderId;
                Add(waitingOtherStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                waitingOtherStopCode.EndDateTime = _EndDateTime;
            }

            return waitingOtherStopCode;
        }

        /// <summary>
        /// MalfunctionBarloaderStopCode variant. If several records of this type share the start,
        /// the tracked query returns one of them with no ordering applied, and only that one gets
        /// the new end.
        /// </summary>
        public MalfunctionBarloaderStopCode CreateOrUpdateMalfunctionBarloaderStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            MalfunctionBarloaderStopCode malfunctionBarloaderStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<MalfunctionBarloaderStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                malfunctionBarloaderStopCode = StopCodeContext.StopCodes.OfType<MalfunctionBarloaderStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (malfunctionBarloaderStopCode == null)
            {
                malfunctionBarloaderStopCode = new MalfunctionBarloaderStopCode(_StartDateTime, _EndDateTime);
                malfunctionBarloaderStopCode.WorkOrderId = _WorkOrderId;
                Add(malfunctionBarloaderStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                malfunctionBarloaderStopCode.EndDateTime = _EndDateTime;
            }

            return malfunctionBarloaderStopCode;
        }

        /// <summary>
        /// MalfunctionChipConveyorStopCode variant. Its Any query runs in the database for this
        /// derived type, unlike the check in CreateStopCode, which pulls every stop code into
        /// memory before testing.
        /// </summary>
        public MalfunctionChipConveyorStopCode CreateOrUpdateMalfunctionChipConveyorStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            MalfunctionChipConveyorStopCode malfunctionChipConveyorStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<MalfunctionChipConveyorStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                malfunctionChipConveyorStopCode = StopCodeContext.StopCodes.OfType<MalfunctionChipConveyorStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (malfunctionChipConveyorStopCode == null)
            {
                malfunctionChipConveyorStopCode = new MalfunctionChipConveyorStopCode(_StartDateTime, _EndDateTime);
                malfunctionChipConveyorStopCode.WorkOrderId = _WorkOrderId;
                Add(malfunctionChipConveyorStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                malfunctionChipConveyorStopCode.EndDateTime = _EndDateTime;
            }

            return malfunctionChipConveyorStopCode;
        }

        /// <summary>
        /// MalfunctionOtherStopCode variant. New records get the start, end and work order;
        /// existing ones only get a new end.
        /// </summary>
        public MalfunctionOtherStopCode CreateOrUpdateMalfunctionOtherStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            MalfunctionOtherStopCode malfunctionOtherStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<MalfunctionOtherStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                malfunctionOtherStopCode = StopCodeContext.StopCodes.OfType<MalfunctionOtherStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (malfunctionOtherStopCode == null)
            {
                malfunctionOtherStopCode = new MalfunctionOtherStopCode(_StartDateTime, _EndDateTime);
                malfunctionOtherStopCode.WorkOrderId = _WorkOrderId;
                Add(malfunctionOtherStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                malfunctionOtherStopCode.EndDateTime = _EndDateTime;
            }

            return malfunctionOtherStopCode;
        }

        /// <summary>
        /// OtherWarmupStopCode variant. Start times here are compared without UTC conversion, while
        /// GetStopCodesInDateTimeRange converts its bounds, so the same DateTime argument can be
        /// treated differently by the two paths.
        /// </summary>
        public OtherWarmupStopCode CreateOrUpdateOtherWarmupStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherWarmupStopCode otherWarmupStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherWarmupStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherWarmupStopCode = StopCodeContext.StopCodes.OfType<OtherWarmupStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherWarmupStopCode == null)
            {
                otherWarmupStopCode = new OtherWarmupStopCode(_StartDateTime, _EndDateTime);
                otherWarmupStopCode.WorkOrderId = _WorkOrderId;
                Add(otherWarmupStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherWarmupStopCode.EndDateTime = _EndDateTime;
            }

            return otherWarmupStopCode;
        }

        /// <summary>
        /// OtherMeetingStopCode variant. Trace: with nothing of this type stored at 13:00, the
        /// check is false, the variable stays null, and a new record from 13:00 to 13:05 is added.
        /// A repeat call with end 13:30 takes the other branch.
        /// </summary>
        public OtherMeetingStopCode CreateOrUpdateOtherMeetingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherMeetingStopCode otherMeetingStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherMeetingStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherMeetingStopCode = StopCodeContext.StopCodes.OfType<OtherMeetingStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherMeetingStopCode == null)
            {
                otherMeetingStopCode = new OtherMeetingStopCode(_StartDateTime, _EndDateTime);
                otherMeetingStopCode.WorkOrderId = _WorkOrderId;
                Add(otherMeetingStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherMeetingStopCode.EndDateTime = _EndDateTime;
            }

            return otherMeetingStopCode;
        }

        /// <summary>
        /// HolidayStopCode variant with the same rules: match on this type and the exact start,
        /// prolong by replacing EndDateTime, otherwise construct, assign WorkOrderId and add.
        /// </summary>
        public HolidayStopCode CreateOrUpdateHolidayStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            HolidayStopCode holidayStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<HolidayStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                holidayStopCode = StopCodeContext.StopCodes.OfType<HolidayStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (holidayStopCode == null)
            {
                holidayStopCode = new HolidayStopCode(_StartDateTime, _EndDateTime);
                holidayStopCode.WorkOrderId = _WorkOrderId;
                Add(holidayStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                holidayStopCode.EndDateTime = _EndDateTime;
            }

            return holidayStopCode;
        }

        /// <summary>
        /// OtherCleaningStopCode variant. The variable starts as null so that a false check and an
        /// empty tracked query both fall through to the create branch.
        /// </summary>
        public OtherCleaningStopCode CreateOrUpdateOtherCleaningStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherCleaningStopCode otherCleaningStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherCleaningStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherCleaningStopCode = StopCodeContext.StopCodes.OfType<OtherCleaningStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherCleaningStopCode == null)
            {
                otherCleaningStopCode = new OtherCleaningStopCode(_StartDateTime, _EndDateTime);
                otherCleaningStopCode.WorkOrderId = _WorkOrderId;
                Add(otherCleaningStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherCleaningStopCode.EndDateTime = _EndDateTime;
            }

            return otherCleaningStopCode;
        }

        /// <summary>
        /// OtherDevelopmentStopCode variant. The WorkOrderId argument is ignored when a record of
        /// this type with this start already exists.
        /// </summary>
        public OtherDevelopmentStopCode CreateOrUpdateOtherDevelopmentStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherDevelopmentStopCode otherDevelopmentStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherDevelopmentStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherDevelopmentStopCode = StopCodeContext.StopCodes.OfType<OtherDevelopmentStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherDevelopmentStopCode == null)
            {
                otherDevelopmentStopCode = new OtherDevelopmentStopCode(_StartDateTime, _EndDateTime);
                otherDevelopmentStopCode.WorkOrderId = _WorkOrderId;
                Add(otherDevelopmentStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherDevelopmentStopCode.EndDateTime = _EndDateTime;
            }

            return otherDevelopmentStopCode;
        }

        /// <summary>
        /// OtherTrainingStopCode variant. A new record is passed to the base Add, and this method
        /// does not call SaveChanges itself.
        /// </summary>
        public OtherTrainingStopCode CreateOrUpdateOtherTrainingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherTrainingStopCode otherTrainingStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherTrainingStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherTrainingStopCode = StopCodeContext.StopCodes.OfType<OtherTrainingStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherTrainingStopCode == null)
            {
                otherTrainingStopCode = new OtherTrainingStopCode(_StartDateTime, _EndDateTime);
                otherTrainingStopCode.WorkOrderId = _WorkOrderId;
                Add(otherTrainingStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherTrainingStopCode.EndDateTime = _EndDateTime;
            }

            return otherTrainingStopCode;
        }

        /// <summary>
        /// OtherProgrammingStopCode variant. The existence check and the tracked load use the same
        /// predicate, so in the usual case a true check is followed by a non-null entity.
        /// </summary>
        public OtherProgrammingStopCode CreateOrUpdateOtherProgrammingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherProgrammingStopCode otherProgrammingStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherProgrammingStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherProgrammingStopCode = StopCodeContext.StopCodes.OfType<OtherProgrammingStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherProgrammingStopCode == null)
            {
                otherProgrammingStopCode = new OtherProgrammingStopCode(_StartDateTime, _EndDateTime);
                otherProgrammingStopCode.WorkOrderId = _WorkOrderId;
                Add(otherProgrammingStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherProgrammingStopCode.EndDateTime = _EndDateTime;
            }

            return otherProgrammingStopCode;
        }

        /// <summary>
        /// OtherPartialShiftStopCode variant. Example: with records of this type at 06:00 and
        /// 14:00, a call with start 14:00 and end 15:00 changes only the 14:00 record, while a call
        /// with start 15:00 adds a third.
        /// </summary>
        public OtherPartialShiftStopCode CreateOrUpdateOtherPartialShiftStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            OtherPartialShiftStopCode otherPartialShiftStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<OtherPartialShiftStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                otherPartialShiftStopCode = StopCodeContext.StopCodes.OfType<OtherPartialShiftStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (otherPartialShiftStopCode == null)
            {
                otherPartialShiftStopCode = new OtherPartialShiftStopCode(_StartDateTime, _EndDateTime);
                otherPartialShiftStopCode.WorkOrderId = _WorkOrderId;
                Add(otherPartialShiftStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                otherPartialShiftStopCode.EndDateTime = _EndDateTime;
            }

            return otherPartialShiftStopCode;
        }

        /// <summary>
        /// SetupActiveStopCode variant. The type filter keeps SetupWaiting and SetupFirstPiece
        /// records at the same start out of the match.
        /// </summary>
        public SetupActiveStopCode CreateOrUpdateSetupActiveStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            SetupActiveStopCode setupActiveStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<SetupActiveStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                setupActiveStopCode = StopCodeContext.StopCodes.OfType<SetupActiveStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (setupActiveStopCode == null)
            {
                setupActiveStopCode = new SetupActiveStopCode(_StartDateTime, _EndDateTime);
                setupActiveStopCode.WorkOrderId = _WorkOrderId;
                Add(setupActiveStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                setupActiveStopCode.EndDateTime = _EndDateTime;
            }

            return setupActiveStopCode;
        }

        /// <summary>
        /// SetupWaitingStopCode variant. The returned entity is the one to use for further edits;
        /// on the existing path it is the tracked stored record.
        /// </summary>
        public SetupWaitingStopCode CreateOrUpdateSetupWaitingStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            SetupWaitingStopCode setupWaitingStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<SetupWaitingStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                setupWaitingStopCode = StopCodeContext.StopCodes.OfType<SetupWaitingStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (setupWaitingStopCode == null)
            {
                setupWaitingStopCode = new SetupWaitingStopCode(_StartDateTime, _EndDateTime);
                setupWaitingStopCode.WorkOrderId = _WorkOrderId;
                Add(setupWaitingStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                setupWaitingStopCode.EndDateTime = _EndDateTime;
            }

            return setupWaitingStopCode;
        }

        /// <summary>
        /// SetupFirstPieceStopCode variant. A repeat call with the same start and end still assigns
        /// EndDateTime, which leaves the stored value unchanged.
        /// </summary>
        public SetupFirstPieceStopCode CreateOrUpdateSetupFirstPieceStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            SetupFirstPieceStopCode setupFirstPieceStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<SetupFirstPieceStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                setupFirstPieceStopCode = StopCodeContext.StopCodes.OfType<SetupFirstPieceStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (setupFirstPieceStopCode == null)
            {
                setupFirstPieceStopCode = new SetupFirstPieceStopCode(_StartDateTime, _EndDateTime);
                setupFirstPieceStopCode.WorkOrderId = _WorkOrderId;
                Add(setupFirstPieceStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                setupFirstPieceStopCode.EndDateTime = _EndDateTime;
            }

            return setupFirstPieceStopCode;
        }

        /// <summary>
        /// Custom1StopCode variant. The numbered custom variants below repeat this body, differing
        /// only in the type they filter on and construct.
        /// </summary>
        public Custom1StopCode CreateOrUpdateCustom1StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom1StopCode custom1StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom1StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom1StopCode = StopCodeContext.StopCodes.OfType<Custom1StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom1StopCode == null)
            {
                custom1StopCode = new Custom1StopCode(_StartDateTime, _EndDateTime);
                custom1StopCode.WorkOrderId = _WorkOrderId;
                Add(custom1StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom1StopCode.EndDateTime = _EndDateTime;
            }

            return custom1StopCode;
        }

        /// <summary>
        /// Custom2StopCode variant, with the same match, prolong and create rules as
        /// Custom1StopCode.
        /// </summary>
        public Custom2StopCode CreateOrUpdateCustom2StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom2StopCode custom2StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom2StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom2StopCode = StopCodeContext.StopCodes.OfType<Custom2StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom2StopCode == null)
            {
                custom2StopCode = new Custom2StopCode(_StartDateTime, _EndDateTime);
                custom2StopCode.WorkOrderId = _WorkOrderId;
                Add(custom2StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom2StopCode.EndDateTime = _EndDateTime;
            }

            return custom2StopCode;
        }

        /// <summary>
        /// Custom3StopCode variant. Only records of this exact type with an equal start are
        /// prolonged; any other start adds a new record.
        /// </summary>
        public Custom3StopCode CreateOrUpdateCustom3StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom3StopCode custom3StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom3StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom3StopCode = StopCodeContext.StopCodes.OfType<Custom3StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom3StopCode == null)
            {
                custom3StopCode = new Custom3StopCode(_StartDateTime, _EndDateTime);
                custom3StopCode.WorkOrderId = _WorkOrderId;
                Add(custom3StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom3StopCode.EndDateTime = _EndDateTime;
            }

            return custom3StopCode;
        }

        /// <summary>
        /// Custom4StopCode variant. Prolonging keeps the original start and work order and changes
        /// the end only.
        /// </summary>
        public Custom4StopCode CreateOrUpdateCustom4StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom4StopCode custom4StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom4StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom4StopCode = StopCodeContext.StopCodes.OfType<Custom4StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom4StopCode == null)
            {
                custom4StopCode = new Custom4StopCode(_StartDateTime, _EndDateTime);
                custom4StopCode.WorkOrderId = _WorkOrderId;
                Add(custom4StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom4StopCode.EndDateTime = _EndDateTime;
            }

            return custom4StopCode;
        }

        /// <summary>
        /// Custom5StopCode variant. The untracked check is followed by a tracked load, so the end
        /// assignment is picked up when the context is saved.
        /// </summary>
        public Custom5StopCode CreateOrUpdateCustom5StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom5StopCode custom5StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom5StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom5StopCode = StopCodeContext.StopCodes.OfType<Custom5StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom5StopCode == null)
            {
                custom5StopCode = new Custom5StopCode(_StartDateTime, _EndDateTime);
                custom5StopCode.WorkOrderId = _WorkOrderId;
                Add(custom5StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom5StopCode.EndDateTime = _EndDateTime;
            }

            return custom5StopCode;
        }

        /// <summary>
        /// Custom6StopCode variant. A record of another custom type at the same start is neither
        /// matched nor changed here.
        /// </summary>
        public Custom6StopCode CreateOrUpdateCustom6StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom6StopCode custom6StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom6StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom6StopCode = StopCodeContext.StopCodes.OfType<Custom6StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom6StopCode == null)
            {
                custom6StopCode = new Custom6StopCode(_StartDateTime, _EndDateTime);
                custom6StopCode.WorkOrderId = _WorkOrderId;
                Add(custom6StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom6StopCode.EndDateTime = _EndDateTime;
            }

            return custom6StopCode;
        }

        /// <summary>
        /// Custom7StopCode variant. On creation the work order is set after construction; on
        /// prolonging it is left untouched.
        /// </summary>
        public Custom7StopCode CreateOrUpdateCustom7StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom7StopCode custom7StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom7StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom7StopCode = StopCodeContext.StopCodes.OfType<Custom7StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom7StopCode == null)
            {
                custom7StopCode = new Custom7StopCode(_StartDateTime, _EndDateTime);
                custom7StopCode.WorkOrderId = _WorkOrderId;
                Add(custom7StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom7StopCode.EndDateTime = _EndDateTime;
            }

            return custom7StopCode;
        }

        /// <summary>
        /// Custom8StopCode variant. The returned object is the stored entity when the start
        /// matched, otherwise the newly constructed one.
        /// </summary>
        public Custom8StopCode CreateOrUpdateCustom8StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom8StopCode custom8StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom8StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom8StopCode = StopCodeContext.StopCodes.OfType<Custom8StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom8StopCode == null)
            {
                custom8StopCode = new Custom8StopCode(_StartDateTime, _EndDateTime);
                custom8StopCode.WorkOrderId = _WorkOrderId;
                Add(custom8StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom8StopCode.EndDateTime = _EndDateTime;
            }

            return custom8StopCode;
        }

        /// <summary>
        /// Custom9StopCode variant. The start is matched as passed, without the UTC conversion the
        /// range queries apply.
        /// </summary>
        public Custom9StopCode CreateOrUpdateCustom9StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom9StopCode custom9StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom9StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom9StopCode = StopCodeContext.StopCodes.OfType<Custom9StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom9StopCode == null)
            {
                custom9StopCode = new Custom9StopCode(_StartDateTime, _EndDateTime);
                custom9StopCode.WorkOrderId = _WorkOrderId;
                Add(custom9StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom9StopCode.EndDateTime = _EndDateTime;
            }

            return custom9StopCode;
        }

        /// <summary>
        /// Custom10StopCode variant, the last numbered one, with the same check, tracked load and
        /// prolong-or-create sequence.
        /// </summary>
        public Custom10StopCode CreateOrUpdateCustom10StopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            Custom10StopCode custom10StopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<Custom10StopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                custom10StopCode = StopCodeContext.StopCodes.OfType<Custom10StopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (custom10StopCode == null)
            {
                custom10StopCode = new Custom10StopCode(_StartDateTime, _EndDateTime);
                custom10StopCode.WorkOrderId = _WorkOrderId;
                Add(custom10StopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                custom10StopCode.EndDateTime = _EndDateTime;
            }

            return custom10StopCode;
        }

        /// <summary>
        /// NotDefinedStopCode variant. Like the others, it keys on this type and the exact start
        /// and adds a new record whenever no such record is found.
        /// </summary>
        public NotDefinedStopCode CreateOrUpdateNotDefinedStopCode(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
        {
            NotDefinedStopCode notDefinedStopCode = null;
            if (StopCodeContext.StopCodes.AsNoTracking().OfType<NotDefinedStopCode>().Any(s => s.StartDateTime == _StartDateTime))
            {
                notDefinedStopCode = StopCodeContext.StopCodes.OfType<NotDefinedStopCode>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
            }

            if (notDefinedStopCode == null)
            {
                notDefinedStopCode = new NotDefinedStopCode(_StartDateTime, _EndDateTime);
                notDefinedStopCode.WorkOrderId = _WorkOrderId;
                Add(notDefinedStopCode);
            }
            else //only possible to prolonge a tracable stop-code
            {
                notDefinedStopCode.EndDateTime = _EndDateTime;
            }

            return notDefinedStopCode;
        }
    }
}
