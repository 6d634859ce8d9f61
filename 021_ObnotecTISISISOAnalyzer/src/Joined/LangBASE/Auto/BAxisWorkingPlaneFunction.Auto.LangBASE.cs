using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the BAxisWorkingPlaneFunction that it does not declare.</summary>
    public partial class BAxisWorkingPlaneFunction
    {
        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> OutputPlane { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int OutputPlaneSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> WObliquePlanePXDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlanePXDefinitionSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> WObliquePlaneWYDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlaneWYDefinitionSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> WObliquePlaneXDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> WObliquePlaneYDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlaneYDefinitionSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> WObliquePlaneYIndependentDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlaneYIndependentDefinitionSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> WObliquePlaneYPolarInclinationDefDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlaneYPolarInclinationDefDefinitionSpecified { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> WObliquePlaneZPolarInclinationDefDefinition { get; set; }

        /// <summary>Value the function classes keep on the BAxisWorkingPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WObliquePlaneZPolarInclinationDefDefinitionSpecified { get; set; }
    }
}
