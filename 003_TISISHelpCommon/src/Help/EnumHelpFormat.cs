namespace TISIS.Help.Common.Help
{
	/// <summary>
	/// Enumeration of available Help documentation formats.
	/// </summary>
	public enum EnumHelpFormat
	{
		/// <summary>
		/// PDF format - Portable Document Format
		/// </summary>
		Pdf,
		/// <summary>
		/// HTML format - Hypertext Markup Language
		/// </summary>
		Html
	}
}
