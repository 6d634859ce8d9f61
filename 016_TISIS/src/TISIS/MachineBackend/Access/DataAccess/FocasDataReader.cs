using System;
using System.Linq;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.DataAccess
{
	/// <summary>
	///		Lectures typées du service d'accès : chaque zone (PMC, paramètres, diagnostics, macros, positions)
	///		est lue par sa classe d'accès.
	/// </summary>
	public static class FocasDataReader
	{
		#region PMC
		public static bool[] ReadPmcBits(UInt16 _FocasConnectionHandle, CncData _CncData) => PmcDataAccess.ReadPmcBoolValues(_FocasConnectionHandle, _CncData);
		public static byte[] ReadPmcBytes(UInt16 _FocasConnectionHandle, CncData _CncData) => PmcDataAccess.ReadPmcByteValues(_FocasConnectionHandle, _CncData);
		public static short[] ReadPmcWords(UInt16 _FocasConnectionHandle, CncData _CncData) => PmcDataAccess.ReadPmcShortValues(_FocasConnectionHandle, _CncData);
		public static int[] ReadPmcDWords(UInt16 _FocasConnectionHandle, CncData _CncData) => PmcDataAccess.ReadPmcIntValues(_FocasConnectionHandle, _CncData);
		#endregion

		#region Paramètres
		public static bool[] ReadParameterBits(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamBoolValues(_FocasConnectionHandle, _CncData);
		public static byte[] ReadParameterBytes(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamByteValues(_FocasConnectionHandle, _CncData);
		public static sbyte[] ReadParameterSBytes(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamSignedByteValues(_FocasConnectionHandle, _CncData);
		public static short[] ReadParameterWords(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamShortValues(_FocasConnectionHandle, _CncData);
		public static int[] ReadParameterDWords(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamIntValues(_FocasConnectionHandle, _CncData);
		public static double[] ReadParameterReals(UInt16 _FocasConnectionHandle, CncData _CncData) => ParametersAccess.ReadParamRealValues(_FocasConnectionHandle, _CncData);
		#endregion

		#region Diagnostics
		public static bool[] ReadDiagnosticBits(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosBoolValues(_FocasConnectionHandle, _CncData);
		public static byte[] ReadDiagnosticBytes(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosByteValues(_FocasConnectionHandle, _CncData);
		public static sbyte[] ReadDiagnosticSBytes(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosSignedByteValues(_FocasConnectionHandle, _CncData);
		public static short[] ReadDiagnosticWords(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosShortValues(_FocasConnectionHandle, _CncData);
		public static int[] ReadDiagnosticDWords(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosIntValues(_FocasConnectionHandle, _CncData);
		public static double[] ReadDiagnosticReals(UInt16 _FocasConnectionHandle, CncData _CncData) => DiagnosticsAccess.ReadDiagnosRealValues(_FocasConnectionHandle, _CncData);
		#endregion

		#region Macros
		public static double[] ReadMacroValues(UInt16 _FocasConnectionHandle, CncData _CncData) => MacroDataAccess.ReadMacroValues(_FocasConnectionHandle, _CncData);
		public static double[] ReadPcodeMacroValues(UInt16 _FocasConnectionHandle, CncData _CncData) => MacroDataAccess.ReadMacroValues(_FocasConnectionHandle, _CncData);
		#endregion

		#region Valeurs sans adresse
		/// <summary>
		///		Codes G modaux de tous les groupes (ODBGCD), partie entière.
		/// </summary>
		public static int[] ReadModalValues(UInt16 _FocasConnectionHandle)
		{
			return CodeAccess.GetModalGCode(_FocasConnectionHandle, 32).Select(lCode => (int)lCode).ToArray();
		}

		/// <summary>
		///		Positions des axes, vitesses broches ou charges des axes selon le type de donnée.
		/// </summary>
		public static int[] ReadIntegerValues(UInt16 _FocasConnectionHandle, EnumCncDataType _AccesType)
		{
			switch (_AccesType)
			{
				case EnumCncDataType.AxisMachinePositions:
				case EnumCncDataType.AxisAbsolutePositions:
				case EnumCncDataType.AxisRelativePositions:
				case EnumCncDataType.AxisDistancesToGo:
					return CncDataAccessService.GetAxisPositionsValues(_FocasConnectionHandle, _AccesType);
				case EnumCncDataType.SpindleSpeeds:
					return CncDataAccessService.GetSpindleSpeedsValues(_FocasConnectionHandle);
				case EnumCncDataType.AxisLoad:
					return AxisLoadAccess.ReadAxisLoadValues(_FocasConnectionHandle, FocasWrapperObnotec.MAXIMUM_AXIS);
				default:
					throw new NotSupportedException(_AccesType.ToString());
			}
		}

		/// <summary>
		///		Correcteurs d'outils : ToolOffsetsAccess lit un correcteur par son numéro, que cet appel ne donne pas.
		/// </summary>
		public static double[] ReadToolOffsetValues(UInt16 _FocasConnectionHandle, short _Length)
		{
			throw new NotSupportedException(nameof(ReadToolOffsetValues));
		}

		/// <summary>
		///		Durées de vie d'outils : aucune classe d'accès ne les lit.
		/// </summary>
		public static int[] ReadToolLifeValues(UInt16 _FocasConnectionHandle, short _Length)
		{
			throw new NotSupportedException(nameof(ReadToolLifeValues));
		}

		/// <summary>
		///		Décalages d'origine : aucune classe d'accès ne les lit.
		/// </summary>
		public static double[] ReadWorkOffsetValues(UInt16 _FocasConnectionHandle, CncData _CncData)
		{
			throw new NotSupportedException(nameof(ReadWorkOffsetValues));
		}
		#endregion
	}

	/// <summary>
	///		Écritures typées du service d'accès, par la classe d'accès de chaque zone.
	/// </summary>
	public static class FocasDataWriter
	{
		public static Int16 WritePmcBits(UInt16 _FocasConnectionHandle, CncData _CncData, bool[] _Values) => PmcDataAccess.WritePmcBoolValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WritePmcBytes(UInt16 _FocasConnectionHandle, CncData _CncData, byte[] _Values) => PmcDataAccess.WritePmcByteValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WritePmcWords(UInt16 _FocasConnectionHandle, CncData _CncData, short[] _Values) => PmcDataAccess.WritePmcShortValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WritePmcDWords(UInt16 _FocasConnectionHandle, CncData _CncData, int[] _Values) => PmcDataAccess.WritePmcIntValues(_FocasConnectionHandle, _CncData, _Values);

		public static Int16 WriteParameterBits(UInt16 _FocasConnectionHandle, CncData _CncData, bool[] _Values) => ParametersAccess.WriteParamBoolValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WriteParameterBytes(UInt16 _FocasConnectionHandle, CncData _CncData, byte[] _Values) => ParametersAccess.WriteParamByteValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WriteParameterSBytes(UInt16 _FocasConnectionHandle, CncData _CncData, sbyte[] _Values) => ParametersAccess.WriteParamSignedByteValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WriteParameterWords(UInt16 _FocasConnectionHandle, CncData _CncData, short[] _Values) => ParametersAccess.WriteParamShortValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WriteParameterDWords(UInt16 _FocasConnectionHandle, CncData _CncData, int[] _Values) => ParametersAccess.WriteParamIntValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WriteParameterReals(UInt16 _FocasConnectionHandle, CncData _CncData, double[] _Values) => ParametersAccess.WriteParamRealValues(_FocasConnectionHandle, _CncData, _Values);

		public static Int16 WriteMacroValues(UInt16 _FocasConnectionHandle, CncData _CncData, double[] _Values) => MacroDataAccess.WriteMacroValues(_FocasConnectionHandle, _CncData, _Values);
		public static Int16 WritePcodeMacroValues(UInt16 _FocasConnectionHandle, CncData _CncData, double[] _Values) => MacroDataAccess.WriteMacroValues(_FocasConnectionHandle, _CncData, _Values);

		/// <summary>
		///		Décalages d'origine : aucune classe d'accès ne les écrit.
		/// </summary>
		public static Int16 WriteWorkOffsetValues(UInt16 _FocasConnectionHandle, CncData _CncData, double[] _Values)
		{
			throw new NotSupportedException(nameof(WriteWorkOffsetValues));
		}
	}
}
