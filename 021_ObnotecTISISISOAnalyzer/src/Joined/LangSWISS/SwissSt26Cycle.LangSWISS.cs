// Parameters the SwissST26 dialect (SwissST26ISO) decodes for the ST26 cycles under names the cycles do not declare
// (the "...Variable" values and their "defined" tests): kept on the cycle as the decoder wrote them.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    public partial class TemperatureCompensationSensing
    {
        public FunctionParameter<double> PartToolZOffsetVariable { get; set; }
        public FunctionParameter<double> PickUpPositionYVariable { get; set; }
        public FunctionParameter<double> SensingDistanceXVariable { get; set; }
        public FunctionParameter<double> FeedingPositionXVariable { get; set; }
        public FunctionParameter<double> SensingDistanceYVariable { get; set; }
        public bool IsPartToolZOffsetVariableDefined { get { return this.PartToolZOffsetVariable != null; } }
        public bool IsPickUpPositionYVariableDefined { get { return this.PickUpPositionYVariable != null; } }
        public bool IsSensingDistanceXVariableDefined { get { return this.SensingDistanceXVariable != null; } }
        public bool IsFeedingPositionXVariableDefined { get { return this.FeedingPositionXVariable != null; } }
        public bool IsSensingDistanceYVariableDefined { get { return this.SensingDistanceYVariable != null; } }
    }

    public partial class PartVariables
    {
        public bool IsLoopCounterVariableDefined { get { return this.LoopCounterVariable != null; } }
        public bool IsDxIVariableDefined { get { return this.DxIVariable != null; } }
        public bool IsYiVariableDefined { get { return this.YiVariable != null; } }
        public bool IsPart3XVariableDefined { get { return this.Part3XVariable != null; } }
        public bool IsPart3YVariableDefined { get { return this.Part3YVariable != null; } }
        public bool IsPart3ZVariableDefined { get { return this.Part3ZVariable != null; } }
        public bool IsUnloadingZoneXVersion2VariableDefined { get { return this.UnloadingZoneXVersion2Variable != null; } }
        public bool IsBarrelFloorStopVariableDefined { get { return this.BarrelFloorStopVariable != null; } }
        public bool IsMaximumNumberFillingsVariableDefined { get { return this.MaximumNumberFillingsVariable != null; } }
        public bool IsNumberFillingsVariableDefined { get { return this.NumberFillingsVariable != null; } }
        public bool IsParameterDVariableDefined { get { return this.ParameterDVariable != null; } }
        public bool IsParameterVVariableDefined { get { return this.ParameterVVariable != null; } }
        public bool IsParameterWVariableDefined { get { return this.ParameterWVariable != null; } }
        public FunctionParameter<int> LoopCounterVariable { get; set; }
        public void SetLoopCounterVariableValue(FunctionParameter<int> _Value) { this.LoopCounterVariable = _Value; }
        public FunctionParameter<double> DxIVariable { get; set; }
        public void SetDxIVariableValue(FunctionParameter<double> _Value) { this.DxIVariable = _Value; }
        public FunctionParameter<double> YiVariable { get; set; }
        public void SetYiVariableValue(FunctionParameter<double> _Value) { this.YiVariable = _Value; }
        public FunctionParameter<double> Part3XVariable { get; set; }
        public void SetPart3XVariableValue(FunctionParameter<double> _Value) { this.Part3XVariable = _Value; }
        public FunctionParameter<double> Part3YVariable { get; set; }
        public void SetPart3YVariableValue(FunctionParameter<double> _Value) { this.Part3YVariable = _Value; }
        public FunctionParameter<double> Part3ZVariable { get; set; }
        public void SetPart3ZVariableValue(FunctionParameter<double> _Value) { this.Part3ZVariable = _Value; }
        public FunctionParameter<double> UnloadingZoneXVersion2Variable { get; set; }
        public void SetUnloadingZoneXVersion2VariableValue(FunctionParameter<double> _Value) { this.UnloadingZoneXVersion2Variable = _Value; }
        public FunctionParameter<double> BarrelFloorStopVariable { get; set; }
        public void SetBarrelFloorStopVariableValue(FunctionParameter<double> _Value) { this.BarrelFloorStopVariable = _Value; }
        public FunctionParameter<double> MaximumNumberFillingsVariable { get; set; }
        public void SetMaximumNumberFillingsVariableValue(FunctionParameter<double> _Value) { this.MaximumNumberFillingsVariable = _Value; }
        public FunctionParameter<int> NumberFillingsVariable { get; set; }
        public void SetNumberFillingsVariableValue(FunctionParameter<int> _Value) { this.NumberFillingsVariable = _Value; }
        public FunctionParameter<double> ParameterDVariable { get; set; }
        public void SetParameterDVariableValue(FunctionParameter<double> _Value) { this.ParameterDVariable = _Value; }
        public FunctionParameter<double> ParameterVVariable { get; set; }
        public void SetParameterVVariableValue(FunctionParameter<double> _Value) { this.ParameterVVariable = _Value; }
        public FunctionParameter<double> ParameterWVariable { get; set; }
        public void SetParameterWVariableValue(FunctionParameter<double> _Value) { this.ParameterWVariable = _Value; }
    }

    public partial class PartFeeding
    {
        public FunctionParameter<double> PickUpPositionYVariable { get; set; }
        public FunctionParameter<double> FeedingPositionXVariable { get; set; }
        public FunctionParameter<double> FeedingPositionYVariable { get; set; }
        public FunctionParameter<double> CloseComponentInPositiveXDirectionValue { get; set; }
        public FunctionParameter<double> ParameterGVariable { get; set; }
        public bool IsPickUpPositionYVariabled { get { return this.PickUpPositionYVariable != null; } }
        public bool IsFeedingPositionXVariabled { get { return this.FeedingPositionXVariable != null; } }
        public bool IsFeedingPositionYVariabled { get { return this.FeedingPositionYVariable != null; } }
        public bool IsCloseComponentInPositiveXDirectionVariabled { get { return this.CloseComponentInPositiveXDirectionValue != null; } }
        public bool IsParameterGVariabled { get { return this.ParameterGVariable != null; } }
    }

    public partial class EndOfBarTest
    {
        public FunctionParameter<double> SensingDistanceXVariable { get; set; }
        public FunctionParameter<double> FeedingAxisZVariable { get; set; }
        public FunctionParameter<double> FeedingPositionYVariable { get; set; }
        public FunctionParameter<double> OldTransferDiameterVariable { get; set; }
        public FunctionParameter<double> BarEndWarningRetractPositionYVariable { get; set; }
        public FunctionParameter<double> PartFeedStopDistanceVariable { get; set; }
        public FunctionParameter<double> BarEndWarningFeedStopDistanceVariable { get; set; }
        public FunctionParameter<double> PartFeedStopDistanceFromWithdrawalPositionVariable { get; set; }
        public FunctionParameter<double> ParameterLVariable { get; set; }
        public FunctionParameter<double> ParameterWVariable { get; set; }
        public bool IsSensingDistanceXVariabled { get { return this.SensingDistanceXVariable != null; } }
        public bool IsFeedingAxisZVariabled { get { return this.FeedingAxisZVariable != null; } }
        public bool IsFeedingPositionYVariabled { get { return this.FeedingPositionYVariable != null; } }
        public bool IsOldTransferDiameterVariabled { get { return this.OldTransferDiameterVariable != null; } }
        public bool IsBarEndWarningRetractPositionYVariabled { get { return this.BarEndWarningRetractPositionYVariable != null; } }
        public bool IsPartFeedStopDistanceVariabled { get { return this.PartFeedStopDistanceVariable != null; } }
        public bool IsBarEndWarningFeedStopDistanceVariabled { get { return this.BarEndWarningFeedStopDistanceVariable != null; } }
        public bool IsPartFeedStopDistanceFromWithdrawalPositionVariabled { get { return this.PartFeedStopDistanceFromWithdrawalPositionVariable != null; } }
        public bool IsParameterLVariabled { get { return this.ParameterLVariable != null; } }
        public bool IsParameterWVariabled { get { return this.ParameterWVariable != null; } }
    }

    public partial class InitialCutting
    {
        public FunctionParameter<double> RetractionXVariable { get; set; }
        public bool IsRetractionXVariableDefined { get { return this.RetractionXVariable != null; } }
    }

    public partial class PartPickOff
    {
        public FunctionParameter<double> FeedingPositionZVariable { get; set; }
        public bool IsFeedingPositionZVariabled { get { return this.FeedingPositionZVariable != null; } }
    }

    public partial class PositionCutting
    {
        public FunctionParameter<double> PickUpPositionYVariable { get; set; }
        public bool IsPickUpPositionYVariabled { get { return this.PickUpPositionYVariable != null; } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26
{
    public partial class ToolSetFunction
    {
        public bool Principal { get; set; }
        public CodeElement RightOperand { get; set; }
        public FunctionParameter<int> Id { get; set; }
        public FunctionParameter<int> ToolGeometryX { get; set; }
        public bool IsToolGeometryXDefined { get { return this.ToolGeometryX != null; } }
    }
}
