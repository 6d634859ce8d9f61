/*
 * Sort direction for normalization; Ascending is 0 and so the default.
 */
namespace Obnotec.DNCLib.Common.NormalizeISO
{
	internal enum EnumNormalizeOrder
	{
		Ascending,
		Descending
	}
}
