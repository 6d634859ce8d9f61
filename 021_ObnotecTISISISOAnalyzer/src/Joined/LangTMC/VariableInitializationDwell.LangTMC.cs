// Throwing (target not determined): VariableInitializationDwell.__paramVarNameX, __paramVarNameU, __paramVarNameP, __paramVarNameS.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// What the TMC decoder of the dwell initialisation (TMCISOLanguageBase.DwellAndIntegerVariableInitialization.cs) records on the function: the code
    /// element each letter was read from, that the letter was given, and the names of the context variables a letter
    /// falls back to (not part of the source).
    /// </summary>
    public partial class VariableInitializationDwell
    {
        /// <summary>The code element X was read from.</summary>
        public CodeElement ParameterX { get; set; }

        /// <summary>The code element U was read from.</summary>
        public CodeElement ParameterU { get; set; }

        /// <summary>The code element P was read from.</summary>
        public CodeElement ParameterP { get; set; }

        /// <summary>The code element S was read from.</summary>
        public CodeElement ParameterSS { get; set; }

        /// <summary>X was given on the line.</summary>
        public bool XParameterAsigned { get; private set; }

        /// <summary>U was given on the line.</summary>
        public bool UParameterAsigned { get; private set; }

        /// <summary>P was given on the line.</summary>
        public bool IntegerPParameterAsigned { get; private set; }

        /// <summary>S was given on the line.</summary>
        public bool SSParameterAsigned { get; private set; }

        public void SetXParameterAsigned() { this.XParameterAsigned = true; }

        public void SetUParameterAsigned() { this.UParameterAsigned = true; }

        public void SetIntegerPParameterAsigned() { this.IntegerPParameterAsigned = true; }

        public void SetSSParameterAsigned() { this.SSParameterAsigned = true; }

        /// <summary>Name of the context variable X falls back to.</summary>
        public static string __paramVarNameX { get { throw new NotSupportedException("VariableInitializationDwell.__paramVarNameX: target not determined"); } }

        /// <summary>Name of the context variable U falls back to.</summary>
        public static string __paramVarNameU { get { throw new NotSupportedException("VariableInitializationDwell.__paramVarNameU: target not determined"); } }

        /// <summary>Name of the context variable P falls back to.</summary>
        public static string __paramVarNameP { get { throw new NotSupportedException("VariableInitializationDwell.__paramVarNameP: target not determined"); } }

        /// <summary>Name of the context variable S falls back to.</summary>
        public static string __paramVarNameS { get { throw new NotSupportedException("VariableInitializationDwell.__paramVarNameS: target not determined"); } }
    }
}
