using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// The position parameters SwissDT26_6NCEISO.LoadFunctionParameters.cs tests before it sets the default of each cut setting, one per setting,
    /// of the setting's type, kept as plain data (nothing sets them, so each default applies).
    /// </summary>
    public partial class VariableInitializationCut
    {
        public FunctionParameter<int> MaximumCentrifugalforcePosition { get; set; }
        public FunctionParameter<double> MaximumCentrifugalAccelerationPercentagePosition { get; set; }
        public FunctionParameter<double> DwellTimePosition { get; set; }
        public FunctionParameter<double> MaximumBarLengthPosition { get; set; }
        public FunctionParameter<double> MinumumWorkPieceLengthBeforeCutPosition { get; set; }
        public FunctionParameter<double> PreStockDiameterPosition { get; set; }
        public FunctionParameter<double> AutoCalculationSelecionPosition { get; set; }
        public FunctionParameter<double> TighteningTamountPosition { get; set; }
        public FunctionParameter<double> GripApproachLenghtPosition { get; set; }
        public FunctionParameter<double> GearSelectPosition { get; set; }
    }
}
