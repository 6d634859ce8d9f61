/*
 * Languages with explicit, unordered codes; NONE is 0 and so the default.
 */
namespace Obnotec.DNCLib
{
	public enum EnumLanguage
	{
		NONE = 0,
		ENGLISH = 9,
		FRENCH = 12,
		GERMAN = 7,
		SPANISH = 10,
		ITALIAN = 16,
		POLISH = 1045,
		CHINESE = 30724
	}
}
