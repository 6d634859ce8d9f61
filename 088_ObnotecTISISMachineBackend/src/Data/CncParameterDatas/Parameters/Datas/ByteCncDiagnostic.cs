/*
 * Declares a diagnostic entry whose value is typed Byte; the read-only flag and the Diagnostic
 * category come from CncDiagnostic.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class ByteCncDiagnostic : CncDiagnostic<byte>
	{
		public ByteCncDiagnostic(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Byte)
		{

		}

    }
}
