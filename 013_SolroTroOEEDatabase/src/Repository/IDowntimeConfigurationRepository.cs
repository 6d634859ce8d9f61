/*
 * Repository contract for downtime configuration: a getter returning a single configuration and a
 * create-or-update call that returns the resulting entity.
 */
using System.Linq.Expressions;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    public interface IDowntimeConfigurationRepository : IRepository<DowntimeConfiguration>
    {
        #region Query

        DowntimeConfiguration GetDowntimeConfiguration();

        #endregion

        #region Operations

        DowntimeConfiguration CreateOrUpdateDowntimeConfiguration(DowntimeConfiguration _NewDowntimeConfiguration);

        #endregion
    }
}
