using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// How a setting is written into a variable that already holds one.
    /// </summary>
    public enum VariableSettingType
    {
        Replace
    }

    public partial class VariableSettingValue
    {
        /// <summary>
        /// How the setting is written over an earlier one; replacing unless set otherwise.
        /// </summary>
        public VariableSettingType AssignmentType { get; set; }

        /// <summary>
        /// Numbers the setting is stored under: its local number and, when set, its global
        /// number.
        /// </summary>
        public IEnumerable<int> Numbers
        {
            get
            {
                List<int> l_Numbers = new List<int>();
                l_Numbers.Add(this.LocalNumber);
                if (this.GlobalNumber != 0 && this.GlobalNumber != this.LocalNumber)
                {
                    l_Numbers.Add(this.GlobalNumber);
                }
                return l_Numbers;
            }
        }
    }
}
