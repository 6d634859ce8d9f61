/*
 * Adds no fields or logic to DNCWriterBase, only a GetMachineType override that returns
 * CT20V2CE_5.
 */
namespace Obnotec.DNCLib.Part.ISO.Writer.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
    {
        public SwissCT20V2CE_5DNCWriter()
		{
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20V2CE_5;
        }
    }
}
