/*
 * Converts a short timer setting to ticks by multiplying it by a factor chosen from the timer type
 * and number. It converts ticks back by integer division.
 */
#region

using TISIS.MachineBackend.Access.Data.Enum;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    /// <summary>
    /// Cnc Timer Value for short
    /// </summary>
    public class ShortCncTimerValue : CncPmcTimerValue<short>
    {
        #region PUBLICS

        /// <summary>
        /// For example, OneSecond with number 50 and value 3 sets Factor to 1000 and returns 3000,
        /// while number 120 gives 100 and returns 300. Types not listed keep the previous Factor.
        /// </summary>
        public override int CalculateTick(short _Value, EnumPmcTimerType _TimerType, int _Number)
        {
            switch (_TimerType)
            {
                case EnumPmcTimerType.OneSecond:
                    if (_Number <= 99)
                    {
                        Factor = 1000;
                    }
                    else
                    {
                        Factor = 100;
                    }
                    break;
                case EnumPmcTimerType.OneMinute:
                    Factor = 100;
                    break;
                case PmcTimerUnits.Hour:
                    Factor = 100;
                    break;
                case PmcTimerUnits.Day:
                    Factor = 100;
                    break;
                case PmcTimerUnits.Month:
                    Factor = 100;
                    break;
                case PmcTimerUnits.Year:
                    Factor = 100;
                    break;
            }
            return _Value * Factor;
        }

        public override short GetUnsetTickValue()
        {
            // Integer division truncates: a value of 1234 with Factor 100 gives 12.
            return (short) (m_Value / Factor);
        }

        public override void UpdateTick()
        {
            // Rounds the raw value down to a multiple of Factor, so 1234 with 100 gives 1200. The
            // RealValue setter only notifies listeners.
            RealValue = m_Value / Factor * Factor;
        }

        #endregion
    }
}
