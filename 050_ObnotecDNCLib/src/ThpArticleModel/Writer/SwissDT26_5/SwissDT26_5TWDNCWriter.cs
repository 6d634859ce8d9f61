/*
 * Reports SWISSDT26_5TW through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26_5
{
    public class SwissDT26_5TWDNCWriter : DNCWriterBase
    {
        public SwissDT26_5TWDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSDT26_5TW; }
    }
}
