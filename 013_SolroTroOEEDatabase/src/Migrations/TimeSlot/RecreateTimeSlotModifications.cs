using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Migrations.TimeSlot
{
    /// <summary>
    /// Brings the schema from v1 to the current TimeSlotContext model: recreates
    /// TimeSlotSpecificationModifications, which v1 dropped, in the shape of the current
    /// TimeSlotSpecificationModification entity (its own id and the id of the changed
    /// specification), and adds the time zone ids of TimeSlotSpecification.
    /// </summary>
    [DbContext(typeof(TimeSlotContext))]
    [Migration("20170125161646_v2")]
    public class RecreateTimeSlotModifications : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "StartTimeZoneInfoId",
                table: "TimeSlotSpecifications",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EndTimeZoneInfoId",
                table: "TimeSlotSpecifications",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "TimeSlotSpecificationModifications",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TimeSlotSpecificationId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TimeSlotSpecificationModifications", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationModifications");

            migrationBuilder.DropColumn(
                name: "EndTimeZoneInfoId",
                table: "TimeSlotSpecifications");

            migrationBuilder.DropColumn(
                name: "StartTimeZoneInfoId",
                table: "TimeSlotSpecifications");
        }
    }
}
