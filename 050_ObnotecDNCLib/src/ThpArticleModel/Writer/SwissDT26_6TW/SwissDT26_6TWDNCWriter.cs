/*
 * Reports SWISSDT26_6TW through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26_6TW
{
    public class SwissDT26_6TWDNCWriter : DNCWriterBase
    {
        public SwissDT26_6TWDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT26_6TW; }
    }
}
