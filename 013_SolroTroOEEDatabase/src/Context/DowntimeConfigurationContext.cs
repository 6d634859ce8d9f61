/*
 * Entity Framework Core context exposing the downtime configuration table; its database provider
 * and connection come entirely from the typed options passed to the constructor.
 */
using Microsoft.EntityFrameworkCore;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Context
{
    public class DowntimeConfigurationContext : DbContext
    {
        public DbSet<DowntimeConfiguration> DowntimeConfiguration { get; set; }

        public DowntimeConfigurationContext(DbContextOptions<DowntimeConfigurationContext> _Options) : base(_Options)
        {

        }
    }
}
