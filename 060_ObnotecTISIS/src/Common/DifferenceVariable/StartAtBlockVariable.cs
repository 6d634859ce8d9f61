/*
 * XML-serializable record of one start-at-block variable, made of its kind, its number and a
 * double value. Each is written as its own element named after the property.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.DifferenceVariable
{
	public partial class StartAtBlockVariable
	{
		private VariableTypeEnum variableType;

		private int number;

		private double variableValue;

		[XmlElement]
		public VariableTypeEnum VariableType
		{
			get
			{
				return this.variableType;
			}
			set
			{
				this.variableType = value;
			}
		}

		[XmlElement]
		public int Number
		{
			get
			{
				return this.number;
			}
			set
			{
				this.number = value;
			}
		}

		[XmlElement]
		public double Value
		{
			get
			{
				return this.variableValue;
			}
			set
			{
				this.variableValue = value;
			}
		}

		/// <summary>
		/// Every new instance, including one the XML reader fills, starts as a Constant with number
		/// 0 and value 0, so missing elements keep these values.
		/// </summary>
		public StartAtBlockVariable()
		{
			this.VariableType = VariableTypeEnum.Constant;
			this.Number = 0;
			this.Value = 0;
		}
	}
}
