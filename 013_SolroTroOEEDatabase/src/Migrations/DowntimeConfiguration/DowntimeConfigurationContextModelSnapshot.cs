/*
 * Records the current DowntimeConfigurationContext model for the migrations tooling: one
 * DowntimeConfiguration entity with a generated Id key and five boolean flags, mapped to the
 * DowntimeConfiguration table. It matches what CreateDowntimeConfigurationTable builds, and a new
 * migration is worked out by comparing the live model against this description.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.DowntimeConfiguration
{
    [DbContext(typeof(DowntimeConfigurationContext))]
    partial class DowntimeConfigurationContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.DowntimeConfiguration", b =>
                {
                    // Generated on add, matching the autoincrement column, so new entities leave
                    // Id unset and receive it from the database.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AlarmTimeEnabled");

                    b.Property<bool>("OffTimeEnabled");

                    b.Property<bool>("PoweronTimeEnabled");

                    b.Property<bool>("SetupTimeEnabled");

                    b.Property<bool>("WarmupTimeEnabled");

                    // Must name the same property as the migration's primary key constraint.
                    b.HasKey("Id");

                    b.ToTable("DowntimeConfiguration");
                });
        }
    }
}
