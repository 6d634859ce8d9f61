/*
 * Sets up the first schema of the machine-state store for MachineStateContext. Up creates five
 * tables, their foreign keys and their lookup indexes, and Down drops the same five tables.
 * Alarms, MachineStates and MachineStateSummaries stand alone. The two link tables pair an alarm
 * with a machine-state row or with a summary row, so they are created after the tables their
 * foreign keys point at. MachineStates stores a whole class hierarchy in one table, with rows told
 * apart by a Discriminator string, and BuildTargetModel describes the entity model that this
 * schema corresponds to.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Migrations.MachineState
{
    /// <summary>
    /// DbContext ties this migration to MachineStateContext, so the tooling applies it only to that
    /// context's database. The Migration id is what EF records in its history table once Up has
    /// run, and migrations are ordered by that id.
    /// </summary>
    [DbContext(typeof(MachineStateContext))]
    [Migration("20161206125154_v0")]
    public class InitialMachineStateSchema : Migration
    {
        /// <summary>
        /// Creates all tables before any index, because each CreateIndex needs its table to exist.
        /// The three independent tables come before the two link tables, which reference them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Id is the surrogate key. The SQLite provider reads the Autoincrement annotation, and
            // SQLite then never reuses an id from a deleted row. AlarmId and Path are plain ints
            // with no key of their own.
            migrationBuilder.CreateTable(
                name: "Alarms",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AlarmId = table.Column<int>(nullable: false),
                    Message = table.Column<string>(nullable: true),
                    Path = table.Column<int>(nullable: false),
                    Type = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Alarms", x => x.Id);
                });

            // One table for every machine-state subtype. Discriminator names the subtype of each
            // row, and the four nullable int columns belong to the production subtype only. For
            // example, an OffMachineState row has Discriminator "OffMachineState" and leaves
            // FeedOverride, MinimalPartTime, PartCount and SpindleOverride null.
            migrationBuilder.CreateTable(
                name: "MachineStates",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Discriminator = table.Column<string>(nullable: false),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    FeedOverride = table.Column<int>(nullable: true),
                    MinimalPartTime = table.Column<int>(nullable: true),
                    PartCount = table.Column<int>(nullable: true),
                    SpindleOverride = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MachineStates", x => x.Id);
                });

            // Every counter column is non-nullable, so an insert must supply all of them, using 0
            // rather than null for a time that did not occur. LastUpdated is a separate timestamp
            // from the StartDateTime and EndDateTime range.
            migrationBuilder.CreateTable(
                name: "MachineStateSummaries",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AlarmTime = table.Column<int>(nullable: false),
                    EndDateTime = table.Column<DateTime>(nullable: false),
                    LastUpdated = table.Column<DateTime>(nullable: false),
                    MinimalPartTime = table.Column<int>(nullable: false),
                    OffTime = table.Column<int>(nullable: false),
                    PartCount = table.Column<int>(nullable: false),
                    PowerOnTime = table.Column<int>(nullable: false),
                    ProductionTime = table.Column<int>(nullable: false),
                    SetupTime = table.Column<int>(nullable: false),
                    StartDateTime = table.Column<DateTime>(nullable: false),
                    WarmUpTime = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MachineStateSummaries", x => x.Id);
                });

            // Link rows between an alarm and a machine-state row, each with its own Id. No unique
            // constraint is declared, so the same pair can be stored more than once.
            migrationBuilder.CreateTable(
                name: "AlarmMachineStateAlarm",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AlarmId = table.Column<int>(nullable: false),
                    AlarmMachineStateId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AlarmMachineStateAlarm", x => x.Id);
                    // Cascade delete: removing Alarms row 5 also removes every link row here whose
                    // AlarmId is 5, while the machine-state rows themselves stay.
                    table.ForeignKey(
                        name: "FK_AlarmMachineStateAlarm_Alarms_AlarmId",
                        column: x => x.AlarmId,
                        principalTable: "Alarms",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The constraint targets the whole MachineStates table, so the database only
                    // checks that the id exists there, whatever that row's Discriminator is.
                    // Deleting that machine-state row cascades to its link rows.
                    table.ForeignKey(
                        name: "FK_AlarmMachineStateAlarm_MachineStates_AlarmMachineStateId",
                        column: x => x.AlarmMachineStateId,
                        principalTable: "MachineStates",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Same link pattern as the previous table, but pairing an alarm with a summary row. It
            // also has no uniqueness on the pair.
            migrationBuilder.CreateTable(
                name: "AlarmMachineStateSummary",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AlarmId = table.Column<int>(nullable: false),
                    MachineStateSummaryId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AlarmMachineStateSummary", x => x.Id);
                    table.ForeignKey(
                        name: "FK_AlarmMachineStateSummary_Alarms_AlarmId",
                        column: x => x.AlarmId,
                        principalTable: "Alarms",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a summary removes its link rows. The alarms stay unless they are
                    // deleted separately, which cascades through the earlier foreign key.
                    table.ForeignKey(
                        name: "FK_AlarmMachineStateSummary_MachineStateSummaries_MachineStateSummaryId",
                        column: x => x.MachineStateSummaryId,
                        principalTable: "MachineStateSummaries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Non-unique composite index for lookups by AlarmId, or by AlarmId together with Path.
            // Two alarms with the same AlarmId and Path are allowed.
            migrationBuilder.CreateIndex(
                name: "IX_Alarms_AlarmId_Path",
                table: "Alarms",
                columns: new[] { "AlarmId", "Path" });

            // AlarmMachineStateId needs its own index because it is only the second column of the
            // composite index below, which cannot serve lookups on it alone.
            migrationBuilder.CreateIndex(
                name: "IX_AlarmMachineStateAlarm_AlarmMachineStateId",
                table: "AlarmMachineStateAlarm",
                column: "AlarmMachineStateId");

            // AlarmId leads this composite index, so it also serves joins and cascade lookups on
            // AlarmId alone. That is why no separate AlarmId index exists on this table.
            migrationBuilder.CreateIndex(
                name: "IX_AlarmMachineStateAlarm_AlarmId_AlarmMachineStateId",
                table: "AlarmMachineStateAlarm",
                columns: new[] { "AlarmId", "AlarmMachineStateId" });

            // This table has no composite index, so each foreign-key column gets a single-column
            // index.
            migrationBuilder.CreateIndex(
                name: "IX_AlarmMachineStateSummary_AlarmId",
                table: "AlarmMachineStateSummary",
                column: "AlarmId");

            migrationBuilder.CreateIndex(
                name: "IX_AlarmMachineStateSummary_MachineStateSummaryId",
                table: "AlarmMachineStateSummary",
                column: "MachineStateSummaryId");

            // Supports filtering and ordering machine-state rows by start time.
            migrationBuilder.CreateIndex(
                name: "IX_MachineStates_StartDateTime",
                table: "MachineStates",
                column: "StartDateTime");

            // Supports lookups of summaries by their start, or by their start and end together.
            migrationBuilder.CreateIndex(
                name: "IX_MachineStateSummaries_StartDateTime_EndDateTime",
                table: "MachineStateSummaries",
                columns: new[] { "StartDateTime", "EndDateTime" });
        }

        /// <summary>
        /// Drops the two link tables first, so no table that is still present references a table
        /// being dropped. The independent tables follow in any order.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "AlarmMachineStateAlarm");

            migrationBuilder.DropTable(
                name: "AlarmMachineStateSummary");

            migrationBuilder.DropTable(
                name: "MachineStates");

            migrationBuilder.DropTable(
                name: "Alarms");

            migrationBuilder.DropTable(
                name: "MachineStateSummaries");
        }

        /// <summary>
        /// Describes the entity model as of this migration. Migration tooling uses it as the prior
        /// model when it works out the changes for a later migration. It does not change the
        /// database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Mirrors the Alarms table: a generated Id key, three int properties, a nullable
            // string, and the non-unique AlarmId plus Path index.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.Alarm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AlarmId");

                    b.Property<string>("Message");

                    b.Property<int>("Path");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    b.HasIndex("AlarmId", "Path");

                    b.ToTable("Alarms");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateAlarm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AlarmId");

                    b.Property<int>("AlarmMachineStateId");

                    b.HasKey("Id");

                    b.HasIndex("AlarmMachineStateId");

                    b.HasIndex("AlarmId", "AlarmMachineStateId");

                    b.ToTable("AlarmMachineStateAlarm");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateSummary", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AlarmId");

                    b.Property<int>("MachineStateSummaryId");

                    b.HasKey("Id");

                    b.HasIndex("AlarmId");

                    b.HasIndex("MachineStateSummaryId");

                    b.ToTable("AlarmMachineStateSummary");
                });

            // Root of the machine-state hierarchy, mapped to MachineStates. Only Id, the two times
            // and the required Discriminator are declared here, and the start-time index matches
            // the one created in Up.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.MachineStateBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Discriminator")
                        .IsRequired();

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("StartDateTime");

                    b.HasKey("Id");

                    b.HasIndex("StartDateTime");

                    b.ToTable("MachineStates");

                    // Rows whose Discriminator is "MachineStateBase" load as the base type. Each
                    // subtype below sets its own value, which EF writes on insert and reads to
                    // choose the type to build.
                    b.HasDiscriminator<string>("Discriminator").HasValue("MachineStateBase");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.MachineStateSummary", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AlarmTime");

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("LastUpdated");

                    b.Property<int>("MinimalPartTime");

                    b.Property<int>("OffTime");

                    b.Property<int>("PartCount");

                    b.Property<int>("PowerOnTime");

                    b.Property<int>("ProductionTime");

                    b.Property<int>("SetupTime");

                    b.Property<DateTime>("StartDateTime");

                    b.Property<int>("WarmUpTime");

                    b.HasKey("Id");

                    b.HasIndex("StartDateTime", "EndDateTime");

                    b.ToTable("MachineStateSummaries");
                });

            // This subtype and the other subtypes without Property calls add no columns. They
            // differ from the base only by their discriminator value and, for this one, the link
            // navigation declared further down.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("AlarmMachineState");

                    b.HasDiscriminator().HasValue("AlarmMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.OffMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("OffMachineState");

                    b.HasDiscriminator().HasValue("OffMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.PowerOnMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("PowerOnMachineState");

                    b.HasDiscriminator().HasValue("PowerOnMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.ProductionMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    // These are non-nullable ints in the model, but their MachineStates columns
                    // are nullable because rows of the other subtypes share the table and leave
                    // them empty.
                    b.Property<int>("FeedOverride");

                    b.Property<int>("MinimalPartTime");

                    b.Property<int>("PartCount");

                    b.Property<int>("SpindleOverride");

                    b.ToTable("ProductionMachineState");

                    b.HasDiscriminator().HasValue("ProductionMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.SetupMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("SetupMachineState");

                    b.HasDiscriminator().HasValue("SetupMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.UnknownMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("UnknownMachineState");

                    b.HasDiscriminator().HasValue("UnknownMachineState");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.WarmUpMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    b.ToTable("WarmUpMachineState");

                    b.HasDiscriminator().HasValue("WarmUpMachineState");
                });

            // Relationships are declared in a second pass, after every entity type above exists,
            // so both ends can be referenced by name.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateAlarm", b =>
                {
                    b.HasOne("SolroTro.OEE.DataModel.State.Alarm", "Alarm")
                        .WithMany("AlarmMachineStateAlarms")
                        .HasForeignKey("AlarmId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // In the model, link rows point at the AlarmMachineState subtype. Both Alarm
                    // and AlarmMachineState expose the links as a collection named
                    // AlarmMachineStateAlarms.
                    b.HasOne("SolroTro.OEE.DataModel.State.AlarmMachineState", "AlarmMachineState")
                        .WithMany("AlarmMachineStateAlarms")
                        .HasForeignKey("AlarmMachineStateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateSummary", b =>
                {
                    b.HasOne("SolroTro.OEE.DataModel.State.Alarm", "Alarm")
                        .WithMany("AlarmMachineStateSummaries")
                        .HasForeignKey("AlarmId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Each summary exposes its link rows as AlarmMachineStateSummaries, and so
                    // does each alarm through the relationship just above. Deleting either end
                    // cascades to those link rows.
                    b.HasOne("SolroTro.OEE.DataModel.State.MachineStateSummary", "MachineStateSummary")
                        .WithMany("AlarmMachineStateSummaries")
                        .HasForeignKey("MachineStateSummaryId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
