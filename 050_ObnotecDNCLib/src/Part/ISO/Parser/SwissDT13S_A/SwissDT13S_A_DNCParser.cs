/*
 * Parses SWISSDT13_S_A DNC text into a Program and, as a side effect, registers tool catalogs on
 * the given PartFile. The content is prepared and split into channels, which are sorted by channel
 * number. Each channel yields one expression-based catalog, and the spindle channel, if present,
 * adds one more.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.ISO.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT13S_A
{
	/// <summary>
	/// SwissDT13S_A-DNC Parser
	/// </summary>
	public class SwissDT13S_A_DNCParser : DNCParserBase
	{
		#region Constructor

		public SwissDT13S_A_DNCParser()
		{
		}

		#endregion
		#region Funktionen

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT13_S_A;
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
			// Sorting before the loop makes the catalogs get added to the part file in ascending
			// channel order.
			program.ProgramChannels.AddRange(channellist.OrderBy(p => p.ChannelNumber));
			foreach (ProgramChannel channel in program.ProgramChannels)
			{
				ToolCatalog toolcatalog = new ToolCatalog();
				toolcatalog.UsedToolCatalog = SystemConstants.UsedToolCatalogType.ExpressionBased;
				toolcatalog.RawText.AddRange(SplitChannel(channel));
				_PartFile.AddToolCatalog(toolcatalog);
			}
			// Without a channel numbered Constants.SpindleChannelNumber, no spindle catalog is
			// added.
			ProgramChannel spindleChannel = program.ProgramChannels.FirstOrDefault(p => p.ChannelNumber == Constants.SpindleChannelNumber);
			if (spindleChannel != null)
			{
				_PartFile.AddToolCatalog(GetSpindleToolCatalogFromProgramChannel(spindleChannel));
			}

			return program;
		}

		#endregion
	}
}
