/*
 * Generic PMC data parameter that pairs a number, an address type and a data type with a plain
 * CncPmcValue<T> holder. Subclasses fix T and the data type.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Data Parameter
    /// </summary>
    /// <typeparam name="T">Type of Value</typeparam>
    public class CncPmcDataParameter<T> : CncPmcParameterBase
    {
        #region CONSTRUCTOR

        public CncPmcDataParameter(ushort _ParameterNumber, EnumPmcAddressType _AddressType, EnumPmcDataType _ValueType)
            : base(_ParameterNumber, _AddressType, _ValueType)
        {
            // The value is created here, so every instance holds a value object before any Replace
            // call.
            Value = new CncPmcValue<T>();
        }

        #endregion
    }
}
