/*
 * Reports SWISSGT13_6 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT13
{
    public class SwissGT13_6DNCWriter : DNCWriterBase
    {
        public SwissGT13_6DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return  EnumMachineType.SWISSGT13_6; }
    }
}
