/*
 * Records the Entity Framework Core model of StopCodeContext as it stood after the latest
 * migration, so the migrations tooling can compare the current entity classes against it and
 * generate only the schema changes made since then. BuildModel declares two root entities: a stop
 * code record with start and end times and a work order id, and a summary record holding integer
 * time columns over a time window. Twenty-three subtypes of the stop code entity follow, none
 * adding properties, so each is told apart only by the string stored in the shared Discriminator
 * column. Nothing here runs against the database; the tooling reads it when a migration is added
 * or removed.
 */
namespace SolroTro.OEE.Database.Migrations
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;
    using SolroTro.OEE.Database.Context;

    /// <summary>
    /// The attribute binds this snapshot to StopCodeContext, so the tooling picks it, and not a
    /// snapshot of another context in the same assembly, when migrations for that context are
    /// generated.
    /// </summary>
    [DbContext(typeof(StopCodeContext))]
    class StopCodeContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Editing this method by hand changes what the next added migration treats as already
        /// applied, so a wrong edit yields a migration that skips or repeats schema changes.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            // Entities are named by string rather than by typeof, so the snapshot keeps compiling
            // if a model class is later renamed or removed; ValueGeneratedOnAdd on Id means the
            // database supplies the key on insert.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.StopCodeBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Discriminator is required because every row must carry the name of its
                    // concrete type; EF Core reads it to choose the subtype to create, so a row
                    // holding "RunningStopCode" comes back as RunningStopCode.
                    b.Property<string>("Discriminator")
                        .IsRequired();

                    b.Property<System.DateTime>("EndDateTime");

                    b.Property<System.DateTime>("StartDateTime");

                    // WorkOrderId is a nullable string with no relationship declared, so nothing
                    // in this model checks it against another table.
                    b.Property<string>("WorkOrderId");

                    b.HasKey("Id");

                    // Only StartDateTime is indexed on this table, so range filters on the start
                    // time can use an index while filters on the end time alone cannot.
                    b.HasIndex("StartDateTime");

                    b.ToTable("StopCodes");

                    // The base type gets its own discriminator value, so plain StopCodeBase
                    // instances can be stored beside the subtypes in the same table.
                    b.HasDiscriminator<string>("Discriminator").HasValue("StopCodeBase");
                });

            // Standalone entity with no base type and no relationship to the stop code table; its
            // 23 integer columns have names echoing the 23 subtypes registered below, but nothing
            // in the model fills or checks them from stop code rows.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.StopCodeSummary", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("CustomerOEEField1Time");

                    b.Property<System.DateTime>("EndDateTime");

                    b.Property<int>("HolidayTime");

                    // LastUpdated is a non-nullable DateTime that the model never sets, so if the
                    // writer of a summary row leaves it unset, the DateTime default is stored.
                    b.Property<System.DateTime>("LastUpdated");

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

                    b.Property<System.DateTime>("StartDateTime");

                    b.Property<int>("WaitingBarstockTime");

                    b.Property<int>("WaitingNoJobTime");

                    b.Property<int>("WaitingNoOperatorTime");

                    b.Property<int>("WaitingOtherTime");

                    b.Property<int>("WaitingToolsTime");

                    b.HasKey("Id");

                    // The composite index is ordered StartDateTime then EndDateTime, so a query
                    // filtering on the start time, or on both, can seek on it, while one filtering
                    // on the end time alone generally cannot; swapping the order changes which
                    // queries it serves.
                    b.HasIndex("StartDateTime", "EndDateTime");

                    b.ToTable("StopCodeSummaries");
                });

            // Each subtype from here down names StopCodeBase as its base and declares no columns,
            // so it inherits Id, Discriminator, EndDateTime, StartDateTime and WorkOrderId; its
            // HasValue string must stay unique across the hierarchy, or rows of two subtypes could
            // not be told apart on read.
            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.CustomerField1StopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    // Beside the discriminator, each subtype records a table name equal to its
                    // class name.
                    b.ToTable("CustomerField1StopCode");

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

            // If a subtype class is renamed, its discriminator value follows the new name in the
            // next snapshot, while rows already stored keep the old string that no subtype then
            // claims.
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

            // The Other subtypes repeat the same three calls with only the names changed; a new
            // category added to the model shows up here as one more block of this shape.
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

            // RunningStopCode sits in the same hierarchy as the stop categories, so running
            // periods are stored as the same kind of row, with the same start and end columns, as
            // stops.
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

            // Adding a waiting category adds a subtype here, but the summary entity gains no
            // matching column unless one is added to it as well.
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

            modelBuilder.Entity("SolroTro.OEE.DataModel.StopCode.WaitingToolsStopCode", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.StopCode.StopCodeBase");

                    b.ToTable("WaitingToolsStopCode");

                    b.HasDiscriminator().HasValue("WaitingToolsStopCode");
                });
#pragma warning restore 612, 618
        }
    }
}
