// Names SwissST26ISO uses that exist nowhere else: its M function numbers and the tool-offset address (hidden values), the
// X-axis address (its letter), its program variables (a VariableValue under the name it uses), the default values it
// gives cycle parameters a block did not program (not shown) and the function classes it registers whose work nothing shows.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissST26
{
    public partial class SwissST26ISO
    {
        /// <summary>Value a cycle parameter takes when the block did not program its address: not shown.</summary>
        private FunctionParameter<T> GetVariableValue<T>(string _Address)
        {
            throw new NotSupportedException("SwissST26ISO.GetVariableValue(" + _Address + "): target not determined");
        }
    }

    internal static class EnumMFunction
    {
        internal static int EN_MF_C_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_C_OFF"); } }
        internal static int EN_MF_C_ON { get { throw NotAvailable("EnumMFunction.EN_MF_C_ON"); } }
        internal static int EN_MF_PP_COMPENSATION_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_PP_COMPENSATION_OFF"); } }
        internal static int EN_MF_PP_MODE_SMOOTH { get { throw NotAvailable("EnumMFunction.EN_MF_PP_MODE_SMOOTH"); } }
        internal static int EN_MF_T11_ON { get { throw NotAvailable("EnumMFunction.EN_MF_T11_ON"); } }
        internal static int EN_MF_T13_ON { get { throw NotAvailable("EnumMFunction.EN_MF_T13_ON"); } }
        internal static int EN_MF_T15_ON { get { throw NotAvailable("EnumMFunction.EN_MF_T15_ON"); } }
        internal static int EN_MF_T19_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_T19_OFF"); } }
        internal static int EN_MF_T2_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_T2_OFF"); } }
        internal static int EN_MF_T2_ON { get { throw NotAvailable("EnumMFunction.EN_MF_T2_ON"); } }
        internal static int EN_MF_T5_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_T5_OFF"); } }
        internal static int EN_MF_T6_OFF { get { throw NotAvailable("EnumMFunction.EN_MF_T6_OFF"); } }
        internal static int EN_MF_T9_ON { get { throw NotAvailable("EnumMFunction.EN_MF_T9_ON"); } }

        internal static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of " + _Name + " is not determined.");
        }
    }

    internal static class EnumAddressCode
    {
        internal const string AXIS_X = "X";
        internal static string TOOL_OFFSET_NUMBER { get { throw EnumMFunction.NotAvailable("EnumAddressCode.TOOL_OFFSET_NUMBER"); } }
    }

    /// <summary>A program variable of SwissST26ISO: a <see cref="VariableValue"/> under the name it uses.</summary>
    internal class Variable : VariableValue
    {
        public Variable(int _Number, double _Value) : base(_Number, _Value) { }
        public Variable(int _Number, double _Value, string _Description) : base(_Number, _Value) { this.Description = _Description; }
    }

    internal static class SwissST26Joins
    {
        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Option of SwissST26ISO (five-axis machine): not declared by the feature sets.</summary>
            public bool IsMachine5AxesAvailable { get { throw new NotSupportedException("Machine option IsMachine5AxesAvailable: target not determined"); } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Program
{
    public class NOPFunction : UndeterminedFunction { }
    public class MF_PP_MODE_SMOOTH : UndeterminedFunction { }
    public class MF_T5_Off : UndeterminedFunction { }
    public class MF_T6_Off : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Program.Machine5AxesFunctions
{
    public class MF_C_Off : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    /// <summary>The twister cycle of the ST26 under the name SwissST26ISO registers it with: <see cref="G964_PP_ST26_Twister"/>.</summary>
    public class SwissSt26Twister : G964_PP_ST26_Twister { }

    public class DefinePartReturnStation : UndeterminedFunction { }
}
