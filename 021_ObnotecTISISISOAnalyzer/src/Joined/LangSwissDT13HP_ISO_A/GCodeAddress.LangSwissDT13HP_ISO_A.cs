// Names SwissDT13HP_ISO_A.LanguageSpecificGFunctions.cs uses in its G tables that exist nowhere under these names.
// GCodeAddress(n).StringValue is the packed G code n, read as its neighbour SwissDT13HP_ISO_C.cs reads the same codes
// (StringResources.ReadString(12211), (12747) ...). G00..G03 and G40 are the base tables' classes for those codes
// (ISOLanguageBase.Constructor.cs); G97 (spindle speed in rpm) is ConstantSurfaceSpeedFunctionOFF, the class the macros create as G97
// (MacroFunctionBase.SpindleCommands.cs); the other commands name no class: interpreting one throws (UndeterminedFunction).
global using G00Command = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.RapidMoveFunction;
global using G01Command = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove;
global using G02Command = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CWCircularMoveFunction;
global using G03Command = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CCWCircularMoveFunction;
global using G40Command = Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation.ToolCompensationOff;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>A G code of the dialect's tables, held by its packed string number.</summary>
    internal class GCodeAddress
    {
        private readonly int code;

        public GCodeAddress(int _Code)
        {
            code = _Code;
        }

        /// <summary>The code as written in a program.</summary>
        public string StringValue
        {
            get { return Singletons.StringResources.ReadString(code); }
        }
    }

    public class UnusedCodeCommand : UndeterminedFunction { }
    public class ForbiddenCodeCommand : UndeterminedFunction { }
    public class G35Command : UndeterminedFunction { }
    public class G36Command : UndeterminedFunction { }
    public class G37Command : UndeterminedFunction { }
    public class G92SandMAxisPositionCommand : UndeterminedFunction { }
}
