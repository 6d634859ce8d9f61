// The SwissDT26NCE_SISO G-decoders read and write a parameter of the function by its property name.
using System.Reflection;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    internal static class InterpretableFunctionPropertyNames
    {
        extension(IInterpretableFunction _Function)
        {
            /// <summary>The value of the function's public property of that name.</summary>
            public object GetPropertyValue(string _PropertyName)
            {
                return _Function.GetType().GetProperty(_PropertyName, BindingFlags.Public | BindingFlags.Instance).GetValue(_Function);
            }

            /// <summary>Writes the function's public property of that name.</summary>
            public void SetPropertyValue(string _PropertyName, object _Value)
            {
                _Function.GetType().GetProperty(_PropertyName, BindingFlags.Public | BindingFlags.Instance).SetValue(_Function, _Value);
            }
        }
    }
}
