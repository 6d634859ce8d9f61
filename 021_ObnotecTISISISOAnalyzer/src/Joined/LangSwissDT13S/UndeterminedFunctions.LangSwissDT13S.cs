// Function classes the dialects SwissDT32_5_ISO_C, SwissDT13S_ISO_C and SwissDT13S_ISO_A register in their function
// tables (new X() in a table entry and nowhere else) but that exist nowhere in the code base and whose work nothing
// shows (no decoder, no readable table of a neighbouring dialect, no comment naming a class of 021). As in
// Runtime/SWISS/UndeterminedFunctions*.SWISS.cs, each is declared under the name the dialect uses so the table
// compiles; creating or interpreting one throws NotSupportedException ("target not determined").
namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // SwissDT32_5ISO_C.cs
    public class ThreadMillingSetting : UndeterminedFunction { }
    public class TurnOnTheFlowingCoolantFltrShr : UndeterminedFunction { }
    public class ReplacedMFunction : UndeterminedFunction { }
    public class LSelectCoolant : UndeterminedFunction { }
    public class CancelDesactivationCommandsButtons : UndeterminedFunction { }
    public class M533GlobalProgram : UndeterminedFunction { }

    // SwissDT13S_ISO_C.cs
    public class G946_PP_DT_CleaningBackSpindleStop : UndeterminedFunction { }
    public class InvariantSelectionSpindleDT_ArmDT_SharedFunction : UndeterminedFunction { }
    public class InvariantSelectionSpindleDT_NoAsia : UndeterminedFunction { }
    public class M10_EnclosureDoorControl : UndeterminedFunction { }
    public class M11_EnclosureDoorControlUnlock : UndeterminedFunction { }
    public class M2190_LoadUnloadRobotAndBarFeederControl : UndeterminedFunction { }

    // SwissDT13S_ISO_A.LanguageSpecificGFunctions.cs (G8450_E of the same table stands in UndeterminedFunctions.DT.SWISS.cs)
    public class G8450 : UndeterminedFunction { }
}
