using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    /// <summary>Values the function classes keep on the CircularMoveFunction that it does not declare.</summary>
    public abstract partial class CircularMoveFunction
    {
        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ClearanceClearance { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PenetrationAllowance { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> RetractionOffset { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ThreadingCycleOption { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WeightCylinder { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public string IAxe { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public string JAxe { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public string KAxe { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter Riuvalue { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public string RiuvalueAxe { get; set; }
    }
}
