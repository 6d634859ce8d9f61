namespace Obnotec.DNCLib.Part.Data
{
	public enum EnumTemplateType
	{
		/// <summary>
		/// Obnotec is 0, so an unset template type reads as a Obnotec template.
		/// </summary>
		Obnotec,
		User,
		INSTALLED_TEMPLATE = Obnotec,
		USER_TEMPLATE = User,
		// No template kind given: the template manager names the template after the part file.
		NONE = 2
	}
}
