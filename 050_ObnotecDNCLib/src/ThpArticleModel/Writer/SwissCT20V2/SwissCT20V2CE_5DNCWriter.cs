/*
 * Reports CT20V2CE_5 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20V2CE_5DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.CT20V2CE_5; }
    }
}
