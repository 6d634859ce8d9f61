/*
 * Turns SWISSDT26_S DNC content into a Program whose machining channel is not permanently shown
 * and whose timer option is visible, while adding tool catalogs to the passed PartFile.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.ISO.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26NCE_S
{
	/// <summary>
	/// Parser für NCE_S-DNC Dateien
	/// </summary>
	public class SwissDT26NCE_SDNCParser : DNCParserBase
	{
		#region Constructor
		public SwissDT26NCE_SDNCParser()
		{
		}

		#endregion

		#region Funktionen
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_S;
		}

		/// <summary>
		/// Each channel, taken in ascending ChannelNumber order, contributes one ExpressionBased
		/// catalog built from SplitChannel's lines, so two channels give two catalogs plus an
		/// optional spindle catalog.
		/// </summary>
		public override Program ParseString(PartFile _PartFile, string _Content)
		{
			Program program = new Program()
			{
				IsMachiningChannelPermanentVisible = false,
				IsTimerOptionVisible = true
			};

			string content = PrepareContent(_Content);
			List<ProgramChannel> channellist = BuildChannelList(program, content);
			program.ProgramChannels.AddRange(channellist.OrderBy(p=>p.ChannelNumber));
			foreach (ProgramChannel channel in program.ProgramChannels)
			{
				ToolCatalog toolcatalog = new ToolCatalog();
				toolcatalog.UsedToolCatalog = SystemConstants.UsedToolCatalogType.ExpressionBased;
				toolcatalog.RawText.AddRange(SplitChannel(channel));
				_PartFile.AddToolCatalog(toolcatalog);
			}
			// FirstOrDefault picks only the first match, so at most one spindle catalog is added.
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
