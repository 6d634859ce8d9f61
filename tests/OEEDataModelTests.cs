using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using Xunit;

namespace TISIS.Tests
{
    public class OEEDataModelTests
    {
        private static DateTime Utc(int _Day, int _Hour, int _Minute = 0)
        {
            return new DateTime(2024, 1, _Day, _Hour, _Minute, 0, DateTimeKind.Utc);
        }

        private static TimeSlotSpecification Weekly(DateTimeOffset _Start, TimeSpan _Length, EnumDayOfWeek _Days, DateTime _ValidUntil)
        {
            var specification = new TimeSlotSpecification(_Start, _Start + _Length, EnumTimeSlotRecurrence.Weekly,
                                                          new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc), _ValidUntil, "shift");
            specification.RecurrenceDayOfWeek = _Days;
            return specification;
        }

        [Fact]
        public void TimeSlotSpecification_WeeklyOccurrences_AreClippedToTheRangeAndSplitByExclusions()
        {
            // Monday 2024-01-01 08:00-16:00 UTC, every Monday and Wednesday.
            var specification = Weekly(new DateTimeOffset(2024, 1, 1, 8, 0, 0, TimeSpan.Zero), TimeSpan.FromHours(8),
                                       EnumDayOfWeek.Monday | EnumDayOfWeek.Wednesday, new DateTime(2024, 12, 31, 0, 0, 0, DateTimeKind.Utc));
            specification.Exclusions.Add(new TimeSlotSpecificationExclusion(Utc(10, 10), Utc(10, 12)));

            IList<TimeSlot> slots = specification.GetTimeSlotsIntersectingWithDateTimeRange(Utc(1, 0), Utc(15, 10));

            var expected = new[]
            {
                (Utc(1, 8), Utc(1, 16)), (Utc(3, 8), Utc(3, 16)), (Utc(8, 8), Utc(8, 16)),
                (Utc(10, 8), Utc(10, 10)), (Utc(10, 12), Utc(10, 16)), (Utc(15, 8), Utc(15, 10)),
            };
            Assert.Equal(expected, slots.Select(s => (s.StartDateTime, s.EndDateTime)).ToArray());
            Assert.True(specification.DateTimeRangeIntersectsWith(Utc(3, 15), Utc(3, 17)));
            Assert.False(specification.DateTimeRangeIntersectsWith(Utc(2, 0), Utc(3, 8)));
        }

