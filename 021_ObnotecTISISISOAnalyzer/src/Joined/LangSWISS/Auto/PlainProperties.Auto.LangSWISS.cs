// Values the Swiss dialects' decoders store on function classes under names the classes do not declare (decoded parameters,
// defaults and flags, as the decoders write and test them), kept on the class as plain data. Generated from the call sites
// (plainauto.py, properties only) once the function classes became visible to the dialects.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public partial class PositionCutting
    {
        public object FunctionOption { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles
{
    public partial class HexaLobeMillingCycle
    {
        public FunctionParameter<int> X2 { get; set; }
        public FunctionParameter<int> Q2 { get; set; }
        public FunctionParameter<double> BFW { get; set; }
        public FunctionParameter<double> E2 { get; set; }
        public FunctionParameter<int> YC { get; set; }
        public FunctionParameter<double> B2 { get; set; }
        public FunctionParameter<int> ZC1 { get; set; }
        public int ZC2 { get; set; }
        public int ZC3 { get; set; }
        public int INCREM { get; set; }
        public FunctionParameter<double> A1 { get; set; }
        public FunctionParameter<double> D1 { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class EndOfBarTest
    {
        public FunctionParameter<double> ConsideredValue { get; set; }
        public FunctionParameter<double> DiameterConsideredHeadAndStep { get; set; }
        public FunctionParameter<double> HeightWorkpiece { get; set; }
        public FunctionParameter<double> HeightToStartMeasurement { get; set; }
        public FunctionParameter<double> HeightSecondMeasurement { get; set; }
        public FunctionParameter<double> SafetyDistanceBetweenBarParts { get; set; }
        public FunctionParameter<double> MeasuringOffsetForQuietAndBarCollet { get; set; }
        public FunctionParameter<int> BarMaterialType { get; set; }
        public FunctionParameter<double> DistanceBackPlaneBarMaterial { get; set; }
        public FunctionParameter<double> SelectZ { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis1 { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis2 { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis3 { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis4 { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis5 { get; set; }
        public FunctionParameter<double> FindInputReferenceAxis6 { get; set; }
        public FunctionParameter<int> ToolNumber { get; set; }
        public FunctionParameter<double> Feed { get; set; }
        public FunctionParameter<double> x { get; set; }
        public FunctionParameter<double> y { get; set; }
        public FunctionParameter<double> z { get; set; }
        public FunctionParameter<double> i { get; set; }
        public FunctionParameter<double> j { get; set; }
        public FunctionParameter<double> k { get; set; }
        public FunctionParameter<double> a { get; set; }
        public FunctionParameter<int> h { get; set; }
        public FunctionParameter<double> l { get; set; }
    }

    public partial class EccentricPolygoning
    {
        public int n_stk { get; set; }
        public bool n_stk_ { get; set; }
        public int a_stk { get; set; }
        public bool a_stk_ { get; set; }
        public int v_0 { get; set; }
        public bool v_0_ { get; set; }
        public int r_ab { get; set; }
        public bool r_ab_ { get; set; }
        public int r_pro { get; set; }
        public bool r_pro_ { get; set; }
        public FunctionParameter<double> SpindlePositionOPPAngleAddressAgla2 { get; set; }
        public FunctionParameter<int> SpindlePositionOPPRevolutionAddressRgla2 { get; set; }
        public FunctionParameter<double> SpindlePositionOPPRevolutionDecimalAddressRRgla2 { get; set; }
        public FunctionParameter<double> FunctionalAdaptationForPartPickOff { get; set; }
        public FunctionParameter<double> FunctionalAdaptationForTransfer { get; set; }
        public FunctionParameter<double> FPolygoning { get; set; }
        public bool FpolygoningParameterPresent { get; set; }
        public FunctionParameter<int> RPolygoning { get; set; }
        public bool RpolygoningParameterPresent { get; set; }
        public FunctionParameter<double> CAngle { get; set; }
        public bool CAngleParameterPresent { get; set; }
        public FunctionParameter<double> UDistance { get; set; }
        public bool UDistanceParameterPresent { get; set; }
        public FunctionParameter<double> KAngle { get; set; }
        public bool KAngleParameterPresent { get; set; }
        public FunctionParameter<double> VDistance { get; set; }
        public bool VDistanceParameterPresent { get; set; }
        public bool FPolygoningUsedAsGlobalVariable { get; set; }
        public bool RPolygoningUsedAsGlobalVariable { get; set; }
        public bool CAngleUsedAsGlobalVariable { get; set; }
        public bool UDistanceUsedAsGlobalVariable { get; set; }
        public bool KAngleUsedAsGlobalVariable { get; set; }
        public bool VDistanceUsedAsGlobalVariable { get; set; }
        public FunctionParameter<double> Angle { get; set; }
        public FunctionParameter<int> Station { get; set; }
        public FunctionParameter<double> RadiusMn { get; set; }
        public FunctionParameter<double> RadiusMx { get; set; }
        public FunctionParameter<double> C { get; set; }
    }

    public partial class ManageWithoutMaterial
    {
        public DecodedParameter<double> Option { get; set; }
        public bool a { get; set; }
        public FunctionParameter<double> ModeOfOperation { get; set; }
        public FunctionParameter<double> C { get; set; }
        public bool CUsedAsGlobalVariable { get; set; }
    }

    public partial class StopAnticipated
    {
        public DecodedParameter<int> U { get; set; }
        public DecodedParameter<int> ISO { get; set; }
    }

    public partial class ExtractionPartInitialization
    {
        public DecodedParameter<double> R { get; set; }
        public DecodedParameter<double> D { get; set; }
        public DecodedParameter<int> L { get; set; }
        public DecodedParameter<int> ISO { get; set; }
    }

    public partial class PartPickOff
    {
        public global::Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S.PartPickOffOption Option { get; set; }
        public DecodedParameter<double> Part { get; set; }
        public bool GotMainFunctionParameter { get; set; }
        public int n_stk { get; set; }
        public bool n_stk_ { get; set; }
        public int n_pro { get; set; }
        public bool n_pro_ { get; set; }
        public int TransferAxisddw { get; set; }
        public FunctionParameter<double> SpindlePositionOPPAngleAddressAgla2 { get; set; }
        public FunctionParameter<double> RetractionRapidAtPartPickOffChecking { get; set; }
        public FunctionParameter<double> X { get; set; }
        public bool XParameterPresent { get; set; }
        public bool XUsedAsGlobalVariable { get; set; }
        public FunctionParameter<double> Z { get; set; }
        public bool ZParameterPresent { get; set; }
        public bool ZUsedAsGlobalVariable { get; set; }
        public int Mode { get; set; }
        public FunctionParameter<double> Angle { get; set; }
        public FunctionParameter<double> AngularDev { get; set; }
    }

    public partial class ProgramInitialisationCuttingC1
    {
        public int PP { get; set; }
    }

    public partial class InputOutputStateReading
    {
        public FunctionParameter<int> SpindleOrientationSlave { get; set; }
        public FunctionParameter<int> EnableCollisionControl { get; set; }
        public FunctionParameter<int> CounterReading { get; set; }
        public FunctionParameter<double> MaxCounterValue { get; set; }
        public FunctionParameter<double> CounterIncrement { get; set; }
        public FunctionParameter<int> MoveChuckStopper { get; set; }
        public FunctionParameter<int> MoveProgram { get; set; }
        public FunctionParameter<int> NewSpindle { get; set; }
        public FunctionParameter<double> SpindleH { get; set; }
        public FunctionParameter<double> SpindleV { get; set; }
    }

    public partial class VariableInitializationPartBase
    {
        public FunctionParameter<double> CvsX { get; set; }
        public FunctionParameter<double> CvsY { get; set; }
        public FunctionParameter<double> CvsZi { get; set; }
        public FunctionParameter<double> B { get; set; }
        public FunctionParameter<double> Ts { get; set; }
        public FunctionParameter<double> W { get; set; }
        public FunctionParameter<double> Ls { get; set; }
        public FunctionParameter<int> Is { get; set; }
        public FunctionParameter<int> It { get; set; }
        public FunctionParameter<double> CylindricalCutAngle { get; set; }
        public FunctionParameter<double> CylindricalCutDeepWork { get; set; }
        public FunctionParameter<double> MillApp { get; set; }
        public FunctionParameter<double> ProfileGrindingSpeed { get; set; }
        public FunctionParameter<double> WorkingSpeed { get; set; }
        public FunctionParameter<double> IncomingTime { get; set; }
        public FunctionParameter<double> OutgoingTime { get; set; }
        public FunctionParameter<int> AbrasiveWheelCode { get; set; }
        public FunctionParameter<int> GrindingWheelRotationSpeed { get; set; }
        public bool WCSDistance_ZcomponentOffset_X_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_XAxis_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_YAxis_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_ZAxis_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_AAxis_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_BAxis_Present { get; set; }
        public bool WCSDistance_ZcomponentOffset_CAxis_Present { get; set; }
        public bool WCSSxDistanceZCompOffsetOffZero_Present { get; set; }
        public bool WCSDxDistanceZCompOffsetOffZero_Present { get; set; }
        public FunctionParameter<double> Variable48520 { get; set; }
        public FunctionParameter<double> Variable48512 { get; set; }
        public FunctionParameter<double> Variable48516 { get; set; }
        public FunctionParameter<double> Variable48524 { get; set; }
        public FunctionParameter<double> Variable48528 { get; set; }
        public FunctionParameter<double> Variable48532 { get; set; }
        public FunctionParameter<double> Variable48536 { get; set; }
        public FunctionParameter<int> Variable48540 { get; set; }
        public FunctionParameter<int> Variable48704 { get; set; }
    }

    public partial class VariableInitializationCut
    {
        public FunctionParameter<int> SpindleREVolume { get; set; }
        public FunctionParameter<double> SpindleRepeat { get; set; }
        public FunctionParameter<double> measuringPointData { get; set; }
        public FunctionParameter<double> minimumVoltage { get; set; }
        public FunctionParameter<double> minimumCutOutOfWorkPieceTime { get; set; }
        public FunctionParameter<double> turningCorrection { get; set; }
        public FunctionParameter<double> softSigTestRange { get; set; }
        public FunctionParameter<double> millRepeat { get; set; }
        public FunctionParameter<double> toolWashtingPeriod { get; set; }
        public FunctionParameter<double> pressureTestPressure { get; set; }
        public FunctionParameter<int> N { get; set; }
        public bool N_Field { get; set; }
        public FunctionParameter<double> G52 { get; set; }
        public bool G52_Field { get; set; }
        public FunctionParameter<double> G53 { get; set; }
        public bool G53_Field { get; set; }
        public FunctionParameter<double> G54 { get; set; }
        public bool G54_Field { get; set; }
        public FunctionParameter<double> G55 { get; set; }
        public bool G55_Field { get; set; }
        public FunctionParameter<double> G56 { get; set; }
        public bool G56_Field { get; set; }
        public FunctionParameter<double> G57 { get; set; }
        public bool G57_Field { get; set; }
        public FunctionParameter<double> G58 { get; set; }
        public bool G58_Field { get; set; }
        public FunctionParameter<double> G59 { get; set; }
        public bool G59_Field { get; set; }
        public FunctionParameter<double> G60 { get; set; }
        public bool G60_Field { get; set; }
        public FunctionParameter<int> TFRAME_610 { get; set; }
        public FunctionParameter<double> HR610_500 { get; set; }
        public FunctionParameter<double> HR620_506 { get; set; }
        public FunctionParameter<double> HR621_512 { get; set; }
        public FunctionParameter<double> HR630_518 { get; set; }
        public FunctionParameter<double> HR631_524 { get; set; }
        public FunctionParameter<double> NOMBRE_MOTEURS_237 { get; set; }
        public FunctionParameter<double> INCKTAB_559 { get; set; }
        public FunctionParameter<double> INCKCYCLE_560 { get; set; }
        public FunctionParameter<double> GEOMBR_3005 { get; set; }
        public FunctionParameter<int> _4852 { get; set; }
        public FunctionParameter<double> _4855 { get; set; }
        public FunctionParameter<double> _2876 { get; set; }
        public FunctionParameter<double> _9000 { get; set; }
        public FunctionParameter<double> _9089 { get; set; }
        public FunctionParameter<double> _8338 { get; set; }
        public FunctionParameter<double> _9077 { get; set; }
        public FunctionParameter<double> _9080 { get; set; }
        public FunctionParameter<double> _9083 { get; set; }
        public FunctionParameter<double> _7801 { get; set; }
        public FunctionParameter<int> MaximumCentrifugalforce { get; set; }
        public FunctionParameter<double> MaximumCentrifugalAccelerationPercentageValue { get; set; }
        public FunctionParameter<double> DwellTime { get; set; }
        public FunctionParameter<double> MaximumBarLength { get; set; }
        public FunctionParameter<double> MinumumWorkPieceLengthBeforeCut { get; set; }
        public FunctionParameter<double> PreStockDiameter { get; set; }
        public FunctionParameter<double> AutoCalculationSelecion { get; set; }
        public FunctionParameter<double> TighteningTamount { get; set; }
        public FunctionParameter<double> GripApproachLenght { get; set; }
        public FunctionParameter<double> GearSelect { get; set; }
        public FunctionParameter<int> TargetTool { get; set; }
        public FunctionParameter<double> StdHoleDepth { get; set; }
        public FunctionParameter<double> StdBushCounter { get; set; }
        public FunctionParameter<double> MaxToolLifeTime { get; set; }
        public FunctionParameter<double> MaxPartCounter { get; set; }
        public FunctionParameter<double> MinRunOutValue { get; set; }
        public FunctionParameter<double> MaxRunOutValue { get; set; }
        public FunctionParameter<double> WarnLowerLimitValue { get; set; }
        public FunctionParameter<double> WarnUpperLimitValue { get; set; }
        public FunctionParameter<double> ControlLowerLimitValue { get; set; }
    }

    public partial class VariableInitializationDwell
    {
        public FunctionParameter<double> Lias { get; set; }
        public FunctionParameter<double> LiasK { get; set; }
        public FunctionParameter<double> Libs { get; set; }
        public FunctionParameter<double> LibsP { get; set; }
        public FunctionParameter<double> Liasa { get; set; }
        public FunctionParameter<double> Lians { get; set; }
    }

    public partial class VariableInitializationElement
    {
        public FunctionParameter<double> Lias { get; set; }
        public FunctionParameter<int> LiasK { get; set; }
        public FunctionParameter<int> Libs { get; set; }
    }

    public partial class InitialCutting
    {
        public string TypeVariableCutting { get; set; }
        public DecodedParameter<double> DiameterPath { get; set; }
        public bool DiameterPathPresent { get; set; }
        public DecodedParameter<double> DiameterPart { get; set; }
        public bool DiameterPartPresent { get; set; }
        public DecodedParameter<int> ProfilingMax { get; set; }
        public bool ProfilingMaxPresent { get; set; }
        public DecodedParameter<int> DelayFactorNumerator { get; set; }
        public bool DelayFactorNumeratorPresent { get; set; }
        public bool DiameterPartInvalid { get; set; }
        public object FunctionOption { get; set; }
    }

    public partial class PartFeeding
    {
        public DecodedParameter<double> DiameterPath { get; set; }
        public bool DiameterPathPresent { get; set; }
        public DecodedParameter<double> DiameterPart { get; set; }
        public bool DiameterPartPresent { get; set; }
        public DecodedParameter<int> ProfilingMax { get; set; }
        public bool ProfilingMaxPresent { get; set; }
        public bool DiameterPartInvalid { get; set; }
        public object FunctionOption { get; set; }
    }

    public partial class ProgramInitialisationCounterSpindleChannel
    {
        public string AdditionalData { get; set; }
        public FunctionParameter<int> DistanceBetweenool { get; set; }
        public bool DistanceBetweenoolSpecified { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart
{
    public partial class VariableInitializationPart
    {
        public FunctionParameter<double> VelocityFeedForwardFilter1 { get; set; }
        public FunctionParameter<double> Lp { get; set; }
        public FunctionParameter<double> ProfileDepth { get; set; }
        public DecodedParameter<double> isInitializeFunctionsAreDefaultPresent { get; set; }
        public bool isInitializeFunctionsAreDefaultPresent_Present { get; set; }
        public FunctionParameter<double> _SpindleLubricantException { get; set; }
        public bool _SpindleLubricantExceptionHasValue { get; set; }
        public FunctionParameter<double> Variable48720 { get; set; }
        public FunctionParameter<double> XM149 { get; set; }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class ThreadingCycle
    {
        public FunctionParameter L { get; set; }
        public FunctionParameter ExitVariator { get; set; }
        public FunctionParameter RoughStock { get; set; }
        public FunctionParameter FinishingStock { get; set; }
        public FunctionParameter MaxPassDepth { get; set; }
        public FunctionParameter TotalThreadDepth { get; set; }
        public FunctionParameter MinPassDepth { get; set; }
        public FunctionParameter ThreadThrusterFormatM { get; set; }
        public FunctionParameter SingleCutFinish { get; set; }
        public FunctionParameter Optional { get; set; }
        public FunctionParameter ThreadingCycleType { get; set; }
        public FunctionParameter ObtuseAngleReference { get; set; }
    }

    public partial class Pecking
    {
        public FunctionParameter<double> Z { get; set; }
        public FunctionParameter<double> X { get; set; }
        public FunctionParameter<double> Y { get; set; }
        public FunctionParameter<double> H { get; set; }
        public FunctionParameter<int> L { get; set; }
        public FunctionParameter<double> P { get; set; }
        public FunctionParameter<double> Q { get; set; }
        public FunctionParameter<double> R { get; set; }
        public FunctionParameter<double> C { get; set; }
        public FunctionParameter D { get; set; }
        public FunctionParameter E { get; set; }
        public FunctionParameter<double> F { get; set; }
        public FunctionParameter<double> A { get; set; }
        public FunctionParameter<double> B { get; set; }
        public FunctionParameter<int> MachiningCycleAdvance { get; set; }
        public FunctionParameter<double> G { get; set; }
        public DecodedParameter<double> Angle { get; set; }
        public FunctionParameter<double> NW { get; set; }
        public FunctionParameter<double> Number { get; set; }
        public FunctionParameter<double> LE { get; set; }
        public FunctionParameter<double> RA { get; set; }
        public FunctionParameter<int> RI { get; set; }
        public FunctionParameter<double> R1 { get; set; }
        public FunctionParameter<double> R2_Radius { get; set; }
        public FunctionParameter<double> R3 { get; set; }
        public FunctionParameter<double> R4 { get; set; }
        public FunctionParameter<int> Sc { get; set; }
        public FunctionParameter<double> SD { get; set; }
        public FunctionParameter<double> SE { get; set; }
        public DecodedParameter<double> DecrementMaxDepthPeck { get; set; }
        public DecodedParameter<double> InitialStepDepth { get; set; }
        public DecodedParameter<double> IgnorationDepth { get; set; }
        public DecodedParameter<double> InitialStep { get; set; }
        public DecodedParameter<double> DecrementInitialStepPeck { get; set; }
        public DecodedParameter<int> NumberPecking { get; set; }
        public DecodedParameter<int> MinimumStepDepth { get; set; }
        public DecodedParameter<double> StepRemainder { get; set; }
        public DecodedParameter<double> MaxDepthPeck { get; set; }
        public DecodedParameter<int> DeepeningDepth { get; set; }
        public DecodedParameter<int> ClearanceDistancePerpendicularPlane { get; set; }
        public DecodedParameter<double> IncrementBreakage { get; set; }
        public bool IsSetAngle { get; set; }
        public bool IsSetDecrementMaxDepthPeck { get; set; }
        public bool IsSetInitialStepDepth { get; set; }
        public bool IsSetIgnorationDepth { get; set; }
        public bool IsSetInitialStep { get; set; }
        public bool IsSetDecrementInitialStepPeck { get; set; }
        public bool IsSetNumberPecking { get; set; }
        public bool IsSetMinimumStepDepth { get; set; }
        public bool IsSetStepRemainder { get; set; }
        public bool IsSetMaxDepthPeck { get; set; }
        public bool IsSetDeepeningDepth { get; set; }
        public bool IsSetClearanceDistancePerpendicularPlane { get; set; }
        public bool IsSetIncrementBreakage { get; set; }
        public FunctionParameter<double> PeckStrokeForRec1 { get; set; }
        public FunctionParameter<double> PeckStrokeForRec2 { get; set; }
        public FunctionParameter<double> PeckStrokeForRec3 { get; set; }
        public FunctionParameter<double> PeckStrokeForRec4 { get; set; }
        public FunctionParameter<double> PeckStrokeForRec5 { get; set; }
        public FunctionParameter<int> LocationPlusXReachedIONr { get; set; }
        public FunctionParameter<int> LocationMinusXReachedIONr { get; set; }
        public FunctionParameter<int> LocationPlusYReachedIONr { get; set; }
        public FunctionParameter<double> DrillSleeveRetractDelay { get; set; }
        public FunctionParameter<double> DrillSleeveExtendDelay { get; set; }
        public FunctionParameter<double> DrillSleeveAxisPosition { get; set; }
        public FunctionParameter<double> MovingDrillSleeveAxisVelocity { get; set; }
        public FunctionParameter<int> LocationMinusYReachedIONr { get; set; }
        public FunctionParameter<double> SafetyDistance { get; set; }
    }

    public partial class InclinedThreadMilling
    {
        public FunctionParameter<int> DistanceBetweenool { get; set; }
        public bool DistanceBetweenoolSpecified { get; set; }
        public FunctionParameter<double> PartTransferDistanceX { get; set; }
        public bool PartTransferDistanceXSpecified { get; set; }
        public FunctionParameter<double> DestinationPositionX { get; set; }
        public bool DestinationPositionXSpecified { get; set; }
        public FunctionParameter<int> NominalThreadDiameter { get; set; }
        public bool NominalThreadDiameterSpecified { get; set; }
        public FunctionParameter<int> InsertWidth { get; set; }
        public bool InsertWidthSpecified { get; set; }
        public FunctionParameter<double> ThreadLength { get; set; }
        public bool ThreadLengthSpecified { get; set; }
        public FunctionParameter<double> ChamferWidth { get; set; }
        public bool ChamferWidthSpecified { get; set; }
    }

}
