// Throwing (target not determined): VariableInitializationElement.__paramVarNameH, __paramVarNameT, __paramVarNameD.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// What the TMC decoder of the element initialisation (TMCISOLanguageBase.DwellAndIntegerVariableInitialization.cs) records on the function: the code
    /// element each letter was read from, that the letter was given, and the names of the context variables a letter
    /// falls back to (not part of the source).
    /// </summary>
    public partial class VariableInitializationElement
    {
        /// <summary>The code element H was read from.</summary>
        public CodeElement ParameterH { get; set; }

        /// <summary>The code element T was read from.</summary>
        public CodeElement ParameterT { get; set; }

        /// <summary>The code element D was read from.</summary>
        public CodeElement ParameterD { get; set; }

        /// <summary>H was given on the line.</summary>
        public bool HParameterAsigned { get; private set; }

        /// <summary>T was given on the line.</summary>
        public bool TParameterAsigned { get; private set; }

        /// <summary>D was given on the line.</summary>
        public bool IntegerDParameterAsigned { get; private set; }

        public void SetHParameterAsigned() { this.HParameterAsigned = true; }

        public void SetTParameterAsigned() { this.TParameterAsigned = true; }

        public void SetIntegerDParameterAsigned() { this.IntegerDParameterAsigned = true; }

        /// <summary>Name of the context variable H falls back to.</summary>
        public static string __paramVarNameH { get { throw new NotSupportedException("VariableInitializationElement.__paramVarNameH: target not determined"); } }

        /// <summary>Name of the context variable T falls back to.</summary>
        public static string __paramVarNameT { get { throw new NotSupportedException("VariableInitializationElement.__paramVarNameT: target not determined"); } }

        /// <summary>Name of the context variable D falls back to.</summary>
        public static string __paramVarNameD { get { throw new NotSupportedException("VariableInitializationElement.__paramVarNameD: target not determined"); } }
    }
}
