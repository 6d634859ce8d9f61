// What the SwissDT26NCE decoders test and set on a parameter: whether it was decoded (before they
// write its default) and the minus sign of the word it was read from (G933, SwissDT26NCE_5TWISO.DecodeG933Function.cs).
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class SwissDT26NCEParameterNames
    {
        /// <summary>The sign flags set on parameters (the parameter class, in part 102, has no field for it).</summary>
        private static readonly ConditionalWeakTable<FunctionParameter, StrongBox<bool>> s_Negative = new ConditionalWeakTable<FunctionParameter, StrongBox<bool>>();

        extension(FunctionParameter _Parameter)
        {
            /// <summary>The parameter holds a value (the decoder or a default set it).</summary>
            public bool IsInitialized { get { return _Parameter != null && _Parameter.HasValue; } }
            /// <summary>The parameter holds no value yet.</summary>
            public bool HasNoValue { get { return _Parameter == null || !_Parameter.HasValue; } }

            /// <summary>Whether the word the parameter was read from is written with a minus sign.</summary>
            public bool IsNegative
            {
                get { return s_Negative.TryGetValue(_Parameter, out StrongBox<bool> l_Flag) && l_Flag.Value; }
                set { s_Negative.GetValue(_Parameter, l_Key => new StrongBox<bool>()).Value = value; }
            }
        }
    }
}
