/*
 * Reports SWISSDT32, without the _5 suffix, and otherwise inherits everything from DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT32_5
{
    public class SwissDT32_5DNCWriter : DNCWriterBase
    {
        public SwissDT32_5DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT32; }
    }
}
