/*
 * Reports EVODECO32ISO_10 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO32_10
{
    public class EvoDECO32_10DNCWriter : DNCWriterBase
    {
        public EvoDECO32_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO32ISO_10; }
    }
}
