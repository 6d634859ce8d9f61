using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Values the DECO dialects' axis-switching decoders keep on the freeing call that it does not declare (its declared
    /// parameters are the six axes and the synchronized channel).
    /// </summary>
    public partial class FreeAxisForSwitching
    {
        // EvoDECO10ISO_10.ApplyAxisSwitchingCodes.cs: start and destination position of each of the four channels, and whether the program wrote it
        public FunctionParameter<int> StartPositionC1 { get; set; }
        public FunctionParameter<int> StartPositionC2 { get; set; }
        public FunctionParameter<int> StartPositionC3 { get; set; }
        public FunctionParameter<int> StartPositionC4 { get; set; }
        public FunctionParameter<int> EndPositionC1 { get; set; }
        public FunctionParameter<int> EndPositionC2 { get; set; }
        public FunctionParameter<int> EndPositionC3 { get; set; }
        public FunctionParameter<int> EndPositionC4 { get; set; }
        public bool StartPositionPresenceC1 { get; set; }
        public bool StartPositionPresenceC2 { get; set; }
        public bool StartPositionPresenceC3 { get; set; }
        public bool StartPositionPresenceC4 { get; set; }
        public bool EndPositionPresenceC1 { get; set; }
        public bool EndPositionPresenceC2 { get; set; }
        public bool EndPositionPresenceC3 { get; set; }
        public bool EndPositionPresenceC4 { get; set; }

        // EvoDECO16ISO_10.ApplyAxisSwitchingCodes.cs: the axes called forward and backward in the program flow
        public FunctionParameter<int> AAxisInProgramFlow { get; set; }
        public FunctionParameter<int> MAAxisInProgramFlow { get; set; }
        public FunctionParameter<int> BAxisInProgramFlow { get; set; }
        public FunctionParameter<int> MABAxisInProgramFlow { get; set; }
        public FunctionParameter<int> CAxisInProgramFlow { get; set; }
        public FunctionParameter<int> MACAxisInProgramFlow { get; set; }
        public FunctionParameter<int> YAxisInProgramFlow { get; set; }
    }
}
