using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>The program-wide variable defaults a dialect sets up (SwissGt26_6ISOBase.InitGlobalVariables), by number.</summary>
    public partial class VariableSettings
    {
        public IDictionary<int, VariableSettingValue> SettingGlobalVariables { get; set; } = new Dictionary<int, VariableSettingValue>();
    }

    /// <summary>A setting given with the numbers it is stored under (see <see cref="Numbers"/>: local number, then global number).</summary>
    public partial class VariableSettingValue
    {
        public VariableSettingValue(IList<int> _Numbers, double _Value)
            : this(_Numbers[0], _Numbers.Count > 1 ? _Numbers[1] : 0, _Value)
        {
        }
    }
}
