/*
 * Makes DNCParserBase parse for the SwissDECO36_9_ISO machine type; GetMachineType is overridden
 * and nothing else is changed.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDeco36_9_ISO
{
	/// <summary>
	/// SwissDeco36_9_ISO-DNC Parser
	/// </summary>
	public class SwissDeco36_ISODNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDeco36_ISODNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissDECO36_9_ISO;
		}

		#endregion
	}
}
