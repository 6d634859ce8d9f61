using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the PartIdentificationGraving that it does not declare.</summary>
    public partial class PartIdentificationGraving
    {
        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> TMCPByteField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> TMCPCharField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPCharStringField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> TMCPDateValueField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPDateWord2WithPrintTypeField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPDateWord2WithoutPrintTypeField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPDateWord4Field { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> TMCPDayMonthIdField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> TMCPIntegerField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPRealField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPRealFieldInscriptions { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPSectorNumberField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPStubNumberField { get; set; }

        /// <summary>Value the function classes keep on the PartIdentificationGraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TMCPTubeCapacityIndexField { get; set; }
    }
}
