/*
 * Parses ISO program text for the SwissDT13HP_A machine type into a Program, filling the caller's
 * PartFile along the way. After comments are stripped, the inherited ProcessProgramm builds the
 * channels, which are sorted by real channel number. Each channel then adds one ToolCatalog entry
 * holding one Hook to the PartFile. If a channel matches the generic material handler channel, its
 * GetMaxNumber_1_Message result sets the PartFile's material handler count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT13HP_A
{
    /// <summary>
    /// Represent a the parser for the SwissDT13HP_A iso file.
    /// </summary>
    public class SwissDT13HP_A_DNCParser : DNCParserBase
    {
        #region Construction

        /// <summary>
        /// Represent the default constructor of class SwissDT13HP_A_DNCParser
        /// </summary>
        public SwissDT13HP_A_DNCParser()
        {
        }

        #endregion //Construction

        #region Methods

        /// <summary>
        /// Return the <see cref="EnumMachineType"/> for this type of parser.
        /// </summary>
        /// <returns></returns>
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SwissDT13HP_A;
        }

        /// <see cref="Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase"/>
        public override Data.Program ParseString(Data.PartFile _PartFile, string _Content)
        {
            // A nonzero Options or Options2 value turns on parallel or synchro mode, respectively.
            Data.Program prog = new Data.Program()
            {
                ParallelActivate = Options != 0,
                SynchroActivate = Options2 != 0
            };

            string strProg = RemoveAllComments(_Content);

            List<Data.ProgramChannel> lstProgrammChannel = ProcessProgramm(prog, strProg);

            // OrderBy is stable, so channels with equal numbers keep the order ProcessProgramm
            // gave them.
            prog.Channels = lstProgrammChannel.OrderBy(p => p.RealChannelNumber).ToList();

            foreach (Data.ProgramChannel prc in prog.Channels)
            {
                Data.ToolCatalog newTool = new Data.ToolCatalog();

                newTool.ProgramChannel = (int)prc.RealChannelNumber;
                newTool.Hooks.Add(new Data.Hook() { Version = ProcessTool(prc) });
                // Entries are appended to the caller's catalog, so parsing twice into the same
                // PartFile adds them twice.
                _PartFile.ToolCatalog.Add(newTool);
            }

            // Check of the Material Handler channel
            Data.ProgramChannel maxx = prog.Channels.FirstOrDefault(p => p.RealChannelNumber == Constant.iGenericMaterialHandlerChannel);

            // If no channel matches, FirstOrDefault returns null and the count is left as it was.
            if (maxx != null)
            {
                _PartFile.OptionnalMaterialHandlerUsedCount = GetMaxNumber_1_Message(maxx);
            }

            return prog;
        }

        #endregion // Methods
    }
}
