// Members the PtoLanguageBase parts (PtoLanguageBase.cs, .ProgramVariablesAndToolParameters.cs, .GAuxFunctionsAndThreadingMove.cs) call on the language that it does not declare.
// Targets not determined (each throws NotSupportedException): MaximumRoadBookSubprogram.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase
    {
        /// <summary>Syntax errors of the language (<see cref="ISOLanguageBase.SyntaxErrors"/>), as the M code treatment adds to them.</summary>
        protected IList<SyntaxException> Exceptions
        {
            get { return this.SyntaxErrors; }
        }

        /// <summary>Syntax errors of the language (<see cref="ISOLanguageBase.SyntaxErrors"/>), as the threading move decoder adds to them.</summary>
        protected IList<SyntaxException> Errors
        {
            get { return this.SyntaxErrors; }
        }

        /// <summary>Sign the dialect gives the A axis in tool settings; a tool set function is signed when it is above zero (0 until set).</summary>
        public int WithAAxisSign { get; set; }

        /// <summary>Highest subprogram number of the road book, up to which the program variables are set up.</summary>
        protected virtual int MaximumRoadBookSubprogram()
        {
            throw new NotSupportedException("MaximumRoadBookSubprogram: target not determined");
        }

        /// <summary>The language itself, whose tool set decoder (<see cref="SetToolSetFunctionValues_PTO"/>) fills a tool set function.</summary>
        private PtoLanguageBase ToolSetparameters
        {
            get { return this; }
        }

        /// <summary>Reads the tool set words of the block into the function (<see cref="DecodeGeometryTool"/>).</summary>
        private void SetToolSetFunctionValues_PTO(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, ProgramContext _ProgramContext)
        {
            this.DecodeGeometryTool(_Function, _CodeElements, _ProgramContext);
        }
    }
}
