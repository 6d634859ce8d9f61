/*
 * Supplies SWISSDT26_SII as the machine type to DNCParserBase; everything else, including
 * ParseString, is inherited from the base class unchanged.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26SII
{
	/// <summary>
	/// SwissDT26SII-DNC Parser
	/// </summary>
	public class SwissDT26SII_DNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT26SII_DNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_SII;
		}

		#endregion
	}
}
