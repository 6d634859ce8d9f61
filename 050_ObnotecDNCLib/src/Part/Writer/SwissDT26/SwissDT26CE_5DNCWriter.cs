/*
 * Keeps the base writer layout unchanged and reports SWISSDT26_5 as the machine type in the part
 * block.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissDT26
{
    #region SwissDT26CE_5DNCWriter

    internal class SwissDT26CE_5DNCWriter : DNCWriterBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }
    }

    #endregion
}
