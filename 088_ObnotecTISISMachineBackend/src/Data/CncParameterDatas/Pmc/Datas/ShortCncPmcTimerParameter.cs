/*
 * Short timer parameter with the Word data type whose value is a ShortCncTimerValue. Setting its
 * value or timer type computes ticks instead of keeping the previous RealValue.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Short Timer
    /// </summary>
    public class ShortCncPmcTimerParameter : CncPmcTimerParameter<short>
    {
        #region CONSTRUCTOR

        public ShortCncPmcTimerParameter(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Word)
        {
            Value = new ShortCncTimerValue();
        }

        #endregion
    }
}
