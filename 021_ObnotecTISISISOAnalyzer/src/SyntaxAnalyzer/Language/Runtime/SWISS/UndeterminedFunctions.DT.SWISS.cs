// Function classes more Swiss dialects (SwissDT13_5, SwissDT13S_ISO_A, SwissDT13HP_ISO_A, SwissDT26SII_ISO_A, SwissDT26_6,
// SwissDt26_S, SwissDT32_5_ISO_A, SwissDT38_5_ISO_A) register in their function tables (new X() in a table entry and nowhere
// else) but that exist nowhere in the code base and whose work nothing shows: the tables of the dialects give the same
// codes to different names (M11071: MPosMunChC3, B47Touch, ChuckCounterChuckCouplingOnOff ...), and no decoder, readable
// table or comment names a class of 021 for them. As in UndeterminedFunctions.SWISS.cs, each is declared under the name
// the dialect uses so the table compiles and the dialect can be created; interpreting one throws NotSupportedException
// ("target not determined").
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // SwissDT13_EISO.LanguageSpecificGFunctions.cs
    public class AuxF01 : UndeterminedFunction { }
    public class AuxF02 : UndeterminedFunction { }
    public class F06 : UndeterminedFunction { }
    public class F07 : UndeterminedFunction { }
    public class F08 : UndeterminedFunction { }
    public class F09 : UndeterminedFunction { }
    public class F10 : UndeterminedFunction { }
    public class F13 : UndeterminedFunction { }
    public class F15 : UndeterminedFunction { }
    public class F30 : UndeterminedFunction { }
    public class F31 : UndeterminedFunction { }
    public class F32 : UndeterminedFunction { }
    public class F33 : UndeterminedFunction { }
    public class F40 : UndeterminedFunction { }
    public class F41 : UndeterminedFunction { }
    public class F42 : UndeterminedFunction { }
    public class F43 : UndeterminedFunction { }
    public class F44 : UndeterminedFunction { }
    public class F45 : UndeterminedFunction { }
    public class F46 : UndeterminedFunction { }
    public class F53 : UndeterminedFunction { }
    public class F57 : UndeterminedFunction { }
    public class F64 : UndeterminedFunction { }
    public class F71 : UndeterminedFunction { }
    public class F73 : UndeterminedFunction { }
    public class F75 : UndeterminedFunction { }
    public class F76 : UndeterminedFunction { }
    public class F77 : UndeterminedFunction { }
    public class F83 : UndeterminedFunction { }
    public class F85 : UndeterminedFunction { }
    public class F87 : UndeterminedFunction { }
    public class F96 : UndeterminedFunction { }
    public class F98 : UndeterminedFunction { }

    // SwissDT32_5ISO_A.MAuxFunctionsToolParameters.cs
    public class B47Touch : UndeterminedFunction { }
    public class B48Touch : UndeterminedFunction { }
    public class ChamferLength : UndeterminedFunction { }
    public class FinishingCuts : UndeterminedFunction { }
    public class JobFeatureData : UndeterminedFunction { }
    public class LeadScrewDirection : UndeterminedFunction { }
    public class NumberOfStarts : UndeterminedFunction { }
    public class ReleaseDistance : UndeterminedFunction { }
    public class StopDistance : UndeterminedFunction { }
    public class ThreadingCycleStart : UndeterminedFunction { }
    public class WithdrawLength : UndeterminedFunction { }

    // SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs
    public class BeginProgramm : UndeterminedFunction { }
    public class MCALFFC3 : UndeterminedFunction { }
    public class MPosMunChC3 : UndeterminedFunction { }
    public class MSetCounter : UndeterminedFunction { }
    public class MSetLubrication : UndeterminedFunction { }
    public class MSparkCounterStart : UndeterminedFunction { }
    public class SkipTest : UndeterminedFunction { }

    // SwissDT13S_ISO_A.LanguageSpecificGFunctions.cs
    public class G11851 : UndeterminedFunction { }
    public class G11858 : UndeterminedFunction { }
    public class G11865 : UndeterminedFunction { }
    public class G11872 : UndeterminedFunction { }
    public class G11893 : UndeterminedFunction { }
    public class G11900 : UndeterminedFunction { }
    public class G12211 : UndeterminedFunction { }
    public class G12225 : UndeterminedFunction { }
    public class G12232 : UndeterminedFunction { }
    public class G12246 : UndeterminedFunction { }
    public class G12563 : UndeterminedFunction { }
    public class G12577x14 : UndeterminedFunction { }
    public class G12584 : UndeterminedFunction { }
    public class G12591 : UndeterminedFunction { }
    public class G12591_E : UndeterminedFunction { }
    public class G12598 : UndeterminedFunction { }
    public class G12598_E : UndeterminedFunction { }
    public class G12605 : UndeterminedFunction { }
    public class G12605_E : UndeterminedFunction { }
    public class G8392 : UndeterminedFunction { }
    public class G8397 : UndeterminedFunction { }
    public class G8450_E : UndeterminedFunction { }
    public class G8457 : UndeterminedFunction { }
    public class G8464 : UndeterminedFunction { }
    public class G8471 : UndeterminedFunction { }
    public class G8478 : UndeterminedFunction { }
    public class G8492 : UndeterminedFunction { }
    public class G8499 : UndeterminedFunction { }
    public class G8558 : UndeterminedFunction { }
    public class G8579 : UndeterminedFunction { }
    public class G8607 : UndeterminedFunction { }
    public class G8614 : UndeterminedFunction { }
    public class G8621 : UndeterminedFunction { }
    public class G8670 : UndeterminedFunction { }
    public class G8684 : UndeterminedFunction { }
    public class G8705 : UndeterminedFunction { }
    public class G8761 : UndeterminedFunction { }

    // SwissDT26SII_ISO_A.MAuxFunctionsToolParameters.cs
    public class ISO_MAirFunction : UndeterminedFunction { }
    public class ISO_MAuxBFunction : UndeterminedFunction { }
    public class ISO_MAuxCFunction : UndeterminedFunction { }
    public class ISO_MClampFunction : UndeterminedFunction { }
    public class ISO_MCoolantFunction : UndeterminedFunction { }
    public class ISO_MDwellFunction : UndeterminedFunction { }
    public class ISO_MMirrorFunction : UndeterminedFunction { }
    public class ISO_MOrientFunction : UndeterminedFunction { }
    public class ISO_MProgramStopFunction : UndeterminedFunction { }
    public class ISO_MScaleFunction : UndeterminedFunction { }
    public class ISO_MSetToolFunction : UndeterminedFunction { }
    public class ISO_MSpindleFunction : UndeterminedFunction { }
    public class ISO_MToolLengthFunction : UndeterminedFunction { }
    public class ISO_MToolRadiusFunction : UndeterminedFunction { }
    public class ISO_MUnclampFunction : UndeterminedFunction { }
    public class ISO_MWorkOffsetFunction : UndeterminedFunction { }

    // SwissDT13HP_ISO_A.MAuxFunctionsAndToolParameters.cs
    public class M02EndOfProgramWithRewind : UndeterminedFunction { }
    public class M03_43_05_AssignSpindleRotationalDirection : UndeterminedFunction { }
    public class M04_44_45_AssignSpindleRotationalDirection : UndeterminedFunction { }
    public class M07_42_09_AssignSpindleRotationalDirection : UndeterminedFunction { }
    public class M30_34_35_AssignSpindleSpeedFeed : UndeterminedFunction { }
    public class MAirFunction : UndeterminedFunction { }
    public class MClampFunction : UndeterminedFunction { }
    public class MCoolantFunction : UndeterminedFunction { }
    public class MMirrorFunction : UndeterminedFunction { }
    public class MOrientFunction : UndeterminedFunction { }
    public class MScaleFunction : UndeterminedFunction { }
    public class MToolLengthFunction : UndeterminedFunction { }
    public class MToolRadiusFunction : UndeterminedFunction { }
    public class MUnclampFunction : UndeterminedFunction { }
    public class MWorkOffsetFunction : UndeterminedFunction { }
    public class ProgramFlowMCommand : UndeterminedFunction { }
    public class ProgramFlowMCommandFromPointerLargeBar : UndeterminedFunction { }

    // SwissDT26NCE_SISO.MAuxFunctionsToolParameters.cs
    public class M11071Function : UndeterminedFunction { }
    public class M12253Function : UndeterminedFunction { }
    public class M12612Function : UndeterminedFunction { }
    public class M12619Function : UndeterminedFunction { }
    public class M12626Function : UndeterminedFunction { }
    public class M12633Function : UndeterminedFunction { }
    public class M12640Function : UndeterminedFunction { }
    public class M12647Function : UndeterminedFunction { }
    public class M12654Function : UndeterminedFunction { }
    public class M12661Function : UndeterminedFunction { }
    public class M12668Function : UndeterminedFunction { }
    public class M8349Function : UndeterminedFunction { }
    public class M8356Function : UndeterminedFunction { }

    // SwissDT13_5ISO.cs
    public class M4079_GripperRotationSpeedNoWaveChange : UndeterminedFunction { }

    // SwissDT26NCE_5TWISO.MAuxFunctionsAndToolParameters.cs
    public class T12254 : UndeterminedFunction { }
    public class T12613 : UndeterminedFunction { }
    public class T12620 : UndeterminedFunction { }
    public class T12627 : UndeterminedFunction { }
    public class T12634 : UndeterminedFunction { }
    public class T12641 : UndeterminedFunction { }
    public class T12648 : UndeterminedFunction { }
    public class T12655 : UndeterminedFunction { }
    public class T12662 : UndeterminedFunction { }
    public class T12669 : UndeterminedFunction { }
    public class T5002 : UndeterminedFunction { }
    public class T51 : UndeterminedFunction { }
    public class T8350 : UndeterminedFunction { }
    public class T8357 : UndeterminedFunction { }

    // SwissDT13S_ISO_A.cs
    public class ToolAirFunction : UndeterminedFunction { }
    public class ToolClampingFunction : UndeterminedFunction { }
    public class ToolCoolantFunction : UndeterminedFunction { }
    public class ToolDwellFunction : UndeterminedFunction { }
    public class ToolEndOfProgramDelegFunction : UndeterminedFunction { }
    public class ToolEndOfProgramForContinuousFunction : UndeterminedFunction { }
    public class ToolLengthCompensationFunction : UndeterminedFunction { }
    public class ToolMirrorFunction : UndeterminedFunction { }
    public class ToolProgramStopFunction : UndeterminedFunction { }
    public class ToolRadiusCompensationFunction : UndeterminedFunction { }
    public class ToolScaleFunction : UndeterminedFunction { }
    public class ToolSpindleIndexingFunction : UndeterminedFunction { }
    public class ToolSpindleOrientationFunction : UndeterminedFunction { }
    public class ToolSpindleRotationAsAxeFunction : UndeterminedFunction { }
    public class ToolSpindleRotationFunction : UndeterminedFunction { }
    public class ToolUnclampingFunction : UndeterminedFunction { }
    public class ToolWorkOffsetFunction : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    // SwissDT13_EISO.MAuxFunctionsAndToolParameters.cs
    public class ChuckCounterChuckCouplingOnOff : UndeterminedFunction { }
    public class M_MoveSpindle : UndeterminedFunction { }
    public class M_MoveSubSpindleTrack : UndeterminedFunction { }
    public class M_MoveSubSpindleTrack_F63 : UndeterminedFunction { }
    public class TMCCMoveCross : UndeterminedFunction { }
    public class TMCCMoveCrossInverted : UndeterminedFunction { }
    public class TMCCMoveToExchangePositionAndChuck : UndeterminedFunction { }
    public class TMCCUnClamp : UndeterminedFunction { }
}
