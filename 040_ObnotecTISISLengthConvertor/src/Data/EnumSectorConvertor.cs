namespace Obnotec.TISIS.LengthConvertor.Data
{
	/// <summary>
	/// Selects which program sections the length conversion applies to.
	/// </summary>
	public enum EnumSectorConvertor
	{
		ISO,
		OPTIMOVE,
		/// <summary>
		/// Both ISO and OPTIMOVE sections.
		/// </summary>
		BOTH
	}
}
