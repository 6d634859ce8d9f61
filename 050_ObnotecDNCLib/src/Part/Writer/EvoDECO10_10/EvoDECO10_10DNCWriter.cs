/*
 * Keeps the base writer layout, reporting EVODECO10ISO_10 as the part block's machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Writer.EvoDECO10_10
{
	#region EvoDECO10_10DNCWriter

	internal class EvoDECO10_10DNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO10ISO_10;
		}
	}

	#endregion
}
