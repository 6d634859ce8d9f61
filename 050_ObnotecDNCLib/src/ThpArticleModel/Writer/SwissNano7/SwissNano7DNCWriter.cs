/*
 * Reports SWISSNANO7 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.SwissNano7
{
    public class SwissNano7DNCWriter : DNCWriterBase
    {
        public SwissNano7DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.SWISSNANO7; }
    }
}
