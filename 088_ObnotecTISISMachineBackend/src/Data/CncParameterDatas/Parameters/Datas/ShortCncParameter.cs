/*
 * Declares a writable parameter entry for short values; the PMC type passed down is Word.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public class ShortCncParameter : CncParameter<short>
	{
		public ShortCncParameter(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Word)
		{

		}

    }
}
