// Function classes that the Swiss dialects (SwissDT*, SwissGT*, SwissNano*, SwissST26*) register in their function tables
// under a code, but that exist nowhere in the code base and whose work nothing in the code shows (no decoder, no
// neighbouring dialect with a readable table, no comment naming what they do). Each is declared here under the name the
// dialect uses, so the table compiles and the dialect can be created; creating or interpreting one of them throws
// NotSupportedException ("target not determined").

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // SwissGt26_6ISO (M400 family, M350, M224, M436)
    public class M400StartDeferedCommands : UndeterminedFunction { }
    public class M400StartDeferedCommandsOf36xxGTMachine : UndeterminedFunction { }
    public class M350CounterSpindleUnlock : UndeterminedFunction { }
    public class M224FeedBushingOpen : UndeterminedFunction { }
    public class M436CTGT_GuideBushingPosition : UndeterminedFunction { }

    // SwissGt13_6ISO
    public class M126A_Management : UndeterminedFunction { }
    public class M127A_Management : UndeterminedFunction { }
    public class M175N_Management : UndeterminedFunction { }
    public class M80_Management : UndeterminedFunction { }
    public class M253G_Management : UndeterminedFunction { }
    public class G722_PP_BASE_IndexedRotarySpindle_Mgt : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine
{
    /// <summary>
    /// The counter-spindle working gang (G904) of SwissDT26SII_ISO_C: its decoder table decodes G904 through
    /// <see cref="CounterSpindleWorkingGangDTMachine"/>.
    /// </summary>
    public class G904_PP_DT_Counter_Spindle_WG_Management : CounterSpindleWorkingGangDTMachine { }
}
