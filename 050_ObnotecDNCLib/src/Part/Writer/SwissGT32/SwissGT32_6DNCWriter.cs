/*
 * Keeps the base writer layout, reporting SWISSGT32_6 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissGT32
{
	#region SwissGT32_6DNCWriter

	public class SwissGT32_6DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT32_6;
		}
	}

	#endregion
}
