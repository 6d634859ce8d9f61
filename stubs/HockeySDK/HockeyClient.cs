// Stand-in for HockeySDK's HockeyClient (Microsoft.HockeyApp), not served here: it records the
// app id and the exceptions it is given, and sends nothing anywhere.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.HockeyApp
{
    /// <summary>The crash reporting client. Nothing is sent.</summary>
    public class HockeyClient
    {
        private static readonly HockeyClient s_Current = new HockeyClient();
        private readonly List<Exception> m_TrackedExceptions = new List<Exception>();

        public static HockeyClient Current { get { return s_Current; } }

        public string AppIdentifier { get; private set; }

        public HockeyClient Configure(string appIdentifier)
        {
            AppIdentifier = appIdentifier;
            return this;
        }

        /// <summary>Sends the crash reports stored by earlier runs: there are none, so it reports false.</summary>
        public Task<bool> SendCrashesAsync(bool sendAutomatically = false)
        {
            return Task.FromResult(false);
        }

        /// <summary>Keeps the exception in memory; it is not sent.</summary>
        public void TrackException(Exception exception, IDictionary<string, string> properties = null)
        {
            if (exception == null) return;
            lock (m_TrackedExceptions) m_TrackedExceptions.Add(exception);
        }
    }
}
