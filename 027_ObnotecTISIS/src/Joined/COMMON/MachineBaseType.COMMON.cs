using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The machine's kind by its number of axes, as the display converters compare it.
    /// </summary>
    public enum MachineType
    {
        Machine_2_Axis = 2,
        Machine_3_Axis = 3,
        Machine_4_Axis = 4,
        Machine_5_Axis_Head_Table = 5,
        Machine_Multi_Axis = 6,
    }

    // In Obnotec.TISIS so that the converters (Obnotec.TISIS.Converters) find it.
    internal static class MachineBaseTypeExtensions
    {
        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
        /// <summary>
        /// The machine's kind by the number of its axes (more than five: a multi-axis machine).
        /// </summary>
        public MachineType Type
        {
            get
            {
                IList<Axis> l_Axes = _Machine.Axes;
                int l_Count = l_Axes == null ? 0 : l_Axes.Count;
                if (l_Count > (int)MachineType.Machine_5_Axis_Head_Table)
                    return MachineType.Machine_Multi_Axis;
                if (l_Count < (int)MachineType.Machine_2_Axis)
                    return MachineType.Machine_2_Axis;
                return (MachineType)l_Count;
            }
        }
    }
    }
}
