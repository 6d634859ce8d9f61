using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.DowntimeConfiguration
{
    [DbContext(typeof(DowntimeConfigurationContext))]
    [Migration("20161124092207_v0")]
    partial class CreateDowntimeConfigurationTable
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.DowntimeConfiguration", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("AlarmTimeEnabled");

                    b.Property<bool>("OffTimeEnabled");

                    b.Property<bool>("PoweronTimeEnabled");

                    b.Property<bool>("SetupTimeEnabled");

                    b.Property<bool>("WarmupTimeEnabled");

                    b.HasKey("Id");

                    b.ToTable("DowntimeConfiguration");
                });
        }
    }
}
