#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Base of Cnc Pmc Counter
    /// </summary>
    /// <typeparam name="T">Type of Preset, Current</typeparam>
    public abstract class CncPmcCounterParameter<T> : CncPmcParameterBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor Cnc Pmc Counter
        /// </summary>
        /// <param name="_ParameterNumber">Parameter number</param>
        /// <param name="_ValueType">Counter Value Type</param>
        protected CncPmcCounterParameter(ushort _ParameterNumber, EnumPmcDataType _ValueType)
            : base(_ParameterNumber, EnumPmcAddressType.AddressC, _ValueType)
        {
            // Counters are read-only for this parameter, so edits come only from the controller.
            Value = new CncPmcCounterValue<T>();
            IsReadOnly = true; //READ ONLY
        }

        #endregion
    }
}
