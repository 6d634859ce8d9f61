/*
 * Parser for the SwissDT26_6TW_NCE machine type that replaces the base string parse. It filters
 * the content, splits it into channels and sorts them by channel number. Each channel then becomes
 * a tool catalog entry on the part file, and channel 36, when present, supplies the part
 * configurator.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_6TWNCE
{
    public class SwissDT26_6TWNCEDNCParser : DNCParserBase
    {
        public SwissDT26_6TWNCEDNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SwissDT26_6TW_NCE;
        }

        public override Program ParseString(PartFile _PartFile, string _Content)
        {
            Program newProgram = new Program();

            newProgram.IsPart = Obnotec.CommandManager.EngineCommandManager.File.Program.IsMainProgram(_PartFile.FileName);
            newProgram.IsMain = newProgram.IsPart;

            Program program = newProgram;

            string strFilterContent = this.FilterString(_Content);

            List<ProgramChannel> channels = this.ClassifyChannels(program, strFilterContent);

            // Sorting comes before the tool loop, so tools are appended in ascending order. For
            // example, channels 3, 1, 2 are added as tools 1, 2, 3.
            program.Channels = channels.OrderBy(p => p.ChannelNumber).ToList();

            foreach (ProgramChannel channel in program.Channels)
            {
                ToolCatalog toolCatalog = new ToolCatalog();
                toolCatalog.ToolNumber = channel.ChannelNumber;
                toolCatalog.ToolComments = this.GetNoteChannel(channel);
                // Entries are appended to the part file's existing tool list, one per channel, and
                // the channel number is reused as the tool number.
                _PartFile.Tools.Add(toolCatalog);
            }

            ProgramChannel t36Channel = program.Channels.FirstOrDefault(p => p.ChannelNumber == 36);

            // If there is no channel 36, PartConfigurator keeps whatever value the part file
            // already had.
            if (t36Channel != null)
            {
                _PartFile.PartConfigurator = this.GetPartConfigurator(t36Channel);
            }

            return program;
        }
    }
}
