/*
 * Records the current MachineInfoContext model: one MachineInfo entity keyed by a generated Id,
 * with integer MachineId and MachineType and a string MachineName, mapped to the MachineInfo
 * table.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.MachineInfo
{
    [DbContext(typeof(MachineInfoContext))]
    partial class MachineInfoContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.MachineInfo", b =>
                {
                    // Id is the key; MachineId is an ordinary column with no key or index here, so
                    // this model does not stop duplicates.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("MachineId");

                    // No IsRequired is set, so this string column may hold null.
                    b.Property<string>("MachineName");

                    b.Property<int>("MachineType");

                    b.HasKey("Id");

                    b.ToTable("MachineInfo");
                });
        }
    }
}
