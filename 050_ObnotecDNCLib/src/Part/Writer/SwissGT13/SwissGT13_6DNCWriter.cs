/*
 * Keeps the base writer layout, reporting SWISSGT13_6 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissGT13
{
	#region SwissGT13_6DNCWriter

	public class SwissGT13_6DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT13_6;
		}
	}

	#endregion
}
