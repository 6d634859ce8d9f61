/*
 * Reports ISOSTANDARD and inherits everything else; the factory returns it for any unmatched
 * machine type.
 */
namespace Obnotec.DNCLib.ThpArticleModel.Writer
{
    public class ISOStandardDNCWriter : DNCWriterBase
    {
        public ISOStandardDNCWriter() : base() { }
        protected override EnumMachineType GetMachineType()
        { return EnumMachineType.ISOSTANDARD; }
    }
}
