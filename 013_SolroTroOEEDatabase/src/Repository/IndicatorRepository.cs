/*
 * Gives indicators the inherited repository behaviour and exposes the context as an
 * IndicatorContext, which is null for any other context type.
 */
using Microsoft.EntityFrameworkCore;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    public class IndicatorRepository : Repository<Indicator>, IIndicatorRepository
    {
        public IndicatorRepository(DbContext _DbContext)
            :base(_DbContext)
        {
        }

        public IndicatorContext IndicatorContext
        {
            get { return m_DbContext as IndicatorContext; }
        }

    }
}
