using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the ConstantSurfaceSpeedFunctionOFF that it does not declare.</summary>
    public partial class ConstantSurfaceSpeedFunctionOFF
    {
        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> A { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public bool AModified { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> B { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> C { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> D { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> E { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> F { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> H { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> I { get; set; }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFF (the dialects set or read it; nothing else declares it).</summary>
        public bool SpeedModified { get; set; }
    }
}
