/*
 * Short data parameter stored with the Word data type at an address chosen by the caller. It holds
 * a CncPmcValue<short>, whose Replace accepts only values of that same type.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Short Value Parameter
    /// </summary>
    public class ShortCncPmcDataParameter : CncPmcDataParameter<short>
    {
        #region CONSTRUCTOR

        public ShortCncPmcDataParameter(ushort _ParameterNumber, EnumPmcAddressType _AddressType)
            : base(_ParameterNumber, _AddressType, EnumPmcDataType.Word)
        {
            Value = new CncPmcValue<short>();
        }

        #endregion
    }
}
