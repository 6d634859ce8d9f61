using System;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Names under which the preheat scheduling (PreheatManagement) reads the preheat settings: the
    /// one-off (daily) start and the seven weekly slots, in the order of the week from Monday (the
    /// last, "holiday" slot is Sunday). Each slot gives its validation, the high pressure flag
    /// (early start), the start hour and minute, the running time (advance), the cooling value
    /// (operation) and the production after the preheat (scheduled).
    /// </summary>
    public partial class PreheatInfos
    {
        /// <summary>Weekly preheat state: 0 (stopped) switches every weekly slot off.</summary>
        public uint uiHeating => (uint)WeeklyPreheatStatus;

        // One-off start
        public bool flgDaily => DailyValidation;
        public bool flgRangeB => PreheatDailyHpValidation;
        public double uiBeginYear => PreheatDailyYear.Value;
        public double uiBeginMonth => PreheatDailyMonth.Value;
        public double uiBeginDay => PreheatDailyDay.Value;
        public double uiBeginHour => PreheatDailyHour.Value;
        public double uiBeginMinute => PreheatDailyMinute.Value;
        public double uiRange => PreheatDailyRunningTimeHour.Value;
        public double uiRange_offset => PreheatDailyRunningTimeMinute.Value;
        public double uiBeginOperation => PreheatDailyCooling.Value;
        public bool flgScheduled => PreheatDailyProductionValidation;

        // Monday
        public bool flgRangeL => MondayValidation;
        public bool flgEarlyL => PreheatMondayHpValidation;
        public double uiEarly_hour => PreheatMondayHour.Value;
        public double uiEarly_minute => PreheatMondayMinute.Value;
        public double uiEarly_advance => PreheatMondayRunningTimeHour.Value;
        public double uiEarly_adv_advance => PreheatMondayRunningTimeMinute.Value;
        public double uiEarly_operation => PreheatMondayCooling.Value;
        public bool flgEarly_scheduled => PreheatMondayProductionValidation;

        // Tuesday
        public bool flgRangeM => TuesdayValidation;
        public bool flgEarlyM => PreheatTuesdayHpValidation;
        public double uiMidEarly_hour => PreheatTuesdayHour.Value;
        public double uiMidEarly_minute => PreheatTuesdayMinute.Value;
        public double uiMidEarly_advance => PreheatTuesdayRunningTimeHour.Value;
        public double uiMidEarly_adv_advance => PreheatTuesdayRunningTimeMinute.Value;
        public double uiMidEarly_operation => PreheatTuesdayCooling.Value;
        public bool flgMidEarly_scheduled => PreheatTuesdayProductionValidation;

        // Wednesday
        public bool flgRangeT => WednesdayValidation;
        public bool flgEarlyT => PreheatWednesdayHpValidation;
        public double uiTurningEarly_hour => PreheatWednesdayHour.Value;
        public double uiTurningEarly_minute => PreheatWednesdayMinute.Value;
        public double uiTurningEarly_advance => PreheatWednesdayRunningTimeHour.Value;
        public double uiTurningEarly_adv_advance => PreheatWednesdayRunningTimeMinute.Value;
        public double uiTurningEarly_operation => PreheatWednesdayCooling.Value;
        public bool flgTurningEarly_scheduled => PreheatWednesdayProductionValidation;

        // Thursday
        public bool flgRangeC => ThursdayValidation;
        public bool flgEarlyC => PreheatThursdayHpValidation;
        public double uiRollRestEarly_hour => PreheatThursdayHour.Value;
        public double uiRollRestEarly_minute => PreheatThursdayMinute.Value;
        public double uiRollRestEarly_advance => PreheatThursdayRunningTimeHour.Value;
        public double uiRollRestiEarly_adv_advance => PreheatThursdayRunningTimeMinute.Value;
        public double uiRollRestEarly_operation => PreheatThursdayCooling.Value;
        public bool flgRollRestEarly_scheduled => PreheatThursdayProductionValidation;

        // Friday
        public bool flgRangeF => FridayValidation;
        public bool flgEarlyF => PreheatFridayHpValidation;
        public double uiMillingEarly_hour => PreheatFridayHour.Value;
        public double uiMillingEarly_minute => PreheatFridayMinute.Value;
        public double uiMillingEarly_advance => PreheatFridayRunningTimeHour.Value;
        public double uiMillingEarly_adv_advance => PreheatFridayRunningTimeMinute.Value;
        public double uiMillingEarly_operation => PreheatFridayCooling.Value;
        public bool flgMillingEarly_scheduled => PreheatFridayProductionValidation;

        // Saturday
        public bool flgRangeE => SaturdayValidation;
        public bool flgEarlyE => PreheatSaturdayHpValidation;
        public double uiExtraEarly_hour => PreheatSaturdayHour.Value;
        public double uiExtraEarly_minute => PreheatSaturdayMinute.Value;
        public double uiExtraEarly_advance => PreheatSaturdayRunningTimeHour.Value;
        public double uiExtraEarly_adv_advance => PreheatSaturdayRunningTimeMinute.Value;
        public double uiExtraEarly_operation => PreheatSaturdayCooling.Value;
        public bool flgExtraEarly_scheduled => PreheatSaturdayProductionValidation;

        // Sunday (holiday slot)
        public bool flgHolidayPreheating => SundayValidation;
        public bool flgHolidayPreheatAdvance => PreheatSundayHpValidation;
        public double uiPreheatHour => PreheatSundayHour.Value;
        public double uiPreheatMinute => PreheatSundayMinute.Value;
        public double uiEarly_all_advance => PreheatSundayRunningTimeHour.Value;
        public double uiEarly_all_adv_advance => PreheatSundayRunningTimeMinute.Value;
        public double uiPreheatOperation => PreheatSundayCooling.Value;
        public bool flgPreheatScheduled => PreheatSundayProductionValidation;
    }
}

namespace Obnotec.TISIS.MachineBackend.PreheatManagement
{
    /// <summary>
    /// Names under which the preheat scheduling fills a preheat: its start (When), its running
    /// time (Duration), the cooling operation, the high pressure and the production after it.
    /// </summary>
    public partial class PreheatDataModel
    {
        public DateTime StartTime { get => When; set => When = value; }
        public TimeSpan RepeticityOverTheDay { get => Duration; set => Duration = value; }
        public bool IsScheduled { get => HasProductionAfter; set => HasProductionAfter = value; }
        public bool IsEnable { get => HasHighPressure; set => HasHighPressure = value; }

        /// <summary>Cooling operation of the preheat (0: none).</summary>
        public uint Operation
        {
            get => m_Operation;
            set { m_Operation = value; HasCooling = value != 0; }
        }

        private uint m_Operation;
    }
}
