
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the LinearMoveFunction that it does not declare.</summary>
    public abstract partial class LinearMoveFunction
    {
        /// <summary>Value the function classes keep on the LinearMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool HasBody { get; set; }

        /// <summary>Value the function classes keep on the LinearMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool HasChamferRadius { get; set; }
    }
}
