namespace Obnotec.DNCLib.Part.Data
{
	public enum EnumTemplateType
	{
		/// <summary>
		/// Obnotec is 0, so an unset template type reads as a Obnotec template.
		/// </summary>
		Obnotec,
		User
	}
}
