/*
 * Entity Framework Core context exposing the machine information table, configured solely through
 * the typed options passed to its constructor.
 */
using Microsoft.EntityFrameworkCore;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Context
{
    public class MachineInfoContext : DbContext
    {
        public DbSet<MachineInfo> MachineInfo { get; set; }

        public MachineInfoContext(DbContextOptions<MachineInfoContext> options)
            : base(options)
        {

        }
    }
}
