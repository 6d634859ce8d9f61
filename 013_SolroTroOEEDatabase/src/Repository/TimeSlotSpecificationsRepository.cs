using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;

using SolroTro.Common.Log;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.Database.Utilities;

namespace SolroTro.OEE.Database.Repository
{
    using SolroTro.OEE.Database.Utilities;

    /// <summary>
    /// Repository for TimeSlotSpecification entities.
    /// </summary>
    public class TimeSlotSpecificationsRepository : Repository<TimeSlotSpecification>, ITimeSlotSpecificationRepository
    {
        #region Public

        /// <summary>
        /// TimeSlotSpecificationsRepository constructor.
        /// </summary>
        /// <param name="_DbContext">Entity Framework DbContext.</param>
        public TimeSlotSpecificationsRepository(DbContext _DbContext) : base(_DbContext)
        {
        }

        /// <summary>
		/// Returns a generic IEnumerable containing all Time slot specification entities.
		/// </summary>
		/// <returns>Collection of TimeSlot objects.</returns>
		public override IEnumerable<TimeSlotSpecification> GetAll()
        {
			//Load the exclusions
			return TimeSlotContext.TimeSlotSpecifications.Include(t => t.Exclusions).ToList();
        }

		/// <summary>
		/// Returns a Context Object.
		/// </summary>
		/// <param name="_Id">Entity Id.</param>
		/// <returns>The Entity object.</returns>
		public override TimeSlotSpecification GetById(int _Id)
		{
			// Find returns null for an unknown Id, and null is returned as is.
			TimeSlotSpecification _TimeSlotSpecification = TimeSlotContext.TimeSlotSpecifications.Find(_Id);
			LoadExclusions(_TimeSlotSpecification);
			return _TimeSlotSpecification;
		}

		/// <summary>
		/// Returns a generic IEnumerable containing the time slot specifications that match the given [_Predicate]
		/// <example>For instance, to obtain all TimeSlotSpecification objects whose Id is 5,
		/// specify the expression: t => t.Id == 5.</example>
		/// </summary>
		/// <param name="_Predicate">Boolean expression.</param>
		/// <returns>Collection of TimeSlotSpecification objects.</returns>
		public override IEnumerable<TimeSlotSpecification> Find(Expression<Func<TimeSlotSpecification, bool>> _Predicate)
        {
			//Load the exclusions
			return TimeSlotContext.TimeSlotSpecifications.Where(_Predicate).Include(t => t.Exclusions);
        }

		/// <summary>
		/// Returns a list of Time slot specification whose range intersects with the given parameters.
		/// </summary>
		/// <param name="_From">Range's lower limit.</param>
		/// <param name="_Until">Range's upper limit.</param>
		/// <returns>List of TimeSlot objects.</returns>
		public IList<TimeSlotSpecification> GetTimeSlotSpecificationsInDateRange(DateTime _From, DateTime _Until)
        {
            // DateTimeRangeIntersectsWith cannot be translated to SQL, so it is evaluated in memory;
            // results are ordered by start time and include exclusions.
            return TimeSlotContext.TimeSlotSpecifications.Include(t => t.Exclusions).AsEnumerable().Where(t => t.DateTimeRangeIntersectsWith(_From, _Until)).
											OrderBy(t => t.StartDateTime).ToList();
        }

		/// <summary>
		/// Gets the time slots for a given date.
		/// </summary>
		/// <param name="_Date">Date to get time slots for.</param>
		/// <returns>List of TimeSlot objects.</returns>
		public IList<TimeSlotSpecification> GetTimeSlotSpecificationsByDate(DateTime _Date)
		{
			DateTime _From = _Date.Date;
			// The end is the last tick of the same day, so the range is inclusive and does not
			// reach midnight of the next day.
			DateTime _Until = _Date.Date.AddDays(1).AddTicks(-1);

			return GetTimeSlotSpecificationsInDateRange(_From, _Until);
		}

		public TimeSlotSpecification GetLastTimeSlotSpecification()
		{
			// Returns null when the table is empty; LoadExclusions skips null, so no exclusions
			// are loaded in that case.
			TimeSlotSpecification _TimeSlotSpecification = TimeSlotContext.TimeSlotSpecifications.AsEnumerable().LastOrDefault();
			LoadExclusions(_TimeSlotSpecification);
			return _TimeSlotSpecification;
		}

		/// <summary>
		/// Updates the appropriate TimeSlotSpecification properties and its related Exclusions.
		/// </summary>
		/// <param name="_ExistingEntity">Context Object.</param>
		/// <param name="_NewEntity">Updated object.</param>
		protected override void UpdateInternal(TimeSlotSpecification _ExistingEntity, TimeSlotSpecification _NewEntity)
        {
            // With either entity null, nothing is changed.
            if (_ExistingEntity == null || _NewEntity == null)
            {
                return;
            }

            // Both exclusion collections are loaded before the comparison, so exclusions that are
            // stored but not loaded are not wrongly treated as removed.
            LoadExclusions(_ExistingEntity);
            LoadExclusions(_NewEntity);

            // Copies only the scalar values; the Exclusions collection is reconciled by the steps
            // below.
            TimeSlotContext.Entry(_ExistingEntity).CurrentValues.SetValues(_NewEntity);
            // Exclusions are matched by Id alone; those present on the existing entity but absent
            // from the new one are removed. ToList is needed because the collection is modified
            // inside the loop.
            foreach (TimeSlotSpecificationExclusion _RemovedExclusion in  _ExistingEntity.Exclusions.Except(_NewEntity.Exclusions, new EqualityComparer<TimeSlotSpecificationExclusion>((x,y) => x.Id == y.Id, x => x.Id)).ToList())
            {
                _ExistingEntity.Exclusions.Remove(_RemovedExclusion);
            }

            // What AddExclusions does with exclusions already present is decided by that method.
            _ExistingEntity.AddExclusions(_NewEntity.Exclusions);
        }

        private void LoadExclusions(TimeSlotSpecification _TimeSlotSpecification)
        {
            if (_TimeSlotSpecification == null)
            {
                return;
            }

            TimeSlotContext.Entry(_TimeSlotSpecification).Collection(t => t.Exclusions).Load();
        }

        /// <summary>
        /// Runs the query and loads the exclusions of each slot with a separate query.
        /// </summary>
        private void LoadExclusions(IQueryable<TimeSlotSpecification> _TimeSlotSpecifications)
        {
            foreach (TimeSlotSpecification _TimeSlotSpecification in _TimeSlotSpecifications)
            {
                LoadExclusions(_TimeSlotSpecification);
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Casted context as TimeSlotContext.
        /// </summary>
        public TimeSlotContext TimeSlotContext => m_DbContext as TimeSlotContext;
        #endregion
    }
}
