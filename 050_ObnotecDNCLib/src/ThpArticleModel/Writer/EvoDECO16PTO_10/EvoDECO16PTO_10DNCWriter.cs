/*
 * Writer that reports EVODECO16PTO_10 as its machine type and inherits everything else from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO16PTO_10
{
    public class EvoDECO16PTO_10DNCWriter : DNCWriterBase
    {
        public EvoDECO16PTO_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO16PTO_10; }
    }
}
