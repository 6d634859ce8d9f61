/*
 * Reports SWISSDT38, without the _5 suffix, and otherwise inherits everything from DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT38_5
{
    public class SwissDT38_5_DNCWriter : DNCWriterBase
    {
        public SwissDT38_5_DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT38; }
    }
}
