/*
 * Creates the MachineInfo table for MachineInfoContext and can remove it again. Up builds the
 * table with an auto-incrementing integer key, Down drops it, and BuildTargetModel records the
 * entity shape the context has once this step is applied.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SolroTro.OEE.Database.Migrations.MachineInfo
{
    [DbContext(typeof(Context.MachineInfoContext))]
    [Migration("20161124092553_v0")]
    public class CreateMachineInfoTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // MachineName is the only nullable column. MachineId and MachineType are non-null
            // ints, so every row holds a value for both.
            migrationBuilder.CreateTable(
                name: "MachineInfo",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    MachineId = table.Column<int>(nullable: false),
                    MachineName = table.Column<string>(nullable: true),
                    MachineType = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MachineInfo", x => x.Id);
                });
        }

        /// <summary>
        /// Dropping the table discards every MachineInfo row, so rolling back past this step loses
        /// that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "MachineInfo");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.MachineInfo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("MachineId");

                    b.Property<string>("MachineName");

                    b.Property<int>("MachineType");

                    b.HasKey("Id");

                    b.ToTable("MachineInfo");
                });
        }
    }
}
