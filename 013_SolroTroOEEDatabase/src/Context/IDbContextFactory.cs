namespace SolroTro.OEE.Database.Context
{
    // Stands in for EF Core 1.1's design-time factory interface and its options
    // (Microsoft.EntityFrameworkCore.Infrastructure.IDbContextFactory<TContext>,
    // DbContextFactoryOptions), which later EF Core versions removed; the *ContextFactory classes
    // implement it. Declared in this namespace so that it is found before EF Core's own
    // Microsoft.EntityFrameworkCore.IDbContextFactory<TContext>, a different interface.
    public interface IDbContextFactory<out TContext>
    {
        TContext Create(DbContextFactoryOptions _Options);
    }

    public class DbContextFactoryOptions
    {
    }
}
