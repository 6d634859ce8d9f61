namespace Obnotec.TISIS.LengthConvertor.Data
{
	/// <summary>
	/// Selects which program sections the length conversion applies to.
	/// </summary>
	public enum EnumSectorConvertor
	{
		/// <summary>
		/// Sector of no known kind; never used. -1 so that ISO keeps 0.
		/// </summary>
		Unknown = -1,
		ISO,
		OPTIMOVE,
		/// <summary>
		/// Both ISO and OPTIMOVE sections.
		/// </summary>
		BOTH
	}
}
