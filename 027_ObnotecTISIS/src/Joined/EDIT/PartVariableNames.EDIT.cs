// The levels of the machine part constants and the computation of a list of part
// variables, written from the part-variable controls' calls.
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.MachinePartConstant
{
    /// <summary>Levels of the machine part constants (by their index in the list).</summary>
    public enum EnumMachineVariableLevel
    {
        Machine = 0,
        Task = 1,
        Model = 2
    }
}

namespace Obnotec.TISIS.Controls.PartVariable
{
    public static class PartVariableComputation
    {
        /// <summary>Computes the value of every variable of the list from the others (<see cref="PartVariableValue.GetNumericValue"/>).</summary>
        public static void TisisCalcul(this IList<PartVariableValue> _PartVariables)
        {
            foreach (PartVariableValue lVariable in _PartVariables)
                lVariable.ComputedValue = lVariable.GetNumericValue(_PartVariables);
        }
    }
}
