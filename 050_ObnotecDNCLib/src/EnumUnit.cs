namespace Obnotec.DNCLib
{
	public enum EnumUnit
	{
		/// <summary>
		/// NONE is -1 so that MM takes 0, the default value of an unset field.
		/// </summary>
		NONE = -1,
		MM,
		INCH
	}
}
