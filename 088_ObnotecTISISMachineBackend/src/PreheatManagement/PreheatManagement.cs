/*
 * Picks the next preheat event for one PreheatInfos record. It builds two candidates, one from a
 * dated begin entry and one from six weekday ranges plus a holiday entry, and returns whichever
 * starts earlier. GetNextPreheat is the public entry point. It calls _GetNextScheduledPreheat and
 * _GetNextDayOfWeekPreheat, and each of these returns null when its enabling flag is off. The
 * weekday path turns each range into a calendar date through _AdjustTimespan, which relies on
 * _ComputeDateOfNthDayOfWeek and the local clock. Many hour, minute, second and day values are
 * read from ResourceBlobReader at fixed offsets rather than taken from the input, and results
 * depend on the local time at the moment of the call.
 */
using System;
using Holders;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.PreheatManagement
{
    /// <summary>
    /// The class has no fields, so calls share no state and need no setup or call order.
    /// </summary>
    public static class PreheatManagement
    {
        /// <summary>
        /// Returns null only when both candidates are null. Otherwise the weekday candidate is the
        /// default, and the scheduled one replaces it only when it starts strictly earlier. For
        /// example, scheduled 08:00 against weekday 09:30 returns the scheduled one, while two
        /// candidates both at 09:30 return the weekday one.
        /// </summary>
        public static PreheatDataModel GetNextPreheat(PreheatInfos _PreheatInfos)
        {
            PreheatDataModel nextPreheat = null;
            PreheatDataModel NextScheduledPreheat = _GetNextScheduledPreheat(_PreheatInfos);
            PreheatDataModel NextDayOfWeekPreheat = _GetNextDayOfWeekPreheat(_PreheatInfos);

            // With no weekday candidate, the scheduled one (possibly null) is the result as is.
            if (NextDayOfWeekPreheat == null)
            {
                if (NextScheduledPreheat != null)
                {
                    nextPreheat = NextScheduledPreheat;
                }
            }
            else
            {
                nextPreheat = NextDayOfWeekPreheat;

                if (NextScheduledPreheat != null)
                {
                    // The strict comparison is what makes the weekday candidate win a tie.
                    if (NextScheduledPreheat.StartTime < NextDayOfWeekPreheat.StartTime)
                    {
                        nextPreheat = NextScheduledPreheat;
                    }
                }
            }

            return nextPreheat;
        }

        /// <summary>
        /// Builds a single candidate from the uiBegin* date and time fields, or returns null when
        /// flgDaily is off or when the check further down finds the computed time already past. The
        /// local named now holds the begin date, not the current time.
        /// </summary>
        static PreheatDataModel _GetNextScheduledPreheat(PreheatInfos _ScheduledCylinderHeatingInfo)
        {
            if (!_ScheduledCylinderHeatingInfo.flgDaily) return null;

            // Base time of day taken from the blob. It is replaced below only when flgRangeB is
            // set and the shifted time passes the limit check.
            TimeSpan NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5184), ResourceBlobReader.ReadInt32(5188), ResourceBlobReader.ReadInt32(5192));
            DateTime now;

            if (_ScheduledCylinderHeatingInfo.flgRangeB)
            {
                // Hour and minute sums are kept apart here, so the minute sum may exceed one
                // hour's worth until it is carried below.
                int hours = (int)_ScheduledCylinderHeatingInfo.uiBeginHour + (int)_ScheduledCylinderHeatingInfo.uiRange;

                int minutes = (int)_ScheduledCylinderHeatingInfo.uiBeginMinute + (int)_ScheduledCylinderHeatingInfo.uiRange_offset;

                // Whole multiples of the blob divisor in the minute sum count as extra hours
                // before the total is tested against the blob limit. When the total is above the
                // limit, the base time from the blob stays in force.
                if ((hours + minutes / ResourceBlobReader.ReadInt32(5196)) <= ResourceBlobReader.ReadInt32(5200))
                {
                    // Integer division carries whole multiples into the hour, and the remainder
                    // stays as minutes, so the TimeSpan gets a normalised minute value.
                    NormalPreheatHourTime = new TimeSpan(hours + minutes / ResourceBlobReader.ReadInt32(5204), minutes % ResourceBlobReader.ReadInt32(5208), ResourceBlobReader.ReadInt32(5212));
                }
            }

            // The DateTime constructor throws ArgumentOutOfRangeException when the uiBegin* values
            // do not form a valid date and time, and nothing here catches it.
            now = new DateTime((int)_ScheduledCylinderHeatingInfo.uiBeginYear, (int)_ScheduledCylinderHeatingInfo.uiBeginMonth,
                                (int)_ScheduledCylinderHeatingInfo.uiBeginDay, (int)_ScheduledCylinderHeatingInfo.uiBeginHour,
                                (int)_ScheduledCylinderHeatingInfo.uiBeginMinute,
                                ResourceBlobReader.ReadInt32(5216));

            PreheatDataModel nextStartTime = null;

            // Combines the begin date with the hour and minute components of NormalPreheatHourTime
            // and compares the result with the current local time. TimeSpan.Hours and Minutes
            // return only those components, so any whole days in the span do not move the date. A
            // time earlier than now yields null.
            if (new DateTime(now.Year, now.Month, now.Day, NormalPreheatHourTime.Hours, NormalPreheatHourTime.Minutes, ResourceBlobReader.ReadInt32(5220)) < DateTime.Now)
            {
                return (null);
            }

            nextStartTime = new PreheatDataModel();
            // StartTime is the begin date and time itself. The shifted time above only decides
            // whether the entry has already passed.
            nextStartTime.StartTime = now;
            nextStartTime.Operation = (UInt32)_ScheduledCylinderHeatingInfo.uiBeginOperation;
            nextStartTime.IsScheduled = _ScheduledCylinderHeatingInfo.flgScheduled;
            // IsEnable reflects flgRangeB, so it is true only when the range shift was requested.
            nextStartTime.IsEnable = _ScheduledCylinderHeatingInfo.flgRangeB;
            // The repeat interval uses uiRange as hours and uiRange_offset as minutes, the same
            // values added to the begin time above.
            nextStartTime.RepeticityOverTheDay = new TimeSpan((int)_ScheduledCylinderHeatingInfo.uiRange, (int)_ScheduledCylinderHeatingInfo.uiRange_offset, ResourceBlobReader.ReadInt32(5224));

            return (nextStartTime);
        }

        /// <summary>
        /// Returns null when uiHeating is zero. Otherwise it walks six range blocks (L, M, T, C, F,
        /// E) and then the holiday block, each guarded by its own flag, and keeps the earliest
        /// resulting start. With no flag set the result is null.
        /// </summary>
        static PreheatDataModel _GetNextDayOfWeekPreheat(PreheatInfos _HeatingAndPreheatInfopm)
        {
            if ((int)_HeatingAndPreheatInfopm.uiHeating == 0) return null;

            // Starts at DateTime.MaxValue, so the first enabled block with any earlier date
            // becomes the current best.
            DateTime mintime = DateTime.MaxValue;
            PreheatDataModel nextData = null;

            // Reused across blocks, and every block overwrites it from the blob before use, so no
            // value leaks from one block to the next.
            TimeSpan NormalPreheatHourTime = new TimeSpan();
            DateTime NormalPreheatTime;

            if (_HeatingAndPreheatInfopm.flgRangeL)
            {
                // Base time of day for the L range comes from the blob. It is replaced only when
                // flgEarlyL is set and the shifted time passes the limit check.
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5228), ResourceBlobReader.ReadInt32(5232), ResourceBlobReader.ReadInt32(5236));

                if (_HeatingAndPreheatInfopm.flgEarlyL)
                {
                    // Adds the advance to the early hour and minute. The minute sum may overflow
                    // one hour's worth and is carried into hours on the next lines.
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiEarly_hour + (int)_HeatingAndPreheatInfopm.uiEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiEarly_minute + (int)_HeatingAndPreheatInfopm.uiEarly_adv_advance;

                    // Carries whole multiples of the blob divisor from minutes into hours and
                    // tests the total against the blob limit. Past the limit, the base time stays.
                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5240) <= ResourceBlobReader.ReadInt32(5244))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5248), earlyMinute % ResourceBlobReader.ReadInt32(5252), ResourceBlobReader.ReadInt32(5256));
                    }
                }

                // The target weekday is a blob value cast to DayOfWeek. The time of day passed in
                // only decides, on that weekday, whether _AdjustTimespan moves the date on.
                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5260),
                    NormalPreheatHourTime);

                // Keeps only the date from _AdjustTimespan and sets the time to uiEarly_hour and
                // uiEarly_minute without the advance. The constructor throws if those fields are
                // out of range.
                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiEarly_minute,
                    ResourceBlobReader.ReadInt32(5264));


                // The comparison is strict, so on equal start times the block checked first stays
                // the result.
                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyL;
                    // The repeat interval is built from the advance hour and minute fields, not
                    // from the start time.
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiEarly_advance, (int)_HeatingAndPreheatInfopm.uiEarly_adv_advance, ResourceBlobReader.ReadInt32(5268));

                    nextData = cylinderHeatingInfo;
                }
            }


            // Same steps as the L block, using flgRangeM, flgEarlyM and the uiMidEarly_* fields
            // with their own blob offsets.
            if (_HeatingAndPreheatInfopm.flgRangeM)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5272), ResourceBlobReader.ReadInt32(5276), ResourceBlobReader.ReadInt32(5280));

                if (_HeatingAndPreheatInfopm.flgEarlyM)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiMidEarly_hour + (int)_HeatingAndPreheatInfopm.uiMidEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiMidEarly_minute + (int)_HeatingAndPreheatInfopm.uiMidEarly_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5284) <= ResourceBlobReader.ReadInt32(5288))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5292), earlyMinute % ResourceBlobReader.ReadInt32(5296), ResourceBlobReader.ReadInt32(5300));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5304),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiMidEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiMidEarly_minute,
                    ResourceBlobReader.ReadInt32(5308));


                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiMidEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgMidEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyM;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiMidEarly_advance, (int)_HeatingAndPreheatInfopm.uiMidEarly_adv_advance, ResourceBlobReader.ReadInt32(5312));

                    nextData = cylinderHeatingInfo;
                }
            }


            // Same steps as the L block, using flgRangeT, flgEarlyT and the uiTurningEarly_*
            // fields.
            if (_HeatingAndPreheatInfopm.flgRangeT)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5316), ResourceBlobReader.ReadInt32(5320), ResourceBlobReader.ReadInt32(5324));

                if (_HeatingAndPreheatInfopm.flgEarlyT)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiTurningEarly_hour + (int)_HeatingAndPreheatInfopm.uiTurningEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiTurningEarly_minute + (int)_HeatingAndPreheatInfopm.uiTurningEarly_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5328) <= ResourceBlobReader.ReadInt32(5332))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5336), earlyMinute % ResourceBlobReader.ReadInt32(5340), ResourceBlobReader.ReadInt32(5344));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5348),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiTurningEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiTurningEarly_minute,
                    ResourceBlobReader.ReadInt32(5352));


                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiTurningEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgTurningEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyT;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiTurningEarly_advance, (int)_HeatingAndPreheatInfopm.uiTurningEarly_adv_advance, ResourceBlobReader.ReadInt32(5356));

                    nextData = cylinderHeatingInfo;
                }
            }


            // Same steps as the L block, using flgRangeC, flgEarlyC and the uiRollRestEarly_*
            // fields. The minute advance field is uiRollRestiEarly_adv_advance.
            if (_HeatingAndPreheatInfopm.flgRangeC)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5360), ResourceBlobReader.ReadInt32(5364), ResourceBlobReader.ReadInt32(5368));

                if (_HeatingAndPreheatInfopm.flgEarlyC)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiRollRestEarly_hour + (int)_HeatingAndPreheatInfopm.uiRollRestEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiRollRestEarly_minute + (int)_HeatingAndPreheatInfopm.uiRollRestiEarly_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5372) <= ResourceBlobReader.ReadInt32(5376))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5380), earlyMinute % ResourceBlobReader.ReadInt32(5384), ResourceBlobReader.ReadInt32(5388));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5392),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiRollRestEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiRollRestEarly_minute,
                    ResourceBlobReader.ReadInt32(5396));


                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiRollRestEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgRollRestEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyC;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiRollRestEarly_advance, (int)_HeatingAndPreheatInfopm.uiRollRestiEarly_adv_advance, ResourceBlobReader.ReadInt32(5400));

                    nextData = cylinderHeatingInfo;
                }
            }


            // Same steps as the L block, using flgRangeF, flgEarlyF and the uiMillingEarly_*
            // fields.
            if (_HeatingAndPreheatInfopm.flgRangeF)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5404), ResourceBlobReader.ReadInt32(5408), ResourceBlobReader.ReadInt32(5412));

                if (_HeatingAndPreheatInfopm.flgEarlyF)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiMillingEarly_hour + (int)_HeatingAndPreheatInfopm.uiMillingEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiMillingEarly_minute + (int)_HeatingAndPreheatInfopm.uiMillingEarly_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5416) <= ResourceBlobReader.ReadInt32(5420))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5424), earlyMinute % ResourceBlobReader.ReadInt32(5428), ResourceBlobReader.ReadInt32(5432));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5436),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiMillingEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiMillingEarly_minute,
                    ResourceBlobReader.ReadInt32(5440));


                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiMillingEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgMillingEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyF;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiMillingEarly_advance, (int)_HeatingAndPreheatInfopm.uiMillingEarly_adv_advance, ResourceBlobReader.ReadInt32(5444));

                    nextData = cylinderHeatingInfo;
                }
            }


            // Same steps as the L block, using flgRangeE, flgEarlyE and the uiExtraEarly_* fields.
            if (_HeatingAndPreheatInfopm.flgRangeE)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5448), ResourceBlobReader.ReadInt32(5452), ResourceBlobReader.ReadInt32(5456));

                if (_HeatingAndPreheatInfopm.flgEarlyE)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiExtraEarly_hour + (int)_HeatingAndPreheatInfopm.uiExtraEarly_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiExtraEarly_minute + (int)_HeatingAndPreheatInfopm.uiExtraEarly_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5460) <= ResourceBlobReader.ReadInt32(5464))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5468), earlyMinute % ResourceBlobReader.ReadInt32(5472), ResourceBlobReader.ReadInt32(5476));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5480),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiExtraEarly_hour,
                    (int)_HeatingAndPreheatInfopm.uiExtraEarly_minute,
                    ResourceBlobReader.ReadInt32(5484));


                if (NormalPreheatTime < mintime)
                {
                    mintime = NormalPreheatTime;
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiExtraEarly_operation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgExtraEarly_scheduled;
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgEarlyE;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiExtraEarly_advance, (int)_HeatingAndPreheatInfopm.uiExtraEarly_adv_advance, ResourceBlobReader.ReadInt32(5488));

                    nextData = cylinderHeatingInfo;
                }
            }


            // The holiday block follows the same pattern with uiPreheatHour and uiPreheatMinute
            // and the uiEarly_all_* advances, gated by flgHolidayPreheating and
            // flgHolidayPreheatAdvance.
            if (_HeatingAndPreheatInfopm.flgHolidayPreheating)
            {
                NormalPreheatHourTime = new TimeSpan(ResourceBlobReader.ReadInt32(5492), ResourceBlobReader.ReadInt32(5496), ResourceBlobReader.ReadInt32(5500));

                if (_HeatingAndPreheatInfopm.flgHolidayPreheatAdvance)
                {
                    int earlyHour = (int)_HeatingAndPreheatInfopm.uiPreheatHour + (int)_HeatingAndPreheatInfopm.uiEarly_all_advance;
                    int earlyMinute = (int)_HeatingAndPreheatInfopm.uiPreheatMinute + (int)_HeatingAndPreheatInfopm.uiEarly_all_adv_advance;

                    if (earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5504) <= ResourceBlobReader.ReadInt32(5508))
                    {
                        NormalPreheatHourTime = new TimeSpan(earlyHour + earlyMinute / ResourceBlobReader.ReadInt32(5512), earlyMinute % ResourceBlobReader.ReadInt32(5516), ResourceBlobReader.ReadInt32(5520));
                    }
                }

                NormalPreheatTime = _AdjustTimespan((DayOfWeek)ResourceBlobReader.ReadInt32(5524),
                    NormalPreheatHourTime);

                NormalPreheatTime = new DateTime(NormalPreheatTime.Year, NormalPreheatTime.Month,
                    NormalPreheatTime.Day, (int)_HeatingAndPreheatInfopm.uiPreheatHour,
                    (int)_HeatingAndPreheatInfopm.uiPreheatMinute,
                    ResourceBlobReader.ReadInt32(5528));


                // mintime is not updated in this block, and nothing after it reads mintime.
                if (NormalPreheatTime < mintime)
                {
                    PreheatDataModel cylinderHeatingInfo = new PreheatDataModel();
                    cylinderHeatingInfo.StartTime = NormalPreheatTime;
                    cylinderHeatingInfo.Operation = (UInt32)_HeatingAndPreheatInfopm.uiPreheatOperation;
                    cylinderHeatingInfo.IsScheduled = _HeatingAndPreheatInfopm.flgPreheatScheduled;
                    // IsEnable here reflects the advance flag, not flgHolidayPreheating, which
                    // gates the whole block.
                    cylinderHeatingInfo.IsEnable = _HeatingAndPreheatInfopm.flgHolidayPreheatAdvance;
                    cylinderHeatingInfo.RepeticityOverTheDay = new TimeSpan((int)_HeatingAndPreheatInfopm.uiEarly_all_advance, (int)_HeatingAndPreheatInfopm.uiEarly_all_adv_advance, ResourceBlobReader.ReadInt32(5532));

                    nextData = cylinderHeatingInfo;
                }
            }

            return (nextData);
        }
        /// <summary>
        /// Returns the date produced by _ComputeDateOfNthDayOfWeek, moved on by a blob number of
        /// days only when today is the target weekday and that date is later than today at the
        /// given time. On other weekdays the computed date is returned unchanged, carrying the
        /// current time of day.
        /// </summary>
        static DateTime _AdjustTimespan(DayOfWeek enumToAdjust, TimeSpan timeParameter)
        {
            DateTime date = _ComputeDateOfNthDayOfWeek(enumToAdjust);

            DateTime dateTosum = DateTime.Now;
            DateTime todayAtTime = new DateTime();

            if (dateTosum.DayOfWeek == enumToAdjust)
            {
                // Builds today at the hour, minute and second components of timeParameter. Any
                // whole days in the span are ignored by these properties.
                todayAtTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, timeParameter.Hours,
                                                timeParameter.Minutes, timeParameter.Seconds
                                               );
                // The move happens only when the computed date lies after today's target time.
                // Otherwise the date is kept.
                if (date > todayAtTime)
                {
                    date = date.AddDays(ResourceBlobReader.ReadDouble(5536));
                }
            }

            return date;
        }

        /// <summary>
        /// Computes how many days lie between today and the target weekday, using DayOfWeek integer
        /// values (Sunday is 0). It adds a blob offset and wraps the count with a blob modulus. In
        /// C#, % keeps the sign of its left operand, so the offset is what keeps the count from
        /// going negative.
        /// </summary>
        static DateTime _ComputeDateOfNthDayOfWeek(DayOfWeek wDay)
        {
            DayOfWeek day = wDay;
            int daysToAdd;

            DateTime now = DateTime.Now;

            daysToAdd = ((int)day - (int)now.DayOfWeek + ResourceBlobReader.ReadInt32(5544)) % ResourceBlobReader.ReadInt32(5548);

            // The clock is read a second time, and this second reading is the base the days are
            // added to, so the result keeps the current time of day.
            now = DateTime.Now;

            return now.AddDays(daysToAdd);
        }
    }
}
