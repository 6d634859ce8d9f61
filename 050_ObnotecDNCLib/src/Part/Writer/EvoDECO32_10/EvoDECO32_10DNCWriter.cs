/*
 * Keeps the base writer layout, reporting EVODECO32ISO_10 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.EvoDECO32_10
{
	#region EvoDECO32_10DNCWriter

	internal class EvoDECO32_10DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO32ISO_10;
		}
	}

	#endregion
}
