/*
 * Base writer layout, reporting SWISSNANO as the part block's machine type.
 */
namespace Obnotec.DNCLib.Part.Writer.SwissNano
{
	public class SwissNanoDNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSNANO;
		}
	}
}
