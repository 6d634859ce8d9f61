/*
 * Reports SWISSGT26_6 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT26
{
    public class SwissGT26_6DNCWriter : DNCWriterBase
    {
        public SwissGT26_6DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSGT26_6; }
    }
}
