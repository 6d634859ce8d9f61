/*
 * Reports SWISSGT32_6 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT32
{
    public class SwissGT32_6DNCWriter : DNCWriterBase
    {
        public SwissGT32_6DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSGT32_6; }
    }
}
