// SwissDT32_5ISO_C.InitProgramVariables sets its start variables as values with a dimension
// (new TISIS.ISOAnalyzer.Data.Value(EnumDimension.ED_Diameter, n)) through VariableTable.AssignVariableValue.
namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>The dimension a value is given in.</summary>
    public enum EnumDimension
    {
        /// <summary>A value given on the diameter.</summary>
        ED_Diameter
    }

    /// <summary>A number with the dimension it is given in.</summary>
    public class Value
    {
        public Value(EnumDimension _Dimension, double _Number)
        {
            this.Dimension = _Dimension;
            this.Number = _Number;
        }

        public EnumDimension Dimension { get; private set; }

        public double Number { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettings
    {
        public sealed partial class VariableTable
        {
            /// <summary>Sets the program variable of the given number to the value; a later value replaces an earlier one.</summary>
            public void AssignVariableValue(int _Number, Obnotec.TISIS.ISOAnalyzer.Data.Value _Value)
            {
                this.settings.SettingProgramVariables[_Number] = new VariableValue(_Number, _Value.Number);
            }
        }
    }
}
