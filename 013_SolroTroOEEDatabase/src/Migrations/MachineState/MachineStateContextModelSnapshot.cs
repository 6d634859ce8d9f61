/*
 * Holds the current entity model of MachineStateContext as Entity Framework Core last recorded it.
 * When a new migration is added, the tooling compares the context's model against this snapshot to
 * work out the schema changes. The content equals the target model of
 * AddWorkOrderIdToMachineState, including WorkOrderId on MachineStateBase. If it drifts from the
 * real model, the next migration will contain the difference.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SolroTro.OEE.Database.Migrations.MachineState
{
    /// <summary>
    /// The DbContext attribute ties this snapshot to MachineStateContext. That is how the tooling
    /// finds it, even though the class has no public modifier.
    /// </summary>
    [DbContext(typeof(Context.MachineStateContext))]
    class MachineStateContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// BuildModel states the whole model rather than changes, so each migration added later
        /// must leave this method describing the sum of all applied steps.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.Alarm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("AlarmId");

                    b.Property<string>("Message");

                    b.Property<int>("Path");

                    b.Property<int>("Type");

                    b.HasKey("Id");

                    // Alarms are indexed on AlarmId and Path together. A query filtering only on
                    // Path cannot use this index as its leading column.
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

                    // The pair index leads with AlarmId, and the separate AlarmMachineStateId
                    // index covers lookups that start from the state side.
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

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.MachineStateBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Every row in the state hierarchy needs a Discriminator value, because it
                    // decides which subtype a row is read back as.
                    b.Property<string>("Discriminator")
                        .IsRequired();

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("StartDateTime");

                    // WorkOrderId is a nullable string, so states recorded before the column
                    // existed read back with no work order.
                    b.Property<string>("WorkOrderId");

                    b.HasKey("Id");

                    b.HasIndex("StartDateTime");

                    b.ToTable("MachineStates");

                    // MachineStateBase is given its own discriminator value, so a row of the base
                    // type itself can be stored and read alongside the subtypes.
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

                    // The summaries index covers StartDateTime first, then EndDateTime, matching
                    // lookups of a summary by its period bounds.
                    b.HasIndex("StartDateTime", "EndDateTime");

                    b.ToTable("MachineStateSummaries");
                });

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

            // This subtype adds four integer columns beyond the base fields. The other six
            // subtypes add none, so they differ only by discriminator value.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.ProductionMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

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

            // The join entity gets its foreign keys here, after both Alarm and AlarmMachineState
            // are declared above.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateAlarm", b =>
                {
                    // With cascade delete, removing an Alarm removes all of its links to alarm
                    // states. Removing an AlarmMachineState does the same from the other side.
                    b.HasOne("SolroTro.OEE.DataModel.State.Alarm", "Alarm")
                        .WithMany("AlarmMachineStateAlarms")
                        .HasForeignKey("AlarmId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("SolroTro.OEE.DataModel.State.AlarmMachineState", "AlarmMachineState")
                        .WithMany("AlarmMachineStateAlarms")
                        .HasForeignKey("AlarmMachineStateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateSummary", b =>
                {
                    // Summary links cascade from both ends. Deleting either the Alarm or the
                    // MachineStateSummary deletes the AlarmMachineStateSummary rows that reference
                    // it.
                    b.HasOne("SolroTro.OEE.DataModel.State.Alarm", "Alarm")
                        .WithMany("AlarmMachineStateSummaries")
                        .HasForeignKey("AlarmId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("SolroTro.OEE.DataModel.State.MachineStateSummary", "MachineStateSummary")
                        .WithMany("AlarmMachineStateSummaries")
                        .HasForeignKey("MachineStateSummaryId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
