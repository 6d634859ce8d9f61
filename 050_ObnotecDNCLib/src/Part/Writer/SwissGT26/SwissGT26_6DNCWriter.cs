/*
 * Base writer layout, reporting SWISSGT26_6 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissGT26
{
	public class SwissGT26_6DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT26_6;
		}
	}

}
