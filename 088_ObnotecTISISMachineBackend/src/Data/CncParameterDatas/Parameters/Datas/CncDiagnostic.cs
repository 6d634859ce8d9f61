/*
 * Tags an entry as a Diagnostic and makes its value read-only, passing the number and value type
 * through unchanged.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class CncDiagnostic<T> : CncParameterBase
	{
		public CncDiagnostic(ushort _ParameterNumber, EnumPmcDataType _ValueType) : base(_ParameterNumber, EnumCncDataType.Diagnostic, _ValueType)
		{
            // Diagnostics are read-only, which is the one thing that sets them apart from
            // CncParameter.
            IsValueReadOnly = true;
		}

    }
}
