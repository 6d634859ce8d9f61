/*
 * Declares a counter parameter whose type argument is short, using the Byte data type. It replaces
 * the counter value the base created with a byte-typed one.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Short Counter
    /// </summary>
    public class ShortCncPmcCounterParameter : CncPmcCounterParameter<short>
    {
        #region CONSTRUCTOR

        public ShortCncPmcCounterParameter(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Byte)
        {
            Value = new CncPmcCounterValue<byte>();
        }

        #endregion
    }
}
