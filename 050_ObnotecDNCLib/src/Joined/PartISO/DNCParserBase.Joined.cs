using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.ISO.Parser
{
    /// <summary>
    /// Steps the SwissST26 and the expression-based machine ISO parsers (DT13S_A, DT26NCE_S,
    /// DT26SII_A, DT26_5TWNCE) call on the parser base; the latter run the same steps as
    /// ParseString under other names.
    /// </summary>
    public abstract partial class DNCParserBase
    {
        /// <summary>
        /// The text of a SwissST26 file with every line break made CR LF and the blank space at
        /// both ends removed, so that the program and tool delimiters see one kind of line end.
        /// </summary>
        protected virtual string NormalizeFileContent(string _Content)
        {
            return FctUtils.NormalizeCRLF(_Content).Trim();
        }

        /// <summary>
        /// The text left in a channel once its header and comment lines are taken out (its Infos),
        /// one entry per line that is not blank.
        /// </summary>
        protected virtual IEnumerable<string> GetRemainingText(ProgramChannel _ProgramChannel)
        {
            return (_ProgramChannel.Infos ?? string.Empty)
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                .Select(_Line => _Line.Trim())
                .Where(_Line => _Line.Length > 0);
        }

        /// <summary>
        /// The file content the channels are read from: GetFileContent.
        /// </summary>
        protected virtual string PrepareContent(string _Content)
        {
            return GetFileContent(_Content);
        }

        /// <summary>
        /// The channels of the content, one per header: GetPrograms.
        /// </summary>
        protected virtual List<ProgramChannel> BuildChannelList(Program _Program, string _FileContent)
        {
            return GetPrograms(_Program, _FileContent);
        }

        /// <summary>
        /// The raw text of a channel split into its lines.
        /// </summary>
        protected virtual IEnumerable<string> SplitChannel(ProgramChannel _ProgramChannel)
        {
            return (_ProgramChannel.FullContent ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        }

        /// <summary>
        /// A catalog for the spindle channel holding the tools of its tool lines, read as
        /// ParseString reads each channel's tools.
        /// </summary>
        protected virtual ToolCatalog GetSpindleToolCatalogFromProgramChannel(ProgramChannel _ProgramChannel)
        {
            ToolCatalog toolCatalog = new ToolCatalog();
            toolCatalog.Channel = _ProgramChannel.Channel;
            toolCatalog.Articles = new ObservableTrackableCollection<ToolArticle>(GetTools(_ProgramChannel));
            return toolCatalog;
        }
    }
}
