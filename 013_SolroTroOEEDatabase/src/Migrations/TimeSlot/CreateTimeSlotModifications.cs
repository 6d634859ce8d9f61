/*
 * An Entity Framework Core migration for TimeSlotContext: Up removes the modification and
 * modification-exclusion tables, and Down rebuilds them with their keys, cascading foreign keys
 * and indexes. Up drops the exclusions table before the modifications table because exclusion rows
 * hold a foreign key to modifications, and Down creates them in the reverse order for the same
 * reason. BuildTargetModel describes the model as it stands after Up, in which only the
 * specification and specification-exclusion entities remain.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SolroTro.OEE.Database.Context;
using Microsoft.EntityFrameworkCore;

namespace SolroTro.OEE.Database.Migrations.TimeSlot
{
    /// <summary>
    /// The DbContext attribute ties this migration to TimeSlotContext, so the tooling applies it
    /// only to that context's database. The Migration attribute's id places it in order among that
    /// context's migrations.
    /// </summary>
    [DbContext(typeof(TimeSlotContext))]
    [Migration("20170125161645_v1")]
    public class CreateTimeSlotModifications : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Exclusions go first, since dropping the modifications table while exclusion rows
            // still reference it could fail on the foreign key.
            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationModificationExclusions");

            migrationBuilder.DropTable(
                name: "TimeSlotSpecificationModifications");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Recreates the table with the same columns as TimeSlotSpecifications plus
            // TimeSlotSpecificationId. The Sqlite:Autoincrement annotation makes the SQLite
            // provider generate Id values.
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
                    // With cascade delete, removing a TimeSlotSpecifications row deletes its
                    // modifications, and through the next table's foreign key their exclusions as
                    // well.
                    table.ForeignKey(
                        name: "FK_TimeSlotSpecificationModifications_TimeSlotSpecifications_TimeSlotSpecificationId",
                        column: x => x.TimeSlotSpecificationId,
                        principalTable: "TimeSlotSpecifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This table is created after the modifications table because its foreign key names
            // that table as principal. Its start and end columns are DateTime rather than the
            // parent's DateTimeOffset, so they store no offset.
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
                    table.ForeignKey(
                        name: "FK_TimeSlotSpecificationModificationExclusions_TimeSlotSpecificationModifications_TimeSlotSpecificationModificationId",
                        column: x => x.TimeSlotSpecificationModificationId,
                        principalTable: "TimeSlotSpecificationModifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Indexing the foreign key column lets lookups of a specification's modifications, and
            // cascade deletes, avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_TimeSlotSpecificationId",
                table: "TimeSlotSpecificationModifications",
                column: "TimeSlotSpecificationId");

            // This is a composite index, so it serves queries that filter on StartDateTime, the
            // leading column; a filter on EndDateTime alone cannot seek on it.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_StartDateTime_EndDateTime",
                table: "TimeSlotSpecificationModifications",
                columns: new[] { "StartDateTime", "EndDateTime" });

            // The same leading-column rule holds here: ValidFrom must be in the filter for this
            // index to be used.
            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModifications_ValidFrom_ValidUntil",
                table: "TimeSlotSpecificationModifications",
                columns: new[] { "ValidFrom", "ValidUntil" });

            migrationBuilder.CreateIndex(
                name: "IX_TimeSlotSpecificationModificationExclusions_TimeSlotSpecificationModificationId",
                table: "TimeSlotSpecificationModificationExclusions",
                column: "TimeSlotSpecificationModificationId");
        }

        /// <summary>
        /// Snapshot of the model this migration leaves behind, which the tooling uses as the
        /// starting point when comparing against later model changes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Entities are named by string, so this snapshot does not depend on the CLR classes
            // still existing or keeping their shape.
            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecification", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTimeOffset>("EndDateTime");

                b.Property<string>("Label");

                b.Property<int>("Recurrence");

                b.Property<int>("RecurrenceDayOfWeek");

                b.Property<int>("RecurrenceInterval");

                b.Property<DateTimeOffset>("StartDateTime");

                b.Property<DateTime>("ValidFrom");

                b.Property<DateTime>("ValidUntil");

                b.HasKey("Id");

                b.HasIndex("StartDateTime", "EndDateTime");

                b.HasIndex("ValidFrom", "ValidUntil");

                b.ToTable("TimeSlotSpecifications");
            });

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationExclusion", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("EndDateTime");

                b.Property<DateTime>("StartDateTime");

                b.Property<int>("TimeSlotSpecificationId");

                b.HasKey("Id");

                b.HasIndex("TimeSlotSpecificationId");

                b.ToTable("TimeSlotSpecificationExclusions");
            });

            // A second Entity block for the same type adds only the relationship: each
            // specification has many exclusions through its Exclusions navigation, and they are
            // deleted along with it.
            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationExclusion", b =>
            {
                b.HasOne("SolroTro.OEE.DataModel.TimeSlotSpecification")
                    .WithMany("Exclusions")
                    .HasForeignKey("TimeSlotSpecificationId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
        }
    }
}
