using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>
        /// The key (parameter code) of a function parameter in the code blocks, by its number in the string resources
        /// (PtoLanguageBase.DecodeG970PTOFunction.cs; PtoLanguageBase.EmitHobbingParameters.cs reads the same keys through StringResources.ReadString).
        /// </summary>
        protected string GetCodeFunctionKeyFromFunctionCode(int _Id)
        {
            return ServiceLocator.StringResources.GetMessage(_Id);
        }

        /// <summary>Whether the program gave the parameter a value (TMCISOLanguageBase.DecodeG805Function.cs applies a default otherwise).</summary>
        protected static bool IsParameterDefined(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }
    }

    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>
        /// Gives a cycle a named parameter (TMCISOLanguageBase.G972KerfTurning.cs, kerf turning): kept in the cycle's parameters under that
        /// name, as <see cref="Singletons.ParameterSetter"/> does for the other decoders.
        /// </summary>
        protected void SetParameterValue(Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase _Cycle, string _Name, FunctionParameter _Parameter)
        {
            Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
        }
    }

    /// <summary>
    /// The parameter codes of the turbo macro G805 (TMCISOLanguageBase.DecodeG805Function.cs). They are hidden constants of the product, so like
    /// the other constant readers this throws.
    /// </summary>
    internal static class NumericLiterals
    {
        internal static class RcsFunctions
        {
            internal static class RcsTurboMacroFunctions
            {
                internal static class G805
                {
                    internal static string[] RcsGCodes
                    {
                        get { throw new System.NotSupportedException("NumericLiterals.RcsFunctions.RcsTurboMacroFunctions.G805.RcsGCodes: hidden constants, not available."); }
                    }
                }
            }
        }
    }
}
