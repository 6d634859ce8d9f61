
/*
 * Specializes DNCWriterBase for article catalogs, answering SWISSGT26_6 from GetMachineType; the
 * parameterless constructor adds no setup.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT26_V2
{
    public class SwissGT26V2_6DNCWriter : DNCWriterBase
    {
        public SwissGT26V2_6DNCWriter() { }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
