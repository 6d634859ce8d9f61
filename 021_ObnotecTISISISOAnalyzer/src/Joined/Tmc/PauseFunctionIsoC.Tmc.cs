using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>Values the TMC functions give the pause they compose.</summary>
    public partial class PauseFunctionIsoC
    {
        /// <summary>Stop function (M code) the pause is made explicit with.</summary>
        public FunctionParameter<int> PauseFunctionExplicit { get; set; }

        /// <summary>Duration the pause is locked to (<see cref="Duration"/>).</summary>
        public FunctionParameter<double> StopLocked
        {
            get { return this.Duration; }
        }

        /// <summary>Documentation the pause carries for the function that composes it.</summary>
        public System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.DocumentationElement> Documentation { get; } = new System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.DocumentationElement>();

        /// <summary>Adds documentation to the pause (<see cref="Documentation"/>).</summary>
        public void AddDocumentationElement(Obnotec.ISIS.ISOAnalyzer.Data.DocumentationElement _Element)
        {
            this.Documentation.Add(_Element);
        }
    }
}
