// Generated (plainauto.py) and reviewed: values the Swiss dialects' decoders store on function classes under names the
// classes do not declare, kept on the class as the decoder wrote them; members whose work the call sites do not show throw.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G947_PP_ManagementProbes
    {
        // TODO prop LocalVariables ['.Add'] | SwissDT26NCE_5TWISO.MAuxFunctionsAndToolParameters.cs:29 cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217), G
        public FunctionParameter<int> LeftRightPalping { get; set; }
        // TODO prop LeftRightPalping_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:33 m.LeftRightPalping_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> FrontRearPalping { get; set; }
        // TODO prop FrontRearPalping_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:38 m.FrontRearPalping_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> ICGLinePalping { get; set; }
        // TODO prop ICGLinePalping_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:43 m.ICGLinePalping_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> Degrees { get; set; }
        // TODO prop Degrees_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:48 m.Degrees_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> SimultaneousManagementExtremeDecimalProbeEnabled { get; set; }
        public FunctionParameter<int> SimultaneousManagementLoadCellEnabled { get; set; }
        public FunctionParameter<int> SimultaneousManagementFunctionPiecesCounterEnabled { get; set; }
    }

    public partial class G948_PP_ManagementHFSpindles
    {
        // TODO prop LocalVariables ['.Add'] | SwissDT26NCE_5TWISO.MAuxFunctionsAndToolParameters.cs:74 cycle.LocalVariables.Add(SyntaxAnalyzer.Data.ProgramContext.GetLocalized(217), G
        public FunctionParameter<int> FreeRotation { get; set; }
        // TODO prop FreeRotation_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:71 m.FreeRotation_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> Angle { get; set; }
        // TODO prop Angle_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:76 m.Angle_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> O9092_G0 { get; set; }
        // TODO prop O9092_G0_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:81 m.O9092_G0_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> CSref_X { get; set; }
        public FunctionParameter<int> CSref_Z { get; set; }
        // TODO prop CSref_Z_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:86 m.CSref_Z_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> CSref_CPolar { get; set; }
        // TODO prop CSref_CPolar_DefaultValue ['set:!'] | SwissDT13HP_ISO_A.ProbeAndHFSpindleManagement.cs:91 m.CSref_CPolar_DefaultValue = parameter.Value.First().DefaultValue;
        public FunctionParameter<int> SimultaneousManagementExtremeDecimalProbeEnabled { get; set; }
        public FunctionParameter<int> SimultaneousManagementLoadCellEnabled { get; set; }
        public FunctionParameter<int> IdentificationSecondProgramCodes { get; set; }
        public FunctionParameter<int> SimultaneousManagementExpelSlideCommandEnabled { get; set; }
    }

    public partial class G949_PP_ManagementUserSocket
    {
        public FunctionParameter<int> PA { get; set; }
        public FunctionParameter<int> PB { get; set; }
        public FunctionParameter<int> PC { get; set; }
        public FunctionParameter<int> P1 { get; set; }
        public FunctionParameter<int> P2 { get; set; }
        public FunctionParameter<int> P3 { get; set; }
        public FunctionParameter<int> P4 { get; set; }
        public FunctionParameter<int> P5 { get; set; }
        public FunctionParameter<int> P6 { get; set; }
        public FunctionParameter<int> P7 { get; set; }
        public FunctionParameter<int> P8 { get; set; }
        public FunctionParameter<int> P11 { get; set; }
        public FunctionParameter<int> P12 { get; set; }
        public FunctionParameter<int> P13 { get; set; }
        public FunctionParameter<int> P15 { get; set; }
        public FunctionParameter<int> P16 { get; set; }
        public FunctionParameter<int> P18 { get; set; }
        public FunctionParameter<int> P19 { get; set; }
        public FunctionParameter<double> P22 { get; set; }
        public FunctionParameter<int> P24 { get; set; }
        public FunctionParameter<int> P25 { get; set; }
        public FunctionParameter<int> P26 { get; set; }
        public FunctionParameter<int> P27 { get; set; }
        public FunctionParameter<int> P28 { get; set; }
        public FunctionParameter<int> P36 { get; set; }
        public void SetPropertyWithoutValidation(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new System.NotSupportedException("G949_PP_ManagementUserSocket.SetPropertyWithoutValidation: target not determined"); }
        public void SetPropertyWithoutValidation(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new System.NotSupportedException("G949_PP_ManagementUserSocket.SetPropertyWithoutValidation: target not determined"); }
    }

    public partial class G945_PP_DT_CleaningBackSpindleManagement
    {
        public FunctionParameter<int> LeftChuckEjectorEnable { get; set; }
        public FunctionParameter<int> RightChuckEjectorEnable { get; set; }
        public FunctionParameter<double> XAxisSpindlePeckTime { get; set; }
        // TODO prop W ['.Set'] | SwissDT13_5ISO.cs:317 _Code.W.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop V ['.Set'] | SwissDT13_5ISO.cs:329 _Code.V.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop S ['.Set'] | SwissDT13_5ISO.cs:335 _Code.S.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop P ['.Set'] | SwissDT13_5ISO.cs:341 _Code.P.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop L ['.Set'] | SwissDT13_5ISO.cs:348 _Code.L.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackP
        // TODO prop R ['.Set'] | SwissDT13_5ISO.cs:354 _Code.R.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackP
        // TODO prop FunctionParameters ['[]'] | SwissDT13S_ISO_C.cs:266 func.FunctionParameters["MOT"] = GetFunctionParameter<int>(param.Value, param.Va
    }

    public partial class G907_PP_ManagementAxis
    {
        public void Register(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new System.NotSupportedException("G907_PP_ManagementAxis.Register: target not determined"); }
        public void Register(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new System.NotSupportedException("G907_PP_ManagementAxis.Register: target not determined"); }
        public void AddChange(int _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new System.NotSupportedException("G907_PP_ManagementAxis.AddChange: target not determined"); }
        public void AddChange(int _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new System.NotSupportedException("G907_PP_ManagementAxis.AddChange: target not determined"); }
    }

    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        public void SetParameterValue(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1, bool _A2) { throw new System.NotSupportedException("G908_PP_BASE_ASIA_CoolantManagement.SetParameterValue: target not determined"); }
        // TODO prop HasCoolantOff ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:38 function1.HasCoolantOff.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasCoolantOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:45 function1.HasCoolantOn.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasBlowCoolantOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:50 function1.HasBlowCoolantOn.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasCoolantMistOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:55 function1.HasCoolantMistOn.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasCoolantOutOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:60 function1.HasCoolantOutOn.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasCoolantInnOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:65 function1.HasCoolantInnOn.SetValue(item.Value.First().UIParameterValue, true);
        // TODO prop HasMinimumLubricationOn ['.SetValue'] | SwissDT32_5ISO_A.CoolantManagement.cs:70 function1.HasMinimumLubricationOn.SetValue(item.Value.First().UIParameterValue, 
        // TODO prop W ['.Set'] | SwissDT13_5ISO.cs:241 _Code.W.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop H ['.Set'] | SwissDT13_5ISO.cs:253 _Code.H.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop P ['.Set'] | SwissDT13_5ISO.cs:259 _Code.P.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop F ['.Set'] | SwissDT13_5ISO.cs:265 _Code.F.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop T ['.Set'] | SwissDT13_5ISO.cs:271 _Code.T.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop U ['.Set'] | SwissDT13_5ISO.cs:277 _Code.U.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackPara
        // TODO prop Motors ['.CoolingAux01', '.CoolingAux02', '.CoolingAux03', '.CoolingAux04', '.MachiningCoolant'] | SwissDT26SII_ISO_A.AppendCoolantCommands.cs:39 instance.Motors.MachiningCoolant.Enabled |= (currentParameter.Value.First().Valu
        public bool LubricationEnabled { get; set; }
        public bool ChipEvacuationEnabled { get; set; }
        public bool GrossChipEvacuationEnabled { get; set; }
        // TODO prop FunctionParameters ['[]'] | SwissDT13S_ISO_C.cs:185 func.FunctionParameters["C"] = GetFunctionParameter<int>(param.Value, param.Valu
    }

    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        // TODO prop S ['.Set'] | SwissDT13_5ISO.cs:298 _Code.S.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackP
        // TODO prop FunctionParameters ['[]'] | SwissDT13S_ISO_C.cs:241 func.FunctionParameters["SUD"] = GetFunctionParameter<int>(param.Value, param.Va
        /// <summary>Whether a parameter is stored under the name (<see cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase.Parameters"/>).</summary>
        public bool IsDefined(string _A0) { return this.Parameters != null && this.Parameters.ContainsKey(_A0); }
    }

    public partial class G700_PP_DecenteredMovementPolygoningXYZC
    {
        /// <summary>Whether a parameter is stored under the name (<see cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase.Parameters"/>).</summary>
        public bool IsDefined(string _A0) { return this.Parameters != null && this.Parameters.ContainsKey(_A0); }
    }

    public partial class G908_PP_SwissNano_CoolantManagement
    {
        /// <summary>Whether a parameter is stored under the name (<see cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase.Parameters"/>).</summary>
        public bool IsDefined(string _A0) { return this.Parameters != null && this.Parameters.ContainsKey(_A0); }
        public bool IsDefined(object _A0) { throw new System.NotSupportedException("G908_PP_SwissNano_CoolantManagement.IsDefined: target not determined"); }
    }

    public partial class G945_PP_SwissNano_CleaningBackSpindleManagement
    {
        /// <summary>Whether a parameter is stored under the name (<see cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase.Parameters"/>).</summary>
        public bool IsDefined(string _A0) { return this.Parameters != null && this.Parameters.ContainsKey(_A0); }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public partial class PositionCutting
    {
        public string UseLanguageSpecificDecimalConversion { get; set; }
        public DecodedParameter<double> X { get; set; }
        public FunctionParameter<double> AngleOfCutting { get; set; }
        // TODO prop UsedCodeElements ['.Add'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:29 _PositionCutting.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation()
        public void SetDefaultC(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("PositionCutting.SetDefaultC: target not determined"); }
        public void SetDefaultC(object _A0) { throw new System.NotSupportedException("PositionCutting.SetDefaultC: target not determined"); }
        // TODO prop ProgrammingStationCodeElement ['arg?'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:44 _CodeElement.Value.First().UsedBy.Add(_PositionCutting.ProgrammingStationCodeEle
        public object GetDefaultC() { throw new System.NotSupportedException("PositionCutting.GetDefaultC: target not determined"); }
        public FunctionParameter<double> PositionOfCuttingExit { get; set; }
        public int MacroID { get; set; }
        public FunctionParameter<double> IC { get; set; }
        // TODO prop FunctionOption ['set:!'] | SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:73 initialCuttingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishin
        public FunctionParameter<double> XCoordinate { get; set; }
        public DecodedParameter<double> PartLength { get; set; }
        public bool PartLengthPresent { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class VariableInitializationPartBase
    {
        public FunctionParameter<double> FeedratesCornering { get; set; }
        public FunctionParameter<double> CorneringFeedrateOverride { get; set; }
        public FunctionParameter<double> VelocityFeedForwardControl { get; set; }
        public FunctionParameter<double> VelocityDependentMachineErrorCompensationLimit { get; set; }
        public FunctionParameter<double> GeomProgVelocityFeedForwardControl { get; set; }
        public FunctionParameter<double> AccelerationFeedForwardControl { get; set; }
        public FunctionParameter<double> GeomProgAccelerationFeedForwardControl { get; set; }
        public FunctionParameter<int> VelocityDependentMachineCompensationOption { get; set; }
        public FunctionParameter<int> VelocityDependentMachineCompensationAxisOption { get; set; }
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_X { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_X_Present ['set:!'] | SwissDT32_5ISO_A.cs:41 initializeFunction.WCSDistance_ZcomponentOffset_X_Present = item.Value.First().I
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_XAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_XAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:47 initializeFunction.WCSDistance_ZcomponentOffset_XAxis_Present = item.Value.First
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_YAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_YAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:53 initializeFunction.WCSDistance_ZcomponentOffset_YAxis_Present = item.Value.First
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_ZAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_ZAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:60 initializeFunction.WCSDistance_ZcomponentOffset_ZAxis_Present = item.Value.First
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_AAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_AAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:66 initializeFunction.WCSDistance_ZcomponentOffset_AAxis_Present = item.Value.First
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_BAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_BAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:72 initializeFunction.WCSDistance_ZcomponentOffset_BAxis_Present = item.Value.First
        public DecodedParameter<double> WCSDistance_ZcomponentOffset_CAxis { get; set; } = double.NaN;
        // TODO prop WCSDistance_ZcomponentOffset_CAxis_Present ['set:!'] | SwissDT32_5ISO_A.cs:78 initializeFunction.WCSDistance_ZcomponentOffset_CAxis_Present = item.Value.First
        public DecodedParameter<int> WCSSxDistanceZCompOffsetOffZero { get; set; } = int.MinValue;
        // TODO prop WCSSxDistanceZCompOffsetOffZero_Present ['set:!'] | SwissDT32_5ISO_A.cs:84 initializeFunction.WCSSxDistanceZCompOffsetOffZero_Present = item.Value.First().
        public DecodedParameter<int> WCSDxDistanceZCompOffsetOffZero { get; set; } = int.MinValue;
        // TODO prop WCSDxDistanceZCompOffsetOffZero_Present ['set:!'] | SwissDT32_5ISO_A.cs:90 initializeFunction.WCSDxDistanceZCompOffsetOffZero_Present = item.Value.First().
        public FunctionParameter<double> _SIIToolAppliancesZeroX { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroY { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroZ { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroC { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroA { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroB { get; set; }
        public FunctionParameter<double> _SIIToolAppliancesZeroW { get; set; }
        public FunctionParameter<int> _SIIToolAppliancesISOZeroI { get; set; }
        public FunctionParameter<int> _SIIToolAppliancesISOZeroJ { get; set; }
        public bool _SIIToolAppliancesZeroXHasValue { get; set; }
        public bool _SIIToolAppliancesZeroYHasValue { get; set; }
        public bool _SIIToolAppliancesZeroZHasValue { get; set; }
        public bool _SIIToolAppliancesZeroCHasValue { get; set; }
        public bool _SIIToolAppliancesZeroAHasValue { get; set; }
        public bool _SIIToolAppliancesZeroBHasValue { get; set; }
        public bool _SIIToolAppliancesZeroWHasValue { get; set; }
        public bool _SIIToolAppliancesISOZeroIHasValue { get; set; }
        public bool _SIIToolAppliancesISOZeroJHasValue { get; set; }
        public FunctionParameter<double> XM8 { get; set; }
        public FunctionParameter<double> XM9 { get; set; }
        public FunctionParameter<double> XM10 { get; set; }
        public FunctionParameter<double> XM11 { get; set; }
        public FunctionParameter<double> XM12 { get; set; }
        public FunctionParameter<double> XM13 { get; set; }
        public FunctionParameter<double> XM17 { get; set; }
        public FunctionParameter<int> XM18 { get; set; }
        public FunctionParameter<int> XM19 { get; set; }
    }

    public partial class ProgramInitialisationCounterSpindleChannel
    {
        public int PP { get; set; }
        public FunctionParameter<int> R { get; set; }
        public int NamedExpressionNumberZaX { get; set; }
        public FunctionParameter<int> ProgrammableExpressionNumber { get; set; }
        public void DecodeCorrections(object _A0) { throw new System.NotSupportedException("ProgramInitialisationCounterSpindleChannel.DecodeCorrections: target not determined"); }
        public FunctionParameter<int> PickWaitTime { get; set; }
        public bool TheMachinePartA6 { get; set; }
        public FunctionParameter<int> Group { get; set; }
        public void SetAngularFormat(int _A0) { throw new System.NotSupportedException("ProgramInitialisationCounterSpindleChannel.SetAngularFormat: target not determined"); }
        public FunctionParameter<int> MainSpindleType { get; set; }
        public bool MainSpindleTypeMPANumber { get; set; }
        public FunctionParameter<int> P969Parameter1 { get; set; }
        public FunctionParameter<int> KSpindle { get; set; }
    }

    public partial class InputOutputStateReading
    {
        public FunctionParameter<int> SISOSeq_PreparingForMachiningP1 { get; set; }
        public FunctionParameter<int> SISOSeq_PreparingForMachiningP2 { get; set; }
        public FunctionParameter<int> SISOSeq_PreparingForMachiningP3 { get; set; }
        public double SISOSeq_CuttingSpindle4XOffsetCompensation { get; set; }
        public double SISOSeq_CuttingSpindle3XOffsetCompensation { get; set; }
        public FunctionParameter<int> KindOfState { get; set; }
        public FunctionParameter<double> Q { get; set; }
        public FunctionParameter<double> R { get; set; }
        public DecodedParameter<int> BarFeedWaitingPosition { get; set; }
        public DecodedParameter<int> BarFeedPusherBackPosition { get; set; }
        public DecodedParameter<int> SpindlePositionForLiveToolTool1 { get; set; }
        public DecodedParameter<double> MachiningPositionForTool1OnCx3 { get; set; }
        public DecodedParameter<double> MachiningPositionForTool2OnCx3 { get; set; }
        public bool HasBarFeedWaitingPosition() { throw new System.NotSupportedException("InputOutputStateReading.HasBarFeedWaitingPosition: target not determined"); }
        public bool HasBarFeedPusherBackPosition() { throw new System.NotSupportedException("InputOutputStateReading.HasBarFeedPusherBackPosition: target not determined"); }
        public bool HasSpindlePositionForLiveToolTool1() { throw new System.NotSupportedException("InputOutputStateReading.HasSpindlePositionForLiveToolTool1: target not determined"); }
        public bool HasMachiningPositionForTool1OnCx3() { throw new System.NotSupportedException("InputOutputStateReading.HasMachiningPositionForTool1OnCx3: target not determined"); }
        public bool HasMachiningPositionForTool2OnCx3() { throw new System.NotSupportedException("InputOutputStateReading.HasMachiningPositionForTool2OnCx3: target not determined"); }
        public FunctionParameter<int> PersonalizedManagementInput { get; set; }
        public void RegisterPersonalizedManagementInput(FunctionParameter<int> _Value) { this.PersonalizedManagementInput = _Value; }
        public FunctionParameter<int> PersonalizedPartGripInBackSpindle { get; set; }
        public void RegisterPersonalizedPartGripInBackSpindle(FunctionParameter<int> _Value) { this.PersonalizedPartGripInBackSpindle = _Value; }
        public FunctionParameter<int> ConveyorBeltManagementChannel1 { get; set; }
        public void RegisterConveyorBeltManagementChannel1(FunctionParameter<int> _Value) { this.ConveyorBeltManagementChannel1 = _Value; }
        public FunctionParameter<double> NumberOfPiecesManagedByParameter { get; set; }
        public void RegisterNumberOfPiecesManagedByParameter(FunctionParameter<double> _Value) { this.NumberOfPiecesManagedByParameter = _Value; }
        public FunctionParameter<double> NumberOfPiecesManagedByInput { get; set; }
        public void RegisterNumberOfPiecesManagedByInput(FunctionParameter<double> _Value) { this.NumberOfPiecesManagedByInput = _Value; }
    }

    public partial class ProgramInitialisationCuttingC1
    {
        public int StairCutPlungeDistanceZ { get; set; }
        public void DecodeCorrections(object _A0) { throw new System.NotSupportedException("ProgramInitialisationCuttingC1.DecodeCorrections: target not determined"); }
        public object AtTheEnd { get; set; }
        public void SetAngularFormat(int _A0) { throw new System.NotSupportedException("ProgramInitialisationCuttingC1.SetAngularFormat: target not determined"); }
    }

    public partial class BAxisWorkingPlaneFunction
    {
        public FunctionParameter<double> BAbsoluteOffsetParameter { get; set; }
        public FunctionParameter<double> BWorkingPlaneOffsetLengthParameter { get; set; }
        public FunctionParameter<double> CParameter { get; set; }
        public FunctionParameter<int> HParameter { get; set; }
        public FunctionParameter<int> ConstantLengthC2Blocks { get; set; }
        public FunctionParameter<double> WorkingPlanePositionHParameter { get; set; }
        public FunctionParameter<int> SwitchMinusValuesBlockForBPositiveParameter { get; set; }
        public FunctionParameter<int> WParameter { get; set; }
        // TODO prop ProgramContext ['set:!'] | SwissDT13HP_ISO_A.DecodeG926Function.cs:33 functionObject.ProgramContext = _SyntaxCodeElements.ProgramContext();
        public DecodedParameter<double> SelectShoppingMill { get; set; }
        public DecodedParameter<double> SelectShoppingTurn { get; set; }
        public DecodedParameter<double> ExactReplaceJump { get; set; }
        public DecodedParameter<int> SelectShoppingMillMinValue { get; set; }
        public DecodedParameter<int> SelectShoppingMillMaxValue { get; set; }
        public DecodedParameter<double> ExactReplaceJumpJK { get; set; }
        public DecodedParameter<int> ExactReplaceJumpPrime { get; set; }
        public DecodedParameter<int> ExactReplaceJumpPrime2 { get; set; }
        public int A3DAxisG926Code { get; set; }
        public FunctionParameter<double> B3DPrefiredLoadedToolZaxisLengthCompensations { get; set; }
        public FunctionParameter<double> B3DPrefiredLoadedToolXaxisRadialCompensations { get; set; }
        public FunctionParameter<double> B3DPrefiredLoadedToolZaxisTipPositioningCorrections { get; set; }
        public FunctionParameter<int> CPrefiredLoadedToolRadiusOffsetNumber { get; set; }
        public FunctionParameter<int> BASAxisWorkingPlaneAngle { get; set; }
        public FunctionParameter<double> BMAXTB3Position { get; set; }
        public FunctionParameter<int> CWorkingPlaneToNormalToolAngle { get; set; }
        public FunctionParameter<int> BMAXWAXPosition { get; set; }
    }

    public partial class InitialCutting
    {
        public string UseLanguageSpecificDecimalConversion { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public int BARFEED_ADVANCE { get; set; }
        // TODO prop UsedCodeElements ['.Add'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:66 _InitialCutting.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().
        public void SetDefaultC(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultC: target not determined"); }
        public void SetDefaultC(object _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultC: target not determined"); }
        // TODO prop ProgrammingStationCodeElement ['arg?'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:79 _CodeElement.Value.First().UsedBy.Add(_InitialCutting.ProgrammingStationCodeElem
        public void SetDefaultD(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultD: target not determined"); }
        public void SetDefaultD(object _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultD: target not determined"); }
        public void SetDefaultE(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultE: target not determined"); }
        public void SetDefaultE(object _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultE: target not determined"); }
        public void SetDefaultK(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultK: target not determined"); }
        public void SetDefaultK(object _A0) { throw new System.NotSupportedException("InitialCutting.SetDefaultK: target not determined"); }
        public object GetDefaultC() { throw new System.NotSupportedException("InitialCutting.GetDefaultC: target not determined"); }
        public object GetDefaultD() { throw new System.NotSupportedException("InitialCutting.GetDefaultD: target not determined"); }
        public object GetDefaultE() { throw new System.NotSupportedException("InitialCutting.GetDefaultE: target not determined"); }
        public object GetDefaultK() { throw new System.NotSupportedException("InitialCutting.GetDefaultK: target not determined"); }
        public FunctionParameter<int> StepSize1_30 { get; set; }
        public FunctionParameter<int> StepSize2_30 { get; set; }
        public FunctionParameter<int> StepSize1_15 { get; set; }
        public FunctionParameter<int> StepSizeUserDefined { get; set; }
        public FunctionParameter<int> IC { get; set; }
        public FunctionParameter<int> TP { get; set; }
        public FunctionParameter<int> NC { get; set; }
        public FunctionParameter<int> P { get; set; }
        // TODO prop FunctionOption ['set:!'] | SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:24 initialCuttingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishin
        public FunctionParameter<int> XCoordinate { get; set; }
        public FunctionParameter<int> ExtCoordinate { get; set; }
        public FunctionParameter<int> Feed { get; set; }
        public FunctionParameter<int> PassCount { get; set; }
    }

    public partial class PartFeeding
    {
        public string UseLanguageSpecificDecimalConversion { get; set; }
        public DecodedParameter<double> X { get; set; }
        public DecodedParameter<double> Y { get; set; }
        public int Z { get; set; }
        public DecodedParameter<double> L42 { get; set; }
        // TODO prop UsedCodeElements ['.Add'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:128 _Pitch.UsedCodeElements.Add(ProgrammingStation.GetProgrammingStation().iProgramm
        public void SetDefaultC(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultC: target not determined"); }
        public void SetDefaultC(object _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultC: target not determined"); }
        // TODO prop ProgrammingStationCodeElement ['arg?'] | SwissDT32_5ISO_A.CuttingAndPartFeeding.cs:138 _CodeElement.Value.First().UsedBy.Add(_Pitch.ProgrammingStationCodeElement);
        public void SetDefaultD(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultD: target not determined"); }
        public void SetDefaultD(object _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultD: target not determined"); }
        public void SetDefaultE(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultE: target not determined"); }
        public void SetDefaultE(object _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultE: target not determined"); }
        public void SetDefaultK(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultK: target not determined"); }
        public void SetDefaultK(object _A0) { throw new System.NotSupportedException("PartFeeding.SetDefaultK: target not determined"); }
        public object GetDefaultC() { throw new System.NotSupportedException("PartFeeding.GetDefaultC: target not determined"); }
        public object GetDefaultD() { throw new System.NotSupportedException("PartFeeding.GetDefaultD: target not determined"); }
        public object GetDefaultE() { throw new System.NotSupportedException("PartFeeding.GetDefaultE: target not determined"); }
        public object GetDefaultK() { throw new System.NotSupportedException("PartFeeding.GetDefaultK: target not determined"); }
        public FunctionParameter<double> PartFeeding_A { get; set; }
        public FunctionParameter<double> PartFeeding_B { get; set; }
        public FunctionParameter<int> BottomCutting_S1_B { get; set; }
        public FunctionParameter<double> BottomCutting_S1_T { get; set; }
        public FunctionParameter<double> IC { get; set; }
        public FunctionParameter<double> TP { get; set; }
        public FunctionParameter<int> NC { get; set; }
        public FunctionParameter<double> P { get; set; }
        // TODO prop FunctionOption ['set:!'] | SwissDT38_5ISO_A.CuttingAndPartFeeding.cs:98 finishingFunction.FunctionOption = TMCISOLanguageOptionTools.DecodeFinishingPass
        public FunctionParameter<double> XCoordinate { get; set; }
        public FunctionParameter<double> ExtCoordinate { get; set; }
        public FunctionParameter<int> Feed { get; set; }
        public FunctionParameter<double> SurplusAmount { get; set; }
    }

    public partial class VariableInitializationDwell
    {
        public void G4G9NCECodeModeDwellField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G4G9NCECodeModeDwellField_Set: target not determined"); }
        public void G4G9NCECodeModeDwellField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G4G9NCECodeModeDwellField_Set: target not determined"); }
        public void G96NCEConstantSurfaceSpeedDwellField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G96NCEConstantSurfaceSpeedDwellField_Set: target not determined"); }
        public void G96NCEConstantSurfaceSpeedDwellField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G96NCEConstantSurfaceSpeedDwellField_Set: target not determined"); }
        public void G77NCEDwell_Field_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G77NCEDwell_Field_Set: target not determined"); }
        public void G77NCEDwell_Field_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G77NCEDwell_Field_Set: target not determined"); }
        public void G75NCEDwell_Field_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G75NCEDwell_Field_Set: target not determined"); }
        public void G75NCEDwell_Field_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G75NCEDwell_Field_Set: target not determined"); }
        public void G70FinishingNCEDwellPauseField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G70FinishingNCEDwellPauseField_Set: target not determined"); }
        public void G70FinishingNCEDwellPauseField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G70FinishingNCEDwellPauseField_Set: target not determined"); }
        public void G72RoughingNCEDwellField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G72RoughingNCEDwellField_Set: target not determined"); }
        public void G72RoughingNCEDwellField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G72RoughingNCEDwellField_Set: target not determined"); }
        public object G4G9NCECodeModeDwellField_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G4G9NCECodeModeDwellField_Get: target not determined"); }
        public bool G4G9NCECodeModeDwellField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G4G9NCECodeModeDwellField_IsSet: target not determined"); }
        public object G96NCEConstantSurfaceSpeedDwellField_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G96NCEConstantSurfaceSpeedDwellField_Get: target not determined"); }
        public bool G96NCEConstantSurfaceSpeedDwellField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G96NCEConstantSurfaceSpeedDwellField_IsSet: target not determined"); }
        public object G77NCEDwell_Field_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G77NCEDwell_Field_Get: target not determined"); }
        public bool G77NCEDwell_Field_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G77NCEDwell_Field_IsSet: target not determined"); }
        public object G75NCEDwell_Field_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G75NCEDwell_Field_Get: target not determined"); }
        public bool G75NCEDwell_Field_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G75NCEDwell_Field_IsSet: target not determined"); }
        public object G70FinishingNCEDwellPauseField_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G70FinishingNCEDwellPauseField_Get: target not determined"); }
        public bool G70FinishingNCEDwellPauseField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G70FinishingNCEDwellPauseField_IsSet: target not determined"); }
        public object G72RoughingNCEDwellField_Get() { throw new System.NotSupportedException("VariableInitializationDwell.G72RoughingNCEDwellField_Get: target not determined"); }
        public bool G72RoughingNCEDwellField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationDwell.G72RoughingNCEDwellField_IsSet: target not determined"); }
    }

    public partial class VariableInitializationElement
    {
        public void G73ElementDepthMotionField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementDepthMotionField_Set: target not determined"); }
        public void G73ElementDepthMotionField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementDepthMotionField_Set: target not determined"); }
        public void G73ElementMotionRateField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementMotionRateField_Set: target not determined"); }
        public void G73ElementMotionRateField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementMotionRateField_Set: target not determined"); }
        public void G73ElementRepeatCycleField_Set(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementRepeatCycleField_Set: target not determined"); }
        public void G73ElementRepeatCycleField_Set(int _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementRepeatCycleField_Set: target not determined"); }
        public object G73ElementDepthMotionField_Get() { throw new System.NotSupportedException("VariableInitializationElement.G73ElementDepthMotionField_Get: target not determined"); }
        public bool G73ElementDepthMotionField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementDepthMotionField_IsSet: target not determined"); }
        public object G73ElementMotionRateField_Get() { throw new System.NotSupportedException("VariableInitializationElement.G73ElementMotionRateField_Get: target not determined"); }
        public bool G73ElementMotionRateField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementMotionRateField_IsSet: target not determined"); }
        public object G73ElementRepeatCycleField_Get() { throw new System.NotSupportedException("VariableInitializationElement.G73ElementRepeatCycleField_Get: target not determined"); }
        public bool G73ElementRepeatCycleField_IsSet(object _A0) { throw new System.NotSupportedException("VariableInitializationElement.G73ElementRepeatCycleField_IsSet: target not determined"); }
    }

    public partial class VariableInitializationCut
    {
        public FunctionParameter<int> SpindleAxisReference { get; set; }
        public FunctionParameter<double> RearStopPosition { get; set; }
        public FunctionParameter<double> BackSetupFeedrate { get; set; }
        public FunctionParameter<double> WaitForProtectiveGuard { get; set; }
        public FunctionParameter<double> ChipBreakingCutting { get; set; }
        public FunctionParameter<double> TransverseChipBreaking { get; set; }
        public FunctionParameter<double> NoChipBreakingCutting { get; set; }
        public FunctionParameter<double> TappingNoFloatChuckNoCounterSpindle { get; set; }
        public FunctionParameter<double> TappingFloatChuckMain { get; set; }
        public FunctionParameter<double> Machine28Back { get; set; }
        public FunctionParameter<int> Ds_sz_zw { get; set; }
        public FunctionParameter<double> De_xk { get; set; }
        public FunctionParameter<double> De_zk { get; set; }
        public FunctionParameter<double> De_messr { get; set; }
        public FunctionParameter<double> De_fn { get; set; }
        public FunctionParameter<double> De_xkorr { get; set; }
        public FunctionParameter<double> De_zkorr { get; set; }
        public FunctionParameter<double> De_xm_korr { get; set; }
        public FunctionParameter<double> De_zm_korr { get; set; }
        public FunctionParameter<double> De_korr { get; set; }
    }

    public partial class EndOfBarTest
    {
        public int FunctionMode { get; set; }
        public FunctionParameter<double> DryRunOption { get; set; }
        public FunctionParameter<double> BlockSkipOption { get; set; }
        public FunctionParameter<double> Stop { get; set; }
        public FunctionParameter<double> Optional { get; set; }
        public FunctionParameter<double> SemiFinish { get; set; }
        public FunctionParameter<int> MagazineHomePosition { get; set; }
        public FunctionParameter<double> BarPosition { get; set; }
        public string BarCode { get; set; }
        public FunctionParameter<double> HelicalRadius { get; set; }
        public FunctionParameter<double> HelixStepTop { get; set; }
        public FunctionParameter<double> FreeHoleMilling2nd { get; set; }
        public FunctionParameter<double> MandrelingTappingRightTH { get; set; }
        public FunctionParameter<double> SynchronTapping { get; set; }
        public FunctionParameter<double> PeckDrilling { get; set; }
        public FunctionParameter<double> TriangularInterpolation { get; set; }
        public FunctionParameter<int> M4Code { get; set; }
        public FunctionParameter<double> PolygonInterpQuadangularTH { get; set; }
        public int IntervalBeginDepth { get; set; }
        public FunctionParameter<double> DepthOfMaterialRetraction { get; set; }
        public FunctionParameter<double> MinimumWorkLengthWithincycle { get; set; }
        public FunctionParameter<double> WorkingOffset { get; set; }
        public FunctionParameter<double> MaximumPossibleWorkLength { get; set; }
        public FunctionParameter<double> RetractionVelocity { get; set; }
        public FunctionParameter<double> TriggerVelocity { get; set; }
        public FunctionParameter<double> FeedCapacityControl { get; set; }
        public FunctionParameter<int> ClearBarOptionPin { get; set; }
        public FunctionParameter<double> PinLevelAtBeginningOfBar { get; set; }
        public FunctionParameter<double> UParameter { get; set; }
        public FunctionParameter<double> StartOfCycle { get; set; }
        public FunctionParameter<double> EndOfCycle { get; set; }
        public FunctionParameter<double> ClampingLength { get; set; }
        public FunctionParameter<double> BackLash { get; set; }
        public FunctionParameter<double> ReleaseFactor { get; set; }
        public FunctionParameter<int> LanguageType { get; set; }
        public FunctionParameter<double> HighPresureClampingForce { get; set; }
        public FunctionParameter<double> LowPresureClampingForce { get; set; }
        public bool IsUNull { get; set; }
        public bool IsStartOfCycleNull { get; set; }
        public bool IsEndOfCycleNull { get; set; }
        public bool IsClampingLengthNull { get; set; }
        public bool IsBackLashNull { get; set; }
        public bool IsReleaseFactorNull { get; set; }
        public bool IsLanguageTypeNull { get; set; }
        public bool IsHighPresureClampingForceNull { get; set; }
        public bool IsLowPresureClampingForceNull { get; set; }
    }

    public partial class EccentricPolygoning
    {
        public FunctionParameter<double> SpindlePhaseSpindle { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhaseSpindleText { get; set; }
        public FunctionParameter<int> SpindlePhaseEccentricityDelta { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhaseEccentricityDeltaText { get; set; }
        public FunctionParameter<double> SpindlePhaseTolerance { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhaseToleranceText { get; set; }
        public FunctionParameter<double> SpindleRotationSpeed { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindleRotationSpeedText { get; set; }
        public FunctionParameter<double> SpindlePhaseRatio { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhaseRatioText { get; set; }
    }

    public partial class ManageWithoutMaterial
    {
        public object SpindlePortReleasePulse { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePortReleasePulseText { get; set; }
    }

    public partial class PartPickOff
    {
        // TODO prop PartPickOffDropCategory ['set:!'] | SwissDT26SII_ISO_A.PolygoningAndPickOff.cs:119 func.PartPickOffDropCategory = PartPickOffDropCategory;
        public FunctionParameter<double> SpindlePhasePartPickOff { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhasePartPickOffText { get; set; }
        public FunctionParameter<double> SpindlePhasePartPickOffWaitTime { get; set; }
        // The element the value was read from, or the letter and the default marker when the block did not give it.
        public object SpindlePhasePartPickOffWaitTimeText { get; set; }
    }

    public partial class StopAnticipated
    {
        public FunctionParameter<int> StopProc { get; set; }
        public FunctionParameter<int> StopReset { get; set; }
        public FunctionParameter<int> StopWearOffset { get; set; }
    }

    public partial class ExtractionPartInitialization
    {
        public FunctionParameter<int> SU { get; set; }
        public FunctionParameter<int> PO { get; set; }
    }

    public partial class ToolIndexing
    {
        /// <summary>Whether the parameter property whose parameter has the name has a value.</summary>
        public bool IsParameterAdded(string _A0)
        {
            foreach (System.Reflection.PropertyInfo l_Property in this.GetType().GetProperties())
            {
                if (l_Property.GetIndexParameters().Length == 0 && typeof(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter).IsAssignableFrom(l_Property.PropertyType))
                {
                    global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter l_Parameter = l_Property.GetValue(this) as global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter;
                    if (l_Parameter != null && l_Parameter.ParameterName == _A0)
                    {
                        return l_Parameter.HasValue;
                    }
                }
            }
            return false;
        }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class ThreadingCycle
    {
        public DecodedParameter<double> EA { get; set; }
        public DecodedParameter<double> EB { get; set; }
        public DecodedParameter<double> U { get; set; }
        public DecodedParameter<double> V { get; set; }
        public FunctionParameter<int> FirstThrusterAngle { get; set; }
        public FunctionParameter<int> FinishWheelsAux { get; set; }
        // TODO prop L ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:115 if (lThreadingCycle.L.HasNoValue)
        // TODO prop ExitVariator ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:120 if (lThreadingCycle.ExitVariator.HasNoValue)
        // TODO prop RoughStock ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:135 if (lThreadingCycle.RoughStock.HasNoValue)
        // TODO prop FinishingStock ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:140 if (lThreadingCycle.FinishingStock.HasNoValue)
        // TODO prop MaxPassDepth ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:147 if (lThreadingCycle.MaxPassDepth.HasNoValue)
        // TODO prop TotalThreadDepth ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:154 if (lThreadingCycle.TotalThreadDepth.HasNoValue)
        // TODO prop MinPassDepth ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:159 if (lThreadingCycle.MinPassDepth.HasNoValue)
        // TODO prop ThreadThrusterFormatM ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:164 if (lThreadingCycle.ThreadThrusterFormatM.HasNoValue)
        // TODO prop SingleCutFinish ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:169 if (lThreadingCycle.SingleCutFinish.HasNoValue)
        // TODO prop Optional ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:174 if (lThreadingCycle.Optional.HasNoValue)
        // TODO prop ThreadingCycleType ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:180 if (lThreadingCycle.ThreadingCycleType.HasNoValue)
        // TODO prop ObtuseAngleReference ['.HasNoValue', 'set:!'] | SwissDT26NCE_5TWISO.DecodeG933Function.cs:185 if (lThreadingCycle.ObtuseAngleReference.HasNoValue)
        public FunctionParameter<double> N_BaseMaterialX { get; set; }
        public FunctionParameter<double> N_BaseMaterialZ { get; set; }
        public FunctionParameter<double> N_EngagedThread { get; set; }
        public FunctionParameter<int> N_CuttingStrategy { get; set; }
        public FunctionParameter<int> N_CuttingStrategyParameter { get; set; }
        public FunctionParameter<double> N_RetractXDistance { get; set; }
        public FunctionParameter<double> N_PlungeAngle { get; set; }
        public FunctionParameter<double> N_2021Common { get; set; }
        public FunctionParameter<double> N_2035Common { get; set; }
        public FunctionParameter<double> N_2036Common { get; set; }
        public FunctionParameter<double> N_2039Common { get; set; }
        public FunctionParameter<double> N_TotalCutUsedSurface { get; set; }
        public DecodedParameter<double> ThreadStartPointDifferenceX { get; set; }
        public DecodedParameter<double> SpindleRotationStop2Action { get; set; }
        public FunctionParameter<int> ThreadType { get; set; }
        public DecodedParameter<int> ChamferType { get; set; }
        public DecodedParameter<int> ChamferAngle { get; set; }
        public DecodedParameter<double> OperationPositionInY { get; set; }
        public DecodedParameter<double> OperationPositionInC { get; set; }
        public DecodedParameter<double> ToolTrajectoryStopDistance { get; set; }
        public DecodedParameter<double> SpindleRotationDecelerationStarts { get; set; }
        public DecodedParameter<double> ThreadRunout { get; set; }
        public bool IsVariableSet(object _A0) { throw new System.NotSupportedException("ThreadingCycle.IsVariableSet: target not determined"); }
        public double OperationPositionInX { get; set; }
        public int SpindleNumberG33 { get; set; }
        public int SynchronousUnitNumberG33 { get; set; }
        public FunctionParameter<double> B { get; set; }
        public FunctionParameter<int> S { get; set; }
        public FunctionParameter<double> D5 { get; set; }
        public FunctionParameter<double> M { get; set; }
        public FunctionParameter<double> O { get; set; }
        public FunctionParameter<double> X { get; set; }
    }

    public partial class InclinedThreadMilling
    {
        public FunctionParameter<double> L { get; set; }
        public FunctionParameter<int> M { get; set; }
        public FunctionParameter<int> Q { get; set; }
        public FunctionParameter<double> R { get; set; }
        public FunctionParameter<double> q1 { get; set; }
        public FunctionParameter<int> PassNumberX { get; set; }
        public FunctionParameter<double> OffsetZI { get; set; }
        public FunctionParameter<int> PassDepth { get; set; }
        public FunctionParameter<int> MachiningSpeedRPM { get; set; }
        public FunctionParameter<double> ThreadSpecification { get; set; }
        public FunctionParameter<double> ApproachDistance { get; set; }
        public FunctionParameter<int> LineDistances { get; set; }
        public FunctionParameter<double> Depth { get; set; }
        public FunctionParameter<double> CutWidth { get; set; }
        public FunctionParameter<int> TurnDiameter { get; set; }
        public FunctionParameter<int> ForwardPass { get; set; }
        public FunctionParameter<double> ApproachCutAngle { get; set; }
        public FunctionParameter<double> SaU { get; set; }
        public object CutDirection { get; set; }
        public FunctionParameter<double> AxisNUmberRevolutionC5 { get; set; }
        public FunctionParameter<double> PitchThreadAngle { get; set; }
        public FunctionParameter<int> Pitch2ThreadAngle { get; set; }
        public FunctionParameter<int> Pitch3ThreadAngle { get; set; }
        public FunctionParameter<double> Pitch6ThreadAngle { get; set; }
        public FunctionParameter<double> Pitch7ThreadAngle { get; set; }
        public FunctionParameter<int> StartRelativePosition { get; set; }
        public FunctionParameter<double> RulletRadius { get; set; }
        public FunctionParameter<double> Pitch { get; set; }
        public FunctionParameter<int> TilltAngle { get; set; }
        public FunctionParameter<int> InternalExternalType { get; set; }
        public FunctionParameter<double> ReturnInitialPosition { get; set; }
        public FunctionParameter<double> StartPositionAngle { get; set; }
        public bool StartRelativePositionCommandSet { get { return StartRelativePosition != null; } }
        public bool RulletRadiusCommandSet { get { return RulletRadius != null; } }
        public bool PitchCommandSet { get { return Pitch != null; } }
        public bool TilltAngleCommandSet { get { return TilltAngle != null; } }
        public bool InternalExternalTypeCommandSet { get { return InternalExternalType != null; } }
        public bool ReturnInitialPositionCommandSet { get { return ReturnInitialPosition != null; } }
        public bool StartPositionAngleCommandSet { get { return StartPositionAngle != null; } }
        public FunctionParameter<int> P1016Parameter1 { get; set; }
        public FunctionParameter<double> P1017Parameter1 { get; set; }
        public FunctionParameter<double> P965Parameter1 { get; set; }
        public FunctionParameter<int> D6430Parameter1 { get; set; }
        public FunctionParameter<int> S3306Parameter1 { get; set; }
        public FunctionParameter<double> H9033Parameter1 { get; set; }
        public FunctionParameter<double> I9034Parameter1 { get; set; }
        public FunctionParameter<double> EAngle { get; set; }
        public FunctionParameter<double> ZDepth { get; set; }
        public FunctionParameter<int> VDepthIncrement { get; set; }
        public FunctionParameter<int> ZLength { get; set; }
        public FunctionParameter<double> UInsertion { get; set; }
        public FunctionParameter<double> VInsertion { get; set; }
    }

    public partial class ChipsBreakerFunction
    {
        public FunctionParameter<double> Pullback_distance { get; set; }
        public FunctionParameter<double> Feed_rate { get; set; }
        public FunctionParameter<double> Pullback_number { get; set; }
        public FunctionParameter<double> Pause_time { get; set; }
        public FunctionParameter<double> Pullback_multiplier { get; set; }
        public FunctionParameter<double> Unbreakable_chip_stop_distance { get; set; }
        public FunctionParameter<double> Unbreakable_chip_number { get; set; }
        public FunctionParameter<double> P1 { get; set; }
        public FunctionParameter<double> P2 { get; set; }
        public FunctionParameter<double> P3 { get; set; }
        public FunctionParameter<double> P4 { get; set; }
        public FunctionParameter<double> P5 { get; set; }
        public FunctionParameter<double> P6 { get; set; }
        public FunctionParameter<double> P7 { get; set; }
        public FunctionParameter<double> PeckingReturnDistance { get; set; }
        public FunctionParameter<double> MinimumIncrementalDepthMilling { get; set; }
        public FunctionParameter<double> SignalSpindleOrientation { get; set; }
        public FunctionParameter<double> MinimumIncrementalDepthTurning { get; set; }
        public FunctionParameter<double> PeckingDistanceModeSelect { get; set; }
        public FunctionParameter<double> FactorPeckingDistanceNextPeck { get; set; }
        public FunctionParameter<double> DwellTime { get; set; }
        // TODO prop InPositionScopeECAM_ZeroPosBackSpindle ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:107 if (mFunction.IsPropertySet(mFunction.InPositionScopeECAM_ZeroPosBackSpindle) ==
        /// <summary>Whether the parameter holds a value the block gave (<see cref="FunctionParameter.HasValue"/>).</summary>
        public bool IsPropertySet(object _A0) { FunctionParameter lParameter = _A0 as FunctionParameter; return lParameter != null && lParameter.HasValue; }
        // TODO prop DistanceForFullMovementOfChipBreaker ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:117 if (mFunction.IsPropertySet(mFunction.DistanceForFullMovementOfChipBreaker) == f
        // TODO prop FinalLapPauseAfterStartingRotationUntilStopping ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:126 if (mFunction.IsPropertySet(mFunction.FinalLapPauseAfterStartingRotationUntilSto
        // TODO prop WaitingForBackChuckToTightenUntilMainSpindleReleases ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:131 if (mFunction.IsPropertySet(mFunction.WaitingForBackChuckToTightenUntilMainSpind
        // TODO prop VacuumStarTime ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:136 if (mFunction.IsPropertySet(mFunction.VacuumStarTime) == false)
        // TODO prop MainSpindleReleaseDelayUntilBackChuckTightens ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:141 if (mFunction.IsPropertySet(mFunction.MainSpindleReleaseDelayUntilBackChuckTight
        // TODO prop ChipBreakingActuationTime_BackSpindle ['arg?'] | SwissDT26NCE_SISO.DecodeG800Function.cs:146 if (mFunction.IsPropertySet(mFunction.ChipBreakingActuationTime_BackSpindle) == 
        public FunctionParameter<double> StartingDiameter { get; set; }
        public FunctionParameter<double> StartingPoint { get; set; }
        public FunctionParameter<double> TotalCuttingDepth { get; set; }
        public FunctionParameter<double> CycleExit { get; set; }
        public FunctionParameter<double> DwellingTime { get; set; }
        public FunctionParameter<double> ShavingAmount { get; set; }
        public FunctionParameter<double> RadiusofRelief { get; set; }
        public FunctionParameter<double> D { get; set; }
        public FunctionParameter<double> Q { get; set; }
        public FunctionParameter<double> R { get; set; }
        public FunctionParameter<double> P { get; set; }
        public FunctionParameter<double> F { get; set; }
        public FunctionParameter<double> DeeperitationIncrementZ { get; set; }
        public FunctionParameter<double> DeeperitationIncrementZ1 { get; set; }
        public FunctionParameter<double> DeeperitationIncrementZ2 { get; set; }
        public FunctionParameter<double> DeeperitationIncrementV { get; set; }
        public FunctionParameter<double> RetractionDistance { get; set; }
        public FunctionParameter<double> RetractionDistanceExtended { get; set; }
        public FunctionParameter<double> ActivationAngleLt30 { get; set; }
        public DecodedParameter<double> PartialCuttingDecrement { get; set; }
        public DecodedParameter<double> InitialHoleDiameter { get; set; }
        public DecodedParameter<double> HoleLimit { get; set; }
        public DecodedParameter<double> AuxiliaryValue1 { get; set; }
        public DecodedParameter<double> AuxiliaryValue2 { get; set; }
        public DecodedParameter<double> AuxiliaryValue3 { get; set; }
        public DecodedParameter<double> PeckingValue { get; set; }
    }

    public partial class Pecking
    {
        public void SetPeckParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetPeckParameter: target not determined"); }
        public void SetPeckParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetPeckParameter: target not determined"); }
        public void SetG987yPeckParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetG987yPeckParameter: target not determined"); }
        public void SetG987yPeckParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetG987yPeckParameter: target not determined"); }
        public void SetG987pPeckParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetG987pPeckParameter: target not determined"); }
        public void SetG987pPeckParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetG987pPeckParameter: target not determined"); }
        public void SetG983AngleParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetG983AngleParameter: target not determined"); }
        public void SetG983AngleParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetG983AngleParameter: target not determined"); }
        public void SetRetractParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetRetractParameter: target not determined"); }
        public void SetRetractParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetRetractParameter: target not determined"); }
        public void SetCycleType(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.SetCycleType: target not determined"); }
        public void SetCycleType(object _A0) { throw new System.NotSupportedException("Pecking.SetCycleType: target not determined"); }
        public void SetReturnType(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.SetReturnType: target not determined"); }
        public void SetReturnType(object _A0) { throw new System.NotSupportedException("Pecking.SetReturnType: target not determined"); }
        public void SetHelixPeckType(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.SetHelixPeckType: target not determined"); }
        public void SetHelixPeckType(object _A0) { throw new System.NotSupportedException("Pecking.SetHelixPeckType: target not determined"); }
        public void SetXAbsOffsetParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetXAbsOffsetParameter: target not determined"); }
        public void SetXAbsOffsetParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetXAbsOffsetParameter: target not determined"); }
        public void SetYAbsOffsetParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetYAbsOffsetParameter: target not determined"); }
        public void SetYAbsOffsetParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetYAbsOffsetParameter: target not determined"); }
        public void SetTwistAngle1Parameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetTwistAngle1Parameter: target not determined"); }
        public void SetTwistAngle1Parameter(object _A0) { throw new System.NotSupportedException("Pecking.SetTwistAngle1Parameter: target not determined"); }
        public void SetTwistAngle2Parameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetTwistAngle2Parameter: target not determined"); }
        public void SetTwistAngle2Parameter(object _A0) { throw new System.NotSupportedException("Pecking.SetTwistAngle2Parameter: target not determined"); }
        public void SetCyclesNumberParameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.SetCyclesNumberParameter: target not determined"); }
        public void SetCyclesNumberParameter(object _A0) { throw new System.NotSupportedException("Pecking.SetCyclesNumberParameter: target not determined"); }
        public void SetXAbsOffset2Parameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetXAbsOffset2Parameter: target not determined"); }
        public void SetXAbsOffset2Parameter(object _A0) { throw new System.NotSupportedException("Pecking.SetXAbsOffset2Parameter: target not determined"); }
        public void SetYAbsOffset2Parameter(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.SetYAbsOffset2Parameter: target not determined"); }
        public void SetYAbsOffset2Parameter(object _A0) { throw new System.NotSupportedException("Pecking.SetYAbsOffset2Parameter: target not determined"); }
        public bool PeckParameterWasSet() { throw new System.NotSupportedException("Pecking.PeckParameterWasSet: target not determined"); }
        public bool G987yPeckParameterWasSet() { throw new System.NotSupportedException("Pecking.G987yPeckParameterWasSet: target not determined"); }
        public bool G987pPeckParameterWasSet() { throw new System.NotSupportedException("Pecking.G987pPeckParameterWasSet: target not determined"); }
        public bool G983AnglePeckParameterWasSet() { throw new System.NotSupportedException("Pecking.G983AnglePeckParameterWasSet: target not determined"); }
        public bool RetractParameterWasSet() { throw new System.NotSupportedException("Pecking.RetractParameterWasSet: target not determined"); }
        public bool CycleTypeWasSet() { throw new System.NotSupportedException("Pecking.CycleTypeWasSet: target not determined"); }
        public bool ReturnTypeWasSet() { throw new System.NotSupportedException("Pecking.ReturnTypeWasSet: target not determined"); }
        public bool HelixPeckTypeWasSet() { throw new System.NotSupportedException("Pecking.HelixPeckTypeWasSet: target not determined"); }
        public bool XMiddlePointOffsetWasSet() { throw new System.NotSupportedException("Pecking.XMiddlePointOffsetWasSet: target not determined"); }
        public bool YMiddlePointOffsetWasSet() { throw new System.NotSupportedException("Pecking.YMiddlePointOffsetWasSet: target not determined"); }
        public bool TwistAngle1WasSet() { throw new System.NotSupportedException("Pecking.TwistAngle1WasSet: target not determined"); }
        public bool TwistAngle2WasSet() { throw new System.NotSupportedException("Pecking.TwistAngle2WasSet: target not determined"); }
        public bool CyclesNumberWasSet() { throw new System.NotSupportedException("Pecking.CyclesNumberWasSet: target not determined"); }
        public bool XMiddlePointOffset2WasSet() { throw new System.NotSupportedException("Pecking.XMiddlePointOffset2WasSet: target not determined"); }
        public bool YMiddlePointOffset2WasSet() { throw new System.NotSupportedException("Pecking.YMiddlePointOffset2WasSet: target not determined"); }
        public void D1(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.D1: target not determined"); }
        public void D1(object _A0) { throw new System.NotSupportedException("Pecking.D1: target not determined"); }
        // Word D2 (SwissDT26NCE_SISO.DecodeG977Function.cs stores and tests it, see Pecking.LangSwissDt26_S.cs).
        public void D2(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { this.m_D2 = _A0; }
        public void D2(object _A0) { throw new System.NotSupportedException("Pecking.D2: target not determined"); }
        public void d1i(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.d1i: target not determined"); }
        public void d1i(object _A0) { throw new System.NotSupportedException("Pecking.d1i: target not determined"); }
        public void i(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.i: target not determined"); }
        public void i(object _A0) { throw new System.NotSupportedException("Pecking.i: target not determined"); }
        public void k(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.k: target not determined"); }
        public void k(object _A0) { throw new System.NotSupportedException("Pecking.k: target not determined"); }
        public void N(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.N: target not determined"); }
        public void N(object _A0) { throw new System.NotSupportedException("Pecking.N: target not determined"); }
        public void N02(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.N02: target not determined"); }
        public void N02(object _A0) { throw new System.NotSupportedException("Pecking.N02: target not determined"); }
        public void n(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.n: target not determined"); }
        public void n(object _A0) { throw new System.NotSupportedException("Pecking.n: target not determined"); }
        public void n02(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.n02: target not determined"); }
        public void n02(object _A0) { throw new System.NotSupportedException("Pecking.n02: target not determined"); }
        public void q(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.q: target not determined"); }
        public void q(object _A0) { throw new System.NotSupportedException("Pecking.q: target not determined"); }
        public void q02(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.q02: target not determined"); }
        public void q02(object _A0) { throw new System.NotSupportedException("Pecking.q02: target not determined"); }
        public void q03(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.q03: target not determined"); }
        public void q03(object _A0) { throw new System.NotSupportedException("Pecking.q03: target not determined"); }
        public void r(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("Pecking.r: target not determined"); }
        public void r(object _A0) { throw new System.NotSupportedException("Pecking.r: target not determined"); }
        public void RROF(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.RROF: target not determined"); }
        public void RROF(object _A0) { throw new System.NotSupportedException("Pecking.RROF: target not determined"); }
        public void W(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A0) { throw new System.NotSupportedException("Pecking.W: target not determined"); }
        public void W(object _A0) { throw new System.NotSupportedException("Pecking.W: target not determined"); }
        public bool D1Defined() { throw new System.NotSupportedException("Pecking.D1Defined: target not determined"); }
        public bool D2Defined() { throw new System.NotSupportedException("Pecking.D2Defined: target not determined"); }
        public bool d1iDefined() { throw new System.NotSupportedException("Pecking.d1iDefined: target not determined"); }
        public bool iDefined() { throw new System.NotSupportedException("Pecking.iDefined: target not determined"); }
        public bool kDefined() { throw new System.NotSupportedException("Pecking.kDefined: target not determined"); }
        public bool NDefined() { throw new System.NotSupportedException("Pecking.NDefined: target not determined"); }
        public bool N02Defined() { throw new System.NotSupportedException("Pecking.N02Defined: target not determined"); }
        public bool nDefined() { throw new System.NotSupportedException("Pecking.nDefined: target not determined"); }
        public bool n02Defined() { throw new System.NotSupportedException("Pecking.n02Defined: target not determined"); }
        public bool qDefined() { throw new System.NotSupportedException("Pecking.qDefined: target not determined"); }
        public bool q02Defined() { throw new System.NotSupportedException("Pecking.q02Defined: target not determined"); }
        public bool q03Defined() { throw new System.NotSupportedException("Pecking.q03Defined: target not determined"); }
        public bool rDefined() { throw new System.NotSupportedException("Pecking.rDefined: target not determined"); }
        public bool RROFDefined() { throw new System.NotSupportedException("Pecking.RROFDefined: target not determined"); }
        public bool WDefined() { throw new System.NotSupportedException("Pecking.WDefined: target not determined"); }
        public FunctionParameter<double> FirstPeckingDepth { get; set; }
        public FunctionParameter<double> SecondPeckingDepth { get; set; }
        public FunctionParameter<double> ThirdPeckingDepth { get; set; }
        public FunctionParameter<double> FourthPeckingDepth { get; set; }
        public FunctionParameter<double> FifthPeckingDepth { get; set; }
        public FunctionParameter<int> DepartureSpindleSpeed { get; set; }
        public FunctionParameter<int> FourthPeckingSpindleSpeed { get; set; }
        public FunctionParameter<double> DepartureAcelleration { get; set; }
        public FunctionParameter<double> ReductionPeckNumber { get; set; }
        public FunctionParameter<double> MinimalPeckingDepth { get; set; }
        public FunctionParameter<double> FourthPeckingFeedrate { get; set; }
        public FunctionParameter<int> FifthPeckingSpindleSpeed { get; set; }
        public FunctionParameter<double> FifthPeckingFeedrate { get; set; }
        public FunctionParameter<double> LastPeckingFeedrate { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        public void SetToolPosition(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("ToolSetFunction.SetToolPosition: target not determined"); }
        public FunctionParameter<int> ProfilCancel { get; set; }
        public bool IsNotNullProfilCancel { get; set; }
        public void SetBlock(global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _A0) { throw new System.NotSupportedException("ToolSetFunction.SetBlock: target not determined"); }
        public bool AllAxes { get; set; }
        public CodeElement NumeroOutil { get; set; }
        public FunctionParameter<int> NombreOutilMoteur { get; set; }
        public bool IsIndexSpindlePresent { get; set; }
        public CodeElement NumberTool { get; set; }
        public FunctionParameter<int> NumberCorrector { get; set; }
        public FunctionParameter<int> GeometryToolIndex { get; set; }
        public bool GeometryToolNumber { get; set; }
        // GeometrieOutil (tool geometry) is the geometry tool index (SwissDT26NCE_SISO.MAuxFunctionsToolParameters.cs).
        public void SetGeometrieOutil(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { this.GeometryToolIndex = _A0; }
        public void SetGeometrieOutil(int _A0) { this.GeometryToolIndex = new FunctionParameter<int>(null, _A0); }
        public FunctionParameter<int> GeometrieOutil { get { return this.GeometryToolIndex; } }
        public bool PostSyntaxCodeCheck { get; set; }
        public CodeElement Number { get; set; }
        public Block inputBlock { get; set; }
        public bool AddTool { get; set; }
        // TODO prop IsomorphicDimsionToolUsed ['set:!'] | SwissDT26SII_ISO_A.MAuxFunctionsToolParameters.cs:120 lFunction.IsomorphicDimsionToolUsed = _SyntaxAnalyserCodeElement.IsomorphicDimen
        public DecodedParameter<int> CurrentGeometryUsedOnTool { get; set; }
        public bool GeometryDefined { get; set; }
        public void SetPanelOption(object _A0) { throw new System.NotSupportedException("ToolSetFunction.SetPanelOption: target not determined"); }
        public void SetOffsetNumber(object _A0) { throw new System.NotSupportedException("ToolSetFunction.SetOffsetNumber: target not determined"); }
        public void SetGeometryNumber(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("ToolSetFunction.SetGeometryNumber: target not determined"); }
        public void SetXGeometryNumber(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("ToolSetFunction.SetXGeometryNumber: target not determined"); }
        public void SetWithX(bool _A0) { throw new System.NotSupportedException("ToolSetFunction.SetWithX: target not determined"); }
        public bool WithX() { throw new System.NotSupportedException("ToolSetFunction.WithX: target not determined"); }
        // TODO prop IsSConstantSpeed ['set:!'] | SwissDT13_EISO.MAuxFunctionsAndToolParameters.cs:118 _Function.IsSConstantSpeed = pair.Value.First().Code?.Contains("G96") ?? false;
        // TODO prop IsTool64 ['set:!'] | SwissDT13_EISO.MAuxFunctionsAndToolParameters.cs:142 tool.IsTool64 = _ProgramContext.Features.IsTool64();
        // TODO prop NbChannel ['set:!'] | SwissDT13_EISO.MAuxFunctionsAndToolParameters.cs:145 tool.NbChannel = _SyntaxAnalyserCodeElement.Channel;
        public FunctionParameter<int> IsMainChannel { get; set; }
        public void SetVisibleSlots(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("ToolSetFunction.SetVisibleSlots: target not determined"); }
        public void SetVisibleSlots(int _A0) { throw new System.NotSupportedException("ToolSetFunction.SetVisibleSlots: target not determined"); }
        public bool HasRotatingTool() { throw new System.NotSupportedException("ToolSetFunction.HasRotatingTool: target not determined"); }
        public void SetStorageSpindleTool(bool _A0) { throw new System.NotSupportedException("ToolSetFunction.SetStorageSpindleTool: target not determined"); }
        public void SetToolProgram(object _A0) { throw new System.NotSupportedException("ToolSetFunction.SetToolProgram: target not determined"); }
        public void SetCorrector(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A0) { throw new System.NotSupportedException("ToolSetFunction.SetCorrector: target not determined"); }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    public partial class TurboVariables
    {
        public DecodedParameter<double> QBAH { get; set; }
        public DecodedParameter<double> AMAX { get; set; }
        public DecodedParameter<int> TMP1 { get; set; }
        public DecodedParameter<double> TMP0 { get; set; }
        public DecodedParameter<int> TMP4 { get; set; }
        public DecodedParameter<int> TMP5 { get; set; }
        public DecodedParameter<int> TMP8 { get; set; }
        public DecodedParameter<int> AMA { get; set; }
        public DecodedParameter<double> PS9 { get; set; }
        public DecodedParameter<double> XA { get; set; }
        public DecodedParameter<double> XE { get; set; }
        public DecodedParameter<double> ZKE { get; set; }
        /// <summary>Set (non-null) once the decoder gave QBAH (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_QBAH { get { return this.QBAH != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave AMAX (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_AMAX { get { return this.AMAX != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave TMP1 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_TMP1 { get { return this.TMP1 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave TMP5 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_TMP5 { get { return this.TMP5 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave TMP8 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_TMP8 { get { return this.TMP8 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave AMA (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_AMA { get { return this.AMA != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave TMP0 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_TMP0 { get { return this.TMP0 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave TMP4 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_TMP4 { get { return this.TMP4 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave PS9 (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_PS9 { get { return this.PS9 != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave XA (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_XA { get { return this.XA != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave XE (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_XE { get { return this.XE != null ? true : null; } }
        /// <summary>Set (non-null) once the decoder gave ZKE (SwissDT26NCE_5TWISO.DecodeG805Function.cs).</summary>
        public bool? IS_ZKE { get { return this.ZKE != null ? true : null; } }
        public FunctionParameter<double> NeedleMovementByTime { get; set; }
        public FunctionParameter<double> TorsionalMovementByTime { get; set; }
        public FunctionParameter<int> MovementTorleranceWindow { get; set; }
        public FunctionParameter<double> OrderedGasAmmount { get; set; }
        public FunctionParameter<int> LeadScrewWaitTime { get; set; }
        public FunctionParameter<int> FirstSpindleWaitTime { get; set; }
        public FunctionParameter<int> SecondSpindleWaitTime { get; set; }
        public FunctionParameter<int> CutOffWaitTime { get; set; }
        public FunctionParameter<double> NeedleMovingTime { get; set; }
        public FunctionParameter<double> MaximumNeedleStroke { get; set; }
        public FunctionParameter<double> ReserveNeedleStroke { get; set; }
        public FunctionParameter<double> NeedleValueOffset { get; set; }
        public FunctionParameter<double> GrindingWheel { get; set; }
        public FunctionParameter<double> ToolSpindleSpeed { get; set; }
        public FunctionParameter<int> CDIndicator { get; set; }
        public FunctionParameter<double> ToolRotationSpeed { get; set; }
        public FunctionParameter<int> MeasuringUnit { get; set; }
        public FunctionParameter<int> Operation { get; set; }
        public FunctionParameter<int> AngleContact { get; set; }
        public FunctionParameter<int> WorkpieceRotationSpeed { get; set; }
        public FunctionParameter<double> ToolRadius { get; set; }
        public FunctionParameter<double> ChamferHeightX { get; set; }
        public FunctionParameter<double> ChamferHeightZ { get; set; }
        public FunctionParameter<double> MeasurementCorrectionLength { get; set; }
        public FunctionParameter<double> OD1 { get; set; }
        public FunctionParameter<double> PooledVariableH1 { get; set; }
        public FunctionParameter<int> PooledVariableZ1 { get; set; }
        public FunctionParameter<double> ZEntry { get; set; }
        public FunctionParameter<int> PooledVariableH2 { get; set; }
        public FunctionParameter<int> PooledVariableH3 { get; set; }
        public FunctionParameter<int> D1 { get; set; }
        public FunctionParameter<int> PooledVariableH4 { get; set; }
        public FunctionParameter<double> HasRetraceToStartCutDiameter { get; set; }
        public FunctionParameter<double> PooledVariableH5 { get; set; }
        public FunctionParameter<double> PooledVariableH6 { get; set; }
        public FunctionParameter<double> StartDiameter { get; set; }
        public bool PooledVariableZ1Specified { get; set; }
        public bool ODSpecified { get; set; }
        public bool PooledVariableH1Specified { get; set; }
        public bool PooledVariableH2Specified { get; set; }
        public bool D1Specified { get; set; }
        public bool PooledVariableH3Specified { get; set; }
        public bool PooledVariableH4Specified { get; set; }
        public bool ZEntrySpecified { get; set; }
        public bool HasRetraceToStartCutDiameterSpecified { get; set; }
        public bool PooledVariableH5Specified { get; set; }
        public bool PooledVariableH6Specified { get; set; }
        public bool StartDiameterSpecified { get; set; }
        public DecodedParameter<double> Hour_Knife2_Correction { get; set; }
        public DecodedParameter<double> Hour_Knife1_Correction { get; set; }
        public DecodedParameter<int> Direction_Block_Counter { get; set; }
        public DecodedParameter<int> End_Of_Feeding_1 { get; set; }
        public DecodedParameter<int> End_Of_Feeding_2 { get; set; }
        public DecodedParameter<double> BlockCount { get; set; }
        public DecodedParameter<int> JetCoolant_Time { get; set; }
        public DecodedParameter<int> JetCoolant_Wait { get; set; }
        public DecodedParameter<double> Max_Torque_Low_Gear { get; set; }
        public DecodedParameter<double> Gear { get; set; }
        public DecodedParameter<double> MAX_TORQUE_OVER__LIMIT { get; set; }
        public DecodedParameter<double> MAX_TORQUE_LIMIT { get; set; }
        public FunctionParameter<double> m_EISOPartCounter { get; set; }
        public FunctionParameter<double> m_EISOMachiningTimeCounter { get; set; }
        public FunctionParameter<int> m_EISOTotalReelMeters { get; set; }
        public FunctionParameter<double> m_EISORemainingReelMeters { get; set; }
        public FunctionParameter<int> m_EISOCoordinate_x { get; set; }
        public FunctionParameter<int> m_EISOCoordinate_y { get; set; }
        public FunctionParameter<int> m_EISOCoordinate_z { get; set; }
        public FunctionParameter<int> m_EISOCoordinate_a { get; set; }
        public FunctionParameter<double> m_EISOCoordinate_c { get; set; }
        public FunctionParameter<double> m_EISOCoordinate_b { get; set; }
        public FunctionParameter<double> m_EISOCoordinate_u { get; set; }
        public FunctionParameter<double> m_EISOCoordinate_v { get; set; }
        public FunctionParameter<double> ZeroOfIndexSystem { get; set; }
        public FunctionParameter<double> EffectInUse { get; set; }
        public FunctionParameter<int> NoOfXParameter { get; set; }
        public FunctionParameter<double> ModeOfIndex { get; set; }
        public FunctionParameter<int> TypeOfIndexUnit { get; set; }
        public FunctionParameter<int> TypeOfInxBeforeCOU { get; set; }
        public FunctionParameter<int> ModeOfMachAxProbe { get; set; }
        public FunctionParameter<int> CoordValProtec { get; set; }
        public FunctionParameter<double> ZeroOfIndexSystemProbe { get; set; }
        public FunctionParameter<double> SafetyDisIdxProbeLinedPos { get; set; }
        public FunctionParameter<double> MaxMoveDistIdxProbeLinedPos { get; set; }
        public FunctionParameter<double> SafetyDistBetMeasureAreas { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public partial class MacroFunctionBase
    {
        public void SetFunctionParameter(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> _A1) { throw new System.NotSupportedException("MacroFunctionBase.SetFunctionParameter: target not determined"); }
        public void SetFunctionParameter(string _A0, global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _A1) { throw new System.NotSupportedException("MacroFunctionBase.SetFunctionParameter: target not determined"); }
    }

}

