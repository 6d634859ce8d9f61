/*
 * A public DNCWriterBase subclass that overrides GetMachineType to return
 * EnumMachineType.CT20V2CE_5 and inherits all other writing logic.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20V2CE_5DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20V2CE_5;
        }
    }
}
