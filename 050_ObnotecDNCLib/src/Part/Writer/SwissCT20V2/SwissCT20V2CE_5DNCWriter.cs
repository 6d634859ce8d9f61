/*
 * Keeps the base writer layout, reporting CT20V2CE_5 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissCT20V2
{
	#region SwissCT20V2CE_5DNCWriter

	public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.CT20V2CE_5;
		}
	}

	#endregion
}
