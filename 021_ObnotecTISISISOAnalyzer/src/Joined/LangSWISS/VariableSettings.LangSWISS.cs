using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Variables the Swiss dialects (SwissGT13_6, SwissDT38_5_ISO_C ...) declare by name when they set up a program
    /// (InitProgramVariables). No other table of VariableSettings is keyed by name, so they are kept here, by name.
    /// </summary>
    public partial class VariableSettings
    {
        /// <summary>Program variables known by their name, as the dialects declare them.</summary>
        public IDictionary<string, VariableValue> NamedVariables { get; set; } = new Dictionary<string, VariableValue>();
    }

    /// <summary>A program variable of the SwissGT26 dialect: a <see cref="VariableValue"/> under the name that dialect uses.</summary>
    public class Data_Variable : VariableValue
    {
        public Data_Variable(int _Number, double _Value)
            : base(_Number, _Value)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Families of the named program variables of the SwissNano dialects.</summary>
    public enum EnumVariableFamily
    {
        MAIN
    }

    /// <summary>Kinds of value of the named program variables of the SwissNano dialects.</summary>
    public enum EnumVariableType
    {
        INTEGER,
        REAL,
        String,
        Unit,
        /// <summary>SwissNano10ISO's name for <see cref="INTEGER"/>.</summary>
        Int = INTEGER,
        /// <summary>SwissNano10ISO's name for <see cref="REAL"/>.</summary>
        Float = REAL
    }

    /// <summary>A named program variable of the SwissNano dialects: its value as text and the kind of value.</summary>
    public class ProgramVariable
    {
        /// <param name="_Flag">Fourth argument the dialects pass (always false); what it selects is not shown.</param>
        public ProgramVariable(string _Name, string _Value, EnumVariableType _Type, bool _Flag)
        {
            this.Name = _Name;
            this.Value = _Value;
            this.Type = _Type;
            this.Flag = _Flag;
        }

        public string Name { get; }
        public string Value { get; }
        public EnumVariableType Type { get; }
        public bool Flag { get; }
    }

    public partial class VariableSettings
    {
        private readonly Dictionary<EnumVariableFamily, IDictionary<string, ProgramVariable>> m_FamilyVariables = new Dictionary<EnumVariableFamily, IDictionary<string, ProgramVariable>>();

        /// <summary>The named program variables of a family (SwissNano dialects), by name; an empty table is stored for a family read first.</summary>
        public IDictionary<string, ProgramVariable> this[EnumVariableFamily _Family]
        {
            get
            {
                IDictionary<string, ProgramVariable> lTable;
                if (!this.m_FamilyVariables.TryGetValue(_Family, out lTable))
                {
                    lTable = new Dictionary<string, ProgramVariable>();
                    this.m_FamilyVariables[_Family] = lTable;
                }
                return lTable;
            }
        }
    }
}
