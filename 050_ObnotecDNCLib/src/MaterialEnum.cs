/*
 * Workpiece materials numbered implicitly from 0 in declared order, so CuttingSteel is the
 * default.
 */
namespace Obnotec.DNCLib
{
	public enum MaterialEnum
	{
		CuttingSteel,
		SteelLessThan600,
		SteelLessThan800,
		SteelGreaterThan800,
		StainlessSteel,
		Phynox,
		AluminiumSiLessThan12,
		AluminiumSiGreaterThan12,
		Titanium,
		Copper,
		Brass,
		LeadFreeBrass,
		Bronze,
		Gold,
		Other,
		None,

		// Named by the main program's converters.
		Steel,
		/// <summary>
		/// Aluminium is 17, after None 15 and Steel 16; a member inserted above shifts every later
		/// value.
		/// </summary>
		Aluminium,
		Aluminium_AlCuMg,
		Alpacka,
		Copper_Beryllium,
		Copper_Chromium,
		Electrolytic_Copper,
		Inconel,
		ReSulfuratedSteel,
		ReSulfurizedAluminium
	}
}
