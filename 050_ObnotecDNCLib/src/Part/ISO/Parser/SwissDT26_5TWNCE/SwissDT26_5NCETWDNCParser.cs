/*
 * Reads SWISSDTNCE26_5TW DNC content into a Program with a machining channel that is not
 * permanently visible and a visible timer option. It feeds one tool catalog per channel, plus an
 * optional spindle catalog, into the PartFile.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.ISO.Data;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_5TWNCE
{
	/// <summary>
	/// Parser für SwissDT26_5TWNCE-DNC Dateien
	/// </summary>
	public class SwissDT26_5NCETWDNCParser : DNCParserBase
	{
		#region Constructor
		public SwissDT26_5NCETWDNCParser()
		{
		}

		#endregion

		#region Funktionen
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDTNCE26_5TW;
		}

		public override Program ParseString(PartFile _PartFile, string _Content)
		{
			Program program = new Program()
			{
				IsMachiningChannelPermanentVisible = false,
				IsTimerOptionVisible = true
			};
			
			// The raw text goes through PrepareContent before channel splitting, and
			// BuildChannelList receives this prepared string rather than _Content.
			string content = PrepareContent(_Content);
			List<ProgramChannel> channellist = BuildChannelList(program, content);
			program.ProgramChannels.AddRange(channellist.OrderBy(p=>p.ChannelNumber));
			foreach (ProgramChannel channel in program.ProgramChannels)
			{
				ToolCatalog toolcatalog = new ToolCatalog();
				toolcatalog.UsedToolCatalog = SystemConstants.UsedToolCatalogType.ExpressionBased;
				toolcatalog.RawText.AddRange(SplitChannel(channel));
				// Each catalog is handed to the part file immediately, so catalogs from earlier
				// channels stay added even if a later SplitChannel call throws.
				_PartFile.AddToolCatalog(toolcatalog);
			}
			ProgramChannel spindleChannel = program.ProgramChannels.FirstOrDefault(p => p.ChannelNumber == Constants.SpindleChannelNumber);
			if (spindleChannel!=null)
			{
				_PartFile.AddToolCatalog(GetSpindleToolCatalogFromProgramChannel(spindleChannel));
			}
			return program;
		}
		
		#endregion
	}
}
