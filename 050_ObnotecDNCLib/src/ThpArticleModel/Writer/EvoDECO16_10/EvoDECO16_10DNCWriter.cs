/*
 * Reports EVODECO16ISO_10 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO16_10
{
    public class EvoDECO16_10DNCWriter : DNCWriterBase
    {
        public EvoDECO16_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO16ISO_10; }
    }
}
