// Names SwissDeco36TB_10_ISO (SwissDECO36_10/SwissDeco36TB_10_ISO*.cs) uses that its class and bases do not declare.
// Hidden keys and constants (ResourceKeyTable, ConstantDefinitions) throw like the other hidden readers. Throwing
// (target not determined): the parameterless constructor's channel count and features, ConvertLengthUnit, the
// function classes G921_PP_SwissDECO_RearCoolant, FunctionSettingsSwissDeco36TB_10 and G940_PP_SwissDECO_FootParallelAxis
// (named nowhere else; as DecoUndeterminedFunction like G934_TB_ToolIndexingOnTurret), and the G908 members of
// G908_PP_SwissDECO_CoolantManagement.LangSwissDECO36_10.cs.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDeco36TB_10_ISO
    {
        /// <summary>Whether a parameter was given on the line.</summary>
        private static bool IsCodeElementParameter(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }
    }

    /// <summary>The words the function tables of the dialect (SwissDeco36TB_10_ISO.GMainFunctionsAndDecoders.cs) register their functions under: hidden keys.</summary>
    internal static class ResourceKeyTable
    {
        private static string Hidden(string _Name) { throw new NotSupportedException("ResourceKeyTable." + _Name + ": hidden key, not available."); }

        internal static string G921 { get { return Hidden("G921"); } }
        internal static string G925 { get { return Hidden("G925"); } }
        internal static string G940 { get { return Hidden("G940"); } }
        internal static string CallAxisForS1 { get { return Hidden("CallAxisForS1"); } }
        internal static string CallAxisForS2 { get { return Hidden("CallAxisForS2"); } }
        internal static string CallAxisForS3 { get { return Hidden("CallAxisForS3"); } }
        internal static string FreeAxisForS1 { get { return Hidden("FreeAxisForS1"); } }
        internal static string FreeAxisForS2 { get { return Hidden("FreeAxisForS2"); } }
        internal static string FreeAxisForS3 { get { return Hidden("FreeAxisForS3"); } }
    }

    /// <summary>The defaults of the G925 parameters (SwissDeco36TB_10_ISOLanguage10.cs): hidden constants.</summary>
    internal static class ConstantDefinitions
    {
        private static NotSupportedException Hidden(string _Name) { return new NotSupportedException("ConstantDefinitions." + _Name + ": hidden constant, not available."); }

        internal static double G925_Default_W { get { throw Hidden("G925_Default_W"); } }
        internal static double G925_Default_A1 { get { throw Hidden("G925_Default_A1"); } }
        internal static double G925_Default_U1 { get { throw Hidden("G925_Default_U1"); } }
        internal static double G925_Default_V { get { throw Hidden("G925_Default_V"); } }
        internal static FunctionParameter<int> G925_Default_B { get { throw Hidden("G925_Default_B"); } }
        internal static FunctionParameter<int> G925_Default_D { get { throw Hidden("G925_Default_D"); } }
        internal static FunctionParameter<int> G925_Default_A { get { throw Hidden("G925_Default_A"); } }
        internal static FunctionParameter<int> G925_Default_F { get { throw Hidden("G925_Default_F"); } }
        internal static FunctionParameter<int> G925_Default_E { get { throw Hidden("G925_Default_E"); } }
        internal static FunctionParameter<int> G925_Default_C { get { throw Hidden("G925_Default_C"); } }

        /// <summary>A length default in the program's unit: not determined.</summary>
        internal static FunctionParameter<double> ConvertLengthUnit(this double _Value) { throw new NotSupportedException("ConvertLengthUnit: target not determined"); }
    }

    /// <summary>The defaults of the synchronized axis switching's parameters (SwissDeco36TB_10_ISO.ApplyAxisSwitchingFunctions.cs), as SwissDeco36TB_10_ISO.ApplySwitchingFunctions.cs reads them.</summary>
    internal static class SyntaxLanguageValuesChecker
    {
        /// <summary>Whether the parameter holds a value (as SelfHolder0052.Negate in SwissDeco36TB_10_ISO.ApplySwitchingFunctions.cs).</summary>
        internal static bool CheckParameterLastDefault(FunctionParameter<int> _Parameter) { return global::Singletons.SelfHolder0052.Negate(_Parameter); }
    }

    /// <summary>The machine's default of a parameter by its word (as InstanceHolder0774.CreateDefaultToolSet in SwissDeco36TB_10_ISO.ApplySwitchingFunctions.cs).</summary>
    internal static class SyntaxLanguageParameter
    {
        internal static FunctionParameter<int> getMachineDefaultParameter(string _Name) { return global::Singletons.InstanceHolder0774.CreateDefaultToolSet(_Name); }
    }

    /// <summary>The unit names the dialect compares with.</summary>
    internal static class SwissDeco36TB_10Units
    {
        extension(EnumUnit)
        {
            internal static EnumUnit inch { get { return EnumUnit.INCH; } }
        }
    }

    /// <summary>Functions of the tables whose classes are named nowhere: creating one throws.</summary>
    public sealed class G921_PP_SwissDECO_RearCoolant : DecoUndeterminedFunction { }

    /// <summary>Functions of the tables whose classes are named nowhere: creating one throws.</summary>
    public sealed class FunctionSettingsSwissDeco36TB_10 : DecoUndeterminedFunction { }

    /// <summary>Functions of the tables whose classes are named nowhere: creating one throws.</summary>
    public sealed class G940_PP_SwissDECO_FootParallelAxis : DecoUndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>The language without channel count and features (SwissDeco36TB_10_ISO.InitProgramVariables.cs): what they are is not determined.</summary>
        protected TMCISOLanguageSwissMachine3Channel()
            : this(NoChannelCount(), null)
        {
        }

        private static int NoChannelCount() { throw new NotSupportedException("TMCISOLanguageSwissMachine3Channel(): target not determined"); }
    }
}
