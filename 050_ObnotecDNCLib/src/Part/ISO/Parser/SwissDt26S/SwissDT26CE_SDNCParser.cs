/*
 * Maps DNCParserBase to SWISSDT26_S through GetMachineType and otherwise keeps every inherited
 * parsing behaviour.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDt26S
{
	public class SwissDT26CE_SDNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT26CE_SDNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_S;
		}

		#endregion
	}
}
