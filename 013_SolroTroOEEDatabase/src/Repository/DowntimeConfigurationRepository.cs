/*
 * Keeps downtime configuration as a single row. Reads return the first stored row, or add one with
 * every flag enabled when the table is empty. Writes either add the given object when no row
 * exists, or copy its five enabled flags onto the stored row. Nothing here saves; changes are only
 * queued on the context.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.Database.Context;


namespace SolroTro.OEE.Database.Repository
{
    public class DowntimeConfigurationRepository : Repository<DowntimeConfiguration>, IDowntimeConfigurationRepository
    {
        public DowntimeConfigurationRepository(DbContext _DbContext)
            :base(_DbContext)
        {
        }

        public DowntimeConfiguration GetDowntimeConfiguration()
        {
            DowntimeConfiguration downtimeConfiguration = null;
            // Because the added default is not saved, a second call on an empty table before a
            // save adds another default.
            if (!DowntimeConfigurationContext.DowntimeConfiguration.Any())
            {
                downtimeConfiguration = AddDefaultConfiguration();
            }
            else
            {
                downtimeConfiguration = DowntimeConfigurationContext.DowntimeConfiguration.FirstOrDefault();
            }

            return downtimeConfiguration;
        }

        /// <summary>
        /// When a row exists, the passed object is only read for its flags and is not added. The
        /// returned entity is then the stored one, not the argument.
        /// </summary>
        public DowntimeConfiguration CreateOrUpdateDowntimeConfiguration(DowntimeConfiguration _NewDowntimeConfiguration)
        {
            DowntimeConfiguration downtimeConfiguration = DowntimeConfigurationContext.DowntimeConfiguration.FirstOrDefault();
            if (downtimeConfiguration == null)
            {
                downtimeConfiguration = _NewDowntimeConfiguration;
                this.Add(downtimeConfiguration);
            }
            else
            {
                downtimeConfiguration.AlarmTimeEnabled = _NewDowntimeConfiguration.AlarmTimeEnabled;
                downtimeConfiguration.OffTimeEnabled = _NewDowntimeConfiguration.OffTimeEnabled;
                downtimeConfiguration.PoweronTimeEnabled = _NewDowntimeConfiguration.PoweronTimeEnabled;
                downtimeConfiguration.SetupTimeEnabled = _NewDowntimeConfiguration.SetupTimeEnabled;
                downtimeConfiguration.WarmupTimeEnabled = _NewDowntimeConfiguration.WarmupTimeEnabled;
            }

            return downtimeConfiguration;
        }

        /// <summary>
        /// All five constructor arguments are true. The default is routed through
        /// CreateOrUpdateDowntimeConfiguration, which adds it because the table has no row.
        /// </summary>
        private DowntimeConfiguration AddDefaultConfiguration()
        {
            DowntimeConfiguration downtimeConfiguration = new DowntimeConfiguration(true, true, true, true, true);
            return CreateOrUpdateDowntimeConfiguration(downtimeConfiguration);
        }

        /// <summary>
        /// Null when the context is not a DowntimeConfigurationContext.
        /// </summary>
        public DowntimeConfigurationContext DowntimeConfigurationContext
        {
            get { return m_DbContext as DowntimeConfigurationContext; }
        }
    }
}
