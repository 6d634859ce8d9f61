/*
 * Creates the SQLite schema for stop-code records and their per-period summaries through an Entity
 * Framework Core migration bound to StopCodeContext. Up builds two unrelated tables, StopCodes and
 * StopCodeSummaries, and then indexes their date columns. Down drops both tables again.
 * BuildTargetModel describes the entity model that the schema should match once Up has run: a
 * StopCodeBase hierarchy told apart by a string discriminator, plus a flat summary entity. EF Core
 * calls Up or Down when the database moves across this migration, and the applied migration is
 * recorded under the identifier given in the Migration attribute.
 */
#region Using Directives

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SolroTro.OEE.Database.Context;

#endregion

namespace SolroTro.OEE.Database.Migrations
{
    /// <summary>
    /// The DbContext attribute links this migration to StopCodeContext, so only that context's
    /// migrator finds and applies it. The Migration attribute's identifier sets its order among
    /// migrations and is the key stored in the migrations history table.
    /// </summary>
    [DbContext(typeof(StopCodeContext))]
    [Migration("20210907193350_AddStopCode")]
    public class AddStopCode : Migration
    {
        #region Protected Methods

        /// <summary>
        /// Tables are created before their indexes because CreateIndex needs the table to exist.
        /// The two tables have no foreign key between them, so they could be created in either
        /// order.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // StopCodes holds every stop-code row in one table. Each row stores its subtype name
            // in Discriminator, a required time span in StartDateTime and EndDateTime, and an
            // optional WorkOrderId. The Sqlite:Autoincrement annotation makes SQLite assign Id,
            // and it only applies when the provider is SQLite.
            migrationBuilder.CreateTable(
                name: "StopCodes",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Discriminator = table.Column<string>(nullable: false),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    WorkOrderId = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // Id is the only key, so duplicate start and end times or work orders are
                    // allowed.
                    table.PrimaryKey("PK_StopCodes", x => x.Id);
                });

