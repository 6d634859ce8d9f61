/*
 * Reports SWISSNANO through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissNano
{
    public class SwissNanoDNCWriter : DNCWriterBase
    {
        public SwissNanoDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSNANO; }
    }
}
