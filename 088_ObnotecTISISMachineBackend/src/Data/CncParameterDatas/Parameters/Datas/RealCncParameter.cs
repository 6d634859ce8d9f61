/*
 * Declares a writable parameter entry for double values, passed down with the PMC type Real.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class RealCncParameter : CncParameter<double>
	{
		public RealCncParameter(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Real)
		{

		}

    }
}
