/*
 * Pairs an integer key with a double value, both written as XML attributes, so each entry in a
 * MachineVariables list serializes as a single element.
 */
using System.Xml.Serialization;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class MachineVariable
	{
		private int m_Key;

		private double m_Value;

		[XmlAttribute]
		public int Key
		{
			get
			{
				return m_Key;
			}
			set
			{
				m_Key = value;
			}
		}

		[XmlAttribute]
		public double Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs this constructor; it fills Key and Value from the attributes
		/// afterwards.
		/// </summary>
		public MachineVariable()
		{
		}

		public MachineVariable(int _Key, double _Value)
		{
			Key = _Key;
			Value = _Value;
		}

		public void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
		}
	}
}
