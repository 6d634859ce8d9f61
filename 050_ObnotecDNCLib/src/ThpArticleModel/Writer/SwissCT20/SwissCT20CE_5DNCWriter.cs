/*
 * Internal writer reporting CT20CE_5; only code inside this assembly can construct it.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissCT20
{
    internal class SwissCT20CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20CE_5DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.CT20CE_5; }
    }
}