        [Fact]
        public void TimeSlotSpecification_ValidForever_StillYieldsOccurrences()
        {
            // ValidUntil at DateTime.MaxValue ("no end", as the database seed writes it).
            var specification = Weekly(new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero), TimeSpan.FromHours(8),
                                       EnumDayOfWeek.AllDays, DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc));

            IList<TimeSlot> slots = specification.GetTimeSlotsIntersectingWithDateTimeRange(Utc(2, 4), Utc(3, 4));

            Assert.Equal(new[] { (Utc(2, 4), Utc(2, 8)), (Utc(3, 0), Utc(3, 4)) },
                         slots.Select(s => (s.StartDateTime, s.EndDateTime)).ToArray());
        }

        [Fact]
        public void TimeSlotSpecification_OneOff_IsTheOverlapOfValiditySlotAndRange()
        {
            var start = new DateTimeOffset(2024, 1, 1, 8, 0, 0, TimeSpan.Zero);
            var specification = new TimeSlotSpecification(start, start.AddHours(8), EnumTimeSlotRecurrence.None,
                                                          Utc(1, 0), Utc(1, 12), "once");

            TimeSlot slot = Assert.Single(specification.GetTimeSlotsIntersectingWithDateTimeRange(Utc(1, 10), Utc(2, 0)));

            Assert.Equal((Utc(1, 10), Utc(1, 12)), (slot.StartDateTime, slot.EndDateTime));
            Assert.Empty(specification.GetTimeSlotsIntersectingWithDateTimeRange(Utc(1, 16), Utc(2, 0)));
        }

        [Fact]
        public void WeeklySpecification_FirstOccurrenceExcluded_StillIntersectsTheNextOne()
        {
            TimeSlotSpecification specification = Weekly(new DateTimeOffset(2024, 1, 1, 8, 0, 0, TimeSpan.Zero), TimeSpan.FromHours(8),
                                                          EnumDayOfWeek.Monday, new DateTime(2024, 12, 31, 0, 0, 0, DateTimeKind.Utc));
            specification.Exclusions.Add(new TimeSlotSpecificationExclusion(Utc(1, 8), Utc(1, 16)));

            Assert.True(specification.DateTimeRangeIntersectsWith(Utc(1, 0), Utc(9, 0)));
        }

        [Fact]
        public void NewExclusions_AddedTogether_AreAllApplied()
        {
            TimeSlotSpecification specification = Weekly(new DateTimeOffset(2024, 1, 1, 8, 0, 0, TimeSpan.Zero), TimeSpan.FromHours(8),
                                                          EnumDayOfWeek.Monday, new DateTime(2024, 12, 31, 0, 0, 0, DateTimeKind.Utc));

            specification.AddExclusions(new[]
            {
                new TimeSlotSpecificationExclusion(Utc(1, 10), Utc(1, 12)),
                new TimeSlotSpecificationExclusion(Utc(8, 10), Utc(8, 12)),
            });

            IList<TimeSlot> slots = specification.GetTimeSlotsIntersectingWithDateTimeRange(Utc(1, 0), Utc(9, 0));
            Assert.Equal(new[] { (Utc(1, 8), Utc(1, 10)), (Utc(1, 12), Utc(1, 16)), (Utc(8, 8), Utc(8, 10)), (Utc(8, 12), Utc(8, 16)) },
                         slots.Select(s => (s.StartDateTime, s.EndDateTime)).ToArray());
        }

        [Fact]
        public void StopCodes_MergeOnlyWithTheSameCode_AndSummariseByCode()
        {
            var first = new List<StopCodeBase> { new WaitingToolsStopCode(Utc(1, 8), Utc(1, 9)) };
            var sameCode = new List<StopCodeBase> { new WaitingToolsStopCode(Utc(1, 9), Utc(1, 10)), new Custom3StopCode(Utc(1, 10), Utc(1, 11)) };
            var otherCode = new List<StopCodeBase> { new HolidayStopCode(Utc(1, 9), Utc(1, 10)) };

            List<StopCodeBase> merged = StopCodeBase.MergeStopCodeList(first, sameCode);
            List<StopCodeBase> separate = StopCodeBase.MergeStopCodeList(first, otherCode);

            Assert.Equal(new[] { EnumStopCode.WaitingTools, EnumStopCode.Custom3 }, merged.Select(s => s.StopCode));
            Assert.Equal((Utc(1, 8), Utc(1, 10)), (merged[0].StartDateTime, merged[0].EndDateTime));
            Assert.Equal(2, separate.Count);

            var summary = new StopCodeSummary(Utc(1, 8), Utc(1, 8));
            foreach (StopCodeBase stopCode in merged.Concat(otherCode))
            {
                summary.AddState(stopCode);
            }
            Assert.Equal((7200, 3600), (summary.WaitingToolsTime, summary.HolidayTime));
            Assert.Equal((Utc(1, 8), Utc(1, 11)), (summary.StartDateTime, summary.EndDateTime));
        }

        [Fact]
        public void EveryStopCodeClass_ReportsItsOwnDistinctCode()
        {
            Type[] stopCodeTypes = typeof(StopCodeBase).Assembly.GetTypes()
                .Where(t => typeof(StopCodeBase).IsAssignableFrom(t) && !t.IsAbstract).ToArray();

            var codes = stopCodeTypes.ToDictionary(t => t, t => ((StopCodeBase)Activator.CreateInstance(t)).StopCode);

            Assert.Equal(33, stopCodeTypes.Length);
            Assert.Equal(codes.Count, codes.Values.Distinct().Count());
            Assert.All(codes, c => Assert.Equal(c.Key.Name, c.Value + "StopCode"));
        }

        [Fact]
        public void Indicator_ComputesAvailabilityPerformanceAndOee()
        {
            var indicator = new Indicator(1000, 800, 100, 50, Utc(1, 0), Utc(2, 0));
            var capped = new Indicator(1000, 500, 100, 150, Utc(1, 0), Utc(2, 0));
            Indicator sum = indicator + new Indicator(1000, 600, 100, 70, Utc(2, 0), Utc(3, 0));

            Assert.Equal((0.8, 0.5, 0.4), (indicator.Availability, indicator.Performance, indicator.OEE), new TupleComparer());
            Assert.Equal((0.5, 1.0, 0.5), (capped.Availability, capped.Performance, capped.OEE), new TupleComparer());
            Assert.Equal((2000, 1400, 200, 120), (sum.PlannedProductionTime, sum.ActualOperationTime, sum.TheoreticalOutput, sum.ActualOutput));
            Assert.Equal((Utc(1, 0), Utc(3, 0)), (sum.StartDateTime, sum.EndDateTime));
            Assert.Equal(0.0, new Indicator(0, 500, 0, 10, Utc(1, 0), Utc(2, 0)).OEE);
        }

        [Fact]
        public void MachineStateSummary_FeedsTheIndicatorFromStateTimes()
        {
            var summary = new MachineStateSummary();
            summary.AddState(new ProductionMachineState(Utc(1, 8), Utc(1, 9), 60, 45, 100, 100));
            summary.AddState(new SetupMachineState(Utc(1, 9), Utc(1, 9, 30)));
            summary.AddState(new OffMachineState(Utc(1, 9, 30), Utc(1, 10)));
            summary.AddState(new AlarmMachineState(Utc(1, 10), Utc(1, 10, 15), new List<AlarmMachineStateAlarm>()));

            var offAndAlarmAreDowntime = new DowntimeConfiguration(true, false, false, false, true);

            Assert.Equal(3600 + 1800 + 1800 + 900, summary.GetPlannedProductionTime());
            Assert.Equal(3600 + 1800, summary.GetActualOperationTime(offAndAlarmAreDowntime));
            Assert.Equal(summary.GetPlannedProductionTime(), summary.GetActualOperationTime(null));
            Assert.Equal(80, summary.GetTheoreticalOutput());
            Assert.Equal(60, summary.GetActualOutput());
        }

        [Theory]
        [InlineData(3, 100, 1, 80, 95)]
        [InlineData(0, 100, 0, 80, 0)]
        [InlineData(1, 90, 1, 70, 80)]
        public void ProductionStates_AddWeightsOverridesByPartCount(int _Parts1, int _Feed1, int _Parts2, int _Feed2, int _ExpectedFeed)
        {
            var first = new ProductionMachineState(Utc(1, 8), Utc(1, 9), _Parts1, 30, _Feed1, _Feed1);
            var second = new ProductionMachineState(Utc(1, 9), Utc(1, 10), _Parts2, 20, _Feed2, _Feed2);

            var sum = (ProductionMachineState)first.Add(second);

            Assert.Equal((_Parts1 + _Parts2, 20, _ExpectedFeed, _ExpectedFeed), (sum.PartCount, sum.MinimalPartTime, sum.FeedOverride, sum.SpindleOverride));
            Assert.Equal((Utc(1, 8), Utc(1, 10)), (sum.StartDateTime, sum.EndDateTime));
            Assert.Null(first.Add(new SetupMachineState(Utc(1, 9), Utc(1, 10))));
        }

        [Fact]
        public void ProductionState_ClippedToAWindowInsideIt_KeepsItsShareOfTheParts()
        {
            var state = new ProductionMachineState(Utc(1, 8), Utc(1, 9), 60, 45, 100, 100);

            MachineStateBase clipped = state.Clip(Utc(1, 8, 15), Utc(1, 8, 45));

            Assert.Equal((Utc(1, 8, 15), Utc(1, 8, 45)), (clipped.StartDateTime, clipped.EndDateTime));
            Assert.Equal(30, ((ProductionMachineState)clipped).PartCount);
        }

        [Fact]
        public void MachineStateLists_MergeTheTouchingEndsOfTheSameState()
        {
            var first = new List<MachineStateBase> { new SetupMachineState(Utc(1, 7), Utc(1, 8)), new OffMachineState(Utc(1, 8), Utc(1, 9)) };
            var second = new List<MachineStateBase> { new OffMachineState(Utc(1, 9), Utc(1, 10)), new PowerOnMachineState(Utc(1, 10), Utc(1, 11)) };

            List<MachineStateBase> merged = MachineStateBase.MergeMachineStateList(first, second);

            Assert.Equal(new[] { EnumMachineState.Setup, EnumMachineState.Off, EnumMachineState.PowerOn }, merged.Select(s => s.MachineState));
            Assert.Equal((Utc(1, 8), Utc(1, 10)), (merged[1].StartDateTime, merged[1].EndDateTime));
            Assert.Same(second, MachineStateBase.MergeMachineStateList(new List<MachineStateBase>(), second));
        }

        private class TupleComparer : IEqualityComparer<(double, double, double)>
        {
            public bool Equals((double, double, double) _X, (double, double, double) _Y)
            {
                return Math.Abs(_X.Item1 - _Y.Item1) < 1e-9 && Math.Abs(_X.Item2 - _Y.Item2) < 1e-9 && Math.Abs(_X.Item3 - _Y.Item3) < 1e-9;
            }

            public int GetHashCode((double, double, double) _Obj)
            {
                return 0;
            }
        }
    }
}
