/*
 * Reports EVODECO10ISO_10 through the GetMachineType override; all other behavior comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10_10
{
    public class EvoDECO10_10DNCWriter : DNCWriterBase
    {
        public EvoDECO10_10DNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.EVODECO10ISO_10; }
    }
}
