/*
 * Binds the shared DNC parsing in DNCParserBase to the SWISSDT13_S machine type by overriding only
 * GetMachineType.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT13S
{
	/// <summary>
	/// SwissDT13S-DNC Parser
	/// </summary>
	public class SwissDT13S_DNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT13S_DNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT13_S;
		}

		#endregion
	}
}
