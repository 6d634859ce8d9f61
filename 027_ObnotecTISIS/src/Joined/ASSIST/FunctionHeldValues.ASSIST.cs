// What the assistants read from a function beyond IFunction: the members the concrete function class holds
// (EjectionType, TransitionPosition, IsStarted, Letter ...), joined by name.
using System;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public static class FunctionHeldValues
    {
        /// <summary>The value of the function's property of this name (null when the function has none).</summary>
        public static object Held(IFunction _Function, string _Name)
        {
            if (_Function == null) return null;
            PropertyInfo property = _Function.GetType().GetProperty(_Name);
            return property != null ? property.GetValue(_Function) : null;
        }

        /// <summary>The number the function holds under this name (a number or a FunctionParameter with a value); 0 when none.</summary>
        public static double HeldNumber(IFunction _Function, string _Name)
        {
            object value = Held(_Function, _Name);
            FunctionParameter parameter = value as FunctionParameter;
            if (parameter != null)
            {
                value = parameter.HasValue ? parameter.GetType().GetProperty("Value").GetValue(parameter) : null;
            }
            return value is IConvertible ? Convert.ToDouble(value) : 0.0;
        }

        extension(IFunction _Function)
        {
            /// <summary>The function's ejection type parameter.</summary>
            public FunctionParameter EjectionType { get { return Held(_Function, "EjectionType") as FunctionParameter; } }

            /// <summary>The function's transition position parameter.</summary>
            public FunctionParameter TransitionPosition { get { return Held(_Function, "TransitionPosition") as FunctionParameter; } }

            /// <summary>Whether the function is started (false when it holds no such state).</summary>
            public bool IsStarted { get { return Held(_Function, "IsStarted") is bool b && b; } }

            /// <summary>The letter the function holds (its address).</summary>
            public char Letter
            {
                get
                {
                    object value = Held(_Function, "Letter");
                    if (value is char c) return c;
                    string text = value != null ? value.ToString() : null;
                    return string.IsNullOrEmpty(text) ? '\0' : text[0];
                }
            }

            /// <summary>The function's name (its class name).</summary>
            public string Name()
            {
                return _Function.GetType().Name;
            }

            /// <summary>Fills the assistant's parameters with what the function holds.</summary>
            public void ManageParameters(ISOAssistantBase _Assistant, ISOTextEditor.ProgramEditor _ProgramEditor)
            {
                _Assistant.InitializeValues(_Function, _ProgramEditor);
            }
        }
    }
}
