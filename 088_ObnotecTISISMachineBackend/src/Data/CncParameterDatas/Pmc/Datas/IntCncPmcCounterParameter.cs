/*
 * Declares a counter parameter whose type argument is int but which uses the Word data type. After
 * the base constructor runs, it holds a short-typed counter value object.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Cnc Pmc Int32 Counter
    /// </summary>
    public class IntCncPmcCounterParameter : CncPmcCounterParameter<int>
    {
        #region CONSTRUCTOR

        public IntCncPmcCounterParameter(ushort _ParameterNumber) : base(_ParameterNumber, EnumPmcDataType.Word)
        {
            Value = new CncPmcCounterValue<short>();
        }

        #endregion
    }
}
