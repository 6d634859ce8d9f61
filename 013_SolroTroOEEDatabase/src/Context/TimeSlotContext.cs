/*
 * Entity Framework Core context for time-slot specifications, their modification records and
 * exclusions, with a Seed routine that ensures a starting configuration. Seed queries and saves
 * directly: with no specifications it creates a weekly, all-days slot covering the current UTC day
 * plus a modification record pointing at it. If specifications exist but no modification does, it
 * adds only the modification. OnModelCreating indexes the validity window and the start and end
 * times.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Context
{
    public class TimeSlotContext : DbContext
    {
        #region Constructors

        public TimeSlotContext(DbContextOptions<TimeSlotContext> _Options)
            : base(_Options)
        {
        }

        #endregion

        #region DbSets

        public DbSet<TimeSlotSpecification> TimeSlotSpecifications { get; set; }

        public DbSet<TimeSlotSpecificationModification> TimeSlotSpecificationModifications { get; set; }

        public DbSet<TimeSlotSpecificationExclusion> TimeSlotSpecificationExclusions { get; set; }

        #endregion

        #region Database Seed

        public void Seed()
        {
            // When specifications exist but no modification does, the new modification refers to
            // specification Id 1 rather than to a row read here.
            if (TimeSlotSpecifications.Any())
            {
                if (TimeSlotSpecificationModifications.Any())
                {
                    return;
                }
                else
                {
                    TimeSlotSpecificationModifications.Add(new TimeSlotSpecificationModification(1));
                    SaveChanges();
                    return;
                }
            }
            else
            {
                // The start and end given to the constructor are replaced a few lines below.
                TimeSlotSpecification timeSlotSpecification = new TimeSlotSpecification(
                                                                    (DateTimeOffset)DateTime.UtcNow.Date,
                                                                    (DateTimeOffset)DateTime.UtcNow.Date.AddDays(1).AddTicks(-1),
                                                                    EnumTimeSlotRecurrence.Weekly,
                                                                    DateTime.MinValue,
                                                                    DateTime.MaxValue);
                // Today's UTC date taken as wall-clock midnight at the start zone's base offset,
                // without daylight saving: with a +01:00 zone this is 00:00 +01:00, i.e. 23:00 UTC
                // the day before.
                DateTimeOffset startDateTime = new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.Date, DateTimeKind.Unspecified), timeSlotSpecification.StartTimeZoneInfo.BaseUtcOffset);
                // Last tick of that same local day: 23:59:59.9999999 at the same offset.
                DateTimeOffset endDateTime = startDateTime.AddDays(1).AddTicks(-1);
                timeSlotSpecification.StartDateTime = startDateTime;
                timeSlotSpecification.EndDateTime = endDateTime;
                timeSlotSpecification.RecurrenceDayOfWeek = EnumDayOfWeek.AllDays;

                TimeSlotSpecifications.Add(timeSlotSpecification);
                // Saving first gives the specification its generated Id, which the modification
                // below needs.
                SaveChanges();

                TimeSlotSpecificationModification timeSlotSpecificationModification = new TimeSlotSpecificationModification(timeSlotSpecification.Id);

                TimeSlotSpecificationModifications.Add(timeSlotSpecificationModification);
                SaveChanges();
            }
        }

        #endregion

        #region DB Configuration

        protected override void OnModelCreating(ModelBuilder _ModelBuilder)
        {
            _ModelBuilder.Entity<TimeSlotSpecification>().HasIndex(m => new { m.ValidFrom, m.ValidUntil });
            _ModelBuilder.Entity<TimeSlotSpecification>().HasIndex(s => new { s.StartDateTime, s.EndDateTime });
        }

        #endregion
    }
}
