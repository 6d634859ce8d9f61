// What the add-machine dialog names around the machine it tries to reach: whether the machine answered
// (Misc.NotNullAndTrue: built and connected) and the start and release of its connection
// (TRIMachineManager: TRIMachine.Connect on the default scheduler, Disconnect).
using System.Threading.Tasks;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.AddMachine
{
    internal static class Misc
    {
        /// <summary>The machine exists and is connected.</summary>
        internal static bool NotNullAndTrue(TRIMachine _Machine)
        {
            return _Machine != null && _Machine.IsConnected;
        }
    }

    internal static class TRIMachineManager
    {
        /// <summary>Starts the machine's connection (its polling worker); the reporter receives nothing from here.</summary>
        internal static void RegisterMachine(TRIMachine _Machine, object _LogReporter)
        {
            if (_Machine != null)
            {
                _Machine.Connect(TaskScheduler.Default);
            }
        }

        /// <summary>Stops the machine's connection.</summary>
        internal static void DisposeMachine(TRIMachine _Machine)
        {
            if (_Machine != null)
            {
                _Machine.Disconnect();
            }
        }
    }
}
