/*
 * Reports EVODECO20ISO_10 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO20_10
{
    public class EvoDECO20_10DNCWriter : DNCWriterBase
    {
        public EvoDECO20_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO20ISO_10; }
    }
}
