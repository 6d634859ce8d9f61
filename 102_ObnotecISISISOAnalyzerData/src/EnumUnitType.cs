/*
 * Kinds of quantity a numeric value can be expressed in, numbered without gaps from None at zero
 * to MetricOrInch at 0x16, so an unset value reads None.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public enum EnumUnitType
    {
        None = 0,
        Length = 0x1,
        Increment = 0x2,
        Feed = 0x3,
        /// <summary>
        /// FeedG94 and FeedG95 are kinds of their own, apart from the generic Feed.
        /// </summary>
        FeedG94 = 0x4,
        FeedG95 = 0x5,
        Time = 0x6,
        MilliTime = 0x7,
        TenthMilliTime = 0x8,
        SpindleSpeed = 0x9,
        SurfaceSpindleSpeed = 0xA,
        Angle = 0xB,
        Purcent = 0xC,
        SpindleSpeedSurfaceSpeed = 0xD,
        AngleByLenght = 0xE,
        HundredthSecond = 0xF,
        ACCELERATION = 0x10,
        spindleTorque = 0x11,
        InverseTime = 0x12,
        Degree90 = 0x13,
        Degree180 = 0x14,
        Count = 0x15,
        MetricOrInch = 0x16
    }
}
