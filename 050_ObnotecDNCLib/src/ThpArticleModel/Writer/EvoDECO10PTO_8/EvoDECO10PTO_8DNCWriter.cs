/*
 * Writer that reports EVODECO10PTO_8 as its machine type and inherits everything else from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10PTO_8
{
    public class EvoDECO10PTO_8DNCWriter : DNCWriterBase
    {
        public EvoDECO10PTO_8DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO10PTO_8; }
    }
}
