/*
 * Reports SWISSDT13_5 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT13
{
    public class SwissDT13_5DNCWriter : DNCWriterBase
    {
        public SwissDT13_5DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT13_5; }
    }
}
