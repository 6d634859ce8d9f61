/*
 * Names integer codes for sub machine types, with zero as None.
 */
namespace Obnotec.DNCLib
{
	public enum EnumSubMachineType
	{
		None=0,
		/// <summary>
		/// Values count on from 1, so SwissGT26_6 is 9; inserting a member shifts later values.
		/// </summary>
		SwissNano,
		SwissST26,
		SwissSt26NCE,
		CT20CE_5,
		SwissDT13_5,
		SwissDT26_5,
		SwissGT13_6,
		EvoDeco10ISO_10,
		SwissGT26_6

	}
	
}
