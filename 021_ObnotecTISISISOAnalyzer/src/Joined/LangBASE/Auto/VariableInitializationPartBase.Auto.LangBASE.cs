using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the VariableInitializationPartBase that it does not declare.</summary>
    public abstract partial class VariableInitializationPartBase
    {
        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> VBSAxis { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSClosingSpeed { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSDotedEdge { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> VBSEdge { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSMinimumForce { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSReactionTime { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSStrategy { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSUse { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationPartBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VBSWorkAngle { get; set; }
    }
}
