
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettings
    {
        /// <summary>
        /// The variables set at start, by kind (SwissDeco36_9G_ISO.cs: <c>_Variables.Variables.Set(33008, new Variable(..))</c>):
        /// a global variable is stored in <see cref="GlobalVariables"/>.
        /// </summary>
        public VariableTable Variables
        {
            get { return new VariableTable(this); }
        }

        /// <summary>Stores the variables set at start in the table of their kind.</summary>
        public sealed partial class VariableTable
        {
            private readonly VariableSettings settings;

            internal VariableTable(VariableSettings _Settings)
            {
                this.settings = _Settings;
            }

            /// <summary>Sets the variable of the given number; a later value replaces an earlier one.</summary>
            public void Set(int _Number, Variable _Variable)
            {
                switch (_Variable.Type)
                {
                    case Variable.EnumType.realGlobalVariable:
                        this.settings.GlobalVariables[_Number] = _Variable.Value;
                        break;
                }
            }
        }
    }

    /// <summary>A variable set at start with its kind and value.</summary>
    public class Variable
    {
        /// <summary>Kinds of variable.</summary>
        public enum EnumType
        {
            /// <summary>A real global variable (<see cref="VariableSettings.GlobalVariables"/>).</summary>
            realGlobalVariable,
        }

        public Variable(EnumType _Type, double _Value)
        {
            this.Type = _Type;
            this.Value = _Value;
        }

        public EnumType Type { get; private set; }

        public double Value { get; private set; }
    }
}
