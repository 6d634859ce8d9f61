// Cycle classes the base languages' decoder tables register a decoder for (PtoLanguageBase.FunctionDecoders.cs, TMCISOLanguageBase.GetLanguageSpecificFunctionDecoders.cs) and their
// decoders cast to (PtoLanguageBase.PolygoningAndShiftingOrientation.cs, PtoLanguageBase.ApplyEngravingParameters.cs, TMCISOLanguageBase.ApplyEngravingParameters.cs), but that exist nowhere in the code base
// (no cycle file, no function table creates them). Declared under these names on the UndeterminedFunction of the Swiss group:
// creating or interpreting one throws ("target not determined"). G930_ManagementWithoutMaterial is the G930 function
// ManageWithoutMaterial (HelpIdent G930, named "ISOAnalyzerG930_ManagementWithoutMaterial") and derives from it.
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public class G930_ManagementWithoutMaterial : Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial { }
    public class G936_WaveChipsBreaker : UndeterminedFunction { }
    public class G936_PP_WaveChipsBreaker : UndeterminedFunction { }
    public partial class G938_TwisterPlus : UndeterminedFunction { }
    public class G974_AlphabeticalEngraving : UndeterminedFunction { }
    public class G974_PP_AlphabeticalEngraving : UndeterminedFunction { }
}
