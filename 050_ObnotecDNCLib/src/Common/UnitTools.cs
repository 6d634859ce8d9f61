/*
 * Converts lengths between millimetres and inches with the shared factor 1/25.4.
 */
namespace Obnotec.DNCLib.Common
{
	public class UnitTools
	{
		public static readonly double MM_TO_INCH_FACTOR = 1.0 / 25.4;
		
		public static double InchToMillimetre(double _InchValue)
		{
			return _InchValue / MM_TO_INCH_FACTOR;
		}

		public static double MillimetreToInch(double _MillimetreValue)
		{
			return _MillimetreValue * MM_TO_INCH_FACTOR;
		}
	}
}
