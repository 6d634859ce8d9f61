namespace Obnotec.TISIS
{
    /// <summary>Whether the machine runs an operation: a removed operation is not run (Stopped).</summary>
    public enum MachineStatus
    {
        Running = 0,
        Stopped = 1,
    }

    /// <summary>The operation dialog's name for an operation's run state (its previous/next commands skip stopped operations).</summary>
    internal static class OperationMachineStatusExtensions
    {
        extension(Obnotec.DNCLib.Part.Data.Operation _Operation)
        {
            /// <summary>Stopped when the operation is removed (<see cref="Obnotec.DNCLib.Part.Data.Operation.IsRemoved"/>), else Running.</summary>
            public Obnotec.TISIS.MachineStatus MachineStatus
            {
                get { return _Operation.IsRemoved ? Obnotec.TISIS.MachineStatus.Stopped : Obnotec.TISIS.MachineStatus.Running; }
            }
        }
    }
}
