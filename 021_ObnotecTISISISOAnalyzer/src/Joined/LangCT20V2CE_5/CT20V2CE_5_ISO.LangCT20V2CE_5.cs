// Names the CT20V2CE_5 dialect (SyntaxAnalyzer/Language/CT20V2CE_5/CT20V2CE_5_ISO.cs) uses that exist nowhere else.
// Throwing (target not determined): CT20V2CE_5_ISO.InterpretExpression.
using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20V2CE_5
{
    public partial class CT20V2CE_5_ISO
    {
        /// <summary>
        /// Value of a machine variable expression (<c>"#10610"</c>) while a block is decoded, the default of a cycle parameter the
        /// block did not give: the decoders hold no variable values, so it is not determined.
        /// </summary>
        private double? InterpretExpression(string _Expression)
        {
            throw new NotSupportedException("InterpretExpression: target not determined");
        }
    }

    /// <summary>
    /// The channels the dialect registers its G functions on (FORWARD: G904, G951-G953; REVERSE: G908), by channel number:
    /// the first and second channel of the 1-based numbering of the 2-channel machine (its coupled channels).
    /// </summary>
    internal enum EnumChannel
    {
        FORWARD = 1,
        REVERSE = 2
    }

    /// <summary>The dialect reads the kind of its program variables as ISOAnalyzer.Interpreter.Data.VariableType.</summary>
    internal static class ISOAnalyzer
    {
        internal static class Interpreter
        {
            internal static class Data
            {
                /// <summary>Direction of a program variable the dialect declares: read by the program (IN) or set for it (OUT).</summary>
                internal enum VariableType
                {
                    IN,
                    OUT
                }
            }
        }
    }

    internal static class CT20V2CE_5Joins
    {
        /// <summary>
        /// Declares a program variable known by its name (<see cref="VariableSettings.NamedVariables"/>), as the other Swiss
        /// dialects do; a name declared twice throws. The tables keep no direction, so the kind is not stored.
        /// </summary>
        internal static void Declare(this VariableSettings _Variables, ISOAnalyzer.Interpreter.Data.VariableType _Type, string _Name, double _Value)
        {
            _Variables.NamedVariables.Add(_Name, new VariableValue(_Name, _Value));
        }

        /// <summary>The first parameter read from a word: a word gives one parameter, the one read.</summary>
        internal static FunctionParameter<T> First<T>(this FunctionParameter<T> _Parameter)
        {
            return _Parameter;
        }

        /// <summary>The value of a parameter, as the given type.</summary>
        internal static TResult ToObject<TResult>(this FunctionParameter _Parameter)
        {
            return (TResult)Convert.ChangeType(_Parameter.Value, typeof(TResult), CultureInfo.InvariantCulture);
        }
    }
}
