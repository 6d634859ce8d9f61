/*
 * An internal, assembly-only DNCWriterBase subclass that overrides GetMachineType to return
 * EnumMachineType.SWISSDT26_5 and inherits everything else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT26
{
    internal class SwissDT26CE_5DNCWriter : DNCWriterBase
    {
        public SwissDT26CE_5DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }
    }
}
