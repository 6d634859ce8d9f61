/*
 * Keeps the base writer layout unchanged and reports SWISSDT13_5 as the machine type in the part
 * block.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissDT13
{
    #region SwissDT13CE_5DNCWriter

    internal class SwissDT13CE_5DNCWriter : DNCWriterBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
    }

    #endregion
}
