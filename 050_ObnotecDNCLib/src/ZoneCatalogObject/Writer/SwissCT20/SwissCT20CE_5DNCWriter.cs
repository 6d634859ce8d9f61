/*
 * An internal, assembly-only DNCWriterBase subclass that overrides GetMachineType to return
 * EnumMachineType.CT20CE_5 and inherits everything else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissCT20
{
    internal class SwissCT20CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20CE_5DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }
    }
}
