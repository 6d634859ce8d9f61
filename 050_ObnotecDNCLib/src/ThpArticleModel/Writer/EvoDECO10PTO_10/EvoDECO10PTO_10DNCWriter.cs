/*
 * Writer that reports EVODECO10PTO_10 as its machine type and inherits everything else from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10PTO_10
{
    public class EvoDECO10PTO_10DNCWriter : DNCWriterBase
    {
        public EvoDECO10PTO_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO10PTO_10; }
    }
}
