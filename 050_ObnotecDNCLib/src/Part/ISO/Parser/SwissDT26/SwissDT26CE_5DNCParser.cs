/*
 * Ties DNCParserBase's parsing to the SWISSDT26_5 machine type; GetMachineType is the only
 * override.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26
{
	public class SwissDT26CE_5DNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT26CE_5DNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_5;
		}

		#endregion
	}
}
