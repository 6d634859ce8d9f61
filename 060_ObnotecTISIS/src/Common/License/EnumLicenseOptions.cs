using System;

namespace Obnotec.TISIS.Common.License
{
    /// <summary>
    /// Flags enum: each option holds its own bit, so a licence can combine several, e.g. Student
    /// with TISIS_3_0 gives 0x0041.
    /// </summary>
    [Flags]
    public enum EnumLicenseOptions : int
    {
        None = 0,
        Student = 0x0001,
        TISIS_2_0 = 0x0002,
        STD_MACHINES = 0x0004,
        ADV_MACHINES = 0x0008,
        MULTI_MACHINES = 0x0010,
        TISIS_CAM = 0x0020,
        TISIS_3_0 = 0x0040
    }
}
