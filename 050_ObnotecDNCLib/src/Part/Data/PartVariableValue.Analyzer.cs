using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Kind of a part variable as the ISO analyzer sorts them: a global (machine indexed) variable,
    /// a reserved one (which may not be referenced in an expression) or an ordinary one.
    /// </summary>
    public enum EnumPartVariableType
    {
        Local,
        GLOBAL,
        Reserved,
        /// <summary>A variable holding text (ValueString), not a number.</summary>
        String = 3
    }

    /// <summary>
    /// Names under which the ISO analyzer (021) reads a part variable, and the value it computes for
    /// it, joined to the members declared in PartVariableValue.cs.
    /// </summary>
    public partial class PartVariableValue
    {
        /// <summary>
        /// How the variable holds its value: a number, a text (an expression to resolve against the
        /// other variables), or nothing yet.
        /// </summary>
        public enum EnumPropertyType
        {
            Undefined,
            Numeric,
            String
        }

        /// <summary>Kind of the variable for the analyzer.</summary>
        [XmlIgnore]
        public EnumPartVariableType Type { get; set; }

        /// <summary>Index of the variable's channel (<see cref="Channel"/>); global variables are grouped by it.</summary>
        [XmlIgnore]
        public int Id
        {
            get { return this.Channel; }
        }

        /// <summary>Name of the variable (<see cref="Name"/>).</summary>
        [XmlIgnore]
        public string VariableName
        {
            get { return this.Name; }
        }

        /// <summary>ISO address of the variable (<see cref="Letter"/>).</summary>
        [XmlIgnore]
        public string Address
        {
            get { return this.Letter; }
        }

        /// <summary>True when the numeric value has a fractional part.</summary>
        [XmlIgnore]
        public bool HasDecimal
        {
            get { return this.Value.HasValue && this.Value.Value != Math.Truncate(this.Value.Value); }
        }

        /// <summary>Value the analyzer computed for the variable from its expression.</summary>
        [XmlIgnore]
        public double? ComputedValue { get; set; }

        /// <summary>How the variable holds its value (<see cref="Value"/>, else <see cref="ValueString"/>).</summary>
        [XmlIgnore]
        public EnumPropertyType PropertyType
        {
            get
            {
                if (this.Value.HasValue)
                {
                    return EnumPropertyType.Numeric;
                }

                return string.IsNullOrEmpty(this.ValueString) ? EnumPropertyType.Undefined : EnumPropertyType.String;
            }
        }

        /// <summary>
        /// Numeric value of the variable: its value, else its text read as a number, else the value
        /// computed for it; null when it has none of them.
        /// </summary>
        public double? GetNumericValue(IList<PartVariableValue> _PartVariables)
        {
            if (this.Value.HasValue)
            {
                return this.Value;
            }

            double cParsed;
            if (!string.IsNullOrEmpty(this.ValueString) && double.TryParse(this.ValueString, NumberStyles.Float, CultureInfo.InvariantCulture, out cParsed))
            {
                return cParsed;
            }

            return this.ComputedValue;
        }

        /// <summary>Numeric value of the variable (<see cref="GetNumericValue"/>), 0 when it has none.</summary>
        public double Pop()
        {
            return this.GetNumericValue(null) ?? 0;
        }

        /// <summary>Numeric value of the variable resolved against the other part variables, 0 when it has none.</summary>
        public double Pop(List<PartVariableValue> _PartVariables)
        {
            return this.GetNumericValue(_PartVariables) ?? 0;
        }
    }
}
