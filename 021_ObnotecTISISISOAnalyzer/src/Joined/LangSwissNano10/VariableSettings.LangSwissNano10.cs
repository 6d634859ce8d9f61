using System.Globalization;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class MainVariableNames
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>
            /// Sets a named program variable of the main family with its kind of value (<see cref="ProgramVariable"/>); a later
            /// value under the same name replaces the earlier one.
            /// </summary>
            public void AddVariable(string _Name, EnumVariableType _Type, double _Value)
            {
                _Variables[EnumVariableFamily.MAIN][_Name] = new ProgramVariable(_Name, _Value.ToString(CultureInfo.InvariantCulture), _Type, false);
            }

            /// <summary>Sets a named text variable of the main family (<see cref="ProgramVariable"/>); a later value replaces the earlier one.</summary>
            public void AddVariable(string _Name, EnumVariableType _Type, string _Value)
            {
                _Variables[EnumVariableFamily.MAIN][_Name] = new ProgramVariable(_Name, _Value, _Type, false);
            }
        }
    }
}
