/*
 * Keeps the base writer layout, reporting EVODECO20ISO_10 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.EvoDECO20_10
{
	#region EvoDECO20_10DNCWriter

	internal class EvoDECO20_10DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO20ISO_10;
		}
	}

	#endregion
}
