/*
 * Mirrors a CNC controller's preheat schedule as bindable properties. It covers one daily slot and
 * seven weekday slots, each with a start time, a running time and three option codes, plus a few
 * machine-state flags. The constructor creates one data object per controller variable, named
 * after that variable and keyed through CncVariableBeckhoffDataMirror. It attaches change handlers
 * only to the validation and in-progress objects. Those handlers recompute derived state (per-day
 * booleans, DailyValidation, DailyPreheatStatus, WeeklyPreheatStatus) from the raw numbers, and
 * every setter reports through OnPropertyChanged so bound views refresh.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class PreheatInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by every property setter and, indirectly, by the change handlers and validation
        /// getters that assign derived flags. No setter compares old and new values, so assigning
        /// an unchanged value still produces a notification.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #region Constructors

        /// <summary>
        /// Creates every data object and wires the handlers in one fixed order, then loads the
        /// daily start date. Handlers read private fields of objects created further down this
        /// body, so they rely on no change notification arriving before construction has finished.
        /// The date step either builds the date from the controller's year, month and day values or
        /// falls back to the current date and writes it back.
        /// </summary>
        public PreheatInfos(bool _IsIsoMachine)
        {
            // The weekly in-progress flag, the daily validation and in-progress values and the
            // seven weekday validations are pooled and use the exchange key. The schedule times
            // and options use the access key.
            PreheatWeeklyInProgress = new PooledSingleValueData<double>("PreheatWeeklyInProgress", CncVariableBeckhoffDataMirror.GetExchangeKey());
            // Any PropertyChanged on this object, whatever property it names, recomputes the
            // weekly status from the current field values. The sender and event arguments are
            // ignored.
            PreheatWeeklyInProgress.PropertyChanged += (O, E) =>
            {
                // The all-zero test runs first, so when no weekday is enabled the status is
                // Stopped even if the in-progress value is 1. Example: all seven validations 0 and
                // in-progress 1 gives Stopped; Tuesday nonzero and in-progress 0 gives Waiting;
                // Tuesday nonzero and in-progress 1 gives Running.
                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    // Reached only when at least one weekday value is nonzero and the in-progress
                    // value equals exactly 1. Any other in-progress value, such as 0 or 2, falls
                    // through to Waiting.
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };

            // The daily slot's on/off value is a double: 0 means off and any other number, not
            // only 1, means on.
            PreheatDailyValidation = new PooledSingleValueData<double>("PreheatDailyValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            // Updates both DailyValidation and DailyPreheatStatus. The in-progress handler below
            // updates only the status, so the DailyValidation flag follows this object alone.
            PreheatDailyValidation.PropertyChanged += (O, E) =>
            {
                // The branches also read _PreheatDailyInProgress, which is assigned a few lines
                // later. This handler therefore needs that object to exist by the time it first
                // fires.
                if (_PreheatDailyValidation.Value == 0)
                {
                    DailyValidation = false;
                    DailyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else
                {
                    DailyValidation = true;
                    // With the daily slot on, an in-progress value of 1 gives Running and any
                    // other value gives Waiting.
                    if (_PreheatDailyInProgress.Value == 1)
                        DailyPreheatStatus = EnumPreheatStatus.Running;
                    else
                        DailyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };

            // The in-progress handler applies the same status rule as the validation handler, so
            // whichever of the two fires last leaves the same result for the same pair of values.
            PreheatDailyInProgress = new PooledSingleValueData<double>("PreheatDailyInProgress", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatDailyInProgress.PropertyChanged += (O, E) =>
            {
                // The nesting reduces to three cases: validation 0 gives Stopped, otherwise
                // in-progress 1 gives Running, otherwise Waiting. Example: in-progress 1 with
                // validation 0 gives Stopped, so a run reported while the daily slot is off does
                // not show as Running.
                if (_PreheatDailyInProgress.Value == 1)
                {
                    if (_PreheatDailyValidation.Value == 0)
                        DailyPreheatStatus = EnumPreheatStatus.Stopped;
                    else
                        DailyPreheatStatus = EnumPreheatStatus.Running;
                }
                else if (_PreheatDailyValidation.Value == 0)
                {
                    DailyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else
                {
                    DailyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };

            // The daily date and time parts are plain access-keyed values with no handlers. Year,
            // month and day also feed DailyStartDate, and the DailyStartDate setter writes back
            // into them.
            PreheatDailyDay = new SingleValueData<double>("PreheatDailyDay", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyMonth = new SingleValueData<double>("PreheatDailyMonth", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyYear = new SingleValueData<double>("PreheatDailyYear", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyHour = new SingleValueData<double>("PreheatDailyHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyMinute = new SingleValueData<double>("PreheatDailyMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            // The running time is held as separate hour and minute values. Nothing in this class
            // combines them or checks their range.
            PreheatDailyRunningTimeHour = new SingleValueData<double>("PreheatDailyRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyRunningTimeMinute = new SingleValueData<double>("PreheatDailyRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            // Production, cooling and Hp hold numeric option codes. The matching boolean
            // ...Validation properties further down read and write these codes.
            PreheatDailyProduction = new SingleValueData<double>("PreheatDailyProduction", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyCooling = new SingleValueData<double>("PreheatDailyCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatDailyHp = new SingleValueData<double>("PreheatDailyHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Each weekday gets its own validation object and handler. The seven handlers differ
            // only in the day field they test, the day flag they set and the enmBitPreheatWeekly
            // member they compare against.
            PreheatMondayValidation = new PooledSingleValueData<double>("PreheatMondayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            // Recomputes this day's flag first, then the shared weekly status. Enabling or
            // disabling any single day can therefore move WeeklyPreheatStatus between Stopped and
            // Waiting or Running.
            PreheatMondayValidation.PropertyChanged += (O, E) =>
            {
                // This is an equality test, not a bit mask. Monday counts as enabled only when its
                // value equals Bit1 converted to double, so a value carrying other bits as well
                // reads as disabled.
                if (_PreheatMondayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit1))
                    MondayValidation = true;
                else MondayValidation = false;

                // Reads the other days through their private fields, so their public getters,
                // which rewrite their own day flags, are not invoked here. This read needs every
                // day's object, down to Sunday's, to be assigned before the first change arrives.
                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            // Monday's time and option values follow the daily slot's layout without the date
            // parts.
            PreheatMondayHour = new SingleValueData<double>("PreheatMondayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatMondayMinute = new SingleValueData<double>("PreheatMondayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatMondayRunningTimeHour = new SingleValueData<double>("PreheatMondayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatMondayRunningTimeMinute = new SingleValueData<double>("PreheatMondayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            // This controller variable name comes from Holders.ResourceStringReader instead of a
            // literal. The same holds for every weekday's Production object and for Wednesday's
            // Hour object; all other names are written out.
            PreheatMondayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27167), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatMondayCooling = new SingleValueData<double>("PreheatMondayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatMondayHp = new SingleValueData<double>("PreheatMondayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Tuesday through Saturday compare against Bit2 through Bit6 in order, while Sunday
            // compares against Bit0.
            PreheatTuesdayValidation = new PooledSingleValueData<double>("PreheatTuesdayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatTuesdayValidation.PropertyChanged += (O, E) =>
            {
                // Same equality rule as Monday: only a value exactly equal to Bit2 sets
                // TuesdayValidation true.
                if (_PreheatTuesdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit2))
                    TuesdayValidation = true;
                else TuesdayValidation = false;

                // Identical weekly-status rule to the other handlers; a change on Tuesday alone
                // can switch the week from Stopped to Waiting.
                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            PreheatTuesdayHour = new SingleValueData<double>("PreheatTuesdayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayMinute = new SingleValueData<double>("PreheatTuesdayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayRunningTimeHour = new SingleValueData<double>("PreheatTuesdayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayRunningTimeMinute = new SingleValueData<double>("PreheatTuesdayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27212), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayCooling = new SingleValueData<double>("PreheatTuesdayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatTuesdayHp = new SingleValueData<double>("PreheatTuesdayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Wednesday repeats the pattern with Bit3, and its handler recomputes the weekly
            // status over all seven days.
            PreheatWednesdayValidation = new PooledSingleValueData<double>("PreheatWednesdayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatWednesdayValidation.PropertyChanged += (O, E) =>
            {
                if (_PreheatWednesdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit3))
                    WednesdayValidation = true;
                else WednesdayValidation = false;

                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            // Wednesday's start hour is the only Hour object whose variable name is read from the
            // resource string reader.
            PreheatWednesdayHour = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27259), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayMinute = new SingleValueData<double>("PreheatWednesdayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayRunningTimeHour = new SingleValueData<double>("PreheatWednesdayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayRunningTimeMinute = new SingleValueData<double>("PreheatWednesdayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27306), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayCooling = new SingleValueData<double>("PreheatWednesdayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatWednesdayHp = new SingleValueData<double>("PreheatWednesdayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Thursday repeats the pattern with Bit4.
            PreheatThursdayValidation = new PooledSingleValueData<double>("PreheatThursdayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatThursdayValidation.PropertyChanged += (O, E) =>
            {
                if (_PreheatThursdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit4))
                    ThursdayValidation = true;
                else ThursdayValidation = false;

                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            PreheatThursdayHour = new SingleValueData<double>("PreheatThursdayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayMinute = new SingleValueData<double>("PreheatThursdayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayRunningTimeHour = new SingleValueData<double>("PreheatThursdayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayRunningTimeMinute = new SingleValueData<double>("PreheatThursdayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27357), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayCooling = new SingleValueData<double>("PreheatThursdayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatThursdayHp = new SingleValueData<double>("PreheatThursdayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Friday repeats the pattern with Bit5.
            PreheatFridayValidation = new PooledSingleValueData<double>("PreheatFridayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatFridayValidation.PropertyChanged += (O, E) =>
            {
                if (_PreheatFridayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit5))
                    FridayValidation = true;
                else FridayValidation = false;

                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            PreheatFridayHour = new SingleValueData<double>("PreheatFridayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayMinute = new SingleValueData<double>("PreheatFridayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayRunningTimeHour = new SingleValueData<double>("PreheatFridayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayRunningTimeMinute = new SingleValueData<double>("PreheatFridayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27406), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayCooling = new SingleValueData<double>("PreheatFridayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatFridayHp = new SingleValueData<double>("PreheatFridayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Saturday repeats the pattern with Bit6.
            PreheatSaturdayValidation = new PooledSingleValueData<double>("PreheatSaturdayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatSaturdayValidation.PropertyChanged += (O, E) =>
            {
                if (_PreheatSaturdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit6))
                    SaturdayValidation = true;
                else SaturdayValidation = false;

                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            PreheatSaturdayHour = new SingleValueData<double>("PreheatSaturdayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayMinute = new SingleValueData<double>("PreheatSaturdayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayRunningTimeHour = new SingleValueData<double>("PreheatSaturdayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayRunningTimeMinute = new SingleValueData<double>("PreheatSaturdayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27451), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayCooling = new SingleValueData<double>("PreheatSaturdayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSaturdayHp = new SingleValueData<double>("PreheatSaturdayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // Sunday is paired with Bit0, while Monday to Saturday take Bit1 to Bit6.
            PreheatSundayValidation = new PooledSingleValueData<double>("PreheatSundayValidation", CncVariableBeckhoffDataMirror.GetExchangeKey());
            PreheatSundayValidation.PropertyChanged += (O, E) =>
            {
                // SundayValidation becomes true only for a value exactly equal to Bit0 converted
                // to double.
                if (_PreheatSundayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit0))
                    SundayValidation = true;
                else SundayValidation = false;

                if (_PreheatMondayValidation.Value == 0 && _PreheatTuesdayValidation.Value == 0 && _PreheatWednesdayValidation.Value == 0 && _PreheatThursdayValidation.Value == 0
                    && _PreheatFridayValidation.Value == 0 && _PreheatSaturdayValidation.Value == 0 && _PreheatSundayValidation.Value == 0)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Stopped;
                }
                else if (_PreheatWeeklyInProgress.Value == 1)
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Running;
                }
                else
                {
                    WeeklyPreheatStatus = EnumPreheatStatus.Waiting;
                }
            };
            PreheatSundayHour = new SingleValueData<double>("PreheatSundayHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayMinute = new SingleValueData<double>("PreheatSundayMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayRunningTimeHour = new SingleValueData<double>("PreheatSundayRunningTimeHour", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayRunningTimeMinute = new SingleValueData<double>("PreheatSundayRunningTimeMinute", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayProduction = new SingleValueData<double>(Holders.ResourceStringReader.ReadString(27500), CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayCooling = new SingleValueData<double>("PreheatSundayCooling", CncVariableBeckhoffDataMirror.GetAccessKey());
            PreheatSundayHp = new SingleValueData<double>("PreheatSundayHp", CncVariableBeckhoffDataMirror.GetAccessKey());

            // The machine-state flags are pooled booleans keyed for access, with no handlers
            // attached. This class only exposes them.
            CncAutoSelected = new PooledSingleValueData<bool>("CncAutoSelected", CncVariableBeckhoffDataMirror.GetAccessKey());
            DoorsClosedAndLocked = new PooledSingleValueData<bool>("DoorsClosedAndLocked", CncVariableBeckhoffDataMirror.GetAccessKey());
            AlarmPresent = new PooledSingleValueData<bool>("AlarmPresent", CncVariableBeckhoffDataMirror.GetAccessKey());
            OverrideIsZero = new PooledSingleValueData<bool>("OverrideIsZero", CncVariableBeckhoffDataMirror.GetAccessKey());
            BpOverrideIsMax = new PooledSingleValueData<bool>("BpOverrideIsMax", CncVariableBeckhoffDataMirror.GetAccessKey());

            // AutoSelectedMemMode records whether an edit-request variable exists. When the
            // controller defines none, PreheatEditRequest stays null and AutoSelectedMemMode stays
            // false, so callers should test the flag before touching the request.
            AutoSelectedMemMode = false;
            // Scans the full CNC variable list for a DataBaseString that matches exactly; string
            // equality here is ordinal and case-sensitive.
            if (CncVariableBeckhoffDataMirror.GetCncVariables().Any(v => v.DataBaseString == "PreheatEditRequest"))
            {
                PreheatEditRequest = new PooledSingleValueData<bool>("PreheatEditRequest", CncVariableBeckhoffDataMirror.GetAccessKey());
                AutoSelectedMemMode = true;
            }


            // Rebuilds the daily start date from the controller values. The int casts truncate the
            // doubles, so a stored day of 15.9 becomes 15.
            try
            {
                // The DateTime constructor throws when a part is out of range, for example year,
                // month and day all 0, or day 31 in a 30-day month. The catch then takes over.
                DailyStartDate = new DateTime((int)PreheatDailyYear.Value, (int)PreheatDailyMonth.Value, (int)PreheatDailyDay.Value);
            }
            catch (Exception)
            {
                // Fallback: the current local date and time become the start date. The successful
                // path above yields midnight of the stored day, whereas this path also keeps the
                // present time of day.
                DailyStartDate = DateTime.Now;
                // The controller's year, month and day values are set to the parts of the fallback
                // date, so the next construction finds a valid date.
                this.PreheatDailyYear.Value = DailyStartDate.Year;
                this.PreheatDailyMonth.Value = DailyStartDate.Month;
                this.PreheatDailyDay.Value = DailyStartDate.Day;
            }


        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Backing fields for the data objects. A property setter replaces the object, but handlers
        /// stay attached to the objects the constructor created, so a replacement object drives no
        /// status updates.
        /// </summary>
        private PooledSingleValueData<double> _PreheatWeeklyInProgress;
        /// <summary>
        /// Backing value for AutoSelectedMemMode. Only the constructor assigns it in this class,
        /// and its setter raises no notification.
        /// </summary>
        private bool _AutoSelectedMemMode;
        private PooledSingleValueData<bool> _PreheatEditRequest;
        /// <summary>
        /// Weekly status derived by the handlers; it is not read from the controller.
        /// </summary>
        private EnumPreheatStatus _WeeklyPreheatStatus;
        private PooledSingleValueData<double> _PreheatDailyInProgress;
        /// <summary>
        /// Mirrors whether PreheatDailyValidation was nonzero when its handler last ran.
        /// </summary>
        private bool _DailyValidation;
        private SingleValueData<double> _PreheatDailyDay;
        private SingleValueData<double> _PreheatDailyMonth;
        private SingleValueData<double> _PreheatDailyYear;
        private SingleValueData<double> _PreheatDailyHour;
        private SingleValueData<double> _PreheatDailyMinute;
        private SingleValueData<double> _PreheatDailyRunningTimeHour;
        private SingleValueData<double> _PreheatDailyRunningTimeMinute;
        /// <summary>
        /// Backs DailyStartDate; holds the date built in the constructor or last assigned through
        /// that property.
        /// </summary>
        private DateTime _AutoModePreheatTime;
        /// <summary>
        /// Daily status derived by the two daily handlers.
        /// </summary>
        private EnumPreheatStatus _DailyPreheatStatus;
        private SingleValueData<double> _PreheatDailyProduction;
        private SingleValueData<double> _PreheatDailyCooling;
        private SingleValueData<double> _PreheatDailyHp;
        private PooledSingleValueData<double> _PreheatDailyValidation;

        /// <summary>
        /// Day flag derived from Monday's validation value, both by its handler and on every read
        /// of the PreheatMondayValidation getter.
        /// </summary>
        private bool _MondayValidation;
        private SingleValueData<double> _PreheatMondayHour;
        private SingleValueData<double> _PreheatMondayMinute;
        private SingleValueData<double> _PreheatMondayRunningTimeHour;
        private SingleValueData<double> _PreheatMondayRunningTimeMinute;
        private SingleValueData<double> _PreheatMondayProduction;
        private SingleValueData<double> _PreheatMondayCooling;
        private SingleValueData<double> _PreheatMondayHp;
        private PooledSingleValueData<double> _PreheatMondayValidation;

        private bool _TuesdayValidation;
        private PooledSingleValueData<double> _PreheatTuesdayInProgress;
        private SingleValueData<double> _PreheatTuesdayHour;
        private SingleValueData<double> _PreheatTuesdayMinute;
        private SingleValueData<double> _PreheatTuesdayRunningTimeHour;
        private SingleValueData<double> _PreheatTuesdayRunningTimeMinute;
        private SingleValueData<double> _PreheatTuesdayProduction;
        private SingleValueData<double> _PreheatTuesdayCooling;
        private SingleValueData<double> _PreheatTuesdayHp;
        private PooledSingleValueData<double> _PreheatTuesdayValidation;

        private bool _WednesdayValidation;
        private PooledSingleValueData<double> _PreheatWednesdayInProgress;
        private SingleValueData<double> _PreheatWednesdayHour;
        private SingleValueData<double> _PreheatWednesdayMinute;
        private SingleValueData<double> _PreheatWednesdayRunningTimeHour;
        private SingleValueData<double> _PreheatWednesdayRunningTimeMinute;
        private SingleValueData<double> _PreheatWednesdayProduction;
        private SingleValueData<double> _PreheatWednesdayCooling;
        private SingleValueData<double> _PreheatWednesdayHp;
        private PooledSingleValueData<double> _PreheatWednesdayValidation;

        private bool _ThursdayValidation;
        private PooledSingleValueData<double> _PreheatThursdayInProgress;
        private SingleValueData<double> _PreheatThursdayHour;
        private SingleValueData<double> _PreheatThursdayMinute;
        private SingleValueData<double> _PreheatThursdayRunningTimeHour;
        private SingleValueData<double> _PreheatThursdayRunningTimeMinute;
        private SingleValueData<double> _PreheatThursdayProduction;
        private SingleValueData<double> _PreheatThursdayCooling;
        private SingleValueData<double> _PreheatThursdayHp;
        private PooledSingleValueData<double> _PreheatThursdayValidation;

        private bool _FridayValidation;
        private PooledSingleValueData<double> _PreheatFridayInProgress;
        private SingleValueData<double> _PreheatFridayHour;
        private SingleValueData<double> _PreheatFridayMinute;
        private SingleValueData<double> _PreheatFridayRunningTimeHour;
        private SingleValueData<double> _PreheatFridayRunningTimeMinute;
        private SingleValueData<double> _PreheatFridayProduction;
        private SingleValueData<double> _PreheatFridayCooling;
        private SingleValueData<double> _PreheatFridayHp;
        private PooledSingleValueData<double> _PreheatFridayValidation;

        private bool _SaturdayValidation;
        private PooledSingleValueData<double> _PreheatSaturdayInProgress;
        private SingleValueData<double> _PreheatSaturdayHour;
        private SingleValueData<double> _PreheatSaturdayMinute;
        private SingleValueData<double> _PreheatSaturdayRunningTimeHour;
        private SingleValueData<double> _PreheatSaturdayRunningTimeMinute;
        private SingleValueData<double> _PreheatSaturdayProduction;
        private SingleValueData<double> _PreheatSaturdayCooling;
        private SingleValueData<double> _PreheatSaturdayHp;
        private PooledSingleValueData<double> _PreheatSaturdayValidation;

        private bool _SundayValidation;
        private PooledSingleValueData<double> _PreheatSundayInProgress;
        private SingleValueData<double> _PreheatSundayHour;
        private SingleValueData<double> _PreheatSundayMinute;
        private SingleValueData<double> _PreheatSundayRunningTimeHour;
        private SingleValueData<double> _PreheatSundayRunningTimeMinute;
        private SingleValueData<double> _PreheatSundayProduction;
        private SingleValueData<double> _PreheatSundayCooling;
        private SingleValueData<double> _PreheatSundayHp;
        private PooledSingleValueData<double> _PreheatSundayValidation;

        /// <summary>
        /// Backing fields for the machine-state flags; each is assigned once in the constructor.
        /// </summary>
        private PooledSingleValueData<bool> _CncAutoSelected;
        private PooledSingleValueData<bool> _DoorsClosedAndLocked;
        private PooledSingleValueData<bool> _AlarmPresent;
        private PooledSingleValueData<bool> _OverrideIsZero;
        private PooledSingleValueData<bool> _BpOverrideIsMax;
        #endregion

        #region Properties

        /// <summary>
        /// The setter swaps the object and notifies, but the weekly-status handler remains on the
        /// object created in the constructor.
        /// </summary>
        public PooledSingleValueData<double> PreheatWeeklyInProgress
        {
            get
            {
                return _PreheatWeeklyInProgress;
            }
            set
            {
                _PreheatWeeklyInProgress=value;
                OnPropertyChanged("PreheatWeeklyInProgress");
            }
        }

        /// <summary>
        /// Reports whether the edit-request object was created. Changes to it are not announced
        /// through PropertyChanged.
        /// </summary>
        public bool AutoSelectedMemMode
        {
            get
            {
                return _AutoSelectedMemMode;
            }
            set
            {
                _AutoSelectedMemMode = value;
            }
        }

        /// <summary>
        /// Null when the controller lists no variable with this name, as set up in the constructor.
        /// </summary>
        public PooledSingleValueData<bool> PreheatEditRequest
        {
            get
            {
                return _PreheatEditRequest;
            }
            set
            {
                _PreheatEditRequest = value;
                OnPropertyChanged("PreheatEditRequest");
            }
        }

        /// <summary>
        /// Assigned by the weekly in-progress handler and by each weekday handler. Every assignment
        /// notifies, even when the status is unchanged.
        /// </summary>
        public EnumPreheatStatus WeeklyPreheatStatus
        {
            get
            {
                return _WeeklyPreheatStatus;
            }
            set
            {
                _WeeklyPreheatStatus = value;
                OnPropertyChanged("WeeklyPreheatStatus");
            }
        }

        /// <summary>
        /// Assigned by both daily handlers. They share one rule, so the value depends only on the
        /// current validation and in-progress pair, not on which handler ran last.
        /// </summary>
        public EnumPreheatStatus DailyPreheatStatus
        {
            get
            {
                return _DailyPreheatStatus;
            }
            set
            {
                _DailyPreheatStatus = value;
                OnPropertyChanged("DailyPreheatStatus");
            }
        }       

        /// <summary>
        /// Reading returns the stored DateTime. Writing also pushes Year, Month and Day into the
        /// controller values, so the time part of the assigned value never reaches the controller.
        /// </summary>
        public DateTime DailyStartDate
        {
            get
            {
                return _AutoModePreheatTime;
            }
            set
            {
                _AutoModePreheatTime = value;
                // A DateTime is always a valid date, so these writes cannot produce the
                // out-of-range parts the constructor guards against.
                this.PreheatDailyYear.Value = value.Year;
                this.PreheatDailyMonth.Value = value.Month;
                this.PreheatDailyDay.Value = value.Day;
                OnPropertyChanged("DailyStartDate");
            }
        }

        /// <summary>
        /// Set by the daily validation handler. Assigning it directly changes only this flag, not
        /// the controller value.
        /// </summary>
        public bool DailyValidation
        {
            get
            {
                return _DailyValidation;
            }
            set
            {
                _DailyValidation = value;
                OnPropertyChanged("DailyValidation");
            }
        }

        /// <summary>
        /// Replacing this object leaves the daily handler on the old object, so DailyValidation and
        /// DailyPreheatStatus stop following the new one.
        /// </summary>
        public PooledSingleValueData<double> PreheatDailyValidation
        {
            get
            {
                return _PreheatDailyValidation;
            }
            set
            {
                _PreheatDailyValidation = value;
                OnPropertyChanged("PreheatDailyValidation");
            }
        }

        /// <summary>
        /// Same replacement rule as PreheatDailyValidation: the daily handler stays on the
        /// constructor's object.
        /// </summary>
        public PooledSingleValueData<double> PreheatDailyInProgress
        {
            get
            {
                return _PreheatDailyInProgress;
            }
            set
            {
                _PreheatDailyInProgress = value;
                OnPropertyChanged("PreheatDailyInProgress");
            }
        }

        /// <summary>
        /// Day, month and year are also written by DailyStartDate. Writing them directly does not
        /// refresh the stored DailyStartDate.
        /// </summary>
        public SingleValueData<double> PreheatDailyDay
        {
            get
            {
                return _PreheatDailyDay;
            }
            set
            {
                _PreheatDailyDay = value;
                OnPropertyChanged("PreheatDailyDay");
            }
        }

        public SingleValueData<double> PreheatDailyMonth
        {
            get
            {
                return _PreheatDailyMonth;
            }
            set
            {
                _PreheatDailyMonth = value;
                OnPropertyChanged("PreheatDailyMonth");
            }
        }

        public SingleValueData<double> PreheatDailyYear
        {
            get
            {
                return _PreheatDailyYear;
            }
            set
            {
                _PreheatDailyYear = value;
                OnPropertyChanged("PreheatDailyYear");
            }
        }

        /// <summary>
        /// Start hour and minute of the daily slot. The setter only swaps the object; the value
        /// itself is not range-checked anywhere here.
        /// </summary>
        public SingleValueData<double> PreheatDailyHour
        {
            get
            {
                return _PreheatDailyHour;
            }
            set
            {
                _PreheatDailyHour = value;
                OnPropertyChanged("PreheatDailyHour");
            }
        }

        public SingleValueData<double> PreheatDailyMinute
        {
            get
            {
                return _PreheatDailyMinute;
            }
            set
            {
                _PreheatDailyMinute = value;
                OnPropertyChanged("PreheatDailyMinute");
            }
        }

        /// <summary>
        /// Daily running time in hours, paired with the minute value below.
        /// </summary>
        public SingleValueData<double> PreheatDailyRunningTimeHour
        {
            get
            {
                return _PreheatDailyRunningTimeHour;
            }
            set
            {
                _PreheatDailyRunningTimeHour = value;
                OnPropertyChanged("PreheatDailyRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatDailyRunningTimeMinute
        {
            get
            {
                return _PreheatDailyRunningTimeMinute;
            }
            set
            {
                _PreheatDailyRunningTimeMinute = value;
                OnPropertyChanged("PreheatDailyRunningTimeMinute");
            }
        }

        /// <summary>
        /// Reads true only when the stored code is exactly 1. Writing true stores
        /// ProductSuppressionCheckbox and false stores ProductionCheckbox, so a written true reads
        /// back true only if that member's value is 1.
        /// </summary>
        public bool PreheatDailyProductionValidation
        {
            get
            {
                if (this.PreheatDailyProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    // The enum member is cast to int and widened to double when stored in the
                    // value.
                    this.PreheatDailyProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatDailyProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                // No name is passed, so CallerMemberName supplies this property's own name.
                // Listeners of PreheatDailyProduction get no notice from here.
                this.OnPropertyChanged();
            }
        }
        
        public SingleValueData<double> PreheatDailyProduction
        {
            get
            {
                return _PreheatDailyProduction;
            }
            set
            {
                _PreheatDailyProduction = value;
                OnPropertyChanged("PreheatDailyProduction");
            }
        }

        /// <summary>
        /// Reads true only for code 2; any other code, such as 0, reads false. Writing true stores
        /// DailyCooling and false stores DailyWait. Reading never writes anything back.
        /// </summary>
        public bool PreheatDailyCoolingValidation
        {
            get
            {
                if (this.PreheatDailyCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatDailyCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatDailyCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                // Raises the change under PreheatDailyCoolingValidation through CallerMemberName.
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatDailyCooling
        {
            get
            {
                return _PreheatDailyCooling;
            }
            set
            {
                _PreheatDailyCooling = value;
                OnPropertyChanged("PreheatDailyCooling");
            }
        }

        /// <summary>
        /// Reads true only for code 3. Writing true stores DailyHpProcedureCheckbox and false
        /// stores DailyHpRequest.
        /// </summary>
        public bool PreheatDailyHpValidation
        {
            get
            {
                if (this.PreheatDailyHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    // As with the other checkbox mappings, a written true reads back true only if
                    // this member's value equals the literal compared in the getter.
                    this.PreheatDailyHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatDailyHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        
        public SingleValueData<double> PreheatDailyHp
        {
            get
            {
                return _PreheatDailyHp;
            }
            set
            {
                _PreheatDailyHp = value;
                OnPropertyChanged("PreheatDailyHp");
            }
        }

        /// <summary>
        /// Assigned by Monday's handler and by every read of PreheatMondayValidation. Setting it
        /// directly does not change the controller value and is overwritten on the next read.
        /// </summary>
        public bool MondayValidation
        {
            get
            {
                return _MondayValidation;
            }
            set
            {
                _MondayValidation = value;
                OnPropertyChanged("MondayValidation");
            }
        }

        /// <summary>
        /// Every read recomputes MondayValidation from the current value and raises its
        /// notification. Even a binding that only reads this property therefore refreshes the
        /// Monday flag.
        /// </summary>
        public PooledSingleValueData<double> PreheatMondayValidation
        {
            get
            {
                if (_PreheatMondayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit1))
                    MondayValidation = true;
                else MondayValidation = false;

                return _PreheatMondayValidation;
            }
            set
            {
                // Replacing the object also detaches it from Monday's handler, which stays on the
                // constructor's object.
                _PreheatMondayValidation = value;
                OnPropertyChanged("PreheatMondayValidation");
            }
        }

        /// <summary>
        /// Monday start hour; like the other time parts, it is a plain value with no handler.
        /// </summary>
        public SingleValueData<double> PreheatMondayHour
        {
            get
            {
                return _PreheatMondayHour;
            }
            set
            {
                _PreheatMondayHour = value;
                OnPropertyChanged("PreheatMondayHour");
            }
        }

        public SingleValueData<double> PreheatMondayMinute
        {
            get
            {
                return _PreheatMondayMinute;
            }
            set
            {
                _PreheatMondayMinute = value;
                OnPropertyChanged("PreheatMondayMinute");
            }
        }

        public SingleValueData<double> PreheatMondayRunningTimeHour
        {
            get
            {
                return _PreheatMondayRunningTimeHour;
            }
            set
            {
                _PreheatMondayRunningTimeHour = value;
                OnPropertyChanged("PreheatMondayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatMondayRunningTimeMinute
        {
            get
            {
                return _PreheatMondayRunningTimeMinute;
            }
            set
            {
                _PreheatMondayRunningTimeMinute = value;
                OnPropertyChanged("PreheatMondayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Same mapping as the daily slot: code 1 reads true; true writes
        /// ProductSuppressionCheckbox, false writes ProductionCheckbox.
        /// </summary>
        public bool PreheatMondayProductionValidation
        {
            get
            {
                if (this.PreheatMondayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatMondayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatMondayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatMondayProduction
        {
            get
            {
                return _PreheatMondayProduction;
            }
            set
            {
                _PreheatMondayProduction = value;
                OnPropertyChanged("PreheatMondayProduction");
            }
        }

        /// <summary>
        /// Monday reuses the daily cooling codes from enmCheckboxDailyPreheat: code 2 reads true;
        /// true writes DailyCooling, false writes DailyWait.
        /// </summary>
        public bool PreheatMondayCoolingValidation
        {
            get
            {
                if (this.PreheatMondayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatMondayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatMondayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatMondayCooling
        {
            get
            {
                return _PreheatMondayCooling;
            }
            set
            {
                _PreheatMondayCooling = value;
                OnPropertyChanged("PreheatMondayCooling");
            }
        }

        /// <summary>
        /// Monday reuses the daily Hp codes: code 3 reads true; true writes
        /// DailyHpProcedureCheckbox, false writes DailyHpRequest.
        /// </summary>
        public bool PreheatMondayHpValidation
        {
            get
            {
                if (this.PreheatMondayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatMondayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatMondayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatMondayHp
        {
            get
            {
                return _PreheatMondayHp;
            }
            set
            {
                _PreheatMondayHp = value;
                OnPropertyChanged("PreheatMondayHp");
            }
        }

        /// <summary>
        /// Assigned by Tuesday's handler and on every read of PreheatTuesdayValidation.
        /// </summary>
        public bool TuesdayValidation
        {
            get
            {
                return _TuesdayValidation;
            }
            set
            {
                _TuesdayValidation = value;
                OnPropertyChanged("TuesdayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives TuesdayValidation by equality with Bit2 and raises its notification
        /// before returning the object.
        /// </summary>
        public PooledSingleValueData<double> PreheatTuesdayValidation
        {
            get
            {
                if (_PreheatTuesdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit2))
                    TuesdayValidation = true;
                else TuesdayValidation = false;

                return _PreheatTuesdayValidation;
            }
            set
            {
                _PreheatTuesdayValidation = value;
                OnPropertyChanged("PreheatTuesdayValidation");
            }
        }

        /// <summary>
        /// Has a getter and setter like the others. Change on this object drives no status; the
        /// weekly status follows PreheatWeeklyInProgress.
        /// </summary>
        public PooledSingleValueData<double> PreheatTuesdayInProgress
        {
            get
            {
                return _PreheatTuesdayInProgress;
            }
            set
            {
                _PreheatTuesdayInProgress = value;
                OnPropertyChanged("PreheatTuesdayInProgress");
            }
        }

        public SingleValueData<double> PreheatTuesdayHour
        {
            get
            {
                return _PreheatTuesdayHour;
            }
            set
            {
                _PreheatTuesdayHour = value;
                OnPropertyChanged("PreheatTuesdayHour");
            }
        }

        public SingleValueData<double> PreheatTuesdayMinute
        {
            get
            {
                return _PreheatTuesdayMinute;
            }
            set
            {
                _PreheatTuesdayMinute = value;
                OnPropertyChanged("PreheatTuesdayMinute");
            }
        }

        public SingleValueData<double> PreheatTuesdayRunningTimeHour
        {
            get
            {
                return _PreheatTuesdayRunningTimeHour;
            }
            set
            {
                _PreheatTuesdayRunningTimeHour = value;
                OnPropertyChanged("PreheatTuesdayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatTuesdayRunningTimeMinute
        {
            get
            {
                return _PreheatTuesdayRunningTimeMinute;
            }
            set
            {
                _PreheatTuesdayRunningTimeMinute = value;
                OnPropertyChanged("PreheatTuesdayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Tuesday production mapping: code 1 reads true; true writes ProductSuppressionCheckbox,
        /// false writes ProductionCheckbox.
        /// </summary>
        public bool PreheatTuesdayProductionValidation
        {
            get
            {
                if (this.PreheatTuesdayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatTuesdayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatTuesdayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatTuesdayProduction
        {
            get
            {
                return _PreheatTuesdayProduction;
            }
            set
            {
                _PreheatTuesdayProduction = value;
                OnPropertyChanged("PreheatTuesdayProduction");
            }
        }


        /// <summary>
        /// Tuesday cooling mapping: code 2 reads true; true writes DailyCooling, false writes
        /// DailyWait.
        /// </summary>
        public bool PreheatTuesdayCoolingValidation
        {
            get
            {
                if (this.PreheatTuesdayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatTuesdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatTuesdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatTuesdayCooling
        {
            get
            {
                return _PreheatTuesdayCooling;
            }
            set
            {
                _PreheatTuesdayCooling = value;
                OnPropertyChanged("PreheatTuesdayCooling");
            }
        }

        /// <summary>
        /// Tuesday Hp mapping: code 3 reads true; true writes DailyHpProcedureCheckbox, false
        /// writes DailyHpRequest.
        /// </summary>
        public bool PreheatTuesdayHpValidation
        {
            get
            {
                if (this.PreheatTuesdayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatTuesdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatTuesdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatTuesdayHp
        {
            get
            {
                return _PreheatTuesdayHp;
            }
            set
            {
                _PreheatTuesdayHp = value;
                OnPropertyChanged("PreheatTuesdayHp");
            }
        }

        public bool WednesdayValidation
        {
            get
            {
                return _WednesdayValidation;
            }
            set
            {
                _WednesdayValidation = value;
                OnPropertyChanged("WednesdayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives WednesdayValidation by equality with Bit3 and notifies.
        /// </summary>
        public PooledSingleValueData<double> PreheatWednesdayValidation
        {
            get
            {
                if (_PreheatWednesdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit3))
                    WednesdayValidation = true;
                else WednesdayValidation = false;

                return _PreheatWednesdayValidation;
            }
            set
            {
                _PreheatWednesdayValidation = value;
                OnPropertyChanged("PreheatWednesdayValidation");
            }
        }

        public PooledSingleValueData<double> PreheatWednesdayInProgress
        {
            get
            {
                return _PreheatWednesdayInProgress;
            }
            set
            {
                _PreheatWednesdayInProgress = value;
                OnPropertyChanged("PreheatWednesdayInProgress");
            }
        }

        public SingleValueData<double> PreheatWednesdayHour
        {
            get
            {
                return _PreheatWednesdayHour;
            }
            set
            {
                _PreheatWednesdayHour = value;
                OnPropertyChanged("PreheatWednesdayHour");
            }
        }

        public SingleValueData<double> PreheatWednesdayMinute
        {
            get
            {
                return _PreheatWednesdayMinute;
            }
            set
            {
                _PreheatWednesdayMinute = value;
                OnPropertyChanged("PreheatWednesdayMinute");
            }
        }

        public SingleValueData<double> PreheatWednesdayRunningTimeHour
        {
            get
            {
                return _PreheatWednesdayRunningTimeHour;
            }
            set
            {
                _PreheatWednesdayRunningTimeHour = value;
                OnPropertyChanged("PreheatWednesdayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatWednesdayRunningTimeMinute
        {
            get
            {
                return _PreheatWednesdayRunningTimeMinute;
            }
            set
            {
                _PreheatWednesdayRunningTimeMinute = value;
                OnPropertyChanged("PreheatWednesdayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Wednesday production mapping, identical to the other days: only code 1 reads true.
        /// </summary>
        public bool PreheatWednesdayProductionValidation
        {
            get
            {
                if (this.PreheatWednesdayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatWednesdayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatWednesdayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatWednesdayProduction
        {
            get
            {
                return _PreheatWednesdayProduction;
            }
            set
            {
                _PreheatWednesdayProduction = value;
                OnPropertyChanged("PreheatWednesdayProduction");
            }
        }


        /// <summary>
        /// Wednesday cooling mapping: only code 2 reads true.
        /// </summary>
        public bool PreheatWednesdayCoolingValidation
        {
            get
            {
                if (this.PreheatWednesdayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatWednesdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatWednesdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatWednesdayCooling
        {
            get
            {
                return _PreheatWednesdayCooling;
            }
            set
            {
                _PreheatWednesdayCooling = value;
                OnPropertyChanged("PreheatWednesdayCooling");
            }
        }

        /// <summary>
        /// Wednesday Hp mapping: only code 3 reads true.
        /// </summary>
        public bool PreheatWednesdayHpValidation
        {
            get
            {
                if (this.PreheatWednesdayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatWednesdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatWednesdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatWednesdayHp
        {
            get
            {
                return _PreheatWednesdayHp;
            }
            set
            {
                _PreheatWednesdayHp = value;
                OnPropertyChanged("PreheatWednesdayHp");
            }
        }

        public bool ThursdayValidation
        {
            get
            {
                return _ThursdayValidation;
            }
            set
            {
                _ThursdayValidation = value;
                OnPropertyChanged("ThursdayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives ThursdayValidation by equality with Bit4 and notifies.
        /// </summary>
        public PooledSingleValueData<double> PreheatThursdayValidation
        {
            get
            {
                if (_PreheatThursdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit4))
                    ThursdayValidation = true;
                else ThursdayValidation = false;

                return _PreheatThursdayValidation;
            }
            set
            {
                _PreheatThursdayValidation = value;
                OnPropertyChanged("PreheatThursdayValidation");
            }
        }

        public PooledSingleValueData<double> PreheatThursdayInProgress
        {
            get
            {
                return _PreheatThursdayInProgress;
            }
            set
            {
                _PreheatThursdayInProgress = value;
                OnPropertyChanged("PreheatThursdayInProgress");
            }
        }

        public SingleValueData<double> PreheatThursdayHour
        {
            get
            {
                return _PreheatThursdayHour;
            }
            set
            {
                _PreheatThursdayHour = value;
                OnPropertyChanged("PreheatThursdayHour");
            }
        }

        public SingleValueData<double> PreheatThursdayMinute
        {
            get
            {
                return _PreheatThursdayMinute;
            }
            set
            {
                _PreheatThursdayMinute = value;
                OnPropertyChanged("PreheatThursdayMinute");
            }
        }

        public SingleValueData<double> PreheatThursdayRunningTimeHour
        {
            get
            {
                return _PreheatThursdayRunningTimeHour;
            }
            set
            {
                _PreheatThursdayRunningTimeHour = value;
                OnPropertyChanged("PreheatThursdayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatThursdayRunningTimeMinute
        {
            get
            {
                return _PreheatThursdayRunningTimeMinute;
            }
            set
            {
                _PreheatThursdayRunningTimeMinute = value;
                OnPropertyChanged("PreheatThursdayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Thursday production mapping: only code 1 reads true.
        /// </summary>
        public bool PreheatThursdayProductionValidation
        {
            get
            {
                if (this.PreheatThursdayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatThursdayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatThursdayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatThursdayProduction
        {
            get
            {
                return _PreheatThursdayProduction;
            }
            set
            {
                _PreheatThursdayProduction = value;
                OnPropertyChanged("PreheatThursdayProduction");
            }
        }

        /// <summary>
        /// Thursday cooling mapping: only code 2 reads true.
        /// </summary>
        public bool PreheatThursdayCoolingValidation
        {
            get
            {
                if (this.PreheatThursdayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatThursdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatThursdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }
        public SingleValueData<double> PreheatThursdayCooling
        {
            get
            {
                return _PreheatThursdayCooling;
            }
            set
            {
                _PreheatThursdayCooling = value;
                OnPropertyChanged("PreheatThursdayCooling");
            }
        }

        /// <summary>
        /// Thursday Hp mapping: only code 3 reads true.
        /// </summary>
        public bool PreheatThursdayHpValidation
        {
            get
            {
                if (this.PreheatThursdayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatThursdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatThursdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatThursdayHp
        {
            get
            {
                return _PreheatThursdayHp;
            }
            set
            {
                _PreheatThursdayHp = value;
                OnPropertyChanged("PreheatThursdayHp");
            }
        }

        public bool FridayValidation
        {
            get
            {
                return _FridayValidation;
            }
            set
            {
                _FridayValidation = value;
                OnPropertyChanged("FridayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives FridayValidation by equality with Bit5 and notifies.
        /// </summary>
        public PooledSingleValueData<double> PreheatFridayValidation
        {
            get
            {
                if (_PreheatFridayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit5))
                    FridayValidation = true;
                else FridayValidation = false;

                return _PreheatFridayValidation;
            }
            set
            {
                _PreheatFridayValidation = value;
                OnPropertyChanged("PreheatFridayValidation");
            }
        }

        public PooledSingleValueData<double> PreheatFridayInProgress
        {
            get
            {
                return _PreheatFridayInProgress;
            }
            set
            {
                _PreheatFridayInProgress = value;
                OnPropertyChanged("PreheatFridayInProgress");
            }
        }

        public SingleValueData<double> PreheatFridayHour
        {
            get
            {
                return _PreheatFridayHour;
            }
            set
            {
                _PreheatFridayHour = value;
                OnPropertyChanged("PreheatFridayHour");
            }
        }

        public SingleValueData<double> PreheatFridayMinute
        {
            get
            {
                return _PreheatFridayMinute;
            }
            set
            {
                _PreheatFridayMinute = value;
                OnPropertyChanged("PreheatFridayMinute");
            }
        }

        public SingleValueData<double> PreheatFridayRunningTimeHour
        {
            get
            {
                return _PreheatFridayRunningTimeHour;
            }
            set
            {
                _PreheatFridayRunningTimeHour = value;
                OnPropertyChanged("PreheatFridayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatFridayRunningTimeMinute
        {
            get
            {
                return _PreheatFridayRunningTimeMinute;
            }
            set
            {
                _PreheatFridayRunningTimeMinute = value;
                OnPropertyChanged("PreheatFridayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Friday production mapping: only code 1 reads true.
        /// </summary>
        public bool PreheatFridayProductionValidation
        {
            get
            {
                if (this.PreheatFridayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatFridayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatFridayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatFridayProduction
        {
            get
            {
                return _PreheatFridayProduction;
            }
            set
            {
                _PreheatFridayProduction = value;
                OnPropertyChanged("PreheatFridayProduction");
            }
        }


        /// <summary>
        /// Friday cooling mapping: only code 2 reads true.
        /// </summary>
        public bool PreheatFridayCoolingValidation
        {
            get
            {
                if (this.PreheatFridayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatFridayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatFridayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatFridayCooling
        {
            get
            {
                return _PreheatFridayCooling;
            }
            set
            {
                _PreheatFridayCooling = value;
                OnPropertyChanged("PreheatFridayCooling");
            }
        }

        /// <summary>
        /// Friday Hp mapping: only code 3 reads true.
        /// </summary>
        public bool PreheatFridayHpValidation
        {
            get
            {
                if (this.PreheatFridayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatFridayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatFridayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatFridayHp
        {
            get
            {
                return _PreheatFridayHp;
            }
            set
            {
                _PreheatFridayHp = value;
                OnPropertyChanged("PreheatFridayHp");
            }
        }

        public bool SaturdayValidation
        {
            get
            {
                return _SaturdayValidation;
            }
            set
            {
                _SaturdayValidation = value;
                OnPropertyChanged("SaturdayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives SaturdayValidation by equality with Bit6 and notifies.
        /// </summary>
        public PooledSingleValueData<double> PreheatSaturdayValidation
        {
            get
            {
                if (_PreheatSaturdayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit6))
                    SaturdayValidation = true;
                else SaturdayValidation = false;

                return _PreheatSaturdayValidation;
            }
            set
            {
                _PreheatSaturdayValidation = value;
                OnPropertyChanged("PreheatSaturdayValidation");
            }
        }

        public PooledSingleValueData<double> PreheatSaturdayInProgress
        {
            get
            {
                return _PreheatSaturdayInProgress;
            }
            set
            {
                _PreheatSaturdayInProgress = value;
                OnPropertyChanged("PreheatSaturdayInProgress");
            }
        }

        public SingleValueData<double> PreheatSaturdayHour
        {
            get
            {
                return _PreheatSaturdayHour;
            }
            set
            {
                _PreheatSaturdayHour = value;
                OnPropertyChanged("PreheatSaturdayHour");
            }
        }

        public SingleValueData<double> PreheatSaturdayMinute
        {
            get
            {
                return _PreheatSaturdayMinute;
            }
            set
            {
                _PreheatSaturdayMinute = value;
                OnPropertyChanged("PreheatSaturdayMinute");
            }
        }

        public SingleValueData<double> PreheatSaturdayRunningTimeHour
        {
            get
            {
                return _PreheatSaturdayRunningTimeHour;
            }
            set
            {
                _PreheatSaturdayRunningTimeHour = value;
                OnPropertyChanged("PreheatSaturdayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatSaturdayRunningTimeMinute
        {
            get
            {
                return _PreheatSaturdayRunningTimeMinute;
            }
            set
            {
                _PreheatSaturdayRunningTimeMinute = value;
                OnPropertyChanged("PreheatSaturdayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Saturday production mapping: only code 1 reads true.
        /// </summary>
        public bool PreheatSaturdayProductionValidation
        {
            get
            {
                if (this.PreheatSaturdayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSaturdayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatSaturdayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSaturdayProduction
        {
            get
            {
                return _PreheatSaturdayProduction;
            }
            set
            {
                _PreheatSaturdayProduction = value;
                OnPropertyChanged("PreheatSaturdayProduction");
            }
        }


        /// <summary>
        /// Saturday cooling mapping: only code 2 reads true.
        /// </summary>
        public bool PreheatSaturdayCoolingValidation
        {
            get
            {
                if (this.PreheatSaturdayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSaturdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatSaturdayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSaturdayCooling
        {
            get
            {
                return _PreheatSaturdayCooling;
            }
            set
            {
                _PreheatSaturdayCooling = value;
                OnPropertyChanged("PreheatSaturdayCooling");
            }
        }

        /// <summary>
        /// Saturday Hp mapping: only code 3 reads true.
        /// </summary>
        public bool PreheatSaturdayHpValidation
        {
            get
            {
                if (this.PreheatSaturdayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSaturdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatSaturdayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSaturdayHp
        {
            get
            {
                return _PreheatSaturdayHp;
            }
            set
            {
                _PreheatSaturdayHp = value;
                OnPropertyChanged("PreheatSaturdayHp");
            }
        }

        public bool SundayValidation
        {
            get
            {
                return _SundayValidation;
            }
            set
            {
                _SundayValidation = value;
                OnPropertyChanged("SundayValidation");
            }
        }

        /// <summary>
        /// Each read re-derives SundayValidation by equality with Bit0 and notifies, unlike the
        /// other days, which start at Bit1.
        /// </summary>
        public PooledSingleValueData<double> PreheatSundayValidation
        {
            get
            {
                if (_PreheatSundayValidation.Value == Convert.ToDouble(enmBitPreheatWeekly.Bit0))
                    SundayValidation = true;
                else SundayValidation = false;

                return _PreheatSundayValidation;
            }
            set
            {
                _PreheatSundayValidation = value;
                OnPropertyChanged("PreheatSundayValidation");
            }
        }

        public PooledSingleValueData<double> PreheatSundayInProgress
        {
            get
            {
                return _PreheatSundayInProgress;
            }
            set
            {
                _PreheatSundayInProgress = value;
                OnPropertyChanged("PreheatSundayInProgress");
            }
        }

        public SingleValueData<double> PreheatSundayHour
        {
            get
            {
                return _PreheatSundayHour;
            }
            set
            {
                _PreheatSundayHour = value;
                OnPropertyChanged("PreheatSundayHour");
            }
        }

        public SingleValueData<double> PreheatSundayMinute
        {
            get
            {
                return _PreheatSundayMinute;
            }
            set
            {
                _PreheatSundayMinute = value;
                OnPropertyChanged("PreheatSundayMinute");
            }
        }

        public SingleValueData<double> PreheatSundayRunningTimeHour
        {
            get
            {
                return _PreheatSundayRunningTimeHour;
            }
            set
            {
                _PreheatSundayRunningTimeHour = value;
                OnPropertyChanged("PreheatSundayRunningTimeHour");
            }
        }

        public SingleValueData<double> PreheatSundayRunningTimeMinute
        {
            get
            {
                return _PreheatSundayRunningTimeMinute;
            }
            set
            {
                _PreheatSundayRunningTimeMinute = value;
                OnPropertyChanged("PreheatSundayRunningTimeMinute");
            }
        }

        /// <summary>
        /// Sunday production mapping: only code 1 reads true.
        /// </summary>
        public bool PreheatSundayProductionValidation
        {
            get
            {
                if (this.PreheatSundayProduction.Value == 1) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSundayProduction.Value = (int)enmProductionControlCheckbox.ProductSuppressionCheckbox;
                }
                else
                {
                    this.PreheatSundayProduction.Value = (int)enmProductionControlCheckbox.ProductionCheckbox;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSundayProduction
        {
            get
            {
                return _PreheatSundayProduction;
            }
            set
            {
                _PreheatSundayProduction = value;
                OnPropertyChanged("PreheatSundayProduction");
            }
        }
        
        /// <summary>
        /// Sunday cooling mapping: only code 2 reads true.
        /// </summary>
        public bool PreheatSundayCoolingValidation
        {
            get
            {
                if (this.PreheatSundayCooling.Value == 2) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSundayCooling.Value = (int)enmCheckboxDailyPreheat.DailyCooling;
                }
                else
                {
                    this.PreheatSundayCooling.Value = (int)enmCheckboxDailyPreheat.DailyWait;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSundayCooling
        {
            get
            {
                return _PreheatSundayCooling;
            }
            set
            {
                _PreheatSundayCooling = value;
                OnPropertyChanged("PreheatSundayCooling");
            }
        }

        /// <summary>
        /// Sunday Hp mapping: only code 3 reads true. Setting it notifies under this property's
        /// name only.
        /// </summary>
        public bool PreheatSundayHpValidation
        {
            get
            {
                if (this.PreheatSundayHp.Value == 3) return true;

                return false;
            }
            set
            {
                if (value)
                {
                    this.PreheatSundayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpProcedureCheckbox;
                }
                else
                {
                    this.PreheatSundayHp.Value = (int)enmHpProcedureCheckboxDaily.DailyHpRequest;
                }
                OnPropertyChanged();
            }
        }

        public SingleValueData<double> PreheatSundayHp
        {
            get
            {
                return _PreheatSundayHp;
            }
            set
            {
                _PreheatSundayHp = value;
                OnPropertyChanged("PreheatSundayHp");
            }
        }

        /// <summary>
        /// Machine-state flag exposed as a pooled object. This class attaches no handler, so its
        /// changes reach views only through the object's own notifications.
        /// </summary>
        public PooledSingleValueData<bool> CncAutoSelected
        {
            get
            {
                return _CncAutoSelected;
            }
            set
            {
                _CncAutoSelected = value;
                OnPropertyChanged("CncAutoSelected");
            }
        }

        public PooledSingleValueData<bool> DoorsClosedAndLocked
        {
            get
            {
                return _DoorsClosedAndLocked;
            }
            set
            {
                _DoorsClosedAndLocked = value;
                OnPropertyChanged("DoorsClosedAndLocked");
            }
        }

        public PooledSingleValueData<bool> AlarmPresent
        {
            get
            {
                return _AlarmPresent;
            }
            set
            {
                _AlarmPresent = value;
                OnPropertyChanged("AlarmPresent");
            }
        }

        public PooledSingleValueData<bool> OverrideIsZero
        {
            get
            {
                return _OverrideIsZero;
            }
            set
            {
                _OverrideIsZero = value;
                OnPropertyChanged("OverrideIsZero");
            }
        }

        /// <summary>
        /// Last machine-state flag; handled the same way as the others above.
        /// </summary>
        public PooledSingleValueData<bool> BpOverrideIsMax
        {
            get
            {
                return _BpOverrideIsMax;
            }
            set
            {
                _BpOverrideIsMax = value;
                OnPropertyChanged("BpOverrideIsMax");
            }
        }
        #endregion

        #region Member Functions
        //This method is called by the Set accessor of each property
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers, nothing is raised. Otherwise the name passed in, or the
            // caller's member name, is sent with this instance as the sender.
            if( PropertyChanged != null  )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( _PropertyName ) );
            }
        }
        #endregion
    }
}
