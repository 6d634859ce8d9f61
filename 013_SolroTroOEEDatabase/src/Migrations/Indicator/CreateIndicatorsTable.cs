/*
 * Creates and drops the Indicators table behind IndicatorContext. Up adds an autoincrement integer
 * key, four required integer columns for operation time, output and planned time, and three
 * required DateTime columns; Down removes the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.Indicator
{
    public partial class CreateIndicatorsTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // LastUpdated is non-nullable; IndicatorContext.BeforeSave stamps it with the current
            // UTC time on each added or modified Indicator, so rows saved through that context get
            // a value even if the caller leaves it unset.
            migrationBuilder.CreateTable(
                name: "Indicators",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ActualOperationTime = table.Column<int>(nullable: false),
                    ActualOutput = table.Column<int>(nullable: false),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    LastUpdated = table.Column<DateTime>(nullable: false),
                    PlannedProductionTime = table.Column<int>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    TheoreticalOutput = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The primary key constraint is on the autoincrement Id column.
                    table.PrimaryKey("PK_Indicators", x => x.Id);
                });
        }

        /// <summary>
        /// Rolling back drops the table together with all indicator rows.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Indicators");
        }
    }
}
