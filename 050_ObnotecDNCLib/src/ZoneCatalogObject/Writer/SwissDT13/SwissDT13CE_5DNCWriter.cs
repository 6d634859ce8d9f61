/*
 * An internal, assembly-only DNCWriterBase subclass that overrides GetMachineType to return
 * EnumMachineType.SWISSDT13_5 and inherits everything else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT13
{
    internal class SwissDT13CE_5DNCWriter : DNCWriterBase
    {
        public SwissDT13CE_5DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
    }
}
