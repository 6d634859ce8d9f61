using System;
using System.Windows;
using System.Windows.Threading;
using Obnotec.TISIS.Monitoring;

namespace TISIS.i40.Services.SolroTro
{
    /// <summary>
    /// Runs the machine monitors' UI updates on the application's dispatcher, and their network
    /// actions on the calling thread.
    /// </summary>
    public class ThreadingManager : IThreadingManager
    {
        /// <summary>
        /// Blocks until the action has run on the UI thread; without a WPF application (during
        /// shutdown) nothing runs.
        /// </summary>
        public void RunOnUIThread( Action _Action )
        {
            if( Application.Current != null )
                Application.Current.Dispatcher.Invoke( DispatcherPriority.Render, _Action );
        }

        /// <summary>
        /// Runs the action and gives back its result.
        /// </summary>
        public object ExecuteNetworkAction( Func<object> _Action )
        {
            return _Action();
        }
    }
}
