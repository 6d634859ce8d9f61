// The name the main program's operation edit dialog (027 AdvancedGantt
// EditOperationDialog) gives the movements the plot draws: each movement with its duration.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOPlot2D
{
    public partial class ISOPlotControl
    {
        /// <summary>The movements the plot draws (<see cref="MovementsAndTimes"/>, each movement with its <see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction.Duration"/>).</summary>
        public IList<Movement> MovementsToPrintPlot2D
        {
            get { return MovementsAndTimes?.Select(_Tuple => _Tuple.Item1).ToList(); }
            set { MovementsAndTimes = value?.Select(_Movement => Tuple.Create(_Movement, _Movement.Duration)).ToList(); }
        }
    }
}
