/*
 * Generic read-only PMC timer parameter at the T address, holding a CncPmcTimerValue<T>.
 * Subclasses swap in a value type that actually converts timer settings to ticks.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Timer
    /// </summary>
    public class CncPmcTimerParameter<T> : CncPmcParameterBase
    {
        #region CONSTRUCTOR

        public CncPmcTimerParameter(ushort _ParameterNumber, EnumPmcDataType _ValueType)
            : base(_ParameterNumber, EnumPmcAddressType.AddressT, _ValueType)
        {
            Value = new CncPmcTimerValue<T>();
            IsReadOnly = true; //READ ONLY
        }

        #endregion
    }
}
