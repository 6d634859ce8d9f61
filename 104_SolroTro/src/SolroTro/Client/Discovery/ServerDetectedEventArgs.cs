using System;

namespace SolroTro.Client.Discovery
{
    /// <summary>
    /// Carries the server a discovery client has just heard from.
    /// </summary>
    public class ServerDetectedEventArgs : EventArgs
    {
        public ServerDetectedEventArgs(TRIServerInfos _Infos)
        {
            Infos = _Infos;
        }

        public TRIServerInfos Infos { get; private set; }
    }
}
