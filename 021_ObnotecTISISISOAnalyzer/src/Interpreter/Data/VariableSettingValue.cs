/*
 * Records a variable setting as a value with a local number, an optional global number, a name and
 * a path. It can be copied through ICloneable and compared field by field through IEquatable.
 */
using System;


namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettingValue : ICloneable, IEquatable<VariableSettingValue>
    {
        /// <summary>
        /// Only Clone uses this parameterless constructor, and it then fills every property through
        /// an object initializer; on its own it leaves Name null.
        /// </summary>
        protected VariableSettingValue()
        {}

        public VariableSettingValue(int _LocalNumber, double _Value)
        {
            LocalNumber = _LocalNumber;
            Value = _Value;
            Name = string.Empty;
        }

        /// <summary>
        /// The two constructors without a global number leave GlobalNumber at 0; this one sets it
        /// after the chained constructor has set LocalNumber, Value and an empty Name.
        /// </summary>
        public VariableSettingValue(int _LocalNumber, int _GlobalNumber, double _Value) : this(_LocalNumber, _Value)
        {
            GlobalNumber = _GlobalNumber;
        }

        /// <summary>
        /// No constructor sets Path, so it starts at 0 unless a caller assigns it.
        /// </summary>
        public VariableSettingValue(int _LocalNumber, double _Value, string _VariableName)
        {
            LocalNumber = _LocalNumber;
            Value = _Value;
            Name = _VariableName;
        }

        public VariableSettingValue(int _LocalNumber, int _GlobalNumber, double _Value, string _VariableName) : this(_LocalNumber,
                                                                                                                    _Value,
                                                                                                                    _VariableName)
        {
            GlobalNumber = _GlobalNumber;
        }

        public int LocalNumber { get; set; }

        public int GlobalNumber { get; set; }

        public double Value { get; set; }

        public string Name { get; set; }

        public int Path { get; set; }

        public object Clone()
        {
            return new VariableSettingValue { Value = Value, Name = Name, Path = Path, LocalNumber = LocalNumber, GlobalNumber = GlobalNumber };
        }

        #region IEquatable<VariableSettingValue> Members
        /// <summary>
        /// Returns true only when all five properties match; Value uses exact double equality, so
        /// 0.1 + 0.2 does not equal 0.3.
        /// </summary>
        public bool Equals(VariableSettingValue other)
        {
            if (other == null)
            {
                return false;
            }

            return Value == other.Value && Name == other.Name && Path == other.Path &&
                   LocalNumber == other.LocalNumber && GlobalNumber == other.GlobalNumber;
        }
        #endregion
    }
}
