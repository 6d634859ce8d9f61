/*
 * Reports SWISSDT26_SII through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26SII
{
    public class SwissDT26_SIIDNCWriter : DNCWriterBase
    {
        public SwissDT26_SIIDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT26_SII; }
    }
}
