// Function classes the SwissDT26_6 and CT20V2CE_5 dialects register in their function tables (new X() in a table entry and
// nowhere else) but that exist nowhere in the code base and whose work nothing shows (no decoder, readable table or comment
// names a class of 021 for them). As in Runtime/SWISS/UndeterminedFunctions*.SWISS.cs, each is declared under the name the
// dialect uses so the table compiles and the dialect can be created; interpreting one throws NotSupportedException
// ("target not determined").

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs
    public class MSelectProgram : UndeterminedFunction { }
    public class MPreSelectM06 : UndeterminedFunction { }
    public class MLubricationCounter : UndeterminedFunction { }
    public class MMantainenceHoursCounter : UndeterminedFunction { }
    public class MMantainenceSparkCounterChannel : UndeterminedFunction { }
    public class MMantainenceCutCounter24HChannel : UndeterminedFunction { }
    public class MMantainenceProcessHoursCounter : UndeterminedFunction { }
    public class MSparkTimeOutCounter : UndeterminedFunction { }
    public class M3PumpMotor : UndeterminedFunction { }
    public class M4PumpMotorOff : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.CTMachine
{
    // CT20V2CE_5_ISO.cs (M11, M12, M13, M32, M71)
    public class PanelLoadingWorkPartFunction : UndeterminedFunction { }
    public class PanelLoadingWorkPartFunctionCT20V2CE_5 : UndeterminedFunction { }
    public class CadencesAbsenceFunctionCT20V2CE_5 : UndeterminedFunction { }
}
