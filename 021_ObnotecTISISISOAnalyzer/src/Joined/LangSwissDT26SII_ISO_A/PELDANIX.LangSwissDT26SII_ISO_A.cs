// Joins for the PELDANIX parts of SwissDT26SII_ISO_A and SwissDT13_5ISO (SwissDT26SII_ISO_A.CuttingAndPartFeeding.cs, SwissDT13_5ISO.cs). Throwing member (target
// not determined): ProgramContext.GetObjectFromMacroVariable (no macro variable store stands on the context).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Type of the wrapped code element (<see cref="CodeElement.Type"/>), under the name SwissDT13_5ISO reads.</summary>
        public EnumCodeElementType ElementType
        {
            get { return this.CodeElement.Type; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>
        /// Reads a typed parameter from the (first) element of a parameter's element list; SwissDT13_5ISO passes the
        /// type of that first element along, which the element itself carries.
        /// </summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(IEnumerable<SyntaxAnalyserCodeElement> _Elements, EnumCodeElementType _ElementType)
        {
            CodeElement l_Element = _Elements.First().CodeElement;
            return GetFunctionParameter<T>(l_Element.Key.Value, l_Element);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>Current value of a macro variable (PELDANIX SwissDT26SII_ISO_A: the fallback of an omitted argument).</summary>
        public object GetObjectFromMacroVariable(string _Name) { throw new NotSupportedException("ProgramContext.GetObjectFromMacroVariable: target not determined"); }
    }

    /// <summary>Conversions of a macro variable's value as the PELDANIX decoders take it.</summary>
    internal static class MacroVariableValueJoins
    {
        public static double ToDouble(this object _Value) { return Convert.ToDouble(_Value, CultureInfo.InvariantCulture); }

        /// <summary>The variable holds a double; the integer argument takes it converted.</summary>
        public static int ToIntFromDouble(this object _Value) { return Convert.ToInt32(Convert.ToDouble(_Value, CultureInfo.InvariantCulture)); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Whether a decoder read an argument from the code line: the "&lt;Name&gt;Present" flag it keeps beside it.</summary>
    internal static class ArgumentPresence
    {
        internal static bool IsPresent(object _Function, LambdaExpression _Member)
        {
            string l_Name = ((MemberExpression)_Member.Body).Member.Name + "Present";
            return (bool)_Function.GetType().GetProperty(l_Name, BindingFlags.Public | BindingFlags.Instance).GetValue(_Function);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class InitialCutting
    {
        public bool IsPresent<TValue>(Expression<Func<InitialCutting, TValue>> _Member) { return ArgumentPresence.IsPresent(this, _Member); }
    }

    public partial class PartFeeding
    {
        public bool IsPresent<TValue>(Expression<Func<PartFeeding, TValue>> _Member) { return ArgumentPresence.IsPresent(this, _Member); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public partial class PositionCutting
    {
        public bool IsPresent<TValue>(Expression<Func<PositionCutting, TValue>> _Member) { return ArgumentPresence.IsPresent(this, _Member); }
    }
}
