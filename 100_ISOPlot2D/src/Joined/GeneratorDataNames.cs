using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using TISIS.Generator.Data;

// Members the plot calls on the generator data (038) under the names it uses, written from their
// callers in PlotTools; most are the declared member under another name (told in the summary).
// Kept in this part, as only this part calls them; 038 may take them in.
namespace ISOPlot2D
{
    /// <summary>Members of the generator data (038) under the names the plot uses.</summary>
    public static class GeneratorDataNames
    {
        /// <summary>Velocities set on axis positions: AxisPosition declares no velocity of its own.</summary>
        private static readonly ConditionalWeakTable<AxisPosition, StrongBox<double>> m_Velocities = new ConditionalWeakTable<AxisPosition, StrongBox<double>>();

        extension(AxisPosition _Position)
        {
            /// <summary>Absolute position of the axis (the declared MachinePosition).</summary>
            public double AccAbsolute
            {
                get => _Position.MachinePosition;
                set => _Position.MachinePosition = value;
            }

            /// <summary>Position of the axis in the program (the declared ProgramPosition).</summary>
            public double AccRelative
            {
                get => _Position.ProgramPosition;
                set => _Position.ProgramPosition = value;
            }

            /// <summary>Position with the axis locking applied (the declared ProgramPositionWithLocking).</summary>
            public double Position
            {
                get => _Position.ProgramPositionWithLocking;
                set => _Position.ProgramPositionWithLocking = value;
            }

            /// <summary>Velocity of the axis at this position; 0 until one is set.</summary>
            public double Velocity
            {
                get => m_Velocities.TryGetValue(_Position, out StrongBox<double> velocity) ? velocity.Value : 0.0;
                set => m_Velocities.GetValue(_Position, _ => new StrongBox<double>()).Value = value;
            }
        }

        extension(GeneratorResult _Result)
        {
            /// <summary>All locking actions (the declared Lockings).</summary>
            public List<Locking> Locking => _Result.Lockings;
        }

        extension(Locking _Locking)
        {
            /// <summary>The leader/follower pairing of the lock (the declared LockElement).</summary>
            public LockElement Element => _Locking.LockElement;

            /// <summary>When the lock started (the declared StartTime).</summary>
            public double Time => _Locking.StartTime;

            /// <summary>How long the lock holds the axis: from its start to its end.</summary>
            public double LeftTimeOfAxis => _Locking.EndTime - _Locking.StartTime;
        }
    }
}
