/*
 * Declares a diagnostic entry whose value is typed Bool; the read-only flag and the Diagnostic
 * category come from CncDiagnostic.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class BoolCncDiagnostic : CncDiagnostic<bool>
	{
		public BoolCncDiagnostic(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Bool)
		{

		}

    }
}
