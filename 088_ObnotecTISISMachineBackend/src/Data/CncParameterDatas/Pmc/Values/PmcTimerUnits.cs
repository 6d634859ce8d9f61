using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values
{
    /// <summary>
    /// Timer units the timer values name beyond the precision codes of EnumPmcTimerType, which ends
    /// at OneMinute (5); they follow it in order.
    /// </summary>
    internal static class PmcTimerUnits
    {
        internal const EnumPmcTimerType Hour = (EnumPmcTimerType)6;
        internal const EnumPmcTimerType Day = (EnumPmcTimerType)7;
        internal const EnumPmcTimerType Month = (EnumPmcTimerType)8;
        internal const EnumPmcTimerType Year = (EnumPmcTimerType)9;
    }
}
