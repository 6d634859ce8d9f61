namespace Obnotec.DNCLib.ZoneCatalogObject.Writer.SwissDT26S
{
    /// <summary>
    /// Writes DNC files tagged for the machine type returned below; no writing behaviour is added
    /// here.
    /// </summary>
    internal class SwissDT26CE_SDNCWriter : DNCWriterBase
    {
        public SwissDT26CE_SDNCWriter()
            : base()
        {

        }

        protected override EnumMachineType GetMachineType()
        {
            // The returned value is SwissDT26CE_SS, so output carries that machine type.
            return EnumMachineType.SwissDT26CE_SS;
        }
    }
}
