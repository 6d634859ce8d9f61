/*
 * Builds and removes the database schema for time slot specifications. It has four tables:
 * specifications, their exclusions, modifications of a specification, and exclusions of those
 * modifications. Up creates the tables parent-first, so the principal table of each foreign key
 * exists before the table that points at it. It then adds indexes on every foreign key column and
 * on the start/end and validity date pairs. Down drops the tables again, dependents before the
 * tables they reference. The other part of this partial class binds the migration to
 * TimeSlotContext and describes the same model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Migrations.TimeSlot
{
    public partial class v0 : Migration
    {
        /// <summary>
        /// All four tables are created before any index, because each CreateIndex names a table
        /// that must already exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Label is the only nullable column here. The slot bounds are DateTimeOffset while the
            // validity window uses DateTime, so the two pairs store different kinds of time
            // values. The Sqlite:Autoincrement annotation lets the database assign Id on insert.
            migrationBuilder.CreateTable(
                name: "TimeSlotSpecifications",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    EndDateTime = table.Column<DateTimeOffset>(nullable: false),
                    Label = table.Column<string>(nullable: true),
                    Recurrence = table.Column<int>(nullable: false),
                    RecurrenceDayOfWeek = table.Column<int>(nullable: false),
                    RecurrenceInterval = table.Column<int>(nullable: false),
                    StartDateTime = table.Column<DateTimeOffset>(nullable: false),
                    ValidFrom = table.Column<DateTime>(nullable: false),
                    ValidUntil = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    // The constraint name given here is the name the database keeps for the
                    // primary key on Id.
                    table.PrimaryKey("PK_TimeSlotSpecifications", x => x.Id);
                });

            // Exclusions are created only after TimeSlotSpecifications, because their foreign key
            // references that table's Id. Their StartDateTime and EndDateTime are plain DateTime,
            // not DateTimeOffset as on the parent.
            migrationBuilder.CreateTable(
                name: "TimeSlotSpecificationExclusions",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    TimeSlotSpecificationId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TimeSlotSpecificationExclusions", x => x.Id);
                    // With cascade, deleting a specification row also deletes every exclusion row
                    // whose TimeSlotSpecificationId matches it.
                    table.ForeignKey(
                        name: "FK_TimeSlotSpecificationExclusions_TimeSlotSpecifications_TimeSlotSpecificationId",
                        column: x => x.TimeSlotSpecificationId,
                        principalTable: "TimeSlotSpecifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // A modification row repeats every column of a specification and adds
            // TimeSlotSpecificationId, which ties it to the specification it alters.
            migrationBuilder.CreateTable(
                name: "TimeSlotSpecificationModifications",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    EndDateTime = table.Column<DateTimeOffset>(nullable: false),
                    Label = table.Column<string>(nullable: true),
                    Recurrence = table.Column<int>(nullable: false),
                    RecurrenceDayOfWeek = table.Column<int>(nullable: false),
                    RecurrenceInterval = table.Column<int>(nullable: false),
                    StartDateTime = table.Column<DateTimeOffset>(nullable: false),
                    TimeSlotSpecificationId = table.Column<int>(nullable: false),
                    ValidFrom = table.Column<DateTime>(nullable: false),
                    ValidUntil = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TimeSlotSpecificationModifications", x => x.Id);
                    // This cascade chains with the one on modification exclusions. Deleting one
                    // specification removes its modifications, and in turn their exclusions, three
                    // levels in all.
                    table.ForeignKey(
                        name: "FK_TimeSlotSpecificationModifications_TimeSlotSpecifications_TimeSlotSpecificationId",
                        column: x => x.TimeSlotSpecificationId,
                        principalTable: "TimeSlotSpecifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This table must follow TimeSlotSpecificationModifications, which its foreign key
            // references.
            migrationBuilder.CreateTable(
                name: "TimeSlotSpecificationModificationExclusions",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    TimeSlotSpecificationModificationId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TimeSlotSpecificationModificationExclusions", x => x.Id);
                    // Deleting a modification removes only its own exclusion rows, and the parent
                    // specification is left untouched.
                    table.ForeignKey(
                        name: "FK_TimeSlotSpecificationModificationExclusions_TimeSlotSpecificationModifications_TimeSlotSpecificationModificationId",
                        column: x => x.TimeSlotSpecificationModificationId,
                        principalTable: "TimeSlotSpecificationModifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The column order matters. The composite index can serve filters on StartDateTime
            // alone or on both columns, but not on EndDateTime by itself.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecifications_StartDateTime_EndDateTime",
                table: "TimeSlotSpecifications",
                columns: new[] { "StartDateTime", "EndDateTime" });

            // The same leading-column rule applies here, with ValidFrom as the leading column.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecifications_ValidFrom_ValidUntil",
                table: "TimeSlotSpecifications",
                columns: new[] { "ValidFrom", "ValidUntil" });

            // Indexing the foreign key speeds up loading the exclusions of one specification and
            // finding the rows a cascade delete must remove.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationExclusions_TimeSlotSpecificationId",
                table: "TimeSlotSpecificationExclusions",
                column: "TimeSlotSpecificationId");

            // This index serves the same lookups for modifications by their parent specification.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_TimeSlotSpecificationId",
                table: "TimeSlotSpecificationModifications",
                column: "TimeSlotSpecificationId");

            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_StartDateTime_EndDateTime",
                table: "TimeSlotSpecificationModifications",
                columns: new[] { "StartDateTime", "EndDateTime" });

            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_ValidFrom_ValidUntil",
                table: "TimeSlotSpecificationModifications",
                columns: new[] { "ValidFrom", "ValidUntil" });

            // This index serves lookups of the exclusions that belong to one modification.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModificationExclusions_TimeSlotSpecificationModificationId",
                table: "TimeSlotSpecificationModificationExclusions",
                column: "TimeSlotSpecificationModificationId");
        }

        /// <summary>
        /// Down reverses Up. Indexes are not dropped one by one here, because dropping a table
        /// removes its indexes with it.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Both exclusion tables go first, since nothing references them.
            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationExclusions");

            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationModificationExclusions");

            // Modifications can be dropped only after their exclusion table is gone.
            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationModifications");

            // Specifications go last, because both the exclusions and the modifications referenced
            // them.
            migrationBuilder.DropTable(
                name: "TimeSlotSpecifications");
        }
    }
}
