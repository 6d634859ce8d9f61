/*
 * Defines a PMC data parameter whose value is a byte. It uses the Byte data type and an address
 * type chosen by the caller.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    public class ByteCncPmcDataParameter : CncPmcDataParameter<byte>
    {
        #region CONSTRUCTOR

        public ByteCncPmcDataParameter(ushort _ParameterNumber, EnumPmcAddressType _AddressType) : base(_ParameterNumber, _AddressType, EnumPmcDataType.Byte)
        {
            Value = new CncPmcValue<byte>();
        }

        #endregion
    }
}
