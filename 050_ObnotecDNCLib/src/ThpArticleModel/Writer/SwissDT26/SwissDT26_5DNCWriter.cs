/*
 * Reports SWISSDT26_5 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26
{
    public class SwissDT26_5DNCWriter : DNCWriterBase
    {
        public SwissDT26_5DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT26_5; }
    }
}
