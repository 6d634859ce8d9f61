/*
 * Tags an entry as a Parameter and passes the number and value type through, leaving the read-only
 * flag as the base class sets it.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class CncParameter<T> : CncParameterBase
	{
		public CncParameter(ushort _ParameterNumber,EnumPmcDataType _ValueType) : base(_ParameterNumber, EnumCncDataType.Parameter, _ValueType)
		{

		}
    }
}
