using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Migrations.TimeSlot
{
    [DbContext(typeof(TimeSlotContext))]
    [Migration("20170116070708_v0")]
    partial class v0
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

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

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationModification", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTimeOffset>("EndDateTime");

                    b.Property<string>("Label");

                    b.Property<int>("Recurrence");

                    b.Property<int>("RecurrenceDayOfWeek");

                    b.Property<int>("RecurrenceInterval");

                    b.Property<DateTimeOffset>("StartDateTime");

                    b.Property<int>("TimeSlotSpecificationId");

                    b.Property<DateTime>("ValidFrom");

                    b.Property<DateTime>("ValidUntil");

                    b.HasKey("Id");

                    b.HasIndex("TimeSlotSpecificationId");

                    b.HasIndex("StartDateTime", "EndDateTime");

                    b.HasIndex("ValidFrom", "ValidUntil");

                    b.ToTable("TimeSlotSpecificationModifications");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationModificationExclusion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("EndDateTime");

                    b.Property<DateTime>("StartDateTime");

                    b.Property<int>("TimeSlotSpecificationModificationId");

                    b.HasKey("Id");

                    b.HasIndex("TimeSlotSpecificationModificationId");

                    b.ToTable("TimeSlotSpecificationModificationExclusions");
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationExclusion", b =>
                {
                    b.HasOne("SolroTro.OEE.DataModel.TimeSlotSpecification")
                        .WithMany("Exclusions")
                        .HasForeignKey("TimeSlotSpecificationId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationModification", b =>
                {
                    b.HasOne("SolroTro.OEE.DataModel.TimeSlotSpecification", "TimeSlotSpecification")
                        .WithMany()
                        .HasForeignKey("TimeSlotSpecificationId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("SolroTro.OEE.DataModel.TimeSlotSpecificationModificationExclusion", b =>
                {
                    b.HasOne("SolroTro.OEE.DataModel.TimeSlotSpecificationModification")
                        .WithMany("Exclusions")
                        .HasForeignKey("TimeSlotSpecificationModificationId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
