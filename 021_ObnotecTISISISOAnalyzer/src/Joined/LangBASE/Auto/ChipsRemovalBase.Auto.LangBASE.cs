using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    /// <summary>Values the function classes keep on the ChipsRemovalBase that it does not declare.</summary>
    public abstract partial class ChipsRemovalBase
    {
        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ChipRemovalWatchdog { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ChipsProcessConfirmation { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> EncodeSideExternalCoverCornerColorMax { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> EncodeSideExternalCoverCornerColorMin { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> EncodeSideInternalCoverCornerColorMax { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> EncodeSideInternalCoverCornerColorMin { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public int KSDI { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> PrintingSideChipsTailThreshold { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PrintingSideCoverCornerColorMax { get; set; }

        /// <summary>Value the function classes keep on the ChipsRemovalBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PrintingSideCoverCornerColorMin { get; set; }
    }
}
