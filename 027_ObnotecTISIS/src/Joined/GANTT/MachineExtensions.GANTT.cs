using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The resource graph lists a machine's axes and spindles as MachineAxes / MachineSpindles (the
    /// machine's <see cref="IMachine.Axes"/> and <see cref="IMachine.Spindles"/>). Kept in the main
    /// program so no other part's member of that name is hidden.
    /// </summary>
    internal static class MachineResourceExtensions
    {
        extension(IMachine _Machine)
        {
            internal IList<Axis> MachineAxes
            {
                get { return _Machine.Axes; }
            }

            internal IList<Spindle> MachineSpindles
            {
                get { return _Machine.Spindles; }
            }
        }
    }
}
