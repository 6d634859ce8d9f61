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
    [Migration("20161207144812_v0")]
    partial class CreateIndicatorsTable
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "1.1.0-rtm-22752");

            modelBuilder.Entity("SolroTro.OEE.DataModel.Indicator", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("ActualOperationTime");

                    b.Property<int>("ActualOutput");

                    b.Property<DateTime>("EndDateTime");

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
