// Names of the marking variables SwissDT26SII_ISO_A.InitProgramVariables sets (hidden texts: they throw, as the other
// holders of Runtime/SWISS/Auto/Holders.Auto.SWISS.cs do), and the setter it sets them with.
using System;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    internal static partial class Formulas
    {
        internal static partial class Constant
        {
            internal static partial class Variable
            {
                internal static class User
                {
                    internal static string Mark_A_K_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_A_K_V6 is not determined."); } }
                    internal static string Mark_X_E_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_E_V6 is not determined."); } }
                    internal static string Mark_X_F_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_F_V6 is not determined."); } }
                    internal static string Mark_X_G1 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_G1 is not determined."); } }
                    internal static string Mark_X_G76 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_G76 is not determined."); } }
                    internal static string Mark_X_K_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_K_V6 is not determined."); } }
                    internal static string Mark_X_Spindle { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_X_Spindle is not determined."); } }
                    internal static string Mark_Y_E_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_E_V6 is not determined."); } }
                    internal static string Mark_Y_F_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_F_V6 is not determined."); } }
                    internal static string Mark_Y_G1 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_G1 is not determined."); } }
                    internal static string Mark_Y_G76 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_G76 is not determined."); } }
                    internal static string Mark_Y_K_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_K_V6 is not determined."); } }
                    internal static string Mark_Y_Spindle { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Y_Spindle is not determined."); } }
                    internal static string Mark_Z_E_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_E_V6 is not determined."); } }
                    internal static string Mark_Z_F_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_F_V6 is not determined."); } }
                    internal static string Mark_Z_G1 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_G1 is not determined."); } }
                    internal static string Mark_Z_G76 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_G76 is not determined."); } }
                    internal static string Mark_Z_K_V6 { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_K_V6 is not determined."); } }
                    internal static string Mark_Z_Spindle { get { throw new NotSupportedException("The value of Formulas.Constant.Variable.User.Mark_Z_Spindle is not determined."); } }
                }
            }
        }
    }

    internal static class SwissDT26SII_ISO_AJoins
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>
            /// Sets a program variable known by its name in <see cref="VariableSettings.NamedVariables"/>, creating it when
            /// it does not exist yet and replacing its value when it does.
            /// </summary>
            public void SetVariableValueExistOrCreate(string _Name, double _Value)
            {
                _Variables.NamedVariables[_Name] = new VariableValue(_Name, _Value);
            }
        }
    }
}
