using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart
{
    /// <summary>The initial opening angle the G800 decoder (TMCISOLanguageBase.DecodeG800Function.cs) gives the variable initialisation, or its default.</summary>
    public partial class VariableInitializationPart
    {
        public FunctionParameter<double> GoASInitialOpeningAngle { get; set; }
    }
}
