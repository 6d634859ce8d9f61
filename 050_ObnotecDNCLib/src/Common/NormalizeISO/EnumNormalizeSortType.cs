/*
 * Sort key choice for normalization; None is 0 and so the default.
 */
namespace Obnotec.DNCLib.Common.NormalizeISO
{
	internal enum EnumNormalizeSortType
	{
		None,
		ByLetter,
		ByValue
	}
}
