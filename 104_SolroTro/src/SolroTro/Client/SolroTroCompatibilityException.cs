using System;

namespace SolroTro.Client
{
    /// <summary>
    /// Thrown by TRIClient.Connect when the server runs an older contract revision than the
    /// client needs, so the server has to be updated before the client can use it.
    /// </summary>
    public class SolroTroCompatibilityException : Exception
    {
        public SolroTroCompatibilityException(long _ServerVersion, long _ClientVersion)
            : base("SolroTro server version " + _ServerVersion + " is older than the client version " + _ClientVersion + ".")
        {
            ServerVersion = _ServerVersion;
            ClientVersion = _ClientVersion;
        }

        public long ServerVersion { get; private set; }

        public long ClientVersion { get; private set; }
    }
}
