namespace Obnotec.DNCLib
{
	public enum EnumUnit
	{
		/// <summary>
		/// NONE is -1 so that MM takes 0, the default value of an unset field.
		/// </summary>
		NONE = -1,
		MM,
		INCH,
		E = MM,
		// Names of the new-part window.
		Metric = MM,
		Imperial = INCH,
		// The name the article catalogue view compares the machine's unit with.
		Inch = INCH,
		// The names the tool library's unit filter uses.
		US = INCH,
		// The name the PTO analyzer compares the part unit with.
		UNIT_MM = MM
	}
}