            // StopCodeSummaries stores one row per period, bounded by StartDateTime and
            // EndDateTime, with one non-nullable int time column for each stop-code subtype
            // configured below. For example, HolidayStopCode pairs with HolidayTime and
            // CustomerField1StopCode pairs with CustomerOEEField1Time. LastUpdated records when
            // the row was written. Because every int column is non-nullable, an inserted row needs
            // a value in each one, and EF Core supplies 0 for unset int properties.
            migrationBuilder.CreateTable(
                name: "StopCodeSummaries",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    CustomerOEEField1Time = table.Column<int>(nullable: false),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    HolidayTime = table.Column<int>(nullable: false),
                    LastUpdated = table.Column<DateTime>(nullable: false),
                    MaintenancePlannedTime = table.Column<int>(nullable: false),
                    MaintenanceUnplannedTime = table.Column<int>(nullable: false),
                    MalfunctionBarloaderTime = table.Column<int>(nullable: false),
                    MalfunctionChipConveyorTime = table.Column<int>(nullable: false),
                    MalfunctionOtherTime = table.Column<int>(nullable: false),
                    OtherCleaningTime = table.Column<int>(nullable: false),
                    OtherDevelopmentTime = table.Column<int>(nullable: false),
                    OtherMeetingTime = table.Column<int>(nullable: false),
                    OtherPartialShiftTime = table.Column<int>(nullable: false),
                    OtherProgrammingTime = table.Column<int>(nullable: false),
                    OtherTrainingTime = table.Column<int>(nullable: false),
                    OtherWarmupTime = table.Column<int>(nullable: false),
                    RunningTime = table.Column<int>(nullable: false),
                    SetupActiveTime = table.Column<int>(nullable: false),
                    SetupFirstPieceTime = table.Column<int>(nullable: false),
                    SetupWaitingTime = table.Column<int>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    WaitingBarstockTime = table.Column<int>(nullable: false),
                    WaitingNoJobTime = table.Column<int>(nullable: false),
                    WaitingNoOperatorTime = table.Column<int>(nullable: false),
                    WaitingOtherTime = table.Column<int>(nullable: false),
                    WaitingToolsTime = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StopCodeSummaries", x => x.Id);
                });

            // A single-column index on StartDateTime lets queries that filter or sort stop codes
            // by start time avoid a full table scan.
            migrationBuilder.CreateIndex(
                name: "IX_StopCodes_StartDateTime",
                table: "StopCodes",
                column: "StartDateTime");

            // This composite index leads with StartDateTime, so it serves lookups by start time
            // alone and by start and end together, for example finding the summary row for an
            // exact period. It does not help queries that filter only on EndDateTime.
            migrationBuilder.CreateIndex(
                name: "IX_StopCodeSummaries_StartDateTime_EndDateTime",
                table: "StopCodeSummaries",
                columns: new [] { "StartDateTime", "EndDateTime", }
            );
        }

        /// <summary>
        /// Reverses Up. Dropping a table in SQLite also removes its indexes, so the indexes need no
        /// separate DropIndex calls. The tables do not reference each other, so the drop order does
        /// not matter. All stored stop codes and summaries are lost.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "StopCodes");

            migrationBuilder.DropTable(
                name: "StopCodeSummaries");
        }
        #endregion

        #region Model

        /// <summary>
        /// Gives the entity model as it stands after this migration. EF Core uses it when it needs
        /// the model that matches this point in the migration chain. If Up changes, this model
        /// should change with it so that both describe the same columns, keys and indexes.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // StopCodeBase is the root of the stop-code hierarchy and is mapped to StopCodes.
            // Every subtype configured below takes its key and properties from here.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.StopCodeBase", b =>
                {
                    // ValueGeneratedOnAdd leaves Id unset on insert and reads back the value the
                    // database generates, which matches the autoincrement column created in Up.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // IsRequired matches the non-nullable Discriminator column. EF Core fills this
                    // value itself from the entity's type when the entity is saved.
                    b.Property<string>("Discriminator")
                        .IsRequired();

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("StartDateTime");

                    // WorkOrderId is a string with no IsRequired call, so it stays optional,
                    // matching the nullable column in Up. A stop code can therefore exist without
                    // a work order.
                    b.Property<string>("WorkOrderId");

                    b.HasKey("Id");

                    // Mirrors IX_StopCodes_StartDateTime from Up, so the model and the schema
                    // agree on this index.
                    b.HasIndex("StartDateTime");

                    b.ToTable("StopCodes");

                    // Declares Discriminator as the string column that decides which CLR type a
                    // row becomes. Rows holding StopCodeBase load as the base type itself, and
                    // each subtype below sets its own value.
                    b.HasDiscriminator<string>("Discriminator").HasValue("StopCodeBase");
                });

            // StopCodeSummary has no base type and no discriminator, so each row loads directly as
            // this one type.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.StopCodeSummary", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // The property name here must match the CustomerOEEField1Time column created
                    // in Up exactly, including the OEE part that is missing from the matching
                    // subtype name CustomerField1StopCode.
                    b.Property<int>("CustomerOEEField1Time");

                    b.Property<DateTime>("EndDateTime");

                    b.Property<int>("HolidayTime");

                    // LastUpdated is non-nullable like the other date columns, so a summary always
                    // carries a timestamp.
                    b.Property<DateTime>("LastUpdated");

                    b.Property<int>("MaintenancePlannedTime");

                    b.Property<int>("MaintenanceUnplannedTime");

                    b.Property<int>("MalfunctionBarloaderTime");

                    b.Property<int>("MalfunctionChipConveyorTime");

                    b.Property<int>("MalfunctionOtherTime");

                    b.Property<int>("OtherCleaningTime");

                    b.Property<int>("OtherDevelopmentTime");

                    b.Property<int>("OtherMeetingTime");

                    b.Property<int>("OtherPartialShiftTime");

                    b.Property<int>("OtherProgrammingTime");

                    b.Property<int>("OtherTrainingTime");

                    b.Property<int>("OtherWarmupTime");

                    b.Property<int>("RunningTime");

                    b.Property<int>("SetupActiveTime");

                    b.Property<int>("SetupFirstPieceTime");

                    b.Property<int>("SetupWaitingTime");

                    b.Property<DateTime>("StartDateTime");

                    b.Property<int>("WaitingBarstockTime");

                    b.Property<int>("WaitingNoJobTime");

                    b.Property<int>("WaitingNoOperatorTime");

                    b.Property<int>("WaitingOtherTime");

                    b.Property<int>("WaitingToolsTime");

                    b.HasKey("Id");

                    // Mirrors the composite index from Up with the same column order. Changing the
                    // order in only one place would leave the model and the schema out of step.
                    b.HasIndex("StartDateTime", "EndDateTime");

                    b.ToTable("StopCodeSummaries");
                });

            // CustomerField1StopCode is the first of the StopCodeBase subtypes. Every subtype
            // block has the same three steps: set the base type, set a table name, and set a
            // discriminator value that equals the class name.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.CustomerField1StopCode", b =>
                {
                    // HasBaseType makes the subtype take Id, the dates and WorkOrderId from
                    // StopCodeBase. None of the subtypes add properties of their own, so they
                    // differ only in their discriminator value.
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("CustomerField1StopCode");

                    // HasDiscriminator with no arguments reuses the Discriminator property already
                    // declared on the base type. HasValue sets the string that is written for this
                    // subtype and matched when rows are loaded. The value must be unique across
                    // the hierarchy, or rows of two types could not be told apart.
                    b.HasDiscriminator().HasValue("CustomerField1StopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.HolidayStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("HolidayStopCode");

                    b.HasDiscriminator().HasValue("HolidayStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.MaintenancePlannedStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("MaintenancePlannedStopCode");

                    b.HasDiscriminator().HasValue("MaintenancePlannedStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.MaintenanceUnplannedStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("MaintenanceUnplannedStopCode");

                    b.HasDiscriminator().HasValue("MaintenanceUnplannedStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.MalfunctionBarloaderStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("MalfunctionBarloaderStopCode");

                    b.HasDiscriminator().HasValue("MalfunctionBarloaderStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.MalfunctionChipConveyorStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("MalfunctionChipConveyorStopCode");

                    b.HasDiscriminator().HasValue("MalfunctionChipConveyorStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.MalfunctionOtherStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("MalfunctionOtherStopCode");

                    b.HasDiscriminator().HasValue("MalfunctionOtherStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherCleaningStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherCleaningStopCode");

                    b.HasDiscriminator().HasValue("OtherCleaningStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherDevelopmentStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherDevelopmentStopCode");

                    b.HasDiscriminator().HasValue("OtherDevelopmentStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherMeetingStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherMeetingStopCode");

                    b.HasDiscriminator().HasValue("OtherMeetingStopCode");
                });

            // OtherPartialShiftStopCode follows the same pattern. Its value pairs with the
            // OtherPartialShiftTime column in StopCodeSummaries.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherPartialShiftStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherPartialShiftStopCode");

                    b.HasDiscriminator().HasValue("OtherPartialShiftStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherProgrammingStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherProgrammingStopCode");

                    b.HasDiscriminator().HasValue("OtherProgrammingStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherTrainingStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherTrainingStopCode");

                    b.HasDiscriminator().HasValue("OtherTrainingStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.OtherWarmupStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("OtherWarmupStopCode");

                    b.HasDiscriminator().HasValue("OtherWarmupStopCode");
                });

            // RunningStopCode is modeled as a stop-code subtype like the others. Its value pairs
            // with RunningTime in the summary table.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.RunningStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("RunningStopCode");

                    b.HasDiscriminator().HasValue("RunningStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.SetupActiveStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("SetupActiveStopCode");

                    b.HasDiscriminator().HasValue("SetupActiveStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.SetupFirstPieceStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("SetupFirstPieceStopCode");

                    b.HasDiscriminator().HasValue("SetupFirstPieceStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.SetupWaitingStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("SetupWaitingStopCode");

                    b.HasDiscriminator().HasValue("SetupWaitingStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingBarstockStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingBarstockStopCode");

                    b.HasDiscriminator().HasValue("WaitingBarstockStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingNoJobStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingNoJobStopCode");

                    b.HasDiscriminator().HasValue("WaitingNoJobStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingNoOperatorStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingNoOperatorStopCode");

                    b.HasDiscriminator().HasValue("WaitingNoOperatorStopCode");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingOtherStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingOtherStopCode");

                    b.HasDiscriminator().HasValue("WaitingOtherStopCode");
                });

            // WaitingToolsStopCode is the last subtype configured here. A new subtype would need
            // its own block like this one with a discriminator value not used elsewhere, and a new
            // migration to add a matching column to the summaries.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingToolsStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingToolsStopCode");

                    b.HasDiscriminator().HasValue("WaitingToolsStopCode");
                });

        }
        #endregion
    }
}
