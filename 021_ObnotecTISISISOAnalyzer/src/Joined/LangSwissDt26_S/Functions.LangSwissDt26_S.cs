// Function classes the SwissDT26NCE dialects register in their M tables (new X() in a table entry
// and nowhere else) that exist nowhere in the code base and whose work nothing shows (the neighbouring dialects give the
// same codes to other names: SwissDT26_6 M8796 M3PumpMotor, SwissDT32_5 M8796 SlopeAngle ...). As in
// Runtime/SWISS/UndeterminedFunctions.DT.SWISS.cs each is declared under the name the dialect uses; interpreting one throws
// NotSupportedException ("target not determined").
namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // SwissDT26NCE_SISO.MAuxFunctionsToolParameters.cs
    public class M11162Function : UndeterminedFunction { }
    public class M11162Function_Geom : UndeterminedFunction { }
    public class M8796Function : UndeterminedFunction { }
    public class M8803Function : UndeterminedFunction { }
    // SwissDT26NCE_5TWISO.MAuxFunctionsAndToolParameters.cs
    public class T8797 : UndeterminedFunction { }
    public class T8804 : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions
{
    // SwissDT26NCE_5TWISO.MAuxFunctionsAndToolParameters.cs
    public class T35 : UndeterminedFunction { }
}
