/*
 * Int data parameter using the Long data type at an address chosen by the caller. The constructor
 * sets a fresh CncPmcValue<int>, the same type the base constructor already created.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Int32 Value Parameter
    /// </summary>
    public class IntCncPmcDataParameter : CncPmcDataParameter<int>
    {
        #region CONSTRUCTOR

        public IntCncPmcDataParameter(ushort _ParameterNumber, EnumPmcAddressType _AddressType)
            : base(_ParameterNumber, _AddressType, EnumPmcDataType.Long)
        {
            Value = new CncPmcValue<int>();
        }

        #endregion
    }
}
