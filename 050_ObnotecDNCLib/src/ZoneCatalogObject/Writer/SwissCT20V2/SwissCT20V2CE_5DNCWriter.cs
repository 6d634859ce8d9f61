namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissCT20V2
{
    /// <summary>
    /// Public, unlike some sibling writers, so callers outside the assembly can create it directly.
    /// </summary>
    public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20V2CE_5DNCWriter()
            : base()
        {
            
        }

        protected override EnumMachineType GetMachineType()
        {
            // The returned value is SwissCT20V2CE_SS, so output carries that machine type.
            return EnumMachineType.SwissCT20V2CE_SS;
        }
    }
}
