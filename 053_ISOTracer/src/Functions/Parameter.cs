/*
 * A single word of a function, such as a feed. It prints itself as its code followed by its value,
 * and compares by that same text.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace ISOTracer.Functions
{
    [Serializable]
    [DataContract(Name = "Parameter")]
    public class Parameter
    {
        public Parameter()
        {
            IsDisplayed = true;
        }

        #region PROPERTIES
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "Value")]
        public object Value { get; set; }

        [IgnoreDataMember]
        public bool IsDisplayed { get; set; }
		#endregion

		#region METHODES
		/// <summary>
		/// A null value prints the code alone. A value whose text parses as a double is rounded and
		/// printed with '.': Code F, Value 2.75 and 1 decimal give "F2.8". Any other value is
		/// appended as its ToString text.
		/// </summary>
		public string ToCode(byte _DecimalPoint)
        {
            if (Value == null)
            {
                return Code ?? string.Empty;
            }

            NumberFormatInfo numFormatInfo = new NumberFormatInfo();
            numFormatInfo.NumberDecimalSeparator = ".";

            if (double.TryParse(Value.ToString(), out double valueDouble))
            {
                return Code + Math.Round(valueDouble, _DecimalPoint).ToString(numFormatInfo);
            }

            return $"{Code}{Value}";
        }
		#endregion

		/// <summary>
		/// Equality looks only at the concatenated code and value text; Name and IsDisplayed are
		/// ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
            Parameter other = obj as Parameter;
            
            if (other == null)
            {
                return false;
            }

            if ($"{Code}{Value}" == $"{other.Code}{other.Value}")
            {
                return true;
            }

            return false;
        }
	}
}
