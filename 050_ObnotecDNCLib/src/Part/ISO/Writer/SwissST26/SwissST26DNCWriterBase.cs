/*
 * Builds one text file for a Program. GetFileContent first clears m_ToolArticle and then calls
 * GetProgramContent once per channel. Each call writes that channel's header, comments, part infos
 * and tool adjustments into its returned text. Each call also pushes the channel's tool lines from
 * GetTools into m_ToolArticle instead of the returned text. Only after all channels are done are
 * the collected tool lines written, once, inside the closing "N4435 ... (END OF PROGRAM)" block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer.SwissST26
{
    public abstract class SwissST26DNCWriterBase : DNCWriterBase
    {
        /// <summary>
        /// Tool lines collected from every channel's catalog; it lives on the instance and is
        /// cleared at the start of each file, so a file carries only its own tools.
        /// </summary>
        StringBuilder m_ToolArticle = new StringBuilder();

        protected SwissST26DNCWriterBase()
        {

        }

        /// <summary>
        /// Part infos go only to channel 1, and tools come from the first catalog whose Channel
        /// matches. For example, with channels 1 and 2 and a catalog only for channel 2, channel 1
        /// gets part infos but no tools, while channel 2 gets tools but no part infos.
        /// </summary>
        protected override string GetFileContent(PartFile _File, Program _Program)
        {
            m_ToolArticle.Clear();
            StringBuilder s = new StringBuilder();

            foreach (ProgramChannel program in _Program.ProgramChannels)
            {
                PartInfos l_PartInfos = null;
                IEnumerable<ToolArticle> l_ToolArticles = null;
                if (program.Channel == 1)
                {
                    l_PartInfos = _File.PartInfos;
                }
                // If several catalogs share a channel, only the first is used. If none match, the
                // tool list stays null and that channel adds no tool lines.
                ToolCatalog l_Catalog = _File.ToolCatalogs.FirstOrDefault(_T => _T.Channel == program.Channel);
                if (null != l_Catalog)
                {
                    l_ToolArticles = l_Catalog.ToolArticles;
                }

                s.AppendLine(GetProgramContent(_Program, program, l_PartInfos, l_ToolArticles));
            }

            // This must come after the loop because m_ToolArticle is filled during it. The tool
            // lines follow "N4435" directly, so the output is "N4435T..." on the first line, and "
            // (END OF PROGRAM)" lands on its own line after the last newline. With no tools the
            // block is just "N4435 (END OF PROGRAM)", and the file has no trailing newline.
            StringBuilder n = new StringBuilder("N4435");
            n.Append(m_ToolArticle);
            n.Append(" (END OF PROGRAM)");
            s.Append(n.ToString());

            return s.ToString();
        }

        
        /// <summary>
        /// Comments are placed around the part infos by their Index relative to PartInfoIndex. For
        /// example, comments at 10, 40 and 90 with PartInfoIndex 50 give 10, 40, then the part
        /// infos, then 90. Tool lines go into the shared m_ToolArticle rather than the returned
        /// text.
        /// </summary>
        protected override string GetProgramContent(Program _Program, ProgramChannel _ProgramChannel, PartInfos _PartInfos, IEnumerable<ToolArticle> _ToolArticles)
        {
            var l_ProgramChannel = _ProgramChannel;
            StringBuilder s = new StringBuilder();

            // The channel number is printed as its EnumPathName member name; a number with no
            // matching member prints as digits.
            s.AppendLine(string.Format("(DNC Program : {0} : {1} : {2})", _Program.Description, _Program.Name, ((EnumPathName)_ProgramChannel.Channel).ToString()));

            foreach (Match comment in _ProgramChannel.SharpComments.OrderBy(Match => Match.Index))
            {
                // Stopping at the first comment at or past PartInfoIndex is correct only because
                // the list is sorted by Index; the second loop picks up the rest.
                if (comment.Index >= _ProgramChannel.PartInfoIndex)
                    break;
                s.AppendLine(comment.ToString());
            }

            if (null != _PartInfos)
            {
                s.Append(GetPartInfosContent(_PartInfos));
            }

            foreach (Match comment in _ProgramChannel.SharpComments.Where(a => a.Index >= l_ProgramChannel.PartInfoIndex).OrderBy(Match => Match.Index))
            {
                s.AppendLine(comment.ToString());
            }

            if (null != _ToolArticles)
            {
                // Tool lines are held in the field, not in s, so that GetFileContent can place
                // them in the closing block.
                m_ToolArticle.Append(GetTools(_ToolArticles));
            }

            s.Append(GetToolsAdjustement(_ProgramChannel.ToolsAdjustement));

            return s.ToString();
        }

        /// <summary>
        /// Produces one line per geometry of each enabled tool, walking articles in order. Disabled
        /// tools, and enabled tools with no geometries, produce nothing. Every key ends with the
        /// tool number, so tool 3 with geometry 2 starts "T3=2 D3=". D and L1 come from the
        /// article, so they repeat for all its tools. S takes Param5, M takes Param4, and U is the
        /// integer value of ToolType.
        /// </summary>
        protected override string GetTools(IEnumerable<ToolArticle> _ToolArticles)
        {
            StringBuilder s = new StringBuilder();

            foreach (ToolArticle l_ToolArti in _ToolArticles)
            {
                foreach (Tool tool in l_ToolArti.Tools.Where(t => t.Enabled))
                {
                    foreach (Geometry geom in tool.Geometrys)
                    {
                        // InvariantCulture keeps a period as the decimal separator whatever the
                        // machine locale is. Each line ends with a space before its newline.
                        string l_Line = string.Format(CultureInfo.InvariantCulture, "T{0}={1} D{0}={2} L1{0}={3} L2{0}={4} R{0}={5} A{0}={6} B{0}={7} S{0}={8} M{0}={9} U{0}={10} N{0}={11} O{0}={12} ",
                                       tool.Number,
                                       geom.Number,

                                       l_ToolArti.OuterSemDiameter,
                                       l_ToolArti.InnerSemLength,

                                       geom.Param1,
                                       geom.Param2,
                                       geom.Param3,
                                       geom.Param5,
                                       geom.Param4,

                                       (int)tool.ToolType,
                                       geom.Param14,
                                       geom.Param15,
                                       tool.Param16
                                   );

                        s.AppendLine(l_Line);
                    }
                }
            }
            return s.ToString();
        }
    }
}
