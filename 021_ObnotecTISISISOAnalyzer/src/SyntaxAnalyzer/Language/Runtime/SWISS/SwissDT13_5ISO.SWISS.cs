using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    internal static class SwissDT13_5Joins
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>
            /// Sets a program variable known by its name (SwissDT13_5ISO.InitProgramVariables: <c>_Variables.Set("V424", 0.0,
            /// InterpretedVariable.SourceEnum.Initialisation)</c>) in <see cref="VariableSettings.NamedVariables"/>; a later value
            /// under the same name replaces the earlier one. The variable tables keep no source, so the source is not stored.
            /// </summary>
            public void Set(string _Name, double _Value, string _Source)
            {
                _Variables.NamedVariables[_Name] = new VariableValue(_Name, _Value);
            }
        }
    }
}
