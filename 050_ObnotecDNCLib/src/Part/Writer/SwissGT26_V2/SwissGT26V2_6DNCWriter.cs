
/*
 * Part writer tied to SWISSGT26_6: its only override returns that constant, leaving the rest to
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.Part.Writer.SwissGT26_V2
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
