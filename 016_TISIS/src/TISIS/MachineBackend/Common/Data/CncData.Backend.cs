using System;
using System.Xml.Serialization;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Common.Data
{
	/// <summary>
	///		Noms sous lesquels le backend machine (088) lit et écrit le descripteur : ils portent les mêmes
	///		valeurs que les membres courts (ADR, Length, Axes, MaskBit, Type, PmcArea, PmcUnit, Offset) ; seuls
	///		le handle de connexion, le numéro de machine, le sens et la marque « virtuel » ont leur propre valeur.
	/// </summary>
	public partial class CncData
	{
		/// <summary>Handle FOCAS avec lequel lire la donnée.</summary>
		[XmlIgnore]
		public UInt16 Handle { get; set; }
		/// <summary>Numéro de la machine à laquelle la donnée appartient.</summary>
		[XmlIgnore]
		public UInt16 MachineNumber { get; set; }
		/// <summary>Sens de lecture (valeur signée ou non).</summary>
		[XmlIgnore]
		public bool Direction { get; set; }
		/// <summary>Donnée sans adresse réelle dans le CNC.</summary>
		[XmlIgnore]
		public bool IsVirtual { get; set; }

		[XmlIgnore]
		public UInt16 Value { get => ADR; set => ADR = value; }
		[XmlIgnore]
		public UInt16 ParameterNumber { get => ADR; set => ADR = value; }
		[XmlIgnore]
		public Int16 SchemaTypeInt { get => (Int16)ADR; set => ADR = (UInt16)value; }
		[XmlIgnore]
		public UInt16 NumDataBits { get => ADR; set => ADR = value; }
		[XmlIgnore]
		public UInt16 data_num { get => ADR; set => ADR = value; }
		[XmlIgnore]
		public UInt16 DataByteSize { get => (UInt16)Length; set => Length = value; }
		[XmlIgnore]
		public Int32 NumberOfElements { get => Length; set => Length = value; }
		[XmlIgnore]
		public byte DataBitNumType { get => MaskBit; set => MaskBit = value; }
		[XmlIgnore]
		public SByte data_address { get => (SByte)MaskBit; set => MaskBit = (byte)value; }
		[XmlIgnore]
		public Int16 Axis { get => Axes; set => Axes = (SByte)value; }
		[XmlIgnore]
		public EnumCncDataType CncType { get => AccesType; set => AccesType = value; }
		[XmlIgnore]
		public EnumCncDataType data_type { get => AccesType; set => AccesType = value; }
		[XmlIgnore]
		public EnumPmcDataType pmc_type { get => Type; set => Type = value; }
		[XmlIgnore]
		public Int16 Select_Section_Type { get => (Int16)PmcArea; set => PmcArea = (EnumPmcAddressType)value; }
		[XmlIgnore]
		public Int16 Section_Type { get => (Int16)PmcUnit; set => PmcUnit = (EnumPmcUnit)value; }

		public UInt16 GetNumber() => ADR;
		public byte GetSubNumber() => MaskBit;
		public Int32 GetElementToRead() => Length;
		public void SetElementToRead(Int32 _Count) => Length = _Count;
		public void SetAxisNumber(Int16 _Axis) => Axes = (SByte)_Axis;
		public void SetParameterType(UInt16 _Number) => ADR = _Number;
		public void SetPmcDataType(EnumPmcDataType _Type) => Type = _Type;
		public void SetAddress(Int32 _Address) => ADR = (UInt16)_Address;
		public void SetOffset(Int16 _Offset) => Offset = _Offset;

		public static UInt16 GetPmcAddressByteNumber(CncData _Data) => _Data.ADR;
		public static EnumPmcDataType GetPmcCounterBasicDataType(CncData _Data) => _Data.Type;
		public static void SetPmcCounterBasicDataType(CncData _Data, EnumPmcDataType _Type) => _Data.Type = _Type;
		public static void SetPmcAddressLeastBit(CncData _Data, UInt16 _Bit) => _Data.MaskBit = (byte)_Bit;

		/// <summary>Taille en octets d'une valeur du type de la donnée (1, 2 ou 4).</summary>
		public static Int32 GetPmcCounterBasicDataSize(CncData _Data)
		{
			switch (_Data.Type)
			{
				case EnumPmcDataType.Word:
					return 2;
				case EnumPmcDataType.Long:
				case EnumPmcDataType.Real:
					return 4;
				default:
					return 1;
			}
		}
	}
}
