/*
 * Adds a nullable WorkOrderId text column to the MachineStates table used by MachineStateContext,
 * and removes it on rollback. BuildTargetModel records the full state model after the change. That
 * model has alarms, a MachineStateBase hierarchy whose rows are told apart by a Discriminator
 * string, and per-period summaries. Alarms link to alarm states and to summaries through two join
 * entities, each with its own key. Both keys of each join entity are foreign keys that cascade on
 * delete.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace SolroTro.OEE.Database.Migrations.MachineState
{
    [DbContext(typeof(Context.MachineStateContext))]
    [Migration("20170428133330_v1")]
    public class AddWorkOrderIdToMachineState : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in MachineStates simply hold null and no
            // default value is needed for them.
            migrationBuilder.AddColumn<string>(
                name: "WorkOrderId",
                table: "MachineStates",
                nullable: true);
        }

        /// <summary>
        /// Down removes only WorkOrderId. Any work order values stored since Up ran are lost when
        /// this column is dropped.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "WorkOrderId",
                table: "MachineStates");
        }

        /// <summary>
        /// This model matches the context snapshot, so the model with WorkOrderId on
        /// MachineStateBase is the latest state of MachineStateContext.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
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

                    // The composite index on AlarmId and Path serves lookups by AlarmId alone as
                    // well, because AlarmId is its leading column.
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

                    // This single-column index serves lookups by state. The composite index on the
                    // next line leads with AlarmId, so it covers lookups by alarm and by the pair.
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

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.MachineStateBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    // Discriminator is required because every row must name the concrete state
                    // type it is read back as. For example, a row holding ProductionMachineState
                    // is read as that subtype.
                    b.Property<string>("Discriminator")
                        .IsRequired();

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("StartDateTime");

                    b.Property<string>("WorkOrderId");

                    b.HasKey("Id");

                    // StartDateTime is indexed so that queries over time ranges can seek instead
                    // of scanning every state row.
                    b.HasIndex("StartDateTime");

                    b.ToTable("MachineStates");

                    // The root type's own discriminator value is MachineStateBase. Each derived
                    // entity below sets its own value on the same column.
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

                    // The summary index leads with StartDateTime and then EndDateTime, so range
                    // queries that filter on the start, or on both bounds, can use it.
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

            modelBuilder.Entity("SolroTro.OEE.DataModel.State.ProductionMachineState", b =>
                {
                    b.HasBaseType("SolroTro.OEE.DataModel.State.MachineStateBase");

                    // ProductionMachineState is the only subtype with extra properties:
                    // FeedOverride, MinimalPartTime, PartCount and SpindleOverride. The other
                    // subtypes only carry the base fields and a discriminator value.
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

            // Relationships are declared after every entity exists. Calling Entity again with the
            // same name adds navigations to the entity already defined above.
            modelBuilder.Entity("SolroTro.OEE.DataModel.State.AlarmMachineStateAlarm", b =>
                {
                    // Cascade means deleting an Alarm also deletes its AlarmMachineStateAlarm link
                    // rows.
                    b.HasOne("SolroTro.OEE.DataModel.State.Alarm", "Alarm")
                        .WithMany("AlarmMachineStateAlarms")
                        .HasForeignKey("AlarmId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Deleting an AlarmMachineState likewise removes its link rows, so no link
                    // points at a missing state.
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

                    // Deleting a MachineStateSummary cascades to its AlarmMachineStateSummary
                    // rows. Deleting an Alarm removes its summary links in the same way.
                    b.HasOne("SolroTro.OEE.DataModel.State.MachineStateSummary", "MachineStateSummary")
                        .WithMany("AlarmMachineStateSummaries")
                        .HasForeignKey("MachineStateSummaryId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
