using System;
using System.Xml.Serialization;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Common.Data
{
	/// <summary>
	///		Descripteur d'accès à une donnée du CNC : zone, adresse, type, nombre de valeurs, path et unité PMC.
	///		Les membres courts (ADR, Length, Axes, MaskBit, DecimalType) portent la valeur ; les autres noms utilisés
	///		par les classes d'accès (Element, Row, Number, GetAddress...) lisent et écrivent les mêmes valeurs.
	/// </summary>
	public partial class CncData
	{
		/// <summary>
		///		Numéro d'outil au-delà duquel un correcteur est lu comme géométrie + usure.
		/// </summary>
		public const int LIMIT_SHIFT_ID = 999;

		#region Valeurs
		public EnumCncDataType AccesType { get; set; }
		public EnumPmcAddressType PmcArea { get; set; }
		public EnumPmcDataType Type { get; set; }
		public EnumPmcUnit PmcUnit { get; set; }
		public UInt16 ADR { get; set; }
		public Int32 Length { get; set; } = 1;
		public byte MaskBit { get; set; }
		public SByte Axes { get; set; }
		public Int16 AxisIndex { get; set; }
		public Int16 DecimalType { get; set; }
		public Int16 Path { get; set; }
		public Int32 Offset { get; set; }
		public bool Read4Bytes { get; set; }
		public string Unit { get; set; }
		#endregion

		#region Autres noms des mêmes valeurs
		/// <summary>Numéro de paramètre (ADR).</summary>
		[XmlIgnore]
		public Int16 Element { get => (Int16)ADR; set => ADR = (UInt16)value; }
		/// <summary>Axe du paramètre (Axes).</summary>
		[XmlIgnore]
		public Int16 Data1 { get => Axes; set => Axes = (SByte)value; }
		/// <summary>Nombre de valeurs (Length).</summary>
		[XmlIgnore]
		public Int32 Row { get => Length; set => Length = value; }
		/// <summary>Numéro de départ : variable macro, correcteur, adresse SRAM (ADR).</summary>
		[XmlIgnore]
		public Int32 Number { get => ADR; set => ADR = (UInt16)value; }
		/// <summary>Adresse de départ (ADR).</summary>
		[XmlIgnore]
		public Int32 Address { get => ADR; set => ADR = (UInt16)value; }
		/// <summary>Nombre de valeurs (Length).</summary>
		[XmlIgnore]
		public Int32 Items { get => Length; set => Length = value; }
		/// <summary>Nombre de valeurs (Length).</summary>
		[XmlIgnore]
		public UInt32 CountValues { get => (UInt32)Length; set => Length = (Int32)value; }
		/// <summary>Numéro de bit (MaskBit).</summary>
		[XmlIgnore]
		public byte DataType { get => MaskBit; set => MaskBit = value; }
		/// <summary>Nombre de décimales (DecimalType).</summary>
		[XmlIgnore]
		public Int16 Decimals { get => DecimalType; set => DecimalType = value; }
		/// <summary>Nombre de décimales (DecimalType).</summary>
		[XmlIgnore]
		public Int16 DecimalPlaces { get => DecimalType; set => DecimalType = value; }
		/// <summary>Nombre de décimales (DecimalType).</summary>
		[XmlIgnore]
		public Int16 Data { get => DecimalType; set => DecimalType = value; }

		public UInt16 GetAddress() => ADR;
		public EnumPmcAddressType GetAddressType() => PmcArea;
		public EnumPmcDataType GetDataType() => Type;
		public Int32 GetSize() => Length;
		public byte GetBitNumber() => MaskBit;
		public byte GetBitPosition() => MaskBit;
		public Int32 GetTotalDataToRead() => Length;
		public Int16 GetDiagnosticNumber() => (Int16)ADR;
		public Int16 GetOpenAxisNumber() => Axes;
		#endregion

		public override string ToString()
		{
			return $"{AccesType} {PmcArea} {ADR}.{MaskBit} x{Length} ({Type}, path {Path}, axis {Axes})";
		}
	}
}
