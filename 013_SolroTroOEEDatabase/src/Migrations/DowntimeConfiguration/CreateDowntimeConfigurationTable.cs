/*
 * Creates and removes the DowntimeConfiguration table through Entity Framework Core migrations. Up
 * builds it with an auto-incremented integer key and five required boolean flags, and Down drops
 * it, so the two steps undo each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.DowntimeConfiguration
{
    public partial class CreateDowntimeConfigurationTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each flag column is non-nullable, so every inserted row must supply all five values;
            // the Sqlite autoincrement annotation lets SQLite assign Id on insert.
            migrationBuilder.CreateTable(
                name: "DowntimeConfiguration",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AlarmTimeEnabled = table.Column<bool>(nullable: false),
                    OffTimeEnabled = table.Column<bool>(nullable: false),
                    PoweronTimeEnabled = table.Column<bool>(nullable: false),
                    SetupTimeEnabled = table.Column<bool>(nullable: false),
                    WarmupTimeEnabled = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // The named primary key is on Id, the same key the model snapshot declares
                    // with HasKey.
                    table.PrimaryKey("PK_DowntimeConfiguration", x => x.Id);
                });
        }

        /// <summary>
        /// Rolling back only drops the table, so every stored configuration row is lost with it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "DowntimeConfiguration");
        }
    }
}
