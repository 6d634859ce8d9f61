/*
 * Reports SWISSDT26_S through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26S
{
    public class SwissDT26_SDNCWriter : DNCWriterBase
    {
        public SwissDT26_SDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT26_S; }
    }
}
