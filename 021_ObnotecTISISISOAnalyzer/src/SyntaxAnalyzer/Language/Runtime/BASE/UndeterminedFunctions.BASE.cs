// Function classes that the base languages (ISOFanucTypeA/C, PtoLanguageBase, TMCISOLanguageBase and the TMC channel/machine
// languages) create in their function tables under a code, but that exist nowhere in the code base and whose work nothing in
// the code shows (no decoder, no neighbouring dialect with a readable table naming another class for the code). Each is
// declared under the name the language uses, on the UndeterminedFunction of the Swiss group (Runtime/SWISS/UndeterminedFunctions.SWISS.cs),
// so the table compiles and the language can be created; creating or interpreting one of them throws NotSupportedException
// ("target not determined"). Names that stand in the code under another name are not declared here: their tables create the
// existing class (ISOFanucTypeA 10/21/28/33/78/79/86, the Swiss 2/3/4-channel languages' G900/G215, the Asia G981).
namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // PtoLanguageBase.MAuxFunctionsAndDecoders.cs
    public class MoveB : UndeterminedFunction { }
    public class RapidValueR : UndeterminedFunction { }

    // ISOFanucTypeA.cs
    public class AngularIndexPerspective : UndeterminedFunction { }
    public class AngularIndexVelocity : UndeterminedFunction { }
    public class BAxisFunction : UndeterminedFunction { }
    public class BoringALesionCycle : UndeterminedFunction { }
    public class BoringCycle : UndeterminedFunction { }
    public class DeepDrillingCycle : UndeterminedFunction { }
    public class ProgramStopFunction : UndeterminedFunction { }
    public class RepetitiveDrillingCycle : UndeterminedFunction { }
    public class SingleThreadCuttingCycle : UndeterminedFunction { }
    public class TappingCycle : UndeterminedFunction { }
    public class TappingFunction : UndeterminedFunction { }
    public class VariableSetter : UndeterminedFunction { }

    // TMCISOLanguageSwissMachine4Channel.cs
    public class G02_ScrewingPhase_Channel1 : UndeterminedFunction { }
    public class G02_ScrewingPhase_Channel2 : UndeterminedFunction { }
    public class G02_ScrewingPhase_Channel3 : UndeterminedFunction { }
    public class G02_ScrewingPhase_Channel4 : UndeterminedFunction { }
    public class G03Lead_Channel3_Channel4 : UndeterminedFunction { }
    public class G03_ScrewingPhase_Channel2 : UndeterminedFunction { }
    public class G06 : UndeterminedFunction { }
    public class G302_Channel2 : UndeterminedFunction { }
    public class G303_Channel2 : UndeterminedFunction { }
    public class G304_Channel2 : UndeterminedFunction { }
    public class G305_Channel4 : UndeterminedFunction { }
    public class M82_Channel1 : UndeterminedFunction { }
    public class M82_Channel3 : UndeterminedFunction { }
    public class M82_Channel3_30000 : UndeterminedFunction { }
    public class M82_Channel4_30000 : UndeterminedFunction { }
    public class M83_Channel2 : UndeterminedFunction { }
    public class M83_Channel3 : UndeterminedFunction { }
    public class M83_Channel4 : UndeterminedFunction { }
    public class M83_Channel7 : UndeterminedFunction { }
    public class M84_Channel2 : UndeterminedFunction { }
    public class M84_Channel3 : UndeterminedFunction { }
    public class M84_Channel4 : UndeterminedFunction { }
    public class M84_Channel7 : UndeterminedFunction { }
    public class M85_Channel4 : UndeterminedFunction { }
    public class M85_Channel7 : UndeterminedFunction { }
    public class PartCatcherE1Function : UndeterminedFunction { }
    public class PartCatcherE2Function : UndeterminedFunction { }

    // ISOFanucTypeC.cs
    public class AxisReferenceReturn : UndeterminedFunction { }
    public class EndFaceThreadCutting : UndeterminedFunction { }
    public class FirstAxisReferenceReturn : UndeterminedFunction { }
    public class MacroSubroutineControl : UndeterminedFunction { }
    public class MilestoneMeasurement : UndeterminedFunction { }
    public class SequenceNumberReset : UndeterminedFunction { }
    public class SoftwareSubroutine : UndeterminedFunction { }

    // TMCISOLanguageAsiaMachine2Channel.cs
    public class ActivateSwitchingAxesCVariant : UndeterminedFunction { }
    public class AxeXI3Function : UndeterminedFunction { }
    public class BarreBloqueeExecuteFunction : UndeterminedFunction { }
    public class BarreBloqueeLiberationFunction : UndeterminedFunction { }
    public class CachingPointFunction : UndeterminedFunction { }
    public class ChuckBackwardFunction : UndeterminedFunction { }
    public class ChuckForwardFunction : UndeterminedFunction { }
    public class LatheHardeningCycleFunction : UndeterminedFunction { }
    public class LatheReboundCycleFunction : UndeterminedFunction { }
    public class LoopAccelerationFunction : UndeterminedFunction { }
    public class PinspotCloseFunction : UndeterminedFunction { }
    public class PinspotOpenFunction : UndeterminedFunction { }
    public class PositionnedSpindleStopFunction : UndeterminedFunction { }
    public class ProgramEndWithMemoryResetFunction : UndeterminedFunction { }
    public class ProgramLoopFunction : UndeterminedFunction { }
    public class TChangeFunction : UndeterminedFunction { }

    // PtoLanguageBase.GAuxFunctionsAndThreadingMove.cs
    public class BreakCrankShaftPtoFunction : UndeterminedFunction { }
    public class CloseTempFilePtoFunction : UndeterminedFunction { }
    public class CrankShaftBreakEndPtoFunction : UndeterminedFunction { }
    public class CrankShaftErrorCorrectionPtoFunction : UndeterminedFunction { }
    public class FeedFinToolPtoFunction : UndeterminedFunction { }
    public class FeedInitToolPtoFunction : UndeterminedFunction { }
    public class FindPairComponentPtoFunction : UndeterminedFunction { }
    public class ForceM0ToolPtoFunction : UndeterminedFunction { }
    public class FullCorrectionToolsWithTablesPtoFunction : UndeterminedFunction { }
    public class GetSetPointAnglePositionPtoFunction : UndeterminedFunction { }
    public class OpenTempFilePtoFunction : UndeterminedFunction { }
    public class PauseInRootPtoFunction : UndeterminedFunction { }
    public class SetCrankShaftCuttingRestingPtoFunction : UndeterminedFunction { }
    public class SetSetPointAnglePositionFunction : UndeterminedFunction { }
    public class StartToolPtoFunction : UndeterminedFunction { }
    public class UnUseToolsPtoFunction : UndeterminedFunction { }

    // TMCISOLanguageSwissMachine2Channel.cs
    public class G12C2Function : UndeterminedFunction { }
    public class G12Function : UndeterminedFunction { }
    public class G1C2Function : UndeterminedFunction { }
    public class G1C2SpindleFunctionSingle : UndeterminedFunction { }
    public class G23C2Function : UndeterminedFunction { }
    public class G321Function : UndeterminedFunction { }
    public class G48C2Function : UndeterminedFunction { }
    public class G600C2Function : UndeterminedFunction { }
    public class G610C2Function : UndeterminedFunction { }
    public class G610C2FunctionSingle : UndeterminedFunction { }
    public class G966C2Function : UndeterminedFunction { }
    public class G983C2Function : UndeterminedFunction { }
    public class M152Function : UndeterminedFunction { }
    public class M159Function : UndeterminedFunction { }
    public class M166Function : UndeterminedFunction { }
    public class M173Function : UndeterminedFunction { }
    public class M18Function : UndeterminedFunction { }
    public class M451Function : UndeterminedFunction { }

    // TMCISOLanguageSwissMachine3Channel.cs
    public class AdvanceCutOffSlideSF6 : UndeterminedFunction { }
    public class AdvanceCutOffSlideSF6Type2 : UndeterminedFunction { }
    public class AdvanceMobileGuideSF6 : UndeterminedFunction { }
    public class AdvanceMobileGuideSF6Type2 : UndeterminedFunction { }
    public class ControlSleeveClose : UndeterminedFunction { }
    public class ControlSleeveInitialisation : UndeterminedFunction { }
    public class ControlSleeveOpen : UndeterminedFunction { }
    public class CounterSpindleSynchronization : UndeterminedFunction { }
    public class CounterSpindleinParallel : UndeterminedFunction { }
    public class CounterSpindleinSeries : UndeterminedFunction { }
    public class CounterSpindleinStop : UndeterminedFunction { }
    public class ReturnMobileGuideSF4 : UndeterminedFunction { }
    public class ReturnMobileGuideSF4Type2 : UndeterminedFunction { }
    public class TISIS100CalculationCenteringY : UndeterminedFunction { }
    public class TISIS100CalculationCenteringYSpindle2 : UndeterminedFunction { }
    public class TISIS100CalculationCenteringYSpindle3 : UndeterminedFunction { }
    public class TISIS100SpindleInitGuideBush : UndeterminedFunction { }
    public class TISIS100SpindleInitGuideBushYAW : UndeterminedFunction { }

    // PtoLanguageBase.Functions.GMain.cs
    public class ActivateAlarmFunction : UndeterminedFunction { }
    public class EndLoopFunction : UndeterminedFunction { }
    public class ProgramAbsolutePositionFunction : UndeterminedFunction { }
    public class ProgramCurrentSpeedFunction : UndeterminedFunction { }
}
