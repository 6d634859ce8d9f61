/*
 * Parses SWISSDT26_SII_A DNC text into a Program and, as a side effect, registers tool catalogs on
 * the caller's PartFile. Channels are sorted by number and each gets an expression-based catalog,
 * and a spindle catalog follows when the spindle channel exists.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.ISO.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26SII_A
{
	/// <summary>
	/// Parser für SwissDT26_SII_A-DNC Dateien
	/// </summary>
	public class SwissDT26SII_A_DNCParser : DNCParserBase
	{
		#region Constructor
		public SwissDT26SII_A_DNCParser()
		{
		}

		#endregion

		#region Funktionen
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_SII_A;
		}

		public override Program ParseString(PartFile _PartFile, string _Content)
		{
			Program program = new Program()
			{
				IsMachiningChannelPermanentVisible = false,
				IsTimerOptionVisible = true
			};
			
			string content = PrepareContent(_Content);
			List<ProgramChannel> channellist = BuildChannelList(program, content);
			// OrderBy is stable, so channels sharing a number keep the order BuildChannelList gave
			// them.
			program.ProgramChannels.AddRange(channellist.OrderBy(p=>p.ChannelNumber));
			foreach (ProgramChannel channel in program.ProgramChannels)
			{
				ToolCatalog toolcatalog = new ToolCatalog();
				toolcatalog.UsedToolCatalog = SystemConstants.UsedToolCatalogType.ExpressionBased;
				toolcatalog.RawText.AddRange(SplitChannel(channel));
				_PartFile.AddToolCatalog(toolcatalog);
			}
			ProgramChannel spindleChannel = program.ProgramChannels.FirstOrDefault(p => p.ChannelNumber == Constants.SpindleChannelNumber);
			// The spindle catalog is added after all channel catalogs, so it is the last catalog
			// this method adds to the part file.
			if (spindleChannel!=null)
			{
				_PartFile.AddToolCatalog(GetSpindleToolCatalogFromProgramChannel(spindleChannel));
			}

			return program;
		}

		#endregion
	}
}
