// Names SwissDT26NCE_SISO.EndOfBarTest.cs (PELDANIX part; EndOfBarTest, which no decoder table names) uses that stand nowhere: the
// axis positions, sequence number and G number of a function, and the running context's per-instance values. Nothing
// shows where a function keeps them or how the context holds them: each of these members throws (target not
// determined). Childs is the wrapped code element, as the other names of SyntaxAnalyserCodeElement.Language.cs.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO
    {
        /// <summary>Tests the function against the running sub-scope (SwissDT26NCE_SISO.LanguageSpecificGFunctions.cs); the test is not shown.</summary>
        private void TestInSubScope(IInterpretableFunction _Function, ProgramContext _Context)
        {
            throw new NotSupportedException("SwissDT26NCE_SISO.TestInSubScope: target not determined");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary><see cref="CodeElement"/> under the name SwissDT26NCE_SISO.LanguageSpecificGFunctions.cs uses.</summary>
        public CodeElement Childs { get { return this.CodeElement; } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>The X, Y, Z, U and V positions a function's block gives (SwissDT26NCE_SISO.LanguageSpecificGFunctions.cs).</summary>
    public class AxePositionValues
    {
        public AxePositionValue X { get; set; }
        public AxePositionValue Y { get; set; }
        public AxePositionValue Z { get; set; }
        public AxePositionValue U { get; set; }
        public AxePositionValue V { get; set; }
    }

    /// <summary>One axis position: the decoded parameter, compared by its value.</summary>
    public class AxePositionValue
    {
        public AxePositionValue(FunctionParameter<double> _Parameter)
        {
            this.Parameter = _Parameter;
        }

        public FunctionParameter<double> Parameter { get; }

        public static implicit operator AxePositionValue(FunctionParameter<double> _Parameter)
        {
            return new AxePositionValue(_Parameter);
        }

        public static implicit operator double(AxePositionValue _Position)
        {
            return _Position.Parameter.Value;
        }
    }

    public static class InterpretableFunctionPositions
    {
        extension(IInterpretableFunction _Function)
        {
            public AxePositionValues AxePosition
            {
                get { throw new NotSupportedException("IInterpretableFunction.AxePosition: target not determined"); }
            }

            public FunctionParameter<int> SequenceNumber
            {
                get { throw new NotSupportedException("IInterpretableFunction.SequenceNumber: target not determined"); }
                set { throw new NotSupportedException("IInterpretableFunction.SequenceNumber: target not determined"); }
            }

            public FunctionParameter<int> NgFonction
            {
                get { throw new NotSupportedException("IInterpretableFunction.NgFonction: target not determined"); }
                set { throw new NotSupportedException("IInterpretableFunction.NgFonction: target not determined"); }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>Whether the running context holds the named value for the function (SwissDT26NCE_SISO.LanguageSpecificGFunctions.cs); not shown.</summary>
        public bool TestThisInstanceRessource<T>(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, string _Name)
        {
            throw new NotSupportedException("ProgramContext.TestThisInstanceRessource: target not determined");
        }

        /// <summary>The named value the running context holds (SwissDT26NCE_SISO.LanguageSpecificGFunctions.cs); not shown.</summary>
        public FunctionParameter<T> GetThisInstanceRessource<T>(string _Name)
        {
            throw new NotSupportedException("ProgramContext.GetThisInstanceRessource: target not determined");
        }
    }
}
