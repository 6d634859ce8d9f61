using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>
    /// The M-code function as the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs) builds it: from the M codes of a
    /// block and the text of the M code before them, holding the device function the codes call.
    /// </summary>
    public partial class MCodeFunction
    {
        /// <summary>Function for the M codes of a block, bound to the first of them.</summary>
        public MCodeFunction(List<CodeElement> _MCodes, string _PreviousMCode, ProgramContext _ProgramContext, bool _IsNested)
            : this()
        {
            this.MCodes = _MCodes;
            this.CodeElement = _MCodes.Count > 0 ? _MCodes[0] : null;
            this.PreviousMCode = _PreviousMCode;
            this.ProgramContext = _ProgramContext;
            this.IsNested = _IsNested;
        }

        /// <summary>Function for one M code, bound to it.</summary>
        public MCodeFunction(CodeElement _MCode, string _PreviousMCode, ProgramContext _ProgramContext)
            : this(new List<CodeElement> { _MCode }, _PreviousMCode, _ProgramContext, false)
        {
        }

        /// <summary>The M codes the function was built from.</summary>
        public List<CodeElement> MCodes { get; private set; }

        /// <summary>Text of the M code written before the function's M codes ("" when there is none).</summary>
        public string PreviousMCode { get; private set; }

        /// <summary>Context of the program the function was built in.</summary>
        public ProgramContext ProgramContext { get; private set; }

        /// <summary>Whether the block of the M codes is nested (its nesting level is not 1).</summary>
        public bool IsNested { get; private set; }

        /// <summary>The functions the M codes call.</summary>
        public List<IInterpretableFunction> CalledFunctions { get; } = new List<IInterpretableFunction>();

        /// <summary>Adds a function the M codes call (<see cref="CalledFunctions"/>).</summary>
        public void AddFunction(IInterpretableFunction _Function)
        {
            this.CalledFunctions.Add(_Function);
        }
    }
}
