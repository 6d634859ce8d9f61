/*
 * Keeps the base writer layout, reporting CT20CE_5 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.SwissCT20
{
	#region SwissCT20CE_5DNCWriter

	internal class SwissCT20CE_5DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.CT20CE_5;
		}
	}

	#endregion
}
