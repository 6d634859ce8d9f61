/*
 * Keeps the base writer layout, reporting EVODECO16ISO_10 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.EvoDECO16_10
{
	#region EvoDECO16_10DNCWriter

	internal class EvoDECO16_10DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO16ISO_10;
		}
	}

	#endregion
}
