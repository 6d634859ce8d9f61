/*
 * An internal, assembly-only DNCWriterBase subclass that overrides GetMachineType to return
 * EnumMachineType.SWISSDT26_S and inherits everything else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT26S
{
    internal class SwissDT26CE_SDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_SDNCWriter()
            : base()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_S;
        }
    }
}
