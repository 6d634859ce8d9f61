using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using System.Linq.Expressions;

namespace SolroTro.OEE.Database.Service
{
    /// <summary>
    /// Class that provides functionality for all operations concerning time slots and time
    /// slot specifications.
    /// </summary>
    /// <example>
    /// TimeSlotSpecification _TimeSlotSpecification; //dependency injection
    /// TimeSlotService timeSlotService = new TimeSlotService(new DbContextFactory());
    /// 
    /// //1. Create a new time slot specification
    /// timeSlotService.CreateTimeSlotSpecification(_TimeSlotSpecification);
    /// 
    /// //2. Retrieve the time slot specification
    /// UnitOfWork.UnitOfWork uow = new UnitOfWork.UnitOfWork(new DbContextFactory());
    /// TimeSlotSpecification timeSlotSpecification = uow.TimeSlotSpecifications.GetById(_TimeSlotSpecification.Id);
    /// 
    /// //3. Modify the time slot specification
    /// timeSlotSpecification.RecurrenceRule.Frequency = RecurrenceFrequency.Weekly;
    /// timeSlotService.UpdateTimeSlotSpecification(_TimeSlotSpecification);
    /// 
    /// //4. Archive the time slot specification
    /// timeSlotService.ArchiveTimeSlotSpecification(_TimeSlotSpecification);
    /// </example>
    public class TimeSlotService : ServiceBase
    {
        public TimeSlotService(DbContextFactory _DbContextFactory)
            :base(_DbContextFactory)
        {
        }

        /// <summary>
        /// Create a new time slot specification.
        /// </summary>
        public void CreateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification, bool _CreateModifications = true)
        {
            //we don't allow setting the Id property
            _TimeSlotSpecification.Id = 0;

            // The first Complete gives the new specification its generated Id, which the
            // modification record then refers to.
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                uow.TimeSlotSpecifications.Add(_TimeSlotSpecification);
                uow.Complete();

                if (_CreateModifications)
                {
                    var modification = new TimeSlotSpecificationModification(_TimeSlotSpecification.Id);
                    uow.TimeSlotSpecificationModifications.Add(modification);
                    uow.Complete();
                }
            }            
        }

        /// <summary>
        /// Update an existing time slot specification.
        /// </summary>
        public void UpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification, bool _CreateModifications = true)
        {
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // Exclusions are saved one by one before the specification is updated, so new
                // exclusions are added and existing ones updated.
                foreach(TimeSlotSpecificationExclusion exclusion in _TimeSlotSpecification.Exclusions)
                {
                    uow.TimeSlotSpecificationExclusions.AddOrUpdate(exclusion);
                }

                uow.TimeSlotSpecifications.Update(_TimeSlotSpecification);                

                if (_CreateModifications)
                {
                    var modification = new TimeSlotSpecificationModification(_TimeSlotSpecification.Id);
                    uow.TimeSlotSpecificationModifications.Add(modification);
                }

                uow.Complete();
            }
        }

        /// <summary>
        /// Whether the record exists is checked in a separate, short-lived context, so the later
        /// create or update runs in a fresh context.
        /// </summary>
        public void CreateOrUpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification, bool _CreateModifications = true)
        {
            bool exists = false;

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                exists = uow.TimeSlotSpecifications.GetById(_TimeSlotSpecification.Id) != null;
            }

            if (exists)
            {
                UpdateTimeSlotSpecification(_TimeSlotSpecification, _CreateModifications);
            }
            else
            {
                CreateTimeSlotSpecification(_TimeSlotSpecification, _CreateModifications);
            }
        }

        /// <summary>
        /// Archive a time slot specification.
        /// </summary>
        /// <remarks>
        /// The ValidUntil property is set so that the time slot specification is no longer in
        /// use. Any existing time slots are not deleted and remain unmodified.
        /// </remarks>
        public void ArchiveTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification, bool _CreateModifications = true)
        {
            // The cut-off uses local time from DateTime.Now.
            _TimeSlotSpecification.ValidUntil = DateTime.Now;

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                uow.TimeSlotSpecifications.Update(_TimeSlotSpecification);

                if (_CreateModifications)
                {
                    var modification = new TimeSlotSpecificationModification(_TimeSlotSpecification.Id);
                    uow.TimeSlotSpecificationModifications.Add(modification);
                }

                uow.Complete();
            }
        }

        /// <summary>
        /// Retrieve a list of time slots which lie in the specified date range.
        /// </summary>
        public IEnumerable<TimeSlot> GetTimeSlotsInDateRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            List<TimeSlot> timeSlots = new List<TimeSlot>();
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                var timeSlotSpecifications = uow.TimeSlotSpecifications.GetTimeSlotSpecificationsInDateRange(_StartDateTime, _EndDateTime);
                foreach (TimeSlotSpecification timeSlotSpecification in timeSlotSpecifications)
                {
                    // The false argument is passed as it stands. Slots from different
                    // specifications may overlap here.
                    var slots = timeSlotSpecification.GetTimeSlotsIntersectingWithDateTimeRange(_StartDateTime, _EndDateTime, false);
                    timeSlots.AddRange(slots);
                }
            }

            return timeSlots;
        }

        public IEnumerable<TimeSlot> GetTimeSlotsWithoutOverlapInDateRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            List<TimeSlot> timeSlots = GetTimeSlotsInDateRange(_StartDateTime, _EndDateTime).ToList();
            return MergeTimeSlots(timeSlots);
        }

        /// <summary>
        /// Combines slots until no two remain mergeable. Each incoming slot absorbs every existing
        /// slot it merges with, so a slot that bridges two earlier ones joins all three. Empty
        /// input gives an empty list, and the order of the result is not kept.
        /// </summary>
        public IEnumerable<TimeSlot> MergeTimeSlots(IEnumerable<TimeSlot> _TimeSlotsToMerge)
        {
            List<TimeSlot> timeSlots = new List<TimeSlot>(); 
            
            foreach (TimeSlot timeSlot in _TimeSlotsToMerge)
            {
                List<TimeSlot> merged = new List<TimeSlot>();
                TimeSlot toMerge = timeSlot;
                foreach (TimeSlot existing in timeSlots)
                {
                    TimeSlot result = toMerge.Merge(existing);
                    if (result != null)
                    {
                        // Merge returns null when two slots cannot be combined.
                        toMerge = result; //merge it further in the next iteration
                    }
                    else
                    {
                        merged.Add(existing); //do not merge -> keep existing time slot
                    }
                }

                merged.Add(toMerge);
                timeSlots = merged;
            }

            return timeSlots;
        }
    }
}
