using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The dialects hand the parameter key and the parameter element to <see cref="GetFunctionParameter{T}(string, CodeElement)"/>
    /// in several forms: the key as text, as the decoded entry or as its element list; the element as the code element,
    /// as its syntax wrapper, as the element list or as text. These overloads bring both to the key text and the code
    /// element and read the parameter as ISOLanguageBase.GetFunctionParameter.cs does.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>Reads a typed parameter from an element given in any of the forms the dialects use.</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(object _Key, object _Element)
        {
            return GetFunctionParameter<T>(GetParameterKey(_Key), GetParameterElement(_Element, _Key));
        }

        /// <summary>Reads a typed parameter; the program context some dialects pass along is not needed to read it.</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(object _Key, object _Element, ProgramContext _ProgramContext)
        {
            return GetFunctionParameter<T>(GetParameterKey(_Key), GetParameterElement(_Element, _Key));
        }

        /// <summary>Reads a typed parameter from a syntax element under the element's own address.</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(SyntaxAnalyserCodeElement _Element)
        {
            return GetFunctionParameter<T>(_Element.CodeElement.Key.Value, _Element.CodeElement);
        }

        /// <summary>Reads a typed parameter from a code element under the element's own address.</summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(CodeElement _Element)
        {
            return GetFunctionParameter<T>(_Element.Key.Value, _Element);
        }

        /// <summary>
        /// Key text of a parameter: the text itself, the key of a decoded entry, or the address of the (first) element.
        /// </summary>
        private static string GetParameterKey(object _Key)
        {
            switch (_Key)
            {
                case null:
                    return null;
                case string l_Text:
                    return l_Text;
                case KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_Entry:
                    return l_Entry.Key;
                case SyntaxAnalyserCodeElement l_Element:
                    return l_Element.CodeElement.Key.Value;
                case CodeElement l_CodeElement:
                    return l_CodeElement.Key.Value;
                case IEnumerable<SyntaxAnalyserCodeElement> l_Elements:
                    SyntaxAnalyserCodeElement l_First = l_Elements.FirstOrDefault();
                    return l_First != null ? l_First.CodeElement.Key.Value : null;
                default:
                    return Convert.ToString(_Key, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Code element of a parameter: the element itself, the wrapped element, the first element of a list or entry, or,
        /// for a value given as text or number, a code element that carries that text under the parameter key.
        /// </summary>
        private static CodeElement GetParameterElement(object _Element, object _Key)
        {
            switch (_Element)
            {
                case CodeElement l_CodeElement:
                    return l_CodeElement;
                case SyntaxAnalyserCodeElement l_Element:
                    return l_Element.CodeElement;
                case KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_Entry:
                    return l_Entry.Value.First().CodeElement;
                case IEnumerable<SyntaxAnalyserCodeElement> l_Elements:
                    return l_Elements.First().CodeElement;
                case IEnumerable<CodeElement> l_CodeElements:
                    return l_CodeElements.First();
                default:
                    CodeElement l_Value = new CodeElement();
                    l_Value.Key.Value = GetParameterKey(_Key);
                    l_Value.Value.Value = Convert.ToString(_Element, CultureInfo.InvariantCulture);
                    return l_Value;
            }
        }

        /// <summary>
        /// No program-wide (global) variable defaults belong to the base language; a dialect that has some adds them on
        /// top of the ones its base gives.
        /// </summary>
        public virtual void InitGlobalVariables(VariableSettings _Variables)
        {
        }
    }
}
