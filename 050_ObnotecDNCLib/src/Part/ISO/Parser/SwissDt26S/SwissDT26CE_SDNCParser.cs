namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDt26S
{
	/// <summary>
	/// Reader for SwissDT26CE_S files that keeps the base parsing and only sets the machine type.
	/// </summary>
	public class SwissDT26CE_SDNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT26CE_SDNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override Data.SystemConstants.EnumMachineType GetMachineType()
		{
			return Data.SystemConstants.EnumMachineType.SwissDT26CE_S;
		}

		#endregion
	}
}
