using System.ComponentModel;
namespace TISIS.MachineBackend.Access.Data.Enum
{
    /// <summary>
    /// Description texts give the display labels; the numeric values are fixed explicitly.
    /// </summary>
    public enum EnumPmcTimerType
    {
        /// <summary>
        /// INIT
        /// </summary>
        [Description("INIT")]
        InitialValue = 0,

        /// <summary>
        /// 1 ms
        /// </summary>
        [Description("1 ms")]
        Millisecond_x1 = 1,

        /// <summary>
        /// 10 ms
        /// </summary>
        [Description("10 ms")]
        Millisecond_x10 = 2,

        /// <summary>
        /// 100 ms
        /// </summary>
        [Description("100 ms")]
        Millisecond_x100 = 3,

        /// <summary>
        /// 1 sec
        /// </summary>
        [Description("1 sec")]
        OneSecond = 4,

        /// <summary>
        /// 1 min
        /// </summary>
        [Description("1 min")]
        OneMinute = 5,
    }
}
