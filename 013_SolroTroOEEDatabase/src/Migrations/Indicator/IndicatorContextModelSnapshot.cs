/*
 * Records the current IndicatorContext model: one Indicator entity keyed by a generated Id, with
 * integer time and output counters and three DateTime fields, mapped to the Indicators table. It
 * agrees column for column with what CreateIndicatorsTable builds, so later model changes are
 * measured against this description.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Migrations.Indicator
{
    [DbContext(typeof(IndicatorContext))]
    partial class IndicatorContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.Indicator", b =>
                {
                    // Generated on add, matching the Sqlite autoincrement column, so Id is
                    // assigned by the database.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActualOperationTime");

                    b.Property<int>("ActualOutput");

                    b.Property<DateTime>("EndDateTime");

                    // Stored as a plain DateTime; the UTC value comes from
                    // IndicatorContext.BeforeSave, not from the model.
                    b.Property<DateTime>("LastUpdated");

                    b.Property<int>("PlannedProductionTime");

                    b.Property<DateTime>("StartDateTime");

                    b.Property<int>("TheoreticalOutput");

                    b.HasKey("Id");

                    b.ToTable("Indicators");
                });
        }
    }
}
