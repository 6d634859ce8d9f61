/*
 * Reads stop code summaries straight from the StopCodeSet of StopCodeContext instead of the
 * inherited members. It also builds new summaries in memory from lists of stop codes.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Repository
{
    public class StopCodeSummaryRepository : Repository<StopCodeSummary>, IStopCodeSummaryRepository
    {
        public StopCodeSummaryRepository(StopCodeContext _DbContext)
            :base(_DbContext)
        {
        }

        public override IEnumerable<StopCodeSummary> GetAll()
        {
            // Returns the queryable set, so the database is queried each time the result is
            // enumerated.
            return StopCodeContext.StopCodeSummaries.AsQueryable();
        }

        public override IEnumerable<StopCodeSummary> Find(Expression<Func<StopCodeSummary, bool>> _Predicate)
        {
            // The expression is translated and run by the database when the result is enumerated.
            return StopCodeContext.StopCodeSummaries.Where(_Predicate);
        }

        public override StopCodeSummary GetById(int _Id)
        {
            return StopCodeContext.StopCodeSummaries.Find(_Id);
        }

        /// <summary>
        /// The summary is neither added nor saved. Stop codes are folded in through AddState in
        /// list order, and an empty list gives a summary with no states added.
        /// </summary>
        public StopCodeSummary CreateStopCodeSummary(IList<StopCodeBase> _StopCodes)
        {
            StopCodeSummary stopCodeSummary = new StopCodeSummary();
            foreach (StopCodeBase stopCode in _StopCodes)
            {
                stopCodeSummary.AddState(stopCode);
            }

            return stopCodeSummary;
        }

        public StopCodeContext StopCodeContext
        {
            get { return m_DbContext as StopCodeContext; }
        }
    }
}
