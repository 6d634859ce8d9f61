using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer
{
    /// <summary>
    /// Second stage of the analysis: turns the tokenized blocks of a step into the functions the
    /// interpreter runs, through the machine's language (<see cref="ILanguage.GetFunctions"/>).
    /// </summary>
    public partial class SyntaxAnalyzer
    {
        private IsoAnalyzerConfig m_Options;
        private ILanguage m_Language;
        private IsoAnalyzerConfig m_Config;

        public SyntaxAnalyzer(IsoAnalyzerConfig _Options, ILanguage _Language, IsoAnalyzerConfig _Config)
        {
            this.m_Options = _Options;
            this.m_Language = _Language;
            this.m_Config = _Config;
            this.Errors = new List<ISOAnalyzerException>();
            this.Warnings = new List<ISOAnalyzerException>();
        }

        /// <summary>
        /// Syntax errors of the blocks parsed by the last call of <see cref="ParseBlocks"/>.
        /// </summary>
        public List<ISOAnalyzerException> Errors { get; set; }

        /// <summary>
        /// Warnings of the blocks parsed by the last call of <see cref="ParseBlocks"/>.
        /// </summary>
        public List<ISOAnalyzerException> Warnings { get; set; }

        /// <summary>
        /// Asks the language for the functions of each block, in block order, and collects the
        /// syntax errors the language reports while doing so. The error lists are replaced on
        /// every call.
        /// </summary>
        public IEnumerable<IInterpretableFunction> ParseBlocks(IEnumerable<Block> _Blocks, ProgramContext _ProgramContext)
        {
            this.Errors = new List<ISOAnalyzerException>();
            this.Warnings = new List<ISOAnalyzerException>();

            List<IInterpretableFunction> l_Functions = new List<IInterpretableFunction>();

            foreach (Block l_Block in _Blocks)
            {
                // The language marks each code element it consumes as processed.
                List<SyntaxAnalyserCodeElement> l_Elements = l_Block.CodeElements
                    .Select(_Element => new SyntaxAnalyserCodeElement() { CodeElement = _Element })
                    .ToList();

                IEnumerable<IInterpretableFunction> l_BlockFunctions = this.m_Language.GetFunctions(new Tuple<Block, List<SyntaxAnalyserCodeElement>>(l_Block, l_Elements), _ProgramContext);
                if (l_BlockFunctions != null)
                {
                    l_Functions.AddRange(l_BlockFunctions);
                }
            }

            if (this.m_Language.SyntaxErrors != null)
            {
                this.Errors.AddRange(this.m_Language.SyntaxErrors);
                this.m_Language.SyntaxErrors.Clear();
            }

            return l_Functions;
        }
    }
}
